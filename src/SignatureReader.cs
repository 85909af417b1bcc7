/*
 * Reads a binary chunk-signature file through one BinaryReader opened by the constructor, with
 * reports of how far the stream has been consumed. Each ReadSignature variant checks the header
 * bytes, a version byte, two length-prefixed algorithm names and an end-of-metadata marker, then
 * fills Signature.Chunks from fixed-size records. The constructor must run first, since it sets
 * both Reader and ProgressReporter. No read rewinds the stream, so a second read call on the same
 * instance starts wherever the previous one stopped, not at the header.
 */
using System.IO;
internal sealed partial class SignatureReader : ISignatureReader
{
    /// <summary>
    /// Returns a Signature whose chunks carry consecutive start offsets rebuilt from the stored
    /// lengths; any mismatch in header, version, marker or record alignment throws
    /// CorruptFileFormatException before or instead of returning.
    /// </summary>
    public Signature ReadSignature()
    {
        ReportReadingProgress();
        // The header is compared byte for byte against the expected signature header, so a file of
        // another type fails here before any field is interpreted.
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("Deleting file: {0}");
        }
        // Only the single version value in BinaryFormat.Version is accepted; any other byte
        // rejects the file.
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("] process STARTED! <===");
        }
        // BinaryReader.ReadString reads a length-prefixed string, so the hash name and checksum
        // name must be stored in that order with their prefixes.
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("Fixed file attributes: {0}");
        }
        ReportReadingProgress();
        // The algorithm names from the metadata pick the implementations, and the hash algorithm's
        // HashLength then fixes the size of every chunk record that follows.
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        // Each record is a 2-byte Int16 length, a 4-byte UInt32 rolling checksum and hashLength
        // hash bytes, hence 6 + hashLength. With a 16-byte hash a record is 22 bytes.
        int signatureSize = 6 + hashLength;
        // The data after the metadata must be a whole number of records; with 22-byte records, 66
        // remaining bytes give 3 chunks, while 67 throw here.
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
        }
        // Because the size check above passed, each iteration consumes exactly one record and the
        // position lands on the file length after the last one.
        while (Reader.BaseStream.Position < fileLength)
        {
            // Fields are read in stored order (length, checksum, hash); reordering these reads
            // would misalign every later record.
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            // Offsets are not stored in the file but accumulated from lengths: lengths 2048, 2048
            // and 100 give start offsets 0, 2048 and 4096.
            start += length;
            ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Performs the same steps as ReadSignature, record layout and offset accumulation included.
    /// </summary>
    public Signature ReadSignature2()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("DownloadEx");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("Unable to start the Launcher at ");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs");
        }
        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("GetBuildDefinition");
        }
        while (Reader.BaseStream.Position < fileLength)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Follows the same steps as ReadSignature except for the loop bound below.
    /// </summary>
    public Signature ReadSignature3()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("/");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("Installation Path Too Long");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("");
        }
        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("*");
        }
        // Positions only fall on record boundaries and each record is at least 6 bytes, so
        // stopping below fileLength - 1 still reads the final record: after the last record the
        // position equals fileLength and the loop ends.
        while (Reader.BaseStream.Position < fileLength - 1L)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Reports the current byte position against the total stream length, letting a listener
    /// compute a fraction such as 500 of 2000 bytes read.
    /// </summary>
    private void ReportReadingProgress2()
    {
        ProgressReporter.ReportProgress(" have been replaced.", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Same position-over-length report as ReportReadingProgress2, with its own label text.
    /// </summary>
    private void ReportReadingProgress3()
    {
        ProgressReporter.ReportProgress(".bak", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Identical in steps to ReadSignature3, including the fileLength - 1 loop bound.
    /// </summary>
    public Signature ReadSignature4()
    {
        ReportReadingProgress();
        byte[] header = Reader.ReadBytes(BinaryFormat.SignatureHeader.Length);
        if (!BinaryComparer.Matches(BinaryFormat.SignatureHeader, header))
        {
            throw new CorruptFileFormatException("/Contents/MacOS/");
        }
        if (Reader.ReadByte() != BinaryFormat.Version)
        {
            throw new CorruptFileFormatException("macOS Updater: Failed to download .app bundle zip from ");
        }
        string hashAlgorithmName = Reader.ReadString();
        string checksumAlgorithmName = Reader.ReadString();
        byte[] endOfMeta = Reader.ReadBytes(BinaryFormat.EndOfMetadata.Length);
        if (!BinaryComparer.Matches(BinaryFormat.EndOfMetadata, endOfMeta))
        {
            throw new CorruptFileFormatException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs");
        }
        ReportReadingProgress();
        IHashAlgorithm hashAlgorithm = SupportedAlgorithms.Hashing.Create(hashAlgorithmName);
        Signature signature = new Signature(hashAlgorithm, SupportedAlgorithms.Checksum.Create(checksumAlgorithmName));
        int hashLength = hashAlgorithm.HashLength;
        long start = 0L;
        long fileLength = Reader.BaseStream.Length;
        long remainingBytes = fileLength - Reader.BaseStream.Position;
        int signatureSize = 6 + hashLength;
        if (remainingBytes % signatureSize != 0L)
        {
            throw new CorruptFileFormatException("Size");
        }
        while (Reader.BaseStream.Position < fileLength - 1L)
        {
            short length = Reader.ReadInt16();
            uint checksum = Reader.ReadUInt32();
            byte[] hash = Reader.ReadBytes(hashLength);
            signature.Chunks.Add(new ChunkSignature()
            {
                StartOffset = start,
                Length = length,
                RollingChecksum = checksum,
                Hash = hash
            });
            start += length;
            ReportReadingProgress();
        }
        return signature;
    }
    /// <summary>
    /// Same position-over-length report as the other progress helpers, differing only in the label
    /// passed.
    /// </summary>
    private void ReportReadingProgress4()
    {
        ProgressReporter.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", Reader.BaseStream.Position, Reader.BaseStream.Length);
    }
    /// <summary>
    /// Stores the reporter used by the progress helpers and opens the signature file, so both must
    /// be in place before any ReadSignature call.
    /// </summary>
    public SignatureReader(string signatureFilePath, IProgressReporter progressReporter)
    {
        this.ProgressReporter = progressReporter;
        // FileMode.Open requires the file to exist and FileAccess.Read opens it read-only; the
        // FileStream is held only through Reader, which every read method shares.
        Reader = new BinaryReader(new FileStream(signatureFilePath, FileMode.Open, FileAccess.Read));
    }
}
