using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	public void WriteFlaggedEntry11(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteFlaggedEntry12(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WritePlainEntry10(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteStreamRange26(Stream source, long offset, long length)
	{
		writer.Write(unchecked((byte)-49));
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
			var buffer = new byte[Math.Min((int)length, 40)];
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

	public void WriteReference20(DataRange range)
	{
		writer.Write((byte)57);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteFlaggedEntry13(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteStreamRange27(Stream source, long offset, long length)
	{
		writer.Write((byte)24);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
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

	public void WriteStreamRange28(Stream source, long offset, long length)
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

	public void WriteReference21(DataRange range)
	{
		writer.Write((byte)41);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteFlaggedEntry14(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void NoOp29()
	{
	}

	public void WriteReference22(DataRange range)
	{
		writer.Write(unchecked((byte)-57));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteReference23(DataRange range)
	{
		writer.Write(unchecked((byte)-2));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteReference24(DataRange range)
	{
		writer.Write((byte)102);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteReference25(DataRange range)
	{
		writer.Write(unchecked((byte)-14));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteStreamRange29(Stream source, long offset, long length)
	{
		writer.Write((byte)3);
		writer.Write(length);

		var savedPosition = source.Position;
		try
		{
			source.Seek(offset, SeekOrigin.Begin);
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

	public void WriteReference26(DataRange range)
	{
		writer.Write((byte)76);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}

	public void WriteRelativeRange2(Stream source, long offset, long length)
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
