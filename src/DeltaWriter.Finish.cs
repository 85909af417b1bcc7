/*
 * Completes the class's set of delta-record writers and holds the Finish methods, whose bodies are
 * empty. Metadata blocks here put a zero byte in the version slot, and copy records are an opcode
 * byte plus a range's start offset and length. Data records write an opcode and a length, then
 * bytes copied from a source stream in chunks. Every data method saves the source position first
 * and seeks back to it in a finally block, and every write goes through the one BinaryWriter, so
 * record order is the caller's call order.
 */
using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter {
    /// <summary>
    /// Writes the header, a zero byte, the length-prefixed name, a 4-byte hash length, the hash
    /// bytes and the end marker. The hash length goes before the bytes because Write(byte[]) adds
    /// no prefix of its own.
    /// </summary>
    public void WriteMetadata21(IHashAlgorithm hashAlgorithm, byte[] hash) {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
    public void WriteDataCommand26(Stream source, long offset, long length) {
        // The unchecked cast wraps -200 modulo 256, so the opcode byte is 56; without unchecked,
        // the constant cast would not compile.
        writer.Write(unchecked((byte)(-200)));
        writer.Write(length);
        // The saved position is absolute, so the finally block's Seek from Begin returns the
        // stream to exactly where the caller had it.
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            // A length below the 1,048,576 cap sizes the buffer to the length; a length of 0 makes
            // an empty buffer, and the loop ends on its first read.
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            int read;
            long copied = 0L;
            // Reads ask for the smaller of length - copied and the buffer size. Once copied
            // reaches length, a 0-byte read ends the loop, and reaching the end of the stream ends
            // it too.
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void Finish27() {
    }
    /// <summary>
    /// Empty, like the other Finish methods: it neither flushes nor closes the writer or its
    /// stream.
    /// </summary>
    public void Finish() {
    }
    public void Finish28() {
    }
    public void WriteDataCommand27(Stream source, long offset, long length) {
        writer.Write((byte)193);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            // The 123-byte cap splits a 300-byte range into reads of 123, 123 and 54.
            byte[] buffer = new byte[(int)Math.Min(length, 123)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteCopyCommand16(DataRange range) {
        // Wraps to opcode 222; the copy record adds only the range's start offset and length.
        writer.Write(unchecked((byte)(-34)));
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }
    public void Finish29() {
    }
    public void WriteCopyCommand17(DataRange range) {
        writer.Write(unchecked((byte)(-109)));
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }
    public void WriteDataCommand28(Stream source, long offset, long length) {
        writer.Write((byte)51);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            // For length 1,500,000 the loop below reads 1,048,576 and then 451,424 bytes, then
            // asks for 0 and stops.
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteCopyCommand18(DataRange range) {
        writer.Write(unchecked((byte)(-91)));
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }
    public void WriteDataCommand29(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-169)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            // With a two-byte cap, a five-byte range takes reads of 2, 2 and 1, so each Read and
            // Write moves at most two bytes.
            byte[] buffer = new byte[(int)Math.Min(length, 2)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteDataCommand30(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-78)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 20)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteCopyCommand19(DataRange range) {
        writer.Write(unchecked((byte)(-21)));
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }
    public void WriteDataCommand31(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-107)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            // The 187-byte cap copies a 400-byte range as 187, 187 and 26 bytes.
            byte[] buffer = new byte[(int)Math.Min(length, 187)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteCopyCommand20(DataRange range) {
        writer.Write((byte)29);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }
    public void WriteDataCommand32(Stream source, long offset, long length) {
        writer.Write((byte)189);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 122)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteDataCommand33(Stream source, long offset, long length) {
        writer.Write((byte)137);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            // The 46-byte cap copies a 100-byte range as 46, 46 and 8 bytes.
            byte[] buffer = new byte[(int)Math.Min(length, 46)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    /// <summary>
    /// Same block as WriteMetadata21: a zero version byte, then the name, hash length, hash and end
    /// marker. A null hash throws after the header, version and name are already written.
    /// </summary>
    public void WriteMetadata22(IHashAlgorithm hashAlgorithm, byte[] hash) {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(hash.Length);
        writer.Write(hash);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
    public void WriteDataCommand34(Stream source, long offset, long length) {
        // Wraps to opcode 247 (256 - 9); the 48-byte buffer below moves a 100-byte range as 48, 48
        // and 4 bytes.
        writer.Write(unchecked((byte)(-9)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 48)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
}
