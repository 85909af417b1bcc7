/*
 * Reads a binary signature stream through one BinaryReader and reports progress to one reporter,
 * both held in readonly fields. Each ReadSignature method checks a header, a version byte, two
 * length-prefixed algorithm names and a footer, throwing CorruptFileFormatException on any
 * mismatch. The rest of the stream must split into whole records of 6 plus the hash length bytes,
 * and each record becomes a chunk entry whose start offset is the sum of the lengths read before
 * it. The progress helpers differ only in the label they send.
 */
using System;
using System.IO;
using System.Linq;

    internal sealed partial class SignatureReader : ISignatureReader
    {
        /// <summary>
        /// Receives a label plus the reader's position and stream length from each progress helper.
        /// </summary>
        private readonly IProgressReporter ProgressReporter;
        /// <summary>
        /// Shared by every read method; each call moves its position, so header, version, names,
        /// footer and records must be read in this order.
        /// </summary>
        private readonly BinaryReader Reader;

        /// <summary>
        /// Sends a fixed label with the current position and total length; the numbered helpers
        /// differ only in that label.
        /// </summary>
        private void ReportReadingProgress5()
        {
            ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        private void ReportReadingProgress6()
        {
            ProgressReporter.ReportProgress("'\r\n            LOG_PATH='", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        private void ReportReadingProgress7()
        {
            ProgressReporter.ReportProgress("u", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        private void ReportReadingProgress8()
        {
            ProgressReporter.ReportProgress("RelativePath", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        /// <summary>
        /// Reads the signature from the current position to the end of the stream; its loop runs
        /// while any byte remains.
        /// </summary>
        public Signature ReadSignature5()
        {
            ReportReadingProgress7();

            var magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
            // SequenceEqual also compares lengths, so a stream that ends inside the header yields
            // a shorter array and fails here.
            if (!BinaryFormat.SignatureHeader.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("\n");
            }

            if (Reader.ReadByte() != BinaryFormat.Version)
            {
                throw new CorruptFileFormatException("Download");
            }

            // Both names use BinaryReader's length-prefixed string format, hash name first, then
            // checksum name.
            var hashAlgorithmName = Reader.ReadString();
            var checksumAlgorithmName = Reader.ReadString();
            // The magic variable is reused for the footer bytes, read with the footer's own
            // length.
            magic = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

            if (!BinaryFormat.EndOfMetadata.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("The URL ");
            }

            ReportReadingProgress();

            var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
            var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
            // Sets both how many hash bytes each record carries and the record size checked below.
            var hashLength = hashAlgorithm.HashLength;
            long offset = 0;

            // The bytes after the footer must be whole records of 2 length bytes, 4 checksum bytes
            // and the hash. With a 20-byte hash a record is 26 bytes, so 52 remaining bytes pass
            // and 53 throw.
            if ((Reader.BaseStream.Length - Reader.BaseStream.Position) % (6 + hashLength) != 0)
            {
                throw new CorruptFileFormatException("Remote URL => ");
            }

            while (Reader.BaseStream.Position < Reader.BaseStream.Length)
            {
                // ReadInt16 is signed, so a stored length above 32767 comes back negative and
                // moves the next offset backwards.
                var length = Reader.ReadInt16();
                var checksum = Reader.ReadUInt32();
                var hash = Reader.ReadBytes(hashLength);

                signature.Chunks.Add(new ChunkSignature
                            {
                                StartOffset = offset,
                                Length = length,
                                RollingChecksum = checksum,
                                Hash = hash,
                            });

                // Offsets add up: lengths 4096, 4096 and 100 give start offsets 0, 4096 and 8192.
                offset += length;
                ReportReadingProgress();
            }

            return signature;
        }

        private void ReportReadingProgress9()
        {
            ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        /// <summary>
        /// The helper each read method calls after the footer and after every record.
        /// </summary>
        private void ReportReadingProgress()
        {
            ProgressReporter.ReportProgress("Reading signature", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        private void ReportReadingProgress10()
        {
            ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        /// <summary>
        /// Same parse as ReadSignature5, with a different first progress label and a loop bound one
        /// byte short of the end.
        /// </summary>
        public Signature ReadSignature6()
        {
            ReportReadingProgress6();

            var magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
            if (!BinaryFormat.SignatureHeader.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("\n\nError Message\n");
            }

            if (Reader.ReadByte() != BinaryFormat.Version)
            {
                throw new CorruptFileFormatException("");
            }

            var hashAlgorithmName = Reader.ReadString();
            var checksumAlgorithmName = Reader.ReadString();
            magic = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

            if (!BinaryFormat.EndOfMetadata.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
            }

            ReportReadingProgress();

            var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
            var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
            var hashLength = hashAlgorithm.HashLength;
            long offset = 0;

            if ((Reader.BaseStream.Length - Reader.BaseStream.Position) % (6 + hashLength) != 0)
            {
                throw new CorruptFileFormatException("Adler32");
            }

            // This bound reads the same records as stopping at the end: after the size check the
            // last record starts at least 6 bytes before the end, so a 52-byte tail of 26-byte
            // records still gives two passes.
            while (Reader.BaseStream.Position < Reader.BaseStream.Length - 1)
            {
                var length = Reader.ReadInt16();
                var checksum = Reader.ReadUInt32();
                var hash = Reader.ReadBytes(hashLength);

                signature.Chunks.Add(new ChunkSignature
                            {
                                StartOffset = offset,
                                Length = length,
                                RollingChecksum = checksum,
                                Hash = hash,
                            });

                offset += length;
                ReportReadingProgress();
            }

            return signature;
        }

        private void ReportReadingProgress11()
        {
            ProgressReporter.ReportProgress(".", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }

        public Signature ReadSignature7()
        {
            ReportReadingProgress();

            var magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
            if (!BinaryFormat.SignatureHeader.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("JSON Parse: Quotation marks seems to be messed up.");
            }

            if (Reader.ReadByte() != BinaryFormat.Version)
            {
                throw new CorruptFileFormatException("Cannot decompress the SAFE MODE archive.");
            }

            var hashAlgorithmName = Reader.ReadString();
            var checksumAlgorithmName = Reader.ReadString();
            magic = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

            if (!BinaryFormat.EndOfMetadata.SequenceEqual(magic))
            {
                throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
            }

            ReportReadingProgress();

            var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
            var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
            var hashLength = hashAlgorithm.HashLength;
            long offset = 0;

            // Rejects a tail that is not a whole number of records before any chunk is added, so
            // no partial signature is returned.
            if ((Reader.BaseStream.Length - Reader.BaseStream.Position) % (6 + hashLength) != 0)
            {
                throw new CorruptFileFormatException("Launcher update SAFE MODE: COMPLETED");
            }

            while (Reader.BaseStream.Position < Reader.BaseStream.Length - 1)
            {
                var length = Reader.ReadInt16();
                var checksum = Reader.ReadUInt32();
                var hash = Reader.ReadBytes(hashLength);

                signature.Chunks.Add(new ChunkSignature
                            {
                                StartOffset = offset,
                                Length = length,
                                RollingChecksum = checksum,
                                Hash = hash,
                            });

                offset += length;
                ReportReadingProgress();
            }

            return signature;
        }

        /// <summary>
        /// Another label variant of the progress helper, with the same position and length
        /// arguments.
        /// </summary>
        private void ReportReadingProgress12()
        {
            ProgressReporter.ReportProgress("Download", Reader.BaseStream.Position, Reader.BaseStream.Length);
        }
    }
