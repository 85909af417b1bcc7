internal sealed partial class SignatureReader : ISignatureReader
{
    /// <summary>
    /// Checks header, version byte and metadata marker, creates the algorithms named in the
    /// metadata, then reads 6 + hashLength byte records until the stream length. StartOffset for
    /// each record is the sum of all earlier lengths.
    /// </summary>
    public Signature ReadSignature18()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("\\t");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("Initialize");
        }
        // Both names are consumed before the marker check, since the marker sits after them. The
        // algorithms are only created once the marker matches.
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("Initialize");
        }


        ReportReadingProgress();
        // The hash algorithm's HashLength sets the record size, so a different algorithm name
        // changes how the rest of the stream is split.
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        // The record size is computed inline here. With a 20-byte hash the divisor is 26, so 0, 26
        // or 78 remaining bytes pass, while 27 throws.
        if (remainingBytes % (6 + hashLength) != 0)
        {
            throw new CorruptFileFormatException("] with expected hash of [");
        }

        // Each pass consumes exactly one record, so position rises by 6 + hashLength and reaches
        // fileLength exactly after the last one.
        while (Reader.BaseStream.Position < fileLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            // Example: lengths 4096, 4096 and 300 give StartOffsets 0, 4096 and 8192; the value
            // left in start afterwards is 8492.
            start += length;
            ReportReadingProgress();
        }

        return result;
    }

    /// <summary>
    /// Same layout as ReadSignature18 with the loop stopping one byte before the end. The opening
    /// report goes through ReportReadingProgress17, the post-metadata report through
    /// ReportReadingProgress, and per-record reports through ReportReadingProgress16.
    /// </summary>
    public Signature ReadSignature19()
    {
        ReportReadingProgress17();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException(" failed to download. Retrying...");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("macOS Updater: Decompressed folder does not contain .app bundle '");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("===> [");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        if (remainingBytes % (6 + hashLength) != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        // Records are 6 + hashLength bytes and the remainder was checked to be zero. So the
        // position either lies at least 6 bytes before the end or equals it, and this bound reads
        // the same records.
        while (Reader.BaseStream.Position < fileLength - 1)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            // This reports the same position and total length as the other helpers; only the label
            // passed along differs.
            ReportReadingProgress16();
        }

        return result;
    }

    /// <summary>
    /// Same layout and loop bound as ReadSignature18, with every progress report going through
    /// ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature20()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("GetLogsFilePath() => ");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("\n");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0;
        long fileLength = Reader.BaseStream.Length;
        // Taken after the metadata, so for an empty chunk section this is zero, which passes the
        // check and returns a signature with no chunks.
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        if (remainingBytes % (6 + hashLength) != 0)
        {
            throw new CorruptFileFormatException("Microsoft Loopback Adapter");
        }

        while (Reader.BaseStream.Position < fileLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReportReadingProgress();
        }

        return result;
    }

    /// <summary>
    /// Passes a fixed label with the current position and total length of the reader's stream.
    /// ReadSignature19 calls it after each record.
    /// </summary>
    private void ReportReadingProgress16()
    {
        ProgressReporter.ReportProgress("LastWriting", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair with its own label. ReadSignature19 calls it before the header
    /// is read, when the position is still at its starting value.
    /// </summary>
    private void ReportReadingProgress17()
    {
        ProgressReporter.ReportProgress("Size", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair as the other progress helpers, under a different label.
    /// </summary>
    private void ReportReadingProgress18()
    {
        ProgressReporter.ReportProgress("] process STARTED! <===", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress19()
    {
        ProgressReporter.ReportProgress("From", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress20()
    {
        ProgressReporter.ReportProgress("AvailableBuilds", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same layout as ReadSignature18, but the loop stops one byte before the end. All progress
    /// goes through ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature21()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("\"");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("RelativePath");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        if (remainingBytes % (6 + hashLength) != 0)
        {
            throw new CorruptFileFormatException("Attributes");
        }

        // Example: 12-byte hashes make 18-byte records; with 54 bytes after the metadata the loop
        // enters at relative positions 0, 18 and 36 and stops at 54.
        while (Reader.BaseStream.Position < fileLength - 1)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReportReadingProgress();
        }

        return result;
    }
}
