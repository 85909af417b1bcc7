internal sealed partial class SignatureReader : ISignatureReader
{
    public Signature UnityLauncherPatch()
    {
        ReadingSignature();
        byte[] bytes00 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("\\t");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("Initialize");
        }
        string clientDataPath = RemoteReader.ReadString();
        string clientDataFilePath = RemoteReader.ReadString();
        byte[] bytes01 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("Initialize");
        }


        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = RemoteReader.BaseStream.Length;
        long unreadBytes = totalFileSize - RemoteReader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("] with expected hash of [");
        }

        while (RemoteReader.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = RemoteReader.ReadInt16();
            uint checkSumBytes = RemoteReader.ReadUInt32();
            byte[] datas = RemoteReader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReadingSignature();
        }

        return result;
    }

    public Signature MacOSPatcherPatch()
    {
        ProcessCompleted();
        byte[] bytes00 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException(" failed to download. Retrying...");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("macOS Updater: Decompressed folder does not contain .app bundle '");
        }
        string clientDataPath = RemoteReader.ReadString();
        string clientDataFilePath = RemoteReader.ReadString();
        byte[] bytes01 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("===> [");
        }


        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = RemoteReader.BaseStream.Length;
        long unreadBytes = totalFileSize - RemoteReader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        while (RemoteReader.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = RemoteReader.ReadInt16();
            uint checkSumBytes = RemoteReader.ReadUInt32();
            byte[] datas = RemoteReader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            LastWritingLog();
        }

        return result;
    }

    public Signature MicrosoftLoopbackPatch()
    {
        ReadingSignature();
        byte[] bytes00 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("GetLogsFilePath() => ");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("\n");
        }
        string clientDataPath = RemoteReader.ReadString();
        string clientDataFilePath = RemoteReader.ReadString();
        byte[] bytes01 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }


        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = RemoteReader.BaseStream.Length;
        long unreadBytes = totalFileSize - RemoteReader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("Microsoft Loopback Adapter");
        }

        while (RemoteReader.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = RemoteReader.ReadInt16();
            uint checkSumBytes = RemoteReader.ReadUInt32();
            byte[] datas = RemoteReader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReadingSignature();
        }

        return result;
    }

    private void LastWritingLog()
    {
        Logger.ReportProgress("LastWriting", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void ProcessCompleted()
    {
        Logger.ReportProgress("Size", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void ProcessStarted()
    {
        Logger.ReportProgress("] process STARTED! <===", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void RelativePath()
    {
        Logger.ReportProgress("From", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void Updating()
    {
        Logger.ReportProgress("AvailableBuilds", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    public Signature PatcherUpdaterPatch()
    {
        ReadingSignature();
        byte[] bytes00 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, bytes00))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("\"");
        }
        string clientDataPath = RemoteReader.ReadString();
        string clientDataFilePath = RemoteReader.ReadString();
        byte[] bytes01 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new CorruptFileFormatException("RelativePath");
        }


        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        Signature result = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = RemoteReader.BaseStream.Length;
        long unreadBytes = totalFileSize - RemoteReader.BaseStream.Position;
        if (unreadBytes % (6 + clientDataSize) != 0)
        {
            throw new CorruptFileFormatException("Attributes");
        }

        while (RemoteReader.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = RemoteReader.ReadInt16();
            uint checkSumBytes = RemoteReader.ReadUInt32();
            byte[] datas = RemoteReader.ReadBytes(clientDataSize);
            result.Chunks.Add(new ChunkSignature
            {
                StartOffset = pattingCounter,
                Length = fileSizeBytes,
                RollingChecksum = checkSumBytes,
                Hash = datas
            });
            pattingCounter += fileSizeBytes;
            ReadingSignature();
        }

        return result;
    }
}
