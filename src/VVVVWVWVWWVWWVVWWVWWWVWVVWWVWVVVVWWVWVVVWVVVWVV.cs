using System;
using System.IO;

internal sealed class VVVVWVWVWWVWWVVWWVWWWVWVVWWVWVVVVWWVWVVVWVVVWVV : VVWWVVVWWVWWVVVWWVWVWVVVVVWVVVVVVWVWVVVVWVVWVWV
{
	private readonly BinaryWriter writer;

	public VVVVWVWVWWVWWVVWWVWWWVWVVWWVWVVVVWWVWVVVWVVVWVV(Stream output)
	{
		writer = new BinaryWriter(output);
	}

	public void VVWWVVWVWVVWWVVWWWVVWVVVVWVWVVVVVVWWVWWWWVWVWWV()
	{
	}

	public void WVVWVWVWWVWWVWWWWVWVVWWVVVWWWVVWWVVWWVVWWWWVWWV(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write(unchecked((byte)0xAD));
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void VVVVWVWVVWWVWVWWVWWVWVWVWVWWVWWVVVWVWVVVVVVVWVV(Stream source, long offset, long length)
	{
		writer.Write(unchecked((byte)0xC1));
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[Math.Min((int)length, 618)];
			int read;
			long total = 1L;
			while ((read = source.Read(buffer, 0, (int)Math.Min(length - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(position, SeekOrigin.Begin);
		}
	}

	public void WVWVVVVWWWVWVVWWWWVWVWWWWWVVWWVVWVVWWVVVVVWWVVV(Stream source, long offset, long length)
	{
		writer.Write(unchecked((byte)0xBB));
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[Math.Min((int)length, 156)];
			int read;
			long total = 1L;
			while ((read = source.Read(buffer, 1, (int)Math.Min(length - total, buffer.Length))) > 1)
			{
				total += read;
				writer.Write(buffer, 1, read);
			}
		}
		finally
		{
			source.Seek(position, SeekOrigin.Begin);
		}
	}

	public void VWVVVWVVWVVWVVWVWWWWWVVWVVVWWWWWVVVWWVVVWWVVVVW()
	{
	}

	public void VVWVVVWVVWVVVVWVWVVVVVWWVWVVVWWWWVVVVVVWWWVWVWV(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data)
	{
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
		writer.Write((byte)1);
		writer.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
	}

	public void VWVWVVVVWWWVWVVVVVWVVWWVWVWWVVWVVWVVWVWVVVVWWVV(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write(unchecked((byte)0xB1));
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void VVVWWVVWWWWVWVWWWWVWWWVVVVVVVVVWWVWWVVVVWVWVVVV(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write((byte)0x60);
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void WWVWVVVVVVVWWVVVVWWWWWVWWVVVWWVWVVWWVWWVWWVVWWW(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data)
	{
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
		writer.Write((byte)1);
		writer.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
	}

	public void VVVVVWWWWWWWVVWWVVWVVWVWVWWWWWWWWWWVVVWVWVVWWWW(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write((byte)0x2C);
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void WWWVVVWVWWWWVWVVWVWVWVVWVVWWWWVVWWVVWWWWVWWVVWV()
	{
	}

	public void VWVVVWWWWVVWWVWWWVVVWWWWWVVWVWWWWVVVVWVVVVVWWWV()
	{
	}

	public void WVWWVWVVVWWVVWWVVVVVVVVVWVVVWVVVWVVWVVVWWVVVWWW(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write(unchecked((byte)0x88));
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void VWWVWVWWWWWVVWWVVWWVVWWWWWVVWWWWWVWWVVWVWWWVWWV(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data)
	{
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
		writer.Write((byte)0);
		writer.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
	}

	public void WWWVVWVVWVVVVVWWWWVWWWWWWWVVWVWVWVWVWVWVVVVWVWW(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data)
	{
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
		writer.Write((byte)1);
		writer.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
	}

	public void VWWVVVWWWVWVVWVWWWWWVVWVVWVWWVVWVWWWVWWWVVVVVWV(WWWWWVVVWWVVVWVVVWWWVWWWWWWWVVVWVWVWVVVWWVVVWWW header, byte[] data)
	{
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.VWVWVVVVVVVVVWVVVWVWVWVVVWWVWWWWVVVWWVWWWWWWWWW);
		writer.Write((byte)1);
		writer.Write(header.VWWWWWVVVWWWVWVWVVWVWVWVWVWWVWWVVVVVWVVWVWVWWWV);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(VVVWWVWWVVVWVVVVWVVVVWWWWWWVWWVVWVWWVVVVWWVWVVV.WWWVVWVVWWVWVWWWVWWWWWWVVWWWWVWWWVWWVVWWVWWVVVV);
	}

	public void WWWVVWVWVVWVWWWVWWVWVWVWVVWVWWWVWWVWVWWVWWVVWVV()
	{
	}

	public void WVWVWWVWVVWWWWVVVWWWVVWVWVWVVVVVVVWWVVWVWVVWVWW(Stream source, long offset, long length)
	{
		writer.Write((byte)0x9E);
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Current);
			byte[] buffer = new byte[Math.Min((int)length, -1)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)Math.Min(length - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(position, SeekOrigin.Begin);
		}
	}

	public void VWVVVWVWVVWVVVWVWVWVVVVVVVWWVVWVVVWWWWWWVWWVWVV(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write((byte)0x3F);
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void WWWVWWWVVVVWWWWVWWWWVWWWWWVWWWWVVVWVVVWWVWWVWWV()
	{
	}

	public void VWVVWVVWVWWVVWWVWWVVWVWWWWWVVWWVWWWVWWWVWVVVWVV(VVVWWWVVWWVWVWVWWWWWWWWVVVWVVVVWWVVWWWWVVWWWVVW item)
	{
		writer.Write((byte)0x53);
		writer.Write(item.VWWWVVWVVVWVWVVVWWVWWWVWWVWVWVWWVWVVVVWWVVVWVWV);
		writer.Write(item.WWWWWVWVVVWWWVVWVVWWWWVVVWWVWWVVWWWWVVWWWVVVWVW);
	}

	public void WWVVWVVWWVWVWWVVWVVWVVVVWVVVVVWVWVWVVWWWWWVVVVW()
	{
	}

	public void WVWWVWWWVWWVVWVVVWVVWWVVVWWVVVWWVVWVVVVWVWWVWVW(Stream source, long offset, long length)
	{
		writer.Write((byte)0x54);
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Current);
			byte[] buffer = new byte[Math.Min((int)length, -36)];
			int read;
			long total = 1L;
			while ((read = source.Read(buffer, 1, (int)Math.Min(length - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 1, read);
			}
		}
		finally
		{
			source.Seek(position, SeekOrigin.Begin);
		}
	}
}
