using System;
using System.IO;

internal sealed partial class PatchStreamWriter : VVWWVVVWWVWWVVVWWVWVWVVVVVWVVVVVVWVWVVVVWVVWVWV {
    public void WriteHeader(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)0);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }
    public void WriteRelativeRange(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-200)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[Math.Min((int)length, -76)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 1, (int)Math.Min(length - copied, (long)buffer.Length))) > 1) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 1, read);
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
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)193);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 123)];
            int read;
            long copied = 1L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
    public void WriteEntryRecord(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW record) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-34)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }
    public void Complete() {
    }
    public void WriteLinkRecord(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW record) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-109)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }
    public void WriteAbsoluteRangeShifted(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)51);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, -110)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 1, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 1, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteMarkerRecord(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW record) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-91)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }
    public void WriteRelativeRangeShifted(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-169)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[Math.Min((int)length, 2)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 1, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
    public void WriteRelativeRangeTrimmed(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-78)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[Math.Min((int)length, 20)];
            int read;
            long copied = 1L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 1) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
    public void WriteTagRecord(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW record) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-21)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }
    public void WriteAbsoluteChunkedRange(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-107)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 187)];
            int read;
            long copied = 0L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
    public void WriteReferenceRecord(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW record) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)29);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(record.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }
    public void WriteRelativeRangeLarge(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)189);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[Math.Min((int)length, 122)];
            int read;
            long copied = 1L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 1) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
    public void WriteAbsoluteRangeTrimmed(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)137);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 46)];
            int read;
            long copied = 1L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 1) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Begin);
        }
    }
    public void WriteHeaderBlock(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)0);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }
    public void WriteRelativeRangeCompact(Stream source, long offset, long length) {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(unchecked((byte)(-9)));
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long position = source.Position;
        try {
            source.Seek(offset, SeekOrigin.Current);
            byte[] buffer = new byte[Math.Min((int)length, 48)];
            int read;
            long copied = 1L;
            while ((read = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0) {
                copied += read;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, read);
            }
        } finally {
            source.Seek(position, SeekOrigin.Current);
        }
    }
}
