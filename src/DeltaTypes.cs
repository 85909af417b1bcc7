/*
 * The types the delta engine shares: the writer and reader contracts, the signature and its chunk
 * records, the file markers, the algorithm registry and the byte comparison.
 */
global using IHashAlgorithm = Launcher.Core.IHashAlgorithm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Call order as the builder uses it: WriteMetadata once, then copy and data commands in new-file
/// order, then Finish.
/// </summary>
internal interface IDeltaWriter
{
    void WriteMetadata(IHashAlgorithm hashAlgorithm, byte[] hash);
    void WriteCopyCommand(DataRange block);
    /// <summary>
    /// The builder passes its scanning stream here and relies on its position being unchanged when
    /// the call returns.
    /// </summary>
    void WriteDataCommand(Stream stream, long offset, long length);
    void Finish();
}

internal interface ISignatureWriter
{
    void WriteMetadata(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash);
    void WriteChunk(ChunkSignature chunk);
}

/// <summary>
/// Rotate(c, removed, added, n) must equal Calculate over the window shifted by one byte, because
/// the builder mixes results from the two methods.
/// </summary>
internal interface IRollingChecksum
{
    string Name { get; }
    uint Calculate(byte[] buffer, int offset, int count);
    uint Rotate(uint checksum, byte removed, byte added, int windowSize);
}

internal interface IProgressReporter
{
    void ReportProgress(string name, long current, long total);
}

internal interface ISignatureReader
{
    Signature ReadSignature();
}

/// <summary>
/// One chunk of the old file: where it starts, how long it is, and its weak and strong checksums.
/// </summary>
internal sealed class ChunkSignature
{
    public long StartOffset;
    /// <summary>
    /// Stored as a short, so a chunk is at most 32,767 bytes long.
    /// </summary>
    public short Length;
    public uint RollingChecksum;
    public byte[] Hash;
}

internal sealed class Signature
{
    /// <summary>
    /// Only the reference is readonly; the list itself can change, and the builder sorts it in
    /// place.
    /// </summary>
    public readonly List<ChunkSignature> Chunks = new List<ChunkSignature>();
    public readonly IHashAlgorithm HashAlgorithm;
    public readonly IRollingChecksum RollingChecksumAlgorithm;

    public Signature(IHashAlgorithm hashAlgorithm, IRollingChecksum rollingChecksumAlgorithm)
    {
        HashAlgorithm = hashAlgorithm;
        RollingChecksumAlgorithm = rollingChecksumAlgorithm;
    }
}

/// <summary>
/// The markers and the version byte of the signature and delta files.
/// </summary>
internal static class BinaryFormat
{
    public static readonly byte[] SignatureHeader = Encoding.ASCII.GetBytes("PATCHSIG");
    public static readonly byte[] DeltaHeader = Encoding.ASCII.GetBytes("PATCHDELTA");
    public static readonly byte[] EndOfMetadata = Encoding.ASCII.GetBytes(">>>");
    public const byte Version = 1;
}

internal static class SupportedAlgorithms
{
    public static class Hashing
    {
        public static IHashAlgorithm Default()
        {
            // Default passes the one name Create accepts, so Default never throws.
            return Create("SHA1");
        }

        public static IHashAlgorithm Create(string name)
        {
            // Uses exact, case-sensitive string equality; any other name throws
            // CorruptFileFormatException.
            if (name == "SHA1")
                return new HashAlgorithmAdapter(name, SHA1.Create());
            throw new CorruptFileFormatException("Unsupported hash algorithm: " + name);
        }
    }

    public static class Checksum
    {
        public static IRollingChecksum Default()
        {
            return Create("Adler32");
        }

        public static IRollingChecksum Create(string name)
        {
            if (name == "Adler32")
                return new UpdaterChecksum();
            throw new CorruptFileFormatException("Unsupported rolling checksum: " + name);
        }
    }
}

internal static class BinaryComparer
{
    public static bool Matches(byte[] expected, byte[] actual)
    {
        // Equal only when both arrays have the same length and the same bytes in order; LINQ
        // throws ArgumentNullException if either is null.
        return expected.SequenceEqual(actual);
    }
}

/// <summary>
/// Discards every report, for callers that need no progress.
/// </summary>
internal sealed class NullProgressReporter : IProgressReporter
{
    public void ReportProgress(string name, long current, long total)
    {
    }
}

internal sealed class UsageException : Exception
{
    public UsageException(string message)
        : base(message)
    {
    }
}
