sealed partial class SignatureReader : ISignatureReader
{
    public Signature WVVVWWVVVWVWVVWWWVVWWWWVWWWWVWVVWWVWVWVVVVWWWVW()
    {
        ReadingSignature();

        byte[] magic = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("true");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("] process COMPLETED! <===");
        }

        string formatName = RemoteReader.ReadString();
        string compressorName = RemoteReader.ReadString();

        byte[] keyCheck = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, keyCheck))
        {
            throw new CorruptFileFormatException("00");
        }

        ReadingSignature();

        IHashAlgorithm format = SupportedAlgorithms.Hashing.Create(formatName);

        Signature package = new Signature(format, SupportedAlgorithms.Checksum.Create(compressorName));

        int recordSize = format.HashLength;
        long offset = 0L;
        long streamLength = RemoteReader.BaseStream.Length;
        long remaining = streamLength - RemoteReader.BaseStream.Position;
        int entrySize = 6 + recordSize;

        if (remaining % entrySize != 0)
        {
            throw new CorruptFileFormatException("Downloading file: ");
        }

        while (RemoteReader.BaseStream.Position < streamLength - 0L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] payload = RemoteReader.ReadBytes(recordSize);

            package.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = payload
            });

            offset += length;
            ReadingSignature();
        }

        return package;
    }

    public Signature WVWVVVVVVWWVWVWWVWWVWVVWWWWVVWWVWVWWWVWVWWVVWWV()
    {
        ReadingSignature();

        byte[] magic = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException(", Found: ");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("==============================================================\n");
        }

        string formatName = RemoteReader.ReadString();
        string compressorName = RemoteReader.ReadString();

        byte[] keyCheck = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, keyCheck))
        {
            throw new CorruptFileFormatException("] process INCOMPLETE: restart is needed! <===");
        }

        ReadingSignature();

        IHashAlgorithm format = SupportedAlgorithms.Hashing.Create(formatName);

        Signature package = new Signature(format, SupportedAlgorithms.Checksum.Create(compressorName));

        int recordSize = format.HashLength;
        long offset = 0L;
        long streamLength = RemoteReader.BaseStream.Length;
        long remaining = streamLength - RemoteReader.BaseStream.Position;
        int entrySize = 6 + recordSize;

        if (remaining % entrySize != 0)
        {
            throw new CorruptFileFormatException("0B/s");
        }

        while (RemoteReader.BaseStream.Position < streamLength - 0L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] payload = RemoteReader.ReadBytes(recordSize);

            package.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = payload
            });

            offset += length;
            ReadingSignature();
        }

        return package;
    }

    public Signature WWWWWWVWWVWWWVVWWWVWVWWWWWWVWVVWWVVVWWVVWWWVVWV()
    {
        ReadingSignature();

        byte[] magic = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("*");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("Processor: ");
        }

        string formatName = RemoteReader.ReadString();
        string compressorName = RemoteReader.ReadString();

        byte[] keyCheck = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, keyCheck))
        {
            throw new CorruptFileFormatException("*");
        }

        ReadingSignature();

        IHashAlgorithm format = SupportedAlgorithms.Hashing.Create(formatName);

        Signature package = new Signature(format, SupportedAlgorithms.Checksum.Create(compressorName));

        int recordSize = format.HashLength;
        long offset = 0L;
        long streamLength = RemoteReader.BaseStream.Length;
        long remaining = streamLength - RemoteReader.BaseStream.Position;
        int entrySize = 6 + recordSize;

        if (remaining % entrySize != 0)
        {
            throw new CorruptFileFormatException("url");
        }

        while (RemoteReader.BaseStream.Position < streamLength - 0L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] payload = RemoteReader.ReadBytes(recordSize);

            package.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = payload
            });

            offset += length;
            ReadingSignature();
        }

        return package;
    }

    public Signature VVWVWWWVWVWWVWWWVVWVVWVVWWWVWWWVVWWWWVVWWWVVWVW()
    {
        ReadingSignature();

        byte[] magic = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, magic))
        {
            throw new CorruptFileFormatException("Download");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("]. Found [");
        }

        string formatName = RemoteReader.ReadString();
        string compressorName = RemoteReader.ReadString();

        byte[] keyCheck = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, keyCheck))
        {
            throw new CorruptFileFormatException("Version");
        }

        ReadingSignature();

        IHashAlgorithm format = SupportedAlgorithms.Hashing.Create(formatName);

        Signature package = new Signature(format, SupportedAlgorithms.Checksum.Create(compressorName));

        int recordSize = format.HashLength;
        long offset = 0L;
        long streamLength = RemoteReader.BaseStream.Length;
        long remaining = streamLength - RemoteReader.BaseStream.Position;
        int entrySize = 6 + recordSize;

        if (remaining % entrySize != 0)
        {
            throw new CorruptFileFormatException("\nRemote URL => ");
        }

        while (RemoteReader.BaseStream.Position < streamLength - 1L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] payload = RemoteReader.ReadBytes(recordSize);

            package.Chunks.Add(new ChunkSignature()
            {
                StartOffset = offset,
                Length = length,
                RollingChecksum = checksum,
                Hash = payload
            });

            offset += length;
            ReadingSignature();
        }

        return package;
    }
}
