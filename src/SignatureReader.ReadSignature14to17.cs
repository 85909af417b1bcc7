internal sealed partial class SignatureReader : ISignatureReader {
    /// <summary>
    /// Reads the header, version byte and metadata marker, builds the algorithms from the stored
    /// names, then reads chunk records until one byte before the end. Each record gets a start
    /// offset equal to the sum of the lengths before it.
    /// </summary>
    public Signature ReadSignature14() {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("/s on {0} workers");
        }

        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("OnStartLate");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        // The marker is read right after the two length-prefixed names. A mismatch means the names
        // did not end where expected.
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta)) {
            throw new CorruptFileFormatException("[");
        }

        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        // Only bytes after the metadata count here, so header size has no effect on the record
        // divisibility test.
        long remainingBytes = fileLength - Reader.BaseStream.Position;

        int signatureSize = 6 + hashLength;
        // As long as the position is not past the end, remainingBytes is non-negative, so > 0
        // rejects exactly the inputs a nonzero test would. Example: a 32-byte hash makes 38-byte
        // records; 76 bytes pass and 80 throw.
        if (remainingBytes % signatureSize > 0) {
            throw new CorruptFileFormatException("HandleBundleUpdate");
        }

        // Records are at least 6 bytes and the bytes were checked to be a whole number of records.
        // So this bound reads the same records as a bound at fileLength.
        while (Reader.BaseStream.Position < fileLength - 1) {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            start += length;
            // The two header-stage reports go through ReportReadingProgress, but the per-record
            // report goes through ReportReadingProgress15. That helper passes the same position
            // and length under its own label.
            this.ReportReadingProgress15();
        }
        return signature;
    }
    /// <summary>
    /// Same layout and checks as ReadSignature14, but the loop runs until the position equals the
    /// stream length, and every report uses ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature15() {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("'.");
        }

        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("Error trying to save file \"{0}\": {1}");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta)) {
            throw new CorruptFileFormatException(" ");
        }

        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        // The first chunk starts at offset 0 of the described data, not at the position in this
        // stream.
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;

        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize > 0) {
            throw new CorruptFileFormatException("Updating process FAILED! The Launcher has not enough privileges to write into its folder!");
        }

        while (Reader.BaseStream.Position < fileLength) {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            start += length;
            this.ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Same layout as ReadSignature14, with the loop stopping one byte before the end. Its
    /// per-record progress goes through ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature16() {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("\n\n");
        }

        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("Applying update ");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta)) {
            throw new CorruptFileFormatException("Error trying to save file \"{0}\": {1}");
        }

        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;

        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize > 0) {
            throw new CorruptFileFormatException("*.temp.delete_me");
        }

        // With 10-byte hashes (16-byte records) and 48 bytes after the metadata, the loop enters
        // at relative positions 0, 16 and 32, then stops at 48.
        while (Reader.BaseStream.Position < fileLength - 1) {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            start += length;
            this.ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Passes a fixed label with the stream's current position and total length. Both are read at
    /// call time, so each report reflects the bytes consumed so far.
    /// </summary>
    private void ReportReadingProgress13() {
        ProgressReporter.ReportProgress("Attributes", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Same position and length pair as ReportReadingProgress13, with a different label.
    /// </summary>
    private void ReportReadingProgress14() {
        ProgressReporter.ReportProgress("", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Same position and length pair, with its own label. ReadSignature14 calls it once per chunk
    /// record.
    /// </summary>
    private void ReportReadingProgress15() {
        ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Same layout and loop bound as ReadSignature15. Its per-record progress goes through
    /// ReportReadingProgress14 instead of ReportReadingProgress.
    /// </summary>
    public Signature ReadSignature17() {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
        }

        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta)) {
            throw new CorruptFileFormatException("IconIndex=0");
        }

        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        // A stream that cannot report its Length cannot be read by this method, because both the
        // divisibility check and the loop need the total length.
        long remainingBytes = fileLength - Reader.BaseStream.Position;

        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize > 0) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs");
        }

        while (Reader.BaseStream.Position < fileLength) {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);

            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = length, RollingChecksum = checksum, Hash = hash});

            // Offsets accumulate in file order, so reordering or skipping a record would shift
            // every later StartOffset.
            start += length;
            this.ReportReadingProgress14();
        }
        return signature;
    }
}
