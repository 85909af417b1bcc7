using UnityEngine;

internal sealed partial class SignatureReader : ISignatureReader {
    public Signature ReadSignature14() {
        ReportReadingProgress();
        byte[] e = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, e)) {
            throw new CorruptFileFormatException("/s on {0} workers");
        }

        if (Reader.ReadByte() != (byte)1) {
            throw new CorruptFileFormatException("OnStartLate");
        }

        string sender = Reader.ReadString();
        string info = Reader.ReadString();
        byte[] offset = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, offset)) {
            throw new CorruptFileFormatException("[");
        }

        ReportReadingProgress();
        IHashAlgorithm tagInfo = SupportedAlgorithms.Hashing.Create(sender);
        Signature response = new Signature(tagInfo, SupportedAlgorithms.Checksum.Create(info));
        int length = tagInfo.HashLength;
        long count = (long)0;
        long finalMemPos = Reader.BaseStream.Length;
        long lengthLeft = finalMemPos - Reader.BaseStream.Position;

        int fileInfoSize = 6 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new CorruptFileFormatException("HandleBundleUpdate");
        }

        while (Reader.BaseStream.Position < finalMemPos - 1) {
            short isImportant = Reader.ReadInt16();
            uint CRC = Reader.ReadUInt32();
            byte[] name = Reader.ReadBytes(length);

            response.Chunks.Add(new ChunkSignature(){StartOffset = count, Length = isImportant, RollingChecksum = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportReadingProgress15();
        }
        return response;
    }
    public Signature ReadSignature15() {
        ReportReadingProgress();
        byte[] e = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, e)) {
            throw new CorruptFileFormatException("'.");
        }

        if (Reader.ReadByte() != (byte)(1)) {
            throw new CorruptFileFormatException("Error trying to save file \"{0}\": {1}");
        }

        string sender = Reader.ReadString();
        string info = Reader.ReadString();
        byte[] offset = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, offset)) {
            throw new CorruptFileFormatException(" ");
        }

        ReportReadingProgress();
        IHashAlgorithm tagInfo = SupportedAlgorithms.Hashing.Create(sender);
        Signature response = new Signature(tagInfo, SupportedAlgorithms.Checksum.Create(info));
        int length = tagInfo.HashLength;
        long count = (long)0;
        long finalMemPos = Reader.BaseStream.Length;
        long lengthLeft = finalMemPos - Reader.BaseStream.Position;

        int fileInfoSize = 6 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new CorruptFileFormatException("Updating process FAILED! The Launcher has not enough privileges to write into its folder!");
        }

        while (Reader.BaseStream.Position < finalMemPos - 0) {
            short isImportant = Reader.ReadInt16();
            uint CRC = Reader.ReadUInt32();
            byte[] name = Reader.ReadBytes(length);

            response.Chunks.Add(new ChunkSignature(){StartOffset = count, Length = isImportant, RollingChecksum = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportReadingProgress();
        }
        return response;
    }
    public Signature ReadSignature16() {
        ReportReadingProgress();
        byte[] e = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, e)) {
            throw new CorruptFileFormatException("\n\n");
        }

        if (Reader.ReadByte() != (byte)1) {
            throw new CorruptFileFormatException("Applying update ");
        }

        string sender = Reader.ReadString();
        string info = Reader.ReadString();
        byte[] offset = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, offset)) {
            throw new CorruptFileFormatException("Error trying to save file \"{0}\": {1}");
        }

        ReportReadingProgress();
        IHashAlgorithm tagInfo = SupportedAlgorithms.Hashing.Create(sender);
        Signature response = new Signature(tagInfo, SupportedAlgorithms.Checksum.Create(info));
        int length = tagInfo.HashLength;
        long count = (long)0;
        long finalMemPos = Reader.BaseStream.Length;
        long lengthLeft = finalMemPos - Reader.BaseStream.Position;

        int fileInfoSize = 6 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new CorruptFileFormatException("*.temp.delete_me");
        }

        while (Reader.BaseStream.Position < finalMemPos - 1) {
            short isImportant = Reader.ReadInt16();
            uint CRC = Reader.ReadUInt32();
            byte[] name = Reader.ReadBytes(length);

            response.Chunks.Add(new ChunkSignature(){StartOffset = count, Length = isImportant, RollingChecksum = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportReadingProgress();
        }
        return response;
    }
    private void ReportReadingProgress13() {
        ProgressReporter.ReportProgress("Attributes", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    private void ReportReadingProgress14() {
        ProgressReporter.ReportProgress("", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    private void ReportReadingProgress15() {
        ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    public Signature ReadSignature17() {
        ReportReadingProgress();
        byte[] e = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, e)) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        if (Reader.ReadByte() != (byte)(1)) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        string sender = Reader.ReadString();
        string info = Reader.ReadString();
        byte[] offset = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, offset)) {
            throw new CorruptFileFormatException("IconIndex=0");
        }

        ReportReadingProgress();
        IHashAlgorithm tagInfo = SupportedAlgorithms.Hashing.Create(sender);
        Signature response = new Signature(tagInfo, SupportedAlgorithms.Checksum.Create(info));
        int length = tagInfo.HashLength;
        long count = (long)0;
        long finalMemPos = Reader.BaseStream.Length;
        long lengthLeft = finalMemPos - Reader.BaseStream.Position;

        int fileInfoSize = 6 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs");
        }

        while (Reader.BaseStream.Position < finalMemPos - 0) {
            short isImportant = Reader.ReadInt16();
            uint CRC = Reader.ReadUInt32();
            byte[] name = Reader.ReadBytes(length);

            response.Chunks.Add(new ChunkSignature(){StartOffset = count, Length = isImportant, RollingChecksum = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportReadingProgress14();
        }
        return response;
    }
}
