using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	private readonly BinaryWriter writer;

	public DeltaWriter(Stream output)
	{
		writer = new BinaryWriter(output);
	}

	public void VVWWVVWVWVVWWVVWWWVVWVVVVWVWVVVVVVWWVWWWWVWVWWV()
	{
	}

	public void WVVWVWVWWVWWVWWWWVWVVWWVVVWWWVVWWVVWWVVWWWWVWWV(DataRange item)
	{
		writer.Write(unchecked((byte)0xAD));
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void VVVVWVWVVWWVWVWWVWWVWVWVWVWWVWWVVVWVWVVVVVVVWVV(Stream source, long offset, long length)
	{
		writer.Write(unchecked((byte)0xC1));
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[(int)Math.Min(length, 618)];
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

	public void WVWVVVVWWWVWVVWWWWVWVWWWWWVVWWVVWVVWWVVVVVWWVVV(Stream source, long offset, long length)
	{
		writer.Write(unchecked((byte)0xBB));
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[(int)Math.Min(length, 156)];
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

	public void VWVVVWVVWVVWVVWVWWWWWVVWVVVWWWWWVVVWWVVVWWVVVVW()
	{
	}

	public void WriteMetadata(IHashAlgorithm header, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(header.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void VWVWVVVVWWWVWVVVVVWVVWWVWVWWVVWVVWVVWVWVVVVWWVV(DataRange item)
	{
		writer.Write(unchecked((byte)0xB1));
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void WriteCopyCommand(DataRange item)
	{
		writer.Write((byte)0x60);
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void WWVWVVVVVVVWWVVVVWWWWWVWWVVVWWVWVVWWVWWVWWVVWWW(IHashAlgorithm header, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(header.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void VVVVVWWWWWWWVVWWVVWVVWVWVWWWWWWWWWWVVVWVWVVWWWW(DataRange item)
	{
		writer.Write((byte)0x2C);
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void WWWVVVWVWWWWVWVVWVWVWVVWVVWWWWVVWWVVWWWWVWWVVWV()
	{
	}

	public void VWVVVWWWWVVWWVWWWVVVWWWWWVVWVWWWWVVVVWVVVVVWWWV()
	{
	}

	public void WVWWVWVVVWWVVWWVVVVVVVVVWVVVWVVVWVVWVVVWWVVVWWW(DataRange item)
	{
		writer.Write(unchecked((byte)0x88));
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void VWWVWVWWWWWVVWWVVWWVVWWWWWVVWWWWWVWWVVWVWWWVWWV(IHashAlgorithm header, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(header.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WWWVVWVVWVVVVVWWWWVWWWWWWWVVWVWVWVWVWVWVVVVWVWW(IHashAlgorithm header, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(header.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void VWWVVVWWWVWVVWVWWWWWVVWVVWVWWVVWVWWWVWWWVVVVVWV(IHashAlgorithm header, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(header.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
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
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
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

	public void VWVVVWVWVVWVVVWVWVWVVVVVVVWWVVWVVVWWWWWWVWWVWVV(DataRange item)
	{
		writer.Write((byte)0x3F);
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
	}

	public void WWWVWWWVVVVWWWWVWWWWVWWWWWVWWWWVVVWVVVWWVWWVWWV()
	{
	}

	public void VWVVWVVWVWWVVWWVWWVVWVWWWWWVVWWVWWWVWWWVWVVVWVV(DataRange item)
	{
		writer.Write((byte)0x53);
		writer.Write(item.StartOffset);
		writer.Write(item.Length);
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
			source.Seek(offset, SeekOrigin.Begin);
			byte[] buffer = new byte[(int)Math.Min(length, 1048576)];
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
}
