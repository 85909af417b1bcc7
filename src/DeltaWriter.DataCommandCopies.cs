/*
 * Adds more delta-record writers to the same class, all appending through the shared BinaryWriter:
 * metadata blocks that put a zero byte in the version slot, copy records of an opcode plus a
 * range's offset and length, and data records that copy bytes from a source stream. Each
 * data-record method seeks the source from its beginning, streams the requested count in chunks
 * and restores the source position in a finally block, so the caller's stream position is
 * unchanged afterwards.
 */
using System.IO;
internal sealed partial class DeltaWriter : IDeltaWriter
{
	/// <summary>
	/// Writes the header, a single zero byte, the algorithm name as a length-prefixed string, the
	/// hash length as a 4-byte int, the hash bytes and the end marker; the length field tells a
	/// reader how many hash bytes to take.
	/// </summary>
	public void WriteMetadata17(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteDataCommand18(System.IO.Stream source, long offset, long count)
	{
		// The unchecked cast is required because -96 is outside the byte range; it wraps modulo
		// 256, so the opcode written is 160.
		writer.Write(unchecked((byte)(-96)));
		writer.Write(count);
		// Saved before seeking so the finally block can put the stream back even if Read or the
		// writer throws.
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			// A count of 0 yields an empty buffer and a first read of 0 bytes, so only the opcode
			// and count reach the output.
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			// Each read is limited to count - total. For count 3,000,000 the reads request
			// 1,048,576, 1,048,576 and 902,848, then 0. If the source ends early the loop stops,
			// and the payload is shorter than the count already written.
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteCopyCommand13(DataRange range)
	{
		// Wraps to opcode 146 (256 - 110); the range fields follow with no payload.
		writer.Write(unchecked((byte)(-110)));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteDataCommand19(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)181);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			// With a 68-byte cap a 150-byte range needs reads of 68, 68 and 14.
			byte[] buffer = new byte[(int)System.Math.Min(count, 68)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteDataCommand20(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)154);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteMetadata18(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteDataCommand21(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)77);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void Finish24()
	{
	}
	public void Finish25()
	{
	}
	public void WriteDataCommand22(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)179);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteDataCommand23(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)164);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void Finish26()
	{
	}
	public void WriteDataCommand24(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)67);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteDataCommand25(System.IO.Stream source, long offset, long count)
	{
		// Wraps to opcode 233, and the 29-byte cap below means a 60-byte range is copied as 29, 29
		// and 2 bytes.
		writer.Write(unchecked((byte)(-23)));
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 29)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	/// <summary>
	/// A copy record with opcode 14 carries the range's start offset and length and nothing else.
	/// </summary>
	public void WriteCopyCommand14(DataRange range)
	{
		writer.Write((byte)14);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteMetadata19(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteMetadata20(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteCopyCommand15(DataRange range)
	{
		writer.Write((byte)103);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
}
