using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

internal sealed partial class DeltaWriter : IDeltaWriter
{
	public void WriteFileEntry(IHashAlgorithm entry, byte[] fileData)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(entry.Name);
		writer.Write(fileData.Length);
		writer.Write(fileData);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteLocalFileEntry(IHashAlgorithm entry, byte[] fileData)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(entry.Name);
		writer.Write(fileData.Length);
		writer.Write(fileData);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteUnflaggedFileEntry(IHashAlgorithm entry, byte[] fileData)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(entry.Name);
		writer.Write(fileData.Length);
		writer.Write(fileData);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteCentralDirectoryFileHeader(Stream fileData, long localHeaderOffset, long length)
	{
		writer.Write(unchecked((byte)-49));
		writer.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 40)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				writer.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}

	public void WriteCentralDirectoryZip64EndOfCentralDirectoryRecordFixed(DataRange record)
	{
		writer.Write((byte)57);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void WriteArchiveFileEntry(IHashAlgorithm entry, byte[] fileData)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(entry.Name);
		writer.Write(fileData.Length);
		writer.Write(fileData);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void WriteCentralDirectoryZip64EndOfCentralDirectoryLocator(Stream fileData, long localHeaderOffset, long length)
	{
		writer.Write((byte)24);
		writer.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 156)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				writer.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}

	public void WriteEndOfCentralDirectoryRecord(Stream fileData, long localHeaderOffset, long length)
	{
		writer.Write((byte)44);
		writer.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 138)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				writer.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}

	public void WriteEndOfCentralDirectoryRecordFixed(DataRange record)
	{
		writer.Write((byte)41);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void WriteExtraFileEntry(IHashAlgorithm entry, byte[] fileData)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(entry.Name);
		writer.Write(fileData.Length);
		writer.Write(fileData);
		writer.Write(BinaryFormat.EndOfMetadata);
	}

	public void FinishRecords()
	{
	}

	public void WriteDigitalSignatureRecord(DataRange record)
	{
		writer.Write(unchecked((byte)-57));
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void WriteArchiveExtraDataRecord(DataRange record)
	{
		writer.Write(unchecked((byte)-2));
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void WriteExtensibleDataRecord(DataRange record)
	{
		writer.Write((byte)102);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void WriteSplitMarkerRecord(DataRange record)
	{
		writer.Write(unchecked((byte)-14));
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void CopySegment(Stream fileData, long localHeaderOffset, long length)
	{
		writer.Write((byte)3);
		writer.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 151)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				writer.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}

	public void WriteCommentRecord(DataRange record)
	{
		writer.Write((byte)76);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}

	public void CopySegmentFromCurrent(Stream fileData, long localHeaderOffset, long length)
	{
		writer.Write((byte)126);
		writer.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Current);
			var bin = new byte[Math.Min((int)length, 116)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				writer.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}
}
