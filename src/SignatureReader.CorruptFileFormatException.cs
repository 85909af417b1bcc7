/*
 * Parses a binary signature stream into a signature object. Each method checks a fixed header, the
 * version byte, two length-prefixed algorithm names and a fixed footer, then resolves those names to
 * a hash algorithm and a checksum algorithm. The remaining bytes are read as chunk records, each
 * holding a 16-bit length, a 32-bit checksum and the hash bytes, and each stored with its running
 * offset. Both methods share the reader field and the expected header and footer arrays.
 */
using System;

internal sealed partial class SignatureReader : ISignatureReader {
    /// <summary>
    /// Reads from the reader's current position to the end of its stream. Any failed check throws,
    /// and the signature is returned only after the whole loop completes.
    /// </summary>
    public Signature ReadSignature8() {
        ReportReadingProgress();
        // Reads as many bytes as the expected header array holds. If the stream ends early,
        // ReadBytes returns a shorter array, which is passed to the comparison unchanged.
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("TotalSize");
        }
        // The single byte after the header must be the version, and any other value stops parsing.
        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("\nRemote URL => ");
        }
        // Both names are length-prefixed strings as written by BinaryWriter.Write(string). The
        // hash name comes first, then the checksum name.
        string hashName = Reader.ReadString();
        string checksumName = Reader.ReadString();
        byte[] footer = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, footer)) {
            throw new CorruptFileFormatException("\r\n            #!/bin/bash\r\n\r\n            OLD_APP_PATH='");
        }
        ReportReadingProgress();
        // The names go through two separate lookups, one for hash algorithms and one for checksum
        // algorithms. The hash algorithm's length property sets how many hash bytes each record
        // carries.
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long streamLength = Reader.BaseStream.Length;
        // Everything after the footer counts as chunk data. With a 32-byte hash, recordSize is 38,
        // so 380 remaining bytes pass the check and 381 throw.
        long remaining = streamLength - Reader.BaseStream.Position;
        int recordSize = 6 + hashLength;
        if (remaining % recordSize != 0L) {
            throw new CorruptFileFormatException(" - ");
        }
        // The loop stops once fewer than two bytes remain before the end. Each pass reads a 2-byte
        // length, a 4-byte checksum and hashLength hash bytes.
        while (Reader.BaseStream.Position < streamLength - 1L) {
            short chunkLength = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            // Each entry records its start offset, its length, its checksum and its hash.
            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = chunkLength, RollingChecksum = checksum, Hash = hash});
            // Offsets add up as the loop runs: chunk lengths 2048, 2048 and 512 give starts of 0,
            // 2048 and 4096.
            start += chunkLength;
            ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Parses the same layout as the method above. Its offsets begin at 0, and its size check divides
    /// by 6 plus the hash length.
    /// </summary>
    public Signature ReadSignature9() {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header)) {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs");
        }
        if (Reader.ReadByte() != BinaryFormat.Version) {
            throw new CorruptFileFormatException("\nGetRemoteBuildsIndexUrl() => ");
        }
        string hashName = Reader.ReadString();
        string checksumName = Reader.ReadString();
        byte[] footer = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, footer)) {
            throw new CorruptFileFormatException("StartGame");
        }
        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumName));
        int hashLength = hashAlgorithm.HashLength;
        // The first entry starts at offset 0, so chunk lengths 2048 and 512 give starts of 0 and
        // 2048.
        long start = 0L;
        long streamLength = Reader.BaseStream.Length;
        long remaining = streamLength - Reader.BaseStream.Position;
        // With a 20-byte hash, the remaining byte count must be a multiple of 26 or parsing
        // throws.
        int recordSize = 6 + hashLength;
        if (remaining % recordSize != 0L) {
            throw new CorruptFileFormatException("/s");
        }
        while (Reader.BaseStream.Position < streamLength - 1L) {
            short chunkLength = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            // Entries go into the signature's chunk list, and progress is reported after each one.
            signature.Chunks.Add(new ChunkSignature(){StartOffset = start, Length = chunkLength, RollingChecksum = checksum, Hash = hash});
            start += chunkLength;
            ReportReadingProgress();
        }
        return signature;
    }
}
/// <summary>
/// Exception type whose constructor only forwards its message to the base Exception constructor.
/// </summary>
internal sealed class CorruptFileFormatException : Exception {
    public CorruptFileFormatException(string message) : base(message) {
    }
}
