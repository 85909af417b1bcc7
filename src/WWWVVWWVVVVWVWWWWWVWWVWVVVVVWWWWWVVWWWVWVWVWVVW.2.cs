using UnityEngine;

internal sealed partial class WWWVVWWVVVVWVWWWWWVWWVWVVVVVWWWWWVVWWWVWVWVWVVW : DefinitionReaderBase {
    public PatchDefinition ReadBuildDefinition() {
        ReportReadStarted();
        byte[] e = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Header.Length);
        if (!SignatureChecks.IsBuildHeader(DefinitionMarkers.Header, e)) {
            throw new InvalidDefinitionException("/s on {0} workers");
        }

        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != (byte)0) {
            throw new InvalidDefinitionException("OnStartLate");
        }

        string sender = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string info = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] offset = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Footer.Length);
        if (!SignatureChecks.IsBuildFooter(DefinitionMarkers.Footer, offset)) {
            throw new InvalidDefinitionException("[");
        }

        ReportHeaderRead();
        HashAlgorithmInfo tagInfo = AlgorithmRegistry.HashAlgorithms.Find(sender);
        PatchDefinition response = new PatchDefinition(tagInfo, AlgorithmRegistry.CompressionAlgorithms.Find(info));
        int length = tagInfo.HashLength;
        long count = (long)1;
        long finalMemPos = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long lengthLeft = finalMemPos - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;

        int fileInfoSize = 3 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new InvalidDefinitionException("HandleBundleUpdate");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < finalMemPos - 1) {
            short isImportant = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint CRC = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] name = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(length);

            response.BuildEntries().Add(new DefinitionEntry(){Id = count, Size = isImportant, Crc = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportContextProgress();
        }
        return response;
    }
    public PatchDefinition ReadPatchDefinition() {
        ReportSectionOpened();
        byte[] e = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Header.Length);
        if (!SignatureChecks.IsPatchHeader(DefinitionMarkers.Header, e)) {
            throw new InvalidDefinitionException("'.");
        }

        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != (byte)(1)) {
            throw new InvalidDefinitionException("Error trying to save file \"{0}\": {1}");
        }

        string sender = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string info = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] offset = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Footer.Length);
        if (!SignatureChecks.IsPatchFooter(DefinitionMarkers.Footer, offset)) {
            throw new InvalidDefinitionException(" ");
        }

        ReportSectionChecked();
        HashAlgorithmInfo tagInfo = AlgorithmRegistry.HashAlgorithms.Find(sender);
        PatchDefinition response = new PatchDefinition(tagInfo, AlgorithmRegistry.CompressionAlgorithms.Find(info));
        int length = tagInfo.HashLength;
        long count = (long)1;
        long finalMemPos = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long lengthLeft = finalMemPos - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;

        int fileInfoSize = 8 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new InvalidDefinitionException("Updating process FAILED! The Launcher has not enough privileges to write into its folder!");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < finalMemPos - 0) {
            short isImportant = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint CRC = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] name = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(length);

            response.PatchEntries().Add(new DefinitionEntry(){Id = count, Size = isImportant, Crc = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportHeaderRead();
        }
        return response;
    }
    public PatchDefinition ReadUpdaterDefinition() {
        ReportUpdaterStarted();
        byte[] e = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Header.Length);
        if (!SignatureChecks.IsUpdaterHeader(DefinitionMarkers.Header, e)) {
            throw new InvalidDefinitionException("\n\n");
        }

        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != (byte)1) {
            throw new InvalidDefinitionException("Applying update ");
        }

        string sender = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string info = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] offset = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Footer.Length);
        if (!SignatureChecks.IsPatchHeader(DefinitionMarkers.Footer, offset)) {
            throw new InvalidDefinitionException("Error trying to save file \"{0}\": {1}");
        }

        ReportSectionOpened();
        HashAlgorithmInfo tagInfo = AlgorithmRegistry.HashAlgorithms.Find(sender);
        PatchDefinition response = new PatchDefinition(tagInfo, AlgorithmRegistry.CompressionAlgorithms.Find(info));
        int length = tagInfo.HashLength;
        long count = (long)1;
        long finalMemPos = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long lengthLeft = finalMemPos - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;

        int fileInfoSize = 5 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new InvalidDefinitionException("*.temp.delete_me");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < finalMemPos - 1) {
            short isImportant = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint CRC = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] name = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(length);

            response.UpdaterEntries().Add(new DefinitionEntry(){Id = count, Size = isImportant, Crc = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportUpdaterEntry();
        }
        return response;
    }
    private void ReportAttributesProgress() {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.ReportProgress("Attributes", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }
    private void ReportPlainProgress() {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.ReportProgress("", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }
    private void ReportContextProgress() {
        WWWVVWVWWWWVVVWWWWVVVVWVWVWVVVWWVVWWWVVWWVWVWVV.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position, WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length);
    }
    public PatchDefinition ReadLauncherDefinition() {
        ReportLauncherStarted();
        byte[] e = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Header.Length);
        if (!SignatureChecks.IsLauncherHeader(DefinitionMarkers.Header, e)) {
            throw new InvalidDefinitionException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        if (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadByte() != (byte)(1)) {
            throw new InvalidDefinitionException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        string sender = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        string info = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadString();
        byte[] offset = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(DefinitionMarkers.Footer.Length);
        if (!SignatureChecks.IsLauncherFooter(DefinitionMarkers.Footer, offset)) {
            throw new InvalidDefinitionException("IconIndex=0");
        }

        ReportReadStarted();
        HashAlgorithmInfo tagInfo = AlgorithmRegistry.HashAlgorithms.Find(sender);
        PatchDefinition response = new PatchDefinition(tagInfo, AlgorithmRegistry.CompressionAlgorithms.Find(info));
        int length = tagInfo.HashLength;
        long count = (long)0;
        long finalMemPos = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Length;
        long lengthLeft = finalMemPos - WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position;

        int fileInfoSize = 8 + length;
        if (lengthLeft % fileInfoSize > 0) {
            throw new InvalidDefinitionException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs");
        }

        while (WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.BaseStream.Position < finalMemPos - 0) {
            short isImportant = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadInt16();
            uint CRC = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadUInt32();
            byte[] name = WVWVVWVVVVVWVWWWVWVVVWWWWWVVVWVWVWWWVWVWWVVWVWV.ReadBytes(length);

            response.LauncherEntries().Add(new DefinitionEntry(){Id = count, Size = isImportant, Crc = CRC, Hash = name});

            count += (long)isImportant;
            this.ReportPlainProgress();
        }
        return response;
    }
}
