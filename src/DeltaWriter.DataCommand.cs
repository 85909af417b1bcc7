/*
 * Appends delta records to the output through the shared writer field: metadata blocks carrying a
 * hash algorithm name and hash, copy records made of an opcode byte plus a range's start offset
 * and length, and data records whose bytes are taken from a caller's stream. Every method writes
 * straight into the one BinaryWriter, so records land in the order the caller invokes them, and
 * nothing here checks that order. The data-record methods share one pattern: write an opcode and
 * the length, seek the source to the offset from its start, copy in bounded chunks, then put the
 * source position back.
 */
using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter
{
    /// <summary>
    /// Writes a metadata block: header, BinaryFormat.Version, the algorithm name as a
    /// length-prefixed string, the hash length as a 4-byte int, the raw hash bytes and the end
    /// marker. The explicit length is needed because Write(byte[]) adds no prefix, so a reader
    /// could not otherwise tell where the hash ends. A null hash throws at hash.Length after the
    /// header, version and name are already in the output.
    /// </summary>
    public void WriteMetadata12(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void Finish15()
    {
    }

    public void WriteMetadata13(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void Finish16()
    {
    }

    /// <summary>
    /// Writes opcode byte 128, then the length as an 8-byte long, then the source bytes from offset
    /// up to offset + length. The source must support Position and Seek.
    /// </summary>
    public void WriteDataCommand(Stream source, long offset, long length)
    {
        writer.Write((byte)128);
        writer.Write(length);
        // The caller's position is saved here and restored in the finally block, so the stream is
        // left where it was even when a read or write throws.
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            // The buffer is capped at 1,048,576 bytes, or sized to length when that is smaller, so
            // a short record does not allocate a full megabyte. A length of 0 gives an empty
            // buffer, the first Read asks for 0 bytes and returns 0, and only the opcode and
            // length are written.
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            long copied = 0L;
            int bytesRead;
            // Each read asks for at most the bytes still owed. For length 2,500,000 the reads ask
            // for 1,048,576, 1,048,576 and 402,848, then for 0, which ends the loop. The loop also
            // ends if the source runs out first, and then fewer bytes follow than the length
            // written above.
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void WriteMetadata14(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteDataCommand12(Stream source, long offset, long length)
    {
        writer.Write((byte)88);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            // Same layout as WriteDataCommand with opcode 88 but a 22-byte chunk, so a 50-byte
            // range is copied as 22, 22 and 6 bytes.
            byte[] buffer = new byte[(int)Math.Min(length, 22)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void Finish17()
    {
    }

    public void Finish18()
    {
    }

    public void Finish19()
    {
    }

    public void Finish20()
    {
    }

    public void WriteDataCommand13(Stream source, long offset, long length)
    {
        writer.Write((byte)215);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 22)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void Finish21()
    {
    }

    /// <summary>
    /// Copy records carry no payload: just the opcode byte followed by the range's start offset and
    /// length, each written with the BinaryWriter overload for its type.
    /// </summary>
    public void WriteCopyCommand10(DataRange range)
    {
        writer.Write((byte)61);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    public void WriteDataCommand14(Stream source, long offset, long length)
    {
        writer.Write((byte)199);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            // The 63-byte cap means a 130-byte range takes reads of 63, 63 and 4.
            byte[] buffer = new byte[(int)Math.Min(length, 63)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void Finish22()
    {
    }

    public void WriteCopyCommand11(DataRange range)
    {
        writer.Write((byte)66);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    /// <summary>
    /// Differs from WriteMetadata12 only in writing a single zero byte where that method writes
    /// BinaryFormat.Version.
    /// </summary>
    public void WriteMetadata15(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteDataCommand15(Stream source, long offset, long length)
    {
        writer.Write((byte)209);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 121)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void Finish23()
    {
    }

    public void WriteCopyCommand12(DataRange range)
    {
        writer.Write((byte)234);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    public void WriteDataCommand16(Stream source, long offset, long length)
    {
        writer.Write((byte)169);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void WriteMetadata16(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteDataCommand17(Stream source, long offset, long length)
    {
        writer.Write((byte)125);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            // With the 70-byte cap a 70-byte range is read in one call, and the next call asks for
            // 0 bytes and ends the loop.
            byte[] buffer = new byte[(int)Math.Min(length, 70)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0)
            {
                copied += bytesRead;
                writer.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }
}
