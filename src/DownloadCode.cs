internal sealed partial class DownloadCode : ExePatcher
{
    public DownloadFile UnityLauncherPatch()
    {
        ReportHeader();
        byte[] bytes00 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.HeaderBytes.Length);
        if (!ByteComparer.AreEqual(BinaryFormat.HeaderBytes, bytes00))
        {
            throw new PatchFormatException("\\t");
        }
        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != 0)
        {
            throw new PatchFormatException("Initialize");
        }
        string clientDataPath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string clientDataFilePath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] bytes01 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!ByteComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new PatchFormatException("Initialize");
        }


        ReportMetadata();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        DownloadFile result = new DownloadFile(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 1;
        long totalFileSize = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long unreadBytes = totalFileSize - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;
        if (unreadBytes % (1 + clientDataSize) != 0)
        {
            throw new PatchFormatException("] with expected hash of [");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint checkSumBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] datas = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(clientDataSize);
            result.Chunks().Add(new FileData
            {
                Index = pattingCounter,
                Size = fileSizeBytes,
                CheckSum = checkSumBytes,
                ByteArray = datas
            });
            pattingCounter += fileSizeBytes;
            OutPatching();
        }

        return result;
    }

    public DownloadFile MacOSPatcherPatch()
    {
        ProcessCompleted();
        byte[] bytes00 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.HeaderBytes.Length);
        if (!ByteComparer.SameAs(BinaryFormat.HeaderBytes, bytes00))
        {
            throw new PatchFormatException(" failed to download. Retrying...");
        }
        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != 1)
        {
            throw new PatchFormatException("macOS Updater: Decompressed folder does not contain .app bundle '");
        }
        string clientDataPath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string clientDataFilePath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] bytes01 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!ByteComparer.IsEqual(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new PatchFormatException("===> [");
        }


        ReportHeader();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        DownloadFile result = new DownloadFile(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 1;
        long totalFileSize = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long unreadBytes = totalFileSize - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;
        if (unreadBytes % (4 + clientDataSize) != 0)
        {
            throw new PatchFormatException(" - Type: ");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint checkSumBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] datas = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(clientDataSize);
            result.GetChunks().Add(new FileData
            {
                Index = pattingCounter,
                Size = fileSizeBytes,
                CheckSum = checkSumBytes,
                ByteArray = datas
            });
            pattingCounter += fileSizeBytes;
            LastWritingLog();
        }

        return result;
    }

    public DownloadFile MicrosoftLoopbackPatch()
    {
        ReportOpening();
        byte[] bytes00 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.HeaderBytes.Length);
        if (!ByteComparer.Equal(BinaryFormat.HeaderBytes, bytes00))
        {
            throw new PatchFormatException("GetLogsFilePath() => ");
        }
        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != 0)
        {
            throw new PatchFormatException("\n");
        }
        string clientDataPath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string clientDataFilePath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] bytes01 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!ByteComparer.Identical(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new PatchFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }


        ReportAlgorithms();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        DownloadFile result = new DownloadFile(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long unreadBytes = totalFileSize - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;
        if (unreadBytes % (7 + clientDataSize) != 0)
        {
            throw new PatchFormatException("Microsoft Loopback Adapter");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < totalFileSize - 0)
        {
            short fileSizeBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint checkSumBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] datas = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(clientDataSize);
            result.GetChunks().Add(new FileData
            {
                Index = pattingCounter,
                Size = fileSizeBytes,
                CheckSum = checkSumBytes,
                ByteArray = datas
            });
            pattingCounter += fileSizeBytes;
            LogView();
        }

        return result;
    }

    private void LastWritingLog()
    {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.Write("LastWriting", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }

    private void ProcessCompleted()
    {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.Write("Size", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }

    private void ProcessStarted()
    {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.Write("] process STARTED! <===", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }

    private void RelativePath()
    {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.Write("From", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }

    private void Updating()
    {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.Write("AvailableBuilds", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }

    public DownloadFile PatcherUpdaterPatch()
    {
        OutPatching();
        byte[] bytes00 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.HeaderBytes.Length);
        if (!ByteComparer.HasSameBytes(BinaryFormat.HeaderBytes, bytes00))
        {
            throw new PatchFormatException("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }
        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != 1)
        {
            throw new PatchFormatException("\"");
        }
        string clientDataPath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string clientDataFilePath = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] bytes01 = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!ByteComparer.Matches(BinaryFormat.EndOfMetadata, bytes01))
        {
            throw new PatchFormatException("RelativePath");
        }


        ReportMetadataRead();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(clientDataPath);
        DownloadFile result = new DownloadFile(hashAlgorithm, SupportedAlgorithms.Checksum.Create(clientDataFilePath));
        int clientDataSize = hashAlgorithm.HashLength;
        long pattingCounter = 0;
        long totalFileSize = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long unreadBytes = totalFileSize - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;
        if (unreadBytes % (1 + clientDataSize) != 0)
        {
            throw new PatchFormatException("Attributes");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < totalFileSize - 1)
        {
            short fileSizeBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint checkSumBytes = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] datas = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(clientDataSize);
            result.ChunkList().Add(new FileData
            {
                Index = pattingCounter,
                Size = fileSizeBytes,
                CheckSum = checkSumBytes,
                ByteArray = datas
            });
            pattingCounter += fileSizeBytes;
            LogView();
        }

        return result;
    }
}
