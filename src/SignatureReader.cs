using System.IO;
internal sealed partial class SignatureReader : ISignatureReader
{
    public Signature ReadSignature()
    {
        ReadingSignature();
        byte[] header = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("Deleting file: {0}");
        }
        if (RemoteReader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("] process STARTED! <===");
        }
        string hashAlgorithmName = RemoteReader.ReadString();
        string checksumAlgorithmName = RemoteReader.ReadString();
        byte[] endOfMeta = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("Fixed file attributes: {0}");
        }
        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = RemoteReader.BaseStream.Length;
        long remainingBytes = fileLength - RemoteReader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }
        while (RemoteReader.BaseStream.Position < fileLength)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] hash = RemoteReader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReadingSignature();
        }
        return signature;
    }
    public Signature ReadSignatureCompact()
    {
        ReadingSignature();
        byte[] header = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("DownloadEx");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("Unable to start the Launcher at ");
        }
        string hashAlgorithmName = RemoteReader.ReadString();
        string checksumAlgorithmName = RemoteReader.ReadString();
        byte[] endOfMeta = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs");
        }
        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = RemoteReader.BaseStream.Length;
        long remainingBytes = fileLength - RemoteReader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("GetBuildDefinition");
        }
        while (RemoteReader.BaseStream.Position < fileLength)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] hash = RemoteReader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReadingSignature();
        }
        return signature;
    }
    public Signature ReadSignatureLegacy()
    {
        ReadingSignature();
        byte[] header = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("/");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("Installation Path Too Long");
        }
        string hashAlgorithmName = RemoteReader.ReadString();
        string checksumAlgorithmName = RemoteReader.ReadString();
        byte[] endOfMeta = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("");
        }
        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = RemoteReader.BaseStream.Length;
        long remainingBytes = fileLength - RemoteReader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("*");
        }
        while (RemoteReader.BaseStream.Position < fileLength - 1L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] hash = RemoteReader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReadingSignature();
        }
        return signature;
    }
    private void ReportPositionProgress()
    {
        Logger.ReportProgress(" have been replaced.", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }
    private void ReportStreamProgress()
    {
        Logger.ReportProgress(".bak", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }
    public Signature ReadSignatureFromOffset()
    {
        ReadingSignature();
        byte[] header = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("/Contents/MacOS/");
        }
        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("macOS Updater: Failed to download .app bundle zip from ");
        }
        string hashAlgorithmName = RemoteReader.ReadString();
        string checksumAlgorithmName = RemoteReader.ReadString();
        byte[] endOfMeta = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs");
        }
        ReadingSignature();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = RemoteReader.BaseStream.Length;
        long remainingBytes = fileLength - RemoteReader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("Size");
        }
        while (RemoteReader.BaseStream.Position < fileLength - 1L)
        {
            short length = RemoteReader.ReadInt16();
            uint checksum = RemoteReader.ReadUInt32();
            byte[] hash = RemoteReader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReadingSignature();
        }
        return signature;
    }
    private void ReportFileProgress()
    {
        Logger.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }
    public SignatureReader(string signatureFilePath, IProgressReporter progressReporter)
    {
        this.Logger = progressReporter;
        RemoteReader = new BinaryReader(new FileStream(signatureFilePath, FileMode.Open, FileAccess.Read));
    }
}
