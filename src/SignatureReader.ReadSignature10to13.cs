sealed partial class SignatureReader : ISignatureReader
{
    /// <summary>
    /// Parses a complete signature from the reader's current position. It checks the header bytes,
    /// the single version byte and the end-of-metadata marker in that order, then creates the hash
    /// and checksum algorithms from the two names it read. After that it reads fixed-size chunk
    /// records until the end of the stream and returns a Signature whose Chunks list holds them in
    /// file order.
    /// </summary>
    public Signature ReadSignature10()
    {
        ReportReadingProgress();

        // Reads as many bytes as the expected header holds, so the comparison below covers exactly
        // the header span and nothing after it.
        byte[] magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("true");
        }

        // The version is one byte that follows the header directly. Any other value aborts the
        // read before the algorithm names are touched.
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("] process COMPLETED! <===");
        }

        // The hash name comes first and the checksum name second. Neither is used until the
        // end-of-metadata marker has matched.
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();

        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        // A match here shows that both name strings were consumed at their expected width, so the
        // stream is positioned on the first chunk record.
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("00");
        }

        ReportReadingProgress();

        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);

        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        // Each chunk record is a 2-byte length, a 4-byte rolling checksum and hashLength hash
        // bytes, which gives 6 + hashLength. The remaining count only covers bytes after the
        // metadata, because it is taken from the current position.
        int hashLength = hashAlgorithm.HashLength;
        long offset = 0L;
        long streamLength = Reader.BaseStream.Length;
        long remaining = streamLength - Reader.BaseStream.Position;
        int recordSize = 6 + hashLength;

        // Example: with a 20-byte hash a record is 26 bytes. 52 remaining bytes give two records,
        // while 60 leave 8 over and throw. Zero remaining passes, the loop does not run, and an
        // empty chunk list is returned.
        if (remaining % recordSize != 0)
        {
            throw new CorruptFileFormatException("Downloading file: ");
        }

        // Because the remaining bytes are a whole number of records, the position lands exactly on
        // the stream length after the last record and the loop ends there.
        while (Reader.BaseStream.Position < streamLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });

            // StartOffset is not stored in the file; it is the running sum of earlier lengths.
            // Lengths 2048, 2048 and 512 give offsets 0, 2048 and 4096.
            offset += length;
            ReportReadingProgress();
        }

        return signature;
    }

    /// <summary>
    /// Reads the same layout with the same checks and order as ReadSignature10. Only the exception
    /// message text differs.
    /// </summary>
    public Signature ReadSignature11()
    {
        ReportReadingProgress();

        byte[] magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException(", Found: ");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("==============================================================\n");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();

        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("] process INCOMPLETE: restart is needed! <===");
        }

        ReportReadingProgress();

        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);

        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        int hashLength = hashAlgorithm.HashLength;
        long offset = 0L;
        long streamLength = Reader.BaseStream.Length;
        long remaining = streamLength - Reader.BaseStream.Position;
        // With a 16-byte hash a record is 22 bytes: 44 remaining bytes pass as two records, and 45
        // throws.
        int recordSize = 6 + hashLength;

        if (remaining % recordSize != 0)
        {
            throw new CorruptFileFormatException("0B/s");
        }

        while (Reader.BaseStream.Position < streamLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });

            offset += length;
            ReportReadingProgress();
        }

        return signature;
    }

    /// <summary>
    /// Reads the same layout as ReadSignature10 and ReadSignature11, with the loop running until
    /// the position reaches the stream length.
    /// </summary>
    public Signature ReadSignature12()
    {
        ReportReadingProgress();

        byte[] magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("*");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("Processor: ");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();

        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("*");
        }

        ReportReadingProgress();

        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);

        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        int hashLength = hashAlgorithm.HashLength;
        long offset = 0L;
        long streamLength = Reader.BaseStream.Length;
        long remaining = streamLength - Reader.BaseStream.Position;
        int recordSize = 6 + hashLength;

        // The divisibility check runs before any record is read, so a trailing partial record
        // rejects the whole signature rather than a truncated last chunk.
        if (remaining % recordSize != 0)
        {
            throw new CorruptFileFormatException("url");
        }

        while (Reader.BaseStream.Position < streamLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });

            // The short length is widened into the long offset, so the offset can exceed the
            // 16-bit range once many chunks have been read.
            offset += length;
            ReportReadingProgress();
        }

        return signature;
    }

    /// <summary>
    /// Reads the same layout as ReadSignature10. The only change is that its loop stops one byte
    /// before the end of the stream.
    /// </summary>
    public Signature ReadSignature13()
    {
        ReportReadingProgress();

        byte[] magic = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("Download");
        }

        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("]. Found [");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();

        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("Version");
        }

        ReportReadingProgress();

        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);

        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));

        int hashLength = hashAlgorithm.HashLength;
        long offset = 0L;
        long streamLength = Reader.BaseStream.Length;
        long remaining = streamLength - Reader.BaseStream.Position;
        int recordSize = 6 + hashLength;

        if (remaining % recordSize != 0)
        {
            throw new CorruptFileFormatException("\nRemote URL => ");
        }

        // Given the divisibility check, stopping one byte short reads the same records as stopping
        // at the end. Records are at least 6 bytes, so at least 6 bytes remain before the last
        // record and none after it. Example: length 100, 26-byte records starting at position 48.
        // Positions 48 and 74 enter the loop; 100 stops it.
        while (Reader.BaseStream.Position < streamLength - 1L)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });

            offset += length;
            ReportReadingProgress();
        }

        return signature;
    }
}
