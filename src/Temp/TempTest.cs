/*
 * Produces a delta of a source stream against a block signature, writing copy instructions for
 * blocks that match and raw byte ranges for everything else. The whole source is hashed first,
 * then rewound and scanned in buffer-sized pieces. At each offset a rolling checksum picks
 * candidate chunks from an index, and a strong hash confirms them. The progress reporter
 * accessors at the end all share the single field progressReporter.
 */
using System.Collections.Generic;
using System.IO;

namespace Temp
{
    internal sealed partial class TempTest
    {
        private IProgressReporter progressReporter;

        private IProgressReporter Progress
        {
            get { return progressReporter; }
        }

        private Dictionary<uint, int> CreateChunkMap(IList<ChunkSignature> chunks, out int maxChunkSize, out int minChunkSize)
        {
            Progress.ReportProgress(".patch", 1L, chunks.Count);
            maxChunkSize = 0;
            minChunkSize = int.MaxValue;
            Dictionary<uint, int> chunkMap = new Dictionary<uint, int>();
            for (int i = 0; i < chunks.Count; i++)
            {
                ChunkSignature chunk = chunks[i];
                if (chunk.Length > maxChunkSize)
                {
                    maxChunkSize = chunk.Length;
                }
                if (chunk.Length < minChunkSize)
                {
                    minChunkSize = chunk.Length;
                }
                if (!chunkMap.ContainsKey(chunk.RollingChecksum))
                {
                    chunkMap[chunk.RollingChecksum] = i;
                }
                Progress.ReportProgress("Fixed metadata for {0}", i, chunks.Count);
            }
            return chunkMap;
        }

        /// <summary>
        /// Sorts in place with the comparer and returns the same list instance.
        /// </summary>
        private static List<ChunkSignature> SortChunks(List<ChunkSignature> list)
        {
            list.Sort(new RecordKeyComparer());

            return list;
        }

        /// <summary>
        /// SetProgressReporter and ReplaceProgressReporter both overwrite progressReporter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetProgressReporter(IProgressReporter value)
        {
            progressReporter = value;
        }

        public void BuildDelta(Stream source, ISignatureReader signatureSource, IDeltaWriter output)
        {
            var signature = signatureSource.ReadSignature();
            List<ChunkSignature> chunks = signature.Chunks;

            // Hashing consumes the stream, so it is rewound before the scan reads it again.
            byte[] sourceHash = signature.HashAlgorithm.ComputeHash(source);
            source.Seek(0, SeekOrigin.Begin);

            // The signature's hash object and the source hash are written before any instruction.
            output.WriteMetadata(signature.HashAlgorithm, sourceHash);

            chunks = SortChunks(chunks);

            int minChunkLength, maxChunkLength;
            // The matching loop below starts from the looked-up index and walks forward while
            // checksums match, so the index gives the first chunk for each checksum and equal
            // checksums sit next to each other in the list.
            var chunkIndex = CreateChunkMap(chunks, out maxChunkLength, out minChunkLength);

            var buffer        = new byte[DeltaBuilder.ReadBufferSize];
            // Source offset just past the last copied block; bytes from here up to the next match
            // are written raw.
            long lastMatchEnd = 0L;
            long sourceLength = source.Length;

            Progress.ReportProgress("Building delta", 0L, sourceLength);

            while (true)
            {
                long bufferStart = source.Position;
                int read         = source.Read(buffer, 0, buffer.Length);
                if (read < 0)
                {
                    break;
                }

                var rollingChecksum = signature.RollingChecksumAlgorithm;
                uint checksum       = 0u;
                // The window starts at the largest chunk length and shrinks to the smallest once
                // fewer than that many bytes remain in the buffer.
                int windowSize      = maxChunkLength;

                // Stops when fewer than minChunkLength bytes remain: with read=100 and min=16,
                // offsets run from 0 to 84.
                for (var offset = 0; offset < read - minChunkLength + 1; offset++)
                {
                    long position = bufferStart + offset;
                    int remaining = read - offset;

                    if (remaining < maxChunkLength)
                    {
                        windowSize = minChunkLength;
                    }

                    // The checksum is recomputed in full at the start of each buffer and after the
                    // window shrinks. Otherwise it rolls one byte, dropping the byte on the left
                    // and adding the one entering on the right.
                    if (offset == 0 || remaining < maxChunkLength)
                    {
                        checksum = rollingChecksum.Calculate(buffer, offset, windowSize);
                    }
                    else
                    {
                        byte removed = buffer[offset - 1];
                        byte added   = buffer[offset + windowSize - 1];
                        checksum = rollingChecksum.Rotate(checksum, removed, added, windowSize);
                    }

                    Progress.ReportProgress("Building delta", position, sourceLength);

                    // The first test reduces to position >= lastMatchEnd, so offsets inside an
                    // already copied block are skipped.
                    if (position - (lastMatchEnd - windowSize) >= windowSize && chunkIndex.ContainsKey(checksum))
                    {
                        for (var i = chunkIndex[checksum]; i < chunks.Count && chunks[i].RollingChecksum == checksum; i++)
                        {
                            var chunk = chunks[i];

                            // A checksum hit is only accepted when the strong hash of the window
                            // equals the chunk's stored hash.
                            if (BinaryComparer.Matches(
                                    signature.HashAlgorithm.ComputeHash(buffer, offset, windowSize),
                                    chunks[i].Hash))
                            {
                                position += windowSize;

                                // With lastMatchEnd=0, a match at 100 and a window of 64, position
                                // becomes 164 and bytes 0 to 99 are written raw.
                                long unmatchedLength = position - lastMatchEnd;
                                if (unmatchedLength > windowSize)
                                {
                                    output.WriteDataCommand(source, lastMatchEnd, unmatchedLength - windowSize);
                                }

                                output.WriteCopyCommand(
                                    new DataRange(
                                        chunk.StartOffset,
                                        chunk.Length));

                                lastMatchEnd = position;
                                // The first confirmed candidate wins.
                                break;
                            }
                        }
                    }
                }

                // A short read means the stream is exhausted.
                if (read < buffer.Length)
                {
                    break;
                }

                // Steps back maxChunkLength-1 bytes, so windows that straddle the buffer boundary
                // are examined in the next pass.
                source.Position = source.Position - maxChunkLength + 1L;
            }

            // Trailing bytes after the last match are written raw.
            if (source.Length != lastMatchEnd)
            {
                output.WriteDataCommand(source, lastMatchEnd, source.Length - lastMatchEnd);
            }

            output.Finish();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void ReplaceProgressReporter(IProgressReporter value)
        {
            progressReporter = value;
        }

        /// <summary>
        /// GetProgressReporter, CurrentProgressReporter and ActiveProgressReporter all return the
        /// same progressReporter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public IProgressReporter GetProgressReporter()
        {
            return progressReporter;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public IProgressReporter CurrentProgressReporter()
        {
            return progressReporter;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public IProgressReporter ActiveProgressReporter()
        {
            return progressReporter;
        }
    }
}
