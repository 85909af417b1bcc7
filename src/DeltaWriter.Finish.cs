using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter {
    public void WriteHeader(IHashAlgorithm header, byte[] data) {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
    public void WriteRelativeRange(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-200)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void Begin() {
    }
    public void Finish() {
    }
    public void Clear() {
    }
    public void WriteAbsoluteRange(Stream source, long offset, long length) {
        writer.Write((byte)193);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 123)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteEntryRecord(DataRange record) {
        writer.Write(unchecked((byte)(-34)));
        writer.Write(record.StartOffset);
        writer.Write(record.Length);
    }
    public void Complete() {
    }
    public void WriteLinkRecord(DataRange record) {
        writer.Write(unchecked((byte)(-109)));
        writer.Write(record.StartOffset);
        writer.Write(record.Length);
    }
    public void WriteAbsoluteRangeShifted(Stream source, long offset, long length) {
        writer.Write((byte)51);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteMarkerRecord(DataRange record) {
        writer.Write(unchecked((byte)(-91)));
        writer.Write(record.StartOffset);
        writer.Write(record.Length);
    }
    public void WriteRelativeRangeShifted(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-169)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 2)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteRelativeRangeTrimmed(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-78)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 20)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteTagRecord(DataRange record) {
        writer.Write(unchecked((byte)(-21)));
        writer.Write(record.StartOffset);
        writer.Write(record.Length);
    }
    public void WriteAbsoluteChunkedRange(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-107)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 187)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteReferenceRecord(DataRange record) {
        writer.Write((byte)29);
        writer.Write(record.StartOffset);
        writer.Write(record.Length);
    }
    public void WriteRelativeRangeLarge(Stream source, long offset, long length) {
        writer.Write((byte)189);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 122)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteAbsoluteRangeTrimmed(Stream source, long offset, long length) {
        writer.Write((byte)137);
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[(int)Math.Min(length, 46)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteHeaderBlock(IHashAlgorithm header, byte[] data) {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
    public void WriteRelativeRangeCompact(Stream source, long offset, long length) {
        writer.Write(unchecked((byte)(-9)));
        writer.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[(int)Math.Min(length, 48)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                writer.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
}
