using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	private readonly BinaryWriter writer;

	public DeltaWriter(Stream output)
	{
		writer = new BinaryWriter(output);
	}

	public void NoOp10()
	{
	}

	public void WriteReference4(DataRange range)
	{
		writer.Write((byte)0xAD);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteStreamRange8(Stream source, long offset, long length)
	{
		writer.Write((byte)0xC1);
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

	public void WriteStreamRange9(Stream source, long offset, long length)
	{
		writer.Write((byte)0xBB);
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

	public void NoOp11()
	{
	}

	public void WriteMetadata(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteReference5(DataRange range)
	{
		writer.Write((byte)0xB1);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteCopyCommand(DataRange range)
	{
		writer.Write((byte)0x60);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteFlaggedEntry4(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteReference6(DataRange range)
	{
		writer.Write((byte)0x2C);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void NoOp12()
	{
	}

	public void NoOp13()
	{
	}

	public void WriteReference7(DataRange range)
	{
		writer.Write((byte)0x88);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WritePlainEntry3(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteFlaggedEntry5(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteFlaggedEntry6(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void NoOp14()
	{
	}

	public void WriteStreamRange10(Stream source, long offset, long length)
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

	public void WriteReference8(DataRange range)
	{
		writer.Write((byte)0x3F);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void NoOp15()
	{
	}

	public void WriteReference9(DataRange range)
	{
		writer.Write((byte)0x53);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void NoOp16()
	{
	}

	public void WriteStreamRange11(Stream source, long offset, long length)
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
