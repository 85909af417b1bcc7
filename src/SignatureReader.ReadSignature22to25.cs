internal sealed partial class SignatureReader : ISignatureReader
{
    public Signature ReadSignature22()
    {
        ReportReadingProgress();

        var part1 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("\\\"");
        }

        var part2Marker = Reader.ReadByte();


        if (part2Marker != 1)
        {
            throw new CorruptFileFormatException(", ");
        }

        var major = Reader.ReadString();
        var minor = Reader.ReadString();
        var part3 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException(", Found: ");
        }

        ReportReadingProgress();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = Reader.BaseStream.Position;
        var totalStreamLength = Reader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException(" ");
        }

        long position = 0;

        while (Reader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = Reader.ReadInt16();

            var length = Reader.ReadUInt32();

            var data = Reader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReportReadingProgress();
        }

        return result;
    }

    private void ReportReadingProgress21()
    {
        ProgressReporter.ReportProgress(
            ".bak",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress22()
    {
        ProgressReporter.ReportProgress(
            "file:///",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress23()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress24()
    {
        ProgressReporter.ReportProgress(
            "\\b",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    public Signature ReadSignature23()
    {
        ReportReadingProgress23();

        var part1 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("\\n");
        }

        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("/s");
        }

        var major = Reader.ReadString();
        var minor = Reader.ReadString();
        var part3 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("");
        }
        ReportReadingProgress();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = Reader.BaseStream.Position;
        var totalStreamLength = Reader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }

        long position = 0;

        while (Reader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = Reader.ReadInt16();

            var length = Reader.ReadUInt32();

            var data = Reader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReportReadingProgress25();
        }

        return result;
    }

    private void ReportReadingProgress25()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    private void ReportReadingProgress26()
    {
        ProgressReporter.ReportProgress(
            "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs",Reader.BaseStream.Position, Reader.BaseStream.Length);
    }

    public Signature ReadSignature24()
    {
        ReportReadingProgress21();

        var part1 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("File {0}/{1}");
        }

        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("");
        }

        var major = Reader.ReadString();
        var minor = Reader.ReadString();
        var part3 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("The application files cannot be downloaded because the installation path is too long.\n\nPlease reinstall the application to a shorter path.");
        }

        ReportReadingProgress();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = Reader.BaseStream.Position;
        var totalStreamLength = Reader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}");
        }

        long position = 0;

        while (Reader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = Reader.ReadInt16();

            var length = Reader.ReadUInt32();

            var data = Reader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReportReadingProgress();
        }

        return result;
    }

    public Signature ReadSignature25()
    {
        ReportReadingProgress();

        var part1 = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);

        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, part1))
        {
            throw new CorruptFileFormatException("===================== START DEBUG REPORT =====================\n");
        }

        if (Reader.ReadByte() != 1)
        {
            throw new CorruptFileFormatException("[{0}] [{1}] [{2}::{3}@{4}] {5}");
        }

        var major = Reader.ReadString();
        var minor = Reader.ReadString();
        var part3 = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);

        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, part3))
        {
            throw new CorruptFileFormatException("Hash");
        }

        ReportReadingProgress();

        var version = SupportedAlgorithms.Hashing.Create(major);
        var result = new Signature(version, SupportedAlgorithms.Checksum.Create(minor));

        var dataLength = version.HashLength;
        var currentStreamPosition = Reader.BaseStream.Position;
        var totalStreamLength = Reader.BaseStream.Length;
        var missingBytes = totalStreamLength - currentStreamPosition;
        var chunkSizeMod = (6 + dataLength);

        if ((missingBytes) % chunkSizeMod != 0)
        {
            throw new CorruptFileFormatException(" - Type: ");
        }

        long position = 0;

        while (Reader.BaseStream.Position < (totalStreamLength - 0))
        {
            var type = Reader.ReadInt16();

            var length = Reader.ReadUInt32();

            var data = Reader.ReadBytes(dataLength);

            result.Chunks.Add(new ChunkSignature {StartOffset = position, Length = type, RollingChecksum = length, Hash = data});

            position += type;

            ReportReadingProgress();
        }

        return result;
    }
}
