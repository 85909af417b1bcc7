using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter
{
    public void WriteFlaggedEntry(IHashAlgorithm hashAlgorithm, byte[] data)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void NoOp()
    {
    }

    public void WriteFlaggedEntry2(IHashAlgorithm hashAlgorithm, byte[] data)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void NoOp2()
    {
    }

    public void WriteDataCommand(Stream source, long offset, long length)
    {
        writer.Write((byte)128);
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

    public void WriteFlaggedEntry3(IHashAlgorithm hashAlgorithm, byte[] data)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteStreamRange2(Stream source, long offset, long length)
    {
        writer.Write((byte)88);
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

    public void NoOp3()
    {
    }

    public void NoOp4()
    {
    }

    public void NoOp5()
    {
    }

    public void NoOp6()
    {
    }

    public void WriteStreamRange3(Stream source, long offset, long length)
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

    public void NoOp7()
    {
    }

    public void WriteReference(DataRange range)
    {
        writer.Write((byte)61);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    public void WriteStreamRange4(Stream source, long offset, long length)
    {
        writer.Write((byte)199);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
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

    public void NoOp8()
    {
    }

    public void WriteReference2(DataRange range)
    {
        writer.Write((byte)66);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    public void WritePlainEntry(IHashAlgorithm hashAlgorithm, byte[] data)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteStreamRange5(Stream source, long offset, long length)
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

    public void NoOp9()
    {
    }

    public void WriteReference3(DataRange range)
    {
        writer.Write((byte)234);
        writer.Write(range.StartOffset);
        writer.Write(range.Length);
    }

    public void WriteStreamRange6(Stream source, long offset, long length)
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

    public void WritePlainEntry2(IHashAlgorithm hashAlgorithm, byte[] data)
    {
        writer.Write(BinaryFormat.DeltaHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(data.Length);
        writer.Write(data);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteStreamRange7(Stream source, long offset, long length)
    {
        writer.Write((byte)125);
        writer.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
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
