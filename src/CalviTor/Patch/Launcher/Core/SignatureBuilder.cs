/*
 * Build rewinds the given stream twice: once so the whole-file hash sees every byte, and again so
 * chunking starts at offset zero, so the stream must support Seek and Length. The hash algorithm,
 * rolling checksum and progress reporter are settable properties that are read at build time, with
 * defaults set in the constructor. Metadata is always written before any chunk record.
 */
using System.IO;

namespace CalviTor.Patch.Launcher.Core
{
    internal sealed class SignatureBuilder
    {
        public static readonly short DEFAULT_CHUNK_SIZE = 2048;
        public static readonly short UNITY_WWW_MAX_CHUNK_SIZE = 31744;
        public static readonly short MIN_CHUNK_SIZE = 128;

        private short _chunkSize;
        private IProgressReporter _progressReporter;
        private IHashAlgorithm _hashAlgorithm;
        private IRollingChecksum _rollingChecksumAlgorithm;

        public short ChunkSize
        {
            get { return _chunkSize; }
            set
            {
                // The accepted range is 128 to 31744 inclusive, and 31744 fits in a short, so the
                // (short)read cast when writing a chunk cannot overflow. The constructor assigns
                // through this setter, so the 2048 default is checked too.
                if (value < MIN_CHUNK_SIZE)
                    throw new UsageException(string.Format("Chunk size cannot be less than {0}", MIN_CHUNK_SIZE));
                if (value > UNITY_WWW_MAX_CHUNK_SIZE)
                    throw new UsageException(string.Format("Chunk size cannot be exceed {0}", UNITY_WWW_MAX_CHUNK_SIZE));
                _chunkSize = value;
            }
        }

        public IProgressReporter ProgressReporter
        {
            get { return _progressReporter; }
            set { _progressReporter = value; }
        }

        public IHashAlgorithm HashAlgorithm
        {
            get { return _hashAlgorithm; }
            set { _hashAlgorithm = value; }
        }

        public IRollingChecksum RollingChecksumAlgorithm
        {
            get { return _rollingChecksumAlgorithm; }
            set { _rollingChecksumAlgorithm = value; }
        }

        public SignatureBuilder()
        {
            ChunkSize = DEFAULT_CHUNK_SIZE;
            HashAlgorithm = SupportedAlgorithms.Hashing.Default();
            RollingChecksumAlgorithm = SupportedAlgorithms.Checksum.Default();
            ProgressReporter = new NullProgressReporter();
        }

        public void Build(Stream baseFileStream, ISignatureWriter signatureWriter)
        {
            WriteMetadata(baseFileStream, signatureWriter);
            WriteChunkSignatures(baseFileStream, signatureWriter);
        }

        private void WriteMetadata(Stream baseFileStream, ISignatureWriter signatureWriter)
        {
            baseFileStream.Seek(0L, SeekOrigin.Begin);
            var hash = HashAlgorithm.ComputeHash(baseFileStream);
            signatureWriter.WriteMetadata(HashAlgorithm, RollingChecksumAlgorithm, hash);
        }

        private void WriteChunkSignatures(Stream baseFileStream, ISignatureWriter signatureWriter)
        {
            baseFileStream.Seek(0L, SeekOrigin.Begin);

            long start = 0L;
            int read;
            var block = new byte[ChunkSize];
            // Each pass hashes only the bytes actually read, so the final chunk may be shorter.
            // With full reads, a 5000-byte file at chunk size 2048 gives chunks at 0, 2048 and
            // 4096 with lengths 2048, 2048 and 904.
            while ((read = baseFileStream.Read(block, 0, block.Length)) > 0)
            {
                signatureWriter.WriteChunk(new ChunkSignature
                {
                    StartOffset = start,
                    Length = (short)read,
                    Hash = HashAlgorithm.ComputeHash(block, 0, read),
                    RollingChecksum = RollingChecksumAlgorithm.Calculate(block, 0, read)
                });

                start += read;
                // Progress is reported as bytes consumed so far against the stream's total Length.
                ProgressReporter.ReportProgress("Building signatures", start, baseFileStream.Length);
            }
        }
    }
}
