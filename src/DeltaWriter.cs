/*
 * Holds the state shared by every DeltaWriter method: one BinaryWriter, built over the output
 * stream passed to the constructor, through which all metadata, copy and data records are
 * appended. The rest of this part adds more record writers in the same layouts as the other parts.
 * Copy records are an opcode byte plus a range's offset and length. Data records are an opcode, an
 * 8-byte length and bytes copied from a source stream, whose position is restored afterwards.
 */
using System;
using System.IO;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	/// <summary>
	/// Created once and never replaced, so every write in every part of the class goes through it,
	/// and the output receives records in exactly the order the methods are called. It uses
	/// BinaryWriter's default UTF-8 encoding for the length-prefixed algorithm names.
	/// </summary>
	private readonly BinaryWriter writer;

	public DeltaWriter(Stream output)
	{
		writer = new BinaryWriter(output);
	}

	public void Finish2()
	{
	}

	public void WriteCopyCommand2(DataRange range)
	{
		// Opcode 0xAD followed by the range's start offset and length; nothing from any source
		// stream is written.
		writer.Write((byte)0xAD);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteDataCommand2(Stream source, long offset, long length)
	{
		writer.Write((byte)0xC1);
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			// The 618-byte cap turns a 1,300-byte range into reads of 618, 618 and 64, and a
			// length of 0 writes only the opcode and length.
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
			// Runs whether or not the copy throws, returning the source to the position saved
			// before the seek so callers can keep reading from where they were.
			source.Seek(position, SeekOrigin.Begin);
		}
	}

	public void WriteDataCommand3(Stream source, long offset, long length)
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

	public void Finish3()
	{
	}

	/// <summary>
	/// Writes BinaryFormat.Version in the version slot, whereas WriteMetadata3 writes a literal
	/// zero byte there. The hash length precedes the raw hash bytes because Write(byte[]) writes no
	/// length of its own.
	/// </summary>
	public void WriteMetadata(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteCopyCommand3(DataRange range)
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

	public void WriteMetadata2(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteCopyCommand4(DataRange range)
	{
		writer.Write((byte)0x2C);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void Finish4()
	{
	}

	public void Finish5()
	{
	}

	public void WriteCopyCommand5(DataRange range)
	{
		writer.Write((byte)0x88);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteMetadata3(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteMetadata4(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteMetadata5(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void Finish6()
	{
	}

	public void WriteDataCommand4(Stream source, long offset, long length)
	{
		writer.Write((byte)0x9E);
		writer.Write(length);
		long position = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			// For length 2,000,000 the loop reads 1,048,576 and then 951,424 bytes, then requests
			// 0 and stops; an early end of the source also stops it.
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

	public void WriteCopyCommand6(DataRange range)
	{
		writer.Write((byte)0x3F);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void Finish7()
	{
	}

	public void WriteCopyCommand7(DataRange range)
	{
		writer.Write((byte)0x53);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void Finish8()
	{
	}

	public void WriteDataCommand5(Stream source, long offset, long length)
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
