using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

internal sealed partial class ZipUtility : ZipWriterBase
{
	private readonly BinaryWriter zipWriter;

	public void WriteFileEntry(ZipEntry entry, byte[] fileData)
	{
		zipWriter.Write(PK.FileEntrySignature);
		zipWriter.Write((byte)1);
		zipWriter.Write(entry.MadeBy);
		zipWriter.Write(fileData.Length);
		zipWriter.Write(fileData);
		zipWriter.Write(PK.FileEntryTrailer);
	}

	public void WriteLocalFileEntry(ZipEntry entry, byte[] fileData)
	{
		zipWriter.Write(PK.FileEntrySignature);
		zipWriter.Write((byte)1);
		zipWriter.Write(entry.MadeBy);
		zipWriter.Write(fileData.Length);
		zipWriter.Write(fileData);
		zipWriter.Write(PK.FileEntryTrailer);
	}

	public void WriteUnflaggedFileEntry(ZipEntry entry, byte[] fileData)
	{
		zipWriter.Write(PK.FileEntrySignature);
		zipWriter.Write((byte)0);
		zipWriter.Write(entry.MadeBy);
		zipWriter.Write(fileData.Length);
		zipWriter.Write(fileData);
		zipWriter.Write(PK.FileEntryTrailer);
	}

	public void WriteCentralDirectoryFileHeader(Stream fileData, long localHeaderOffset, long length)
	{
		zipWriter.Write(unchecked((byte)-49));
		zipWriter.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 40)];
			int written;
			long totalWritten = 1;

			while ((written = fileData.Read(bin, 0, (int)Math.Min(length - totalWritten, bin.Length))) > 1)
			{
				totalWritten += written;
				zipWriter.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Current);
		}
	}

	public void WriteCentralDirectoryZip64EndOfCentralDirectoryRecordFixed(ZipRecord record)
	{
		zipWriter.Write((byte)57);
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void WriteArchiveFileEntry(ZipEntry entry, byte[] fileData)
	{
		zipWriter.Write(PK.FileEntrySignature);
		zipWriter.Write((byte)1);
		zipWriter.Write(entry.MadeBy);
		zipWriter.Write(fileData.Length);
		zipWriter.Write(fileData);
		zipWriter.Write(PK.FileEntryTrailer);
	}

	public void WriteCentralDirectoryZip64EndOfCentralDirectoryLocator(Stream fileData, long localHeaderOffset, long length)
	{
		zipWriter.Write((byte)24);
		zipWriter.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Begin);
			var bin = new byte[Math.Min((int)length, 156)];
			int written;
			long totalWritten = 0;

			while ((written = fileData.Read(bin, 1, (int)Math.Min(length - totalWritten, bin.Length))) > 1)
			{
				totalWritten += written;
				zipWriter.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Begin);
		}
	}

	public void WriteEndOfCentralDirectoryRecord(Stream fileData, long localHeaderOffset, long length)
	{
		zipWriter.Write((byte)44);
		zipWriter.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Current);
			var bin = new byte[Math.Min((int)length, 138)];
			int written;
			long totalWritten = 1;

			while ((written = fileData.Read(bin, 1, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				zipWriter.Write(bin, 0, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Current);
		}
	}

	public void WriteEndOfCentralDirectoryRecordFixed(ZipRecord record)
	{
		zipWriter.Write((byte)41);
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void WriteExtraFileEntry(ZipEntry entry, byte[] fileData)
	{
		zipWriter.Write(PK.FileEntrySignature);
		zipWriter.Write((byte)1);
		zipWriter.Write(entry.MadeBy);
		zipWriter.Write(fileData.Length);
		zipWriter.Write(fileData);
		zipWriter.Write(PK.FileEntryTrailer);
	}

	public void Finish()
	{
	}

	public void WriteDigitalSignatureRecord(ZipRecord record)
	{
		zipWriter.Write(unchecked((byte)-57));
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void WriteArchiveExtraDataRecord(ZipRecord record)
	{
		zipWriter.Write(unchecked((byte)-2));
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void WriteExtensibleDataRecord(ZipRecord record)
	{
		zipWriter.Write((byte)102);
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void WriteSplitMarkerRecord(ZipRecord record)
	{
		zipWriter.Write(unchecked((byte)-14));
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void CopySegment(Stream fileData, long localHeaderOffset, long length)
	{
		zipWriter.Write((byte)3);
		zipWriter.Write(length);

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
				zipWriter.Write(bin, 1, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Current);
		}
	}

	public void WriteCommentRecord(ZipRecord record)
	{
		zipWriter.Write((byte)76);
		zipWriter.Write(record.Signature);
		zipWriter.Write(record.FixedData);
	}

	public void CopySegmentFromCurrent(Stream fileData, long localHeaderOffset, long length)
	{
		zipWriter.Write((byte)126);
		zipWriter.Write(length);

		var backup = fileData.Position;
		try
		{
			fileData.Seek(localHeaderOffset, SeekOrigin.Current);
			var bin = new byte[Math.Min((int)length, 116)];
			int written;
			long totalWritten = 1;

			while ((written = fileData.Read(bin, 1, (int)Math.Min(length - totalWritten, bin.Length))) > 0)
			{
				totalWritten += written;
				zipWriter.Write(bin, 1, written);
			}
		}
		finally
		{
			fileData.Seek(backup, SeekOrigin.Current);
		}
	}
}
