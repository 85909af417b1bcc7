internal sealed partial class SignatureReader : ISignatureReader
{
    public Signature ReadSignature18()
    {
        ReportReadingProgress();
        byte[] bytes00 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("\\t");
        }
        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("Initialize");
        }
        string clientDataPath = Reader.ReadString();
        string clientDataFilePath = Reader.ReadString();
        byte[] bytes01 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("Initialize");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = Reader.BaseStream.Length;
        long unreadBytes = totalFileSize - Reader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("] with expected hash of [");
        }

        while (Reader.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = Reader.ReadInt16();
            uint checkSumBytes = Reader.ReadUInt32();
            byte[] datas = Reader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReportReadingProgress();
        }

        return result;
    }

    public Signature ReadSignature19()
    {
        ReportReadingProgress17();
        byte[] bytes00 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException(" failed to download. Retrying...");
        }
        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("macOS Updater: Decompressed folder does not contain .app bundle '");
        }
        string clientDataPath = Reader.ReadString();
        string clientDataFilePath = Reader.ReadString();
        byte[] bytes01 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("===> [");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = Reader.BaseStream.Length;
        long unreadBytes = totalFileSize - Reader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        while (Reader.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = Reader.ReadInt16();
            uint checkSumBytes = Reader.ReadUInt32();
            byte[] datas = Reader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReportReadingProgress16();
        }

        return result;
    }

    public Signature ReadSignature20()
    {
        ReportReadingProgress();
        byte[] bytes00 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("GetLogsFilePath() => ");
        }
        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("\n");
        }
        string clientDataPath = Reader.ReadString();
        string clientDataFilePath = Reader.ReadString();
        byte[] bytes01 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = Reader.BaseStream.Length;
        long unreadBytes = totalFileSize - Reader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("Microsoft Loopback Adapter");
        }

        while (Reader.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = Reader.ReadInt16();
            uint checkSumBytes = Reader.ReadUInt32();
            byte[] datas = Reader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReportReadingProgress();
        }

        return result;
    }

    private void ReportReadingProgress16()
    {
        ProgressReporter.ReportProgress("LastWriting", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress17()
    {
        ProgressReporter.ReportProgress("Size", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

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

    public Signature ReadSignature21()
    {
        ReportReadingProgress();
        byte[] bytes00 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }
        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("\"");
        }
        string clientDataPath = Reader.ReadString();
        string clientDataFilePath = Reader.ReadString();
        byte[] bytes01 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("RelativePath");
        }


        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = Reader.BaseStream.Length;
        long unreadBytes = totalFileSize - Reader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("Attributes");
        }

        while (Reader.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = Reader.ReadInt16();
            uint checkSumBytes = Reader.ReadUInt32();
            byte[] datas = Reader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReportReadingProgress();
        }

        return result;
    }
}
