using System;
using System.IO;

internal sealed partial class VVVVWVWVWWVWWVVWWVWWWVWVVWWVWVVVVWWVWVVVWVVVWVV : VVWWVVVWWVWWVVVWWVWVWVVVVVWVVVVVVWVWVVVVWVVWVWV
{
    public void WriteFlaggedEntry(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW entry, byte[] data)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)1);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(entry.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }

    public void NoOp()
    {
    }

    public void WriteFlaggedEntry2(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW entry, byte[] data)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)1);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(entry.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }

    public void NoOp2()
    {
    }

    public void WriteStreamRange(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)128);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 1048576)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void WriteFlaggedEntry3(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW entry, byte[] data)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)1);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(entry.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }

    public void WriteStreamRange2(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)88);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 22)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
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
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)215);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 22)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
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

    public void WriteReference(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW reference)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)61);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }

    public void WriteStreamRange4(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)199);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 63)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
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

    public void WriteReference2(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW reference)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)66);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }

    public void WritePlainEntry(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW entry, byte[] data)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)0);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(entry.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }

    public void WriteStreamRange5(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)209);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 121)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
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

    public void WriteReference3(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW reference)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)234);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(reference.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
    }

    public void WriteStreamRange6(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)169);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 1048576)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }

    public void WritePlainEntry2(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW entry, byte[] data)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)0);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(entry.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data.Length);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(data);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
    }

    public void WriteStreamRange7(Stream source, long offset, long length)
    {
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write((byte)125);
        VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(length);
        long savedPosition = source.Position;
        try
        {
            source.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[Math.Min((int)length, 70)];
            long copied = 0L;
            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, (int)Math.Min(length - copied, (long)buffer.Length))) > 0)
            {
                copied += bytesRead;
                VVWWVWVVWVWVVWVWWWWWWWVWWWWVVVWVWWVWWWWWWVWWVWV.Write(buffer, 0, bytesRead);
            }
        }
        finally
        {
            source.Seek(savedPosition, SeekOrigin.Begin);
        }
    }
}
