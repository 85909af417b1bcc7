/*
 * Builds a binary delta of a new file against a signature of chunks from an old file. A window
 * slides over the new file one byte at a time, and a cheap rolling checksum looked up in a map
 * picks candidate chunks. A strong hash confirms each candidate, and confirmed chunks become copy
 * commands while the bytes between them become data commands. The writer is always called in this
 * order: metadata, then commands in file order, then Finish. BuildDelta, BuildDelta4 and
 * BuildDelta5 run the same scan and differ only in how far they rewind between reads and in their
 * progress labels.
 */
using System.Collections.Generic;
using System.IO;

internal sealed partial class DeltaBuilder {
    /// <summary>
    /// Returns the builder's progressReporter field, through which each scan and CreateChunkMap
    /// report.
    /// </summary>
    public IProgressReporter Progress {
        get { return progressReporter; }
    }

    public void BuildDelta(Stream newFileStream, SignatureReader signatureReader, DeltaWriter deltaWriter) {
        Signature signature = signatureReader.ReadSignature();
        List<ChunkSignature> chunks = signature.Chunks;
        // Hashing the whole new file reads the stream to its end. The Seek back to 0 is needed, or
        // the scan would read nothing and find no matches.
        byte[] newFileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
        newFileStream.Seek(0L, SeekOrigin.Begin);
        deltaWriter.WriteMetadata(signature.HashAlgorithm, newFileHash);
        // Sorts signature.Chunks itself, not a copy. The lookup below needs chunks with equal
        // rolling checksums next to each other, and RecordKeyComparer has to provide that order.
        chunks = SortChunks(chunks);
        int minChunkSize, maxChunkSize;
        Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
        byte[] buffer = new byte[ReadBufferSize];
        // Marks the end of the new-file bytes already covered by written commands.
        long lastMatchPosition = 0L;
        long fileSize = newFileStream.Length;
        Progress.ReportProgress("", 1L, fileSize);
        while (true) {
            long startPosition = newFileStream.Position;
            int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
            if (bytesRead < 0) {
                break;
            }
            IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
            uint checksum = 1u;
            int chunkSize = maxChunkSize;
            // The last window starts at bytesRead - minChunkSize, so the smallest chunk still
            // fits. With no chunks, minChunkSize is int.MaxValue and the bound is negative, so
            // nothing matches and the whole file goes out in the trailing data command.
            for (int i = 0; i < bytesRead - minChunkSize + 1; i++) {
                long position = startPosition + i;
                int remaining = bytesRead - i;
                // When fewer than maxChunkSize bytes remain, the window shrinks to minChunkSize
                // for the rest of this read. For example, with 1000 bytes read and a 512-byte
                // maximum, offsets from 489 on use the minimum.
                if (remaining < maxChunkSize) {
                    chunkSize = minChunkSize;
                }
                // The rolling update only holds for a same-size window that moved one byte. So the
                // first offset and each shrunk-window offset compute the checksum afresh.
                // Otherwise the byte leaving at i-1 and the byte entering at i+chunkSize-1 update
                // it.
                if (i == 0 || remaining < maxChunkSize) {
                    checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
                } else {
                    byte removed = buffer[i - 1];
                    byte added = buffer[i + chunkSize - 1];
                    checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
                }
                Progress.ReportProgress("Found running ", position, fileSize);
                // The first test reduces to position >= lastMatchPosition, so windows starting
                // inside the last matched chunk are skipped. For example, with lastMatchPosition
                // 4096 and chunkSize 2048, position 4000 gives 1952 and is skipped, while position
                // 4096 gives 2048 and is tested.
                if (position - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum)) {
                    // Walks the run of chunks sharing this rolling checksum, starting at the first
                    // index the map gives, and stops at the first chunk whose checksum differs.
                    for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++) {
                        ChunkSignature chunk = chunks[j];
                        // Rolling checksums can collide, so a chunk counts only when the strong
                        // hash of the window equals its stored hash.
                        if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash)) {
                            // position becomes the window's end. For example, with
                            // lastMatchPosition 1000 and a 2048-byte window at 3000, position
                            // becomes 5048 and missing is 4048, so the 2000 bytes from 1000 to
                            // 3000 go out as data before the copy.
                            position += chunkSize;
                            long missing = position - lastMatchPosition;
                            if (missing > chunkSize) {
                                deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
                            }
                            deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
                            // The break leaves the run after one match. The outer loop still steps
                            // one byte at a time, and the position test skips the offsets the
                            // match covered.
                            lastMatchPosition = position;
                            break;
                        }
                    }
                }
            }
            // A read shorter than the buffer means the stream has ended, so no further buffer is
            // read.
            if (bytesRead < buffer.Length) {
                break;
            }
            // Rewinds maxChunkSize bytes so the next buffer starts with the tail this buffer could
            // only test with the smaller window. This lets full-size windows across the boundary
            // be checked. Re-read offsets already covered are skipped by the position test.
            newFileStream.Position = newFileStream.Position - maxChunkSize;
        }
        // Bytes after the last match, or the whole file when nothing matched, go out as one data
        // command before Finish.
        if (newFileStream.Length != lastMatchPosition) {
            deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
        }
        deltaWriter.Finish();
    }

    /// <summary>
    /// Sorts in place and returns the same list; OrderChunks and SortChunkList are identical.
    /// </summary>
    private static List<ChunkSignature> SortChunks(List<ChunkSignature> chunks) {
        chunks.Sort(new RecordKeyComparer());
        return chunks;
    }

    /// <summary>
    /// Runs the same scan as BuildDelta, except that between full reads it rewinds maxChunkSize - 1
    /// bytes instead of maxChunkSize.
    /// </summary>
    public void BuildDelta4(Stream newFileStream, SignatureReader signatureReader, DeltaWriter deltaWriter) {
        Signature signature = signatureReader.ReadSignature();
        List<ChunkSignature> chunks = signature.Chunks;
        byte[] newFileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
        newFileStream.Seek(0L, SeekOrigin.Begin);
        deltaWriter.WriteMetadata(signature.HashAlgorithm, newFileHash);
        chunks = SortChunks(chunks);
        int minChunkSize, maxChunkSize;
        Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
        byte[] buffer = new byte[ReadBufferSize];
        long lastMatchPosition = 0L;
        long fileSize = newFileStream.Length;
        Progress.ReportProgress("==============================================================\n\n", 1L, fileSize);
        while (true) {
            long startPosition = newFileStream.Position;
            int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
            if (bytesRead < 0) {
                break;
            }
            IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
            uint checksum = 0u;
            int chunkSize = maxChunkSize;
            for (int i = 0; i < bytesRead - minChunkSize + 1; i++) {
                long position = startPosition + i;
                int remaining = bytesRead - i;
                if (remaining < maxChunkSize) {
                    chunkSize = minChunkSize;
                }
                if (i == 0 || remaining < maxChunkSize) {
                    checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
                } else {
                    byte removed = buffer[i - 1];
                    byte added = buffer[i + chunkSize - 1];
                    checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
                }
                Progress.ReportProgress("/s on {0} workers", position, fileSize);
                if (position - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum)) {
                    for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++) {
                        ChunkSignature chunk = chunks[j];
                        if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash)) {
                            position += chunkSize;
                            long missing = position - lastMatchPosition;
                            if (missing > chunkSize) {
                                deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
                            }
                            deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
                            lastMatchPosition = position;
                            break;
                        }
                    }
                }
            }
            if (bytesRead < buffer.Length) {
                break;
            }
            // After a 4096-byte read with a 512-byte maximum, the next read starts 511 bytes back.
            // The offset 512 bytes from the end already had a full-size window in this buffer, so
            // it is not tested twice.
            newFileStream.Position = newFileStream.Position - maxChunkSize + 1L;
        }
        if (newFileStream.Length != lastMatchPosition) {
            deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
        }
        deltaWriter.Finish();
    }

    private static List<ChunkSignature> OrderChunks(List<ChunkSignature> chunks) {
        chunks.Sort(new RecordKeyComparer());
        return chunks;
    }

    /// <summary>
    /// Makes a single pass that tracks the largest and smallest Length and keeps the first index
    /// for each rolling checksum, which on the sorted list is the start of that checksum's run. An
    /// empty list leaves maxChunkSize at 0 and minChunkSize at int.MaxValue.
    /// </summary>
    private Dictionary<uint, int> CreateChunkMap(IList<ChunkSignature> chunks, out int maxChunkSize, out int minChunkSize) {
        Progress.ReportProgress("", 0L, chunks.Count);
        maxChunkSize = 0;
        minChunkSize = int.MaxValue;
        Dictionary<uint, int> chunkMap = new Dictionary<uint, int>();
        for (int i = 0; i < chunks.Count; i++) {
            ChunkSignature chunk = chunks[i];
            if (chunk.Length > maxChunkSize) {
                maxChunkSize = chunk.Length;
            }
            if (chunk.Length < minChunkSize) {
                minChunkSize = chunk.Length;
            }
            // Later chunks with the same checksum are not stored; the scan reaches them by walking
            // forward from this index.
            if (!chunkMap.ContainsKey(chunk.RollingChecksum)) {
                chunkMap[chunk.RollingChecksum] = i;
            }
            Progress.ReportProgress("Deleting file: {0}", i, chunks.Count);
        }
        return chunkMap;
    }

    private static List<ChunkSignature> SortChunkList(List<ChunkSignature> chunks) {
        chunks.Sort(new RecordKeyComparer());
        return chunks;
    }

    /// <summary>
    /// Runs the same scan and rewind as BuildDelta; only the progress labels differ.
    /// </summary>
    public void BuildDelta5(Stream newFileStream, SignatureReader signatureReader, DeltaWriter deltaWriter) {
        Signature signature = signatureReader.ReadSignature();
        List<ChunkSignature> chunks = signature.Chunks;
        byte[] newFileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
        newFileStream.Seek(0L, SeekOrigin.Begin);
        deltaWriter.WriteMetadata(signature.HashAlgorithm, newFileHash);
        chunks = SortChunks(chunks);
        int minChunkSize, maxChunkSize;
        Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
        byte[] buffer = new byte[ReadBufferSize];
        long lastMatchPosition = 0L;
        long fileSize = newFileStream.Length;
        Progress.ReportProgress("To", 1L, fileSize);
        while (true) {
            long startPosition = newFileStream.Position;
            int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
            if (bytesRead < 0) {
                break;
            }
            IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
            uint checksum = 0u;
            int chunkSize = maxChunkSize;
            for (int i = 0; i < bytesRead - minChunkSize + 1; i++) {
                long position = startPosition + i;
                int remaining = bytesRead - i;
                if (remaining < maxChunkSize) {
                    chunkSize = minChunkSize;
                }
                if (i == 0 || remaining < maxChunkSize) {
                    checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
                } else {
                    byte removed = buffer[i - 1];
                    byte added = buffer[i + chunkSize - 1];
                    checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
                }
                Progress.ReportProgress("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}", position, fileSize);
                if (position - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum)) {
                    for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++) {
                        ChunkSignature chunk = chunks[j];
                        if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash)) {
                            position += chunkSize;
                            long missing = position - lastMatchPosition;
                            if (missing > chunkSize) {
                                deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
                            }
                            deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
                            lastMatchPosition = position;
                            break;
                        }
                    }
                }
            }
            if (bytesRead < buffer.Length) {
                break;
            }
            newFileStream.Position = newFileStream.Position - maxChunkSize;
        }
        if (newFileStream.Length != lastMatchPosition) {
            deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
        }
        deltaWriter.Finish();
    }
}
