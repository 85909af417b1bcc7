internal sealed partial class SignatureReader : ISignatureReader
{
    /// <summary>
    /// Reads a signature stream: header bytes, a version byte, hash and checksum algorithm names,
    /// and an end-of-metadata marker. Then it reads chunk records of 6 + hashLength bytes until the
    /// stream length. Each record's start offset is the running total of the lengths read before
    /// it.
    /// </summary>
    public Signature ReadSignature22()
    {
        ReportReadingProgress();

        var header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("\\\"");
        }

        // The version byte sits directly after the header. A mismatch throws before the algorithm
        // names are read, so no algorithm is created for an unsupported version.
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException(", ");
        }

        var hashAlgorithmName = Reader.ReadString();
        var checksumAlgorithmName = Reader.ReadString();
        // The marker directly follows the two names. Checking it confirms that the metadata
        // section ended where expected.
        var endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException(", Found: ");
        }

        ReportReadingProgress();

        var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        var hashLength = hashAlgorithm.HashLength;
        var fileLength = Reader.BaseStream.Length;
        var remainingBytes = fileLength - Reader.BaseStream.Position;
        // A record holds a 16-bit length, a 32-bit rolling checksum and the hash bytes, hence 2 +
        // 4 + hashLength.
        var signatureSize = 6 + hashLength;

        // Example: with a 20-byte hash, 26-byte records; 260 remaining bytes pass as ten records,
        // while 261 throws before anything is added.
        if (remainingBytes % signatureSize != 0)
        {
            throw new CorruptFileFormatException(" ");
        }

        // The offset starts at zero for the described data, independent of where the records sit
        // in this stream.
        long start = 0;

        while (Reader.BaseStream.Position < fileLength)
        {
            var length = Reader.ReadInt16();

            var checksum = Reader.ReadUInt32();

            var hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature {StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            // The short length is added to a long, so offsets keep growing past 32767 across many
            // chunks.
            start += length;

            ReportReadingProgress();
        }

        return signature;
    }

    /// <summary>
    /// Passes a label with the stream's current position and total length. ReadSignature24 calls it
    /// before reading the header.
    /// </summary>
    private void ReportReadingProgress21()
    {
        ProgressReporter.ReportProgress(
            ".bak",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair as the other progress helpers, with a different label.
    /// </summary>
    private void ReportReadingProgress22()
    {
        ProgressReporter.ReportProgress(
            "file:///",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair under its own label. ReadSignature23 calls it before reading
    /// the header.
    /// </summary>
    private void ReportReadingProgress23()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair as the other progress helpers, with a different label.
    /// </summary>
    private void ReportReadingProgress24()
    {
        ProgressReporter.ReportProgress(
            "\\b",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same layout, checks and loop bound as ReadSignature22. Its opening report goes through
    /// ReportReadingProgress23, its post-metadata report through ReportReadingProgress, and
    /// per-record reports through ReportReadingProgress25.
    /// </summary>
    public Signature ReadSignature23()
    {
        ReportReadingProgress23();

        var header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("\\n");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("/s");
        }

        var hashAlgorithmName = Reader.ReadString();
        var checksumAlgorithmName = Reader.ReadString();
        var endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("");
        }
        // This report comes after the metadata is consumed, so its position equals the header,
        // version and name bytes read so far.
        ReportReadingProgress();

        var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        var hashLength = hashAlgorithm.HashLength;
        var fileLength = Reader.BaseStream.Length;
        var remainingBytes = fileLength - Reader.BaseStream.Position;
        var signatureSize = 6 + hashLength;

        if (remainingBytes % signatureSize != 0)
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }

        long start = 0;

        // The loop ends when the position equals the stream length, which happens exactly after
        // the last whole record because of the divisibility check.
        while (Reader.BaseStream.Position < fileLength)
        {
            var length = Reader.ReadInt16();

            var checksum = Reader.ReadUInt32();

            var hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature {StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            start += length;

            ReportReadingProgress25();
        }

        return signature;
    }

    /// <summary>
    /// Reports the current position and length under its own label. ReadSignature23 calls it after
    /// each chunk record.
    /// </summary>
    private void ReportReadingProgress25()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same position and length pair as the other progress helpers, under yet another label.
    /// </summary>
    private void ReportReadingProgress26()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    /// <summary>
    /// Same layout, checks and loop bound as ReadSignature22. It opens with ReportReadingProgress21
    /// and then uses ReportReadingProgress for the remaining reports.
    /// </summary>
    public Signature ReadSignature24()
    {
        ReportReadingProgress21();

        var header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("File {0}/{1}");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("");
        }

        var hashAlgorithmName = Reader.ReadString();
        var checksumAlgorithmName = Reader.ReadString();
        var endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("The application files cannot be downloaded because the installation path is too long.\n\nPlease reinstall the application to a shorter path.");
        }

        ReportReadingProgress();

        var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        var hashLength = hashAlgorithm.HashLength;
        var fileLength = Reader.BaseStream.Length;
        var remainingBytes = fileLength - Reader.BaseStream.Position;
        var signatureSize = 6 + hashLength;

        // Because this check covers the whole chunk section up front, a malformed tail rejects the
        // signature before any ChunkSignature is created.
        if (remainingBytes % signatureSize != 0)
        {
            throw new CorruptFileFormatException("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}");
        }

        long start = 0;

        while (Reader.BaseStream.Position < fileLength)
        {
            var length = Reader.ReadInt16();

            var checksum = Reader.ReadUInt32();

            var hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature {StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            // Example: lengths 1024 and 1024 followed by 17 give StartOffsets 0, 1024 and 2048.
            start += length;

            ReportReadingProgress();
        }

        return signature;
    }

    /// <summary>
    /// Same layout, checks and loop bound as ReadSignature22, with every progress report going
    /// through ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature25()
    {
        ReportReadingProgress();

        var header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("===================== START DEBUG REPORT =====================\n");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("[{0}] [{1}] [{2}::{3}@{4}] {5}");
        }

        var hashAlgorithmName = Reader.ReadString();
        var checksumAlgorithmName = Reader.ReadString();
        var endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("Hash");
        }

        ReportReadingProgress();

        // Only the hash algorithm is kept in a local, because its HashLength sets the record
        // width. The checksum algorithm is only handed to the Signature.
        var hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        var signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        var hashLength = hashAlgorithm.HashLength;
        var fileLength = Reader.BaseStream.Length;
        var remainingBytes = fileLength - Reader.BaseStream.Position;
        var signatureSize = 6 + hashLength;

        // With an 8-byte hash, records are 14 bytes: 42 remaining bytes give three chunks, while
        // 43 throws.
        if (remainingBytes % signatureSize != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        long start = 0;

        while (Reader.BaseStream.Position < fileLength)
        {
            var length = Reader.ReadInt16();

            var checksum = Reader.ReadUInt32();

            var hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature {StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            // The offset is updated after the record is added, so each chunk's StartOffset is the
            // total of lengths before it, not including its own.
            start += length;

            ReportReadingProgress();
        }

        return signature;
    }
}
