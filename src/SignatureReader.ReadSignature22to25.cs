internal sealed partial class SignatureReader : ISignatureReader
{
    public Signature Import()
    {
        ReadingSignature();

        var part1 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("\\\"");
        }

        var part2Marker = RemoteReader.ReadByte();


        if (part2Marker != 1)
        {
            throw new CorruptFileFormatException(", ");
        }

        var major = RemoteReader.ReadString();
        var minor = RemoteReader.ReadString();
        var part3 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException(", Found: ");
        }

        ReadingSignature();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = RemoteReader.BaseStream.Position;
        var totalStreamLength = RemoteReader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException(" ");
        }

        long position = 0;

        while (RemoteReader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = RemoteReader.ReadInt16();

            var length = RemoteReader.ReadUInt32();

            var data = RemoteReader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReadingSignature();
        }

        return result;
    }

    private void ReportBackupPosition()
    {
        Logger.ReportProgress(
            ".bak",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void CompareVersion()
    {
        Logger.ReportProgress(
            "file:///",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void ReadVersion()
    {
        Logger.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void ReadAndValidateHeader()
    {
        Logger.ReportProgress(
            "\\b",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    public Signature Verify()
    {
        ReadVersion();

        var part1 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("\\n");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("/s");
        }

        var major = RemoteReader.ReadString();
        var minor = RemoteReader.ReadString();
        var part3 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("");
        }
        ReadingSignature();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = RemoteReader.BaseStream.Position;
        var totalStreamLength = RemoteReader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }

        long position = 0;

        while (RemoteReader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = RemoteReader.ReadInt16();

            var length = RemoteReader.ReadUInt32();

            var data = RemoteReader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ValidateBreadcrumbs();
        }

        return result;
    }

    private void ValidateBreadcrumbs()
    {
        Logger.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    private void UpdateValidation()
    {
        Logger.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs",RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
    }

    public Signature Download()
    {
        ReportBackupPosition();

        var part1 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("File {0}/{1}");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("");
        }

        var major = RemoteReader.ReadString();
        var minor = RemoteReader.ReadString();
        var part3 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("The application files cannot be downloaded because the installation path is too long.\n\nPlease reinstall the application to a shorter path.");
        }

        ReadingSignature();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = RemoteReader.BaseStream.Position;
        var totalStreamLength = RemoteReader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}");
        }

        long position = 0;

        while (RemoteReader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = RemoteReader.ReadInt16();

            var length = RemoteReader.ReadUInt32();

            var data = RemoteReader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReadingSignature();
        }

        return result;
    }

    public Signature DebugReport()
    {
        ReadingSignature();

        var part1 = RemoteReader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("===================== START DEBUG REPORT =====================\n");
        }

        if (RemoteReader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("[{0}] [{1}] [{2}::{3}@{4}] {5}");
        }

        var major = RemoteReader.ReadString();
        var minor = RemoteReader.ReadString();
        var part3 = RemoteReader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("Hash");
        }

        ReadingSignature();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = RemoteReader.BaseStream.Position;
        var totalStreamLength = RemoteReader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        long position = 0;

        while (RemoteReader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = RemoteReader.ReadInt16();

            var length = RemoteReader.ReadUInt32();

            var data = RemoteReader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReadingSignature();
        }

        return result;
    }
}
