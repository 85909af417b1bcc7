/*
 * Writes the parts of a delta stream through the shared writer: a metadata header, copy commands
 * that name a range by start offset and length, and data commands that carry literal bytes read
 * from a source stream. The data commands save the source position, read the requested length in
 * buffer-sized pieces and restore that position in a finally block, so a caller scanning the same
 * stream can continue from where it was. Every copy and data command starts with its own one-byte
 * tag. The metadata writers differ only in the version byte, and Finish writes nothing.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	/// <summary>
	/// Layout: header, version, algorithm name, hash length, hash bytes, end marker.
	/// </summary>
	public void WriteMetadata23(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteMetadata24(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteMetadata25(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		// Writes 0 in the version slot instead of BinaryFormat.Version.
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	/// <summary>
	/// The tag and length come first, so a reader knows how many literal bytes follow.
	/// </summary>
	public void WriteDataCommand35(Stream source, long offset, long length)
	{
		// The unchecked cast wraps -49 to 207.
		writer.Write(unchecked((byte)-49));
		writer.Write(length);

		// Saved so the finally block can restore the source even if reading or writing throws.
		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			// Holds at most 40 bytes; a shorter range gets a buffer of exactly its length.
			var buffer = new byte[Math.Min((int)length, 40)];
			int bytesRead;
			long copied = 0;

			// Requests never exceed the bytes still owed, so reading stops at length bytes or at
			// the source's end, whichever comes first. Example: length 100 with this 40-byte
			// buffer reads 40, 40, then 20.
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

	/// <summary>
	/// Tag, then the range's start offset and length, and nothing else.
	/// </summary>
	public void WriteCopyCommand21(DataRange range)
	{
		writer.Write((byte)57);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteMetadata26(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteDataCommand36(Stream source, long offset, long length)
	{
		writer.Write((byte)24);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			// Capped at 156 bytes, or at length if that is smaller.
			var buffer = new byte[Math.Min((int)length, 156)];
			int bytesRead;
			long copied = 0;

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

	public void WriteDataCommand37(Stream source, long offset, long length)
	{
		writer.Write((byte)44);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			var buffer = new byte[Math.Min((int)length, 138)];
			int bytesRead;
			long copied = 0;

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

	public void WriteCopyCommand22(DataRange range)
	{
		writer.Write((byte)41);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteMetadata27(IHashAlgorithm hashAlgorithm, byte[] hash)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	/// <summary>
	/// Left empty: the commands write straight through, so nothing remains to complete.
	/// </summary>
	public void Finish30()
	{
	}

	public void WriteCopyCommand23(DataRange range)
	{
		// The unchecked cast wraps -57 to 199.
		writer.Write(unchecked((byte)-57));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteCopyCommand24(DataRange range)
	{
		// The unchecked cast wraps -2 to 254.
		writer.Write(unchecked((byte)-2));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteCopyCommand25(DataRange range)
	{
		writer.Write((byte)102);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteCopyCommand26(DataRange range)
	{
		// The unchecked cast wraps -14 to 242.
		writer.Write(unchecked((byte)-14));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteDataCommand38(Stream source, long offset, long length)
	{
		writer.Write((byte)3);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			// Capped at 151 bytes, or at length if that is smaller; the loop below stops after
			// length bytes.
			var buffer = new byte[Math.Min((int)length, 151)];
			int bytesRead;
			long copied = 0;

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

	public void WriteCopyCommand27(DataRange range)
	{
		writer.Write((byte)76);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteDataCommand39(Stream source, long offset, long length)
	{
		writer.Write((byte)126);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Current);
			var buffer = new byte[Math.Min((int)length, 116)];
			int bytesRead;
			long copied = 0;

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
