/*
 * Packs a directory tree into a zip file through a ZipOutputStream, with an optional password and
 * file filter, and unpacks a zip file into an output folder through ZipFile. The compress methods
 * all create the target file, set the level and password, work out how long the source folder
 * prefix is, and hand the directory walk to ZipUtility.AddFolderEntries. The extract methods each
 * open the archive and walk its entries. They send every entry name through ResolveEntryPath so
 * that writes stay inside the output folder, and they close the archive in a finally block. Every
 * method first writes ZipConstants.DefaultCodePage, a static library setting shared by the whole
 * process, so concurrent calls all see whatever value was written last.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

internal partial class ZipArchiveHelper
{
	/// <summary>
	/// File.Create truncates any existing file at zipFilePath. The filter is passed through
	/// unchanged, including when it is null.
	/// </summary>
	public static void CompressDirectory (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				// The offset counts folderPath plus exactly one separator: on Windows both
				// "C:\data" (7 + 1) and "C:\data\" (8 + 0) give 8.
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				// With ownership turned off, Close finishes the archive but leaves fileStream
				// open, and the outer using then disposes it.
				zipStream.IsStreamOwner = false;
				zipStream.Close();
				return;
			}
		}
	}

	/// <summary>
	/// Returns the absolute target path for an entry, or throws IOException if the entry would land
	/// outside the output folder. A null or empty outputFolder means the current directory.
	/// </summary>
	private static string ResolveEntryPath (string outputFolder, string entryName)
	{
		string baseDir = Path.GetFullPath(string.IsNullOrEmpty(outputFolder) ? "." : outputFolder);
		// The trailing separator makes the prefix test match whole folder names, so a base of
		// "/out/" rejects "/outside/x" even though "/out" is a prefix of it.
		if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
		{
			baseDir += Path.DirectorySeparatorChar;
		}
		// GetFullPath collapses "..", so with base "/out/" the entry "../x" becomes "/x" and fails
		// the check. A rooted entry name replaces the base in Path.Combine and is also rejected
		// unless it lies under the base.
		string fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName));
		if (!fullPath.StartsWith(baseDir, StringComparison.Ordinal))
		{
			throw new IOException("Zip entry '" + entryName + "' resolves outside the output folder.");
		}
		return fullPath;
	}

	/// <summary>
	/// Extracts every file entry of zipFilePath under outputFolder, overwriting files that already
	/// exist there.
	/// </summary>
	public static void ExtractZip (string zipFilePath, string password, string outputFolder)
	{
		int bufferSize = 4096;
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			// A null or empty password leaves the archive's password unset, which is enough for
			// unencrypted archives.
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				// Directory entries are skipped. Folders are created only from file paths, so
				// empty directories in the archive are not recreated.
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[bufferSize];
					var zipStream = zipFile.GetInputStream(entry);

					// If this throws, the loop stops, files already written stay on disk, and the
					// finally block still closes the archive.
					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					// File.Create truncates an existing file, so a later entry with the same name
					// overwrites an earlier one.
					using (var streamWriter = File.Create(fullPath))
					{
						// Copies in chunks of up to 4096 bytes through the per-entry buffer until
						// the entry's stream is exhausted.
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				// Giving ownership to zipFile makes Close also release the stream opened by
				// File.OpenRead.
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Performs the same extraction as ExtractZip, step for step.
	/// </summary>
	public static void UnpackArchive (string zipFilePath, string password, string outputFolder)
	{
		int bufferSize = 4096;
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[bufferSize];
					var zipStream = zipFile.GetInputStream(entry);

					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same as CompressDirectory except that ownership stays with zipStream, so Close also closes
	/// fileStream before the using disposes it again, which FileStream permits.
	/// </summary>
	public static void PackFolder (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				// With ownership on, the close here also ends fileStream.
				zipStream.IsStreamOwner = true;
				zipStream.Close();
				return;
			}
		}
	}

	/// <summary>
	/// Same extraction as ExtractZip, with the buffer size written inline.
	/// </summary>
	public static void UnzipTo (string zipFilePath, string password, string outputFolder)
	{
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					// The buffer is allocated again for every file entry.
					var buffer = new byte[4096];
					var zipStream = zipFile.GetInputStream(entry);

					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same as CompressDirectory, and likewise leaves fileStream to the outer using.
	/// </summary>
	public static void CreateArchive (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		// Writes the process-wide code page again before the archive is created.
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				zipStream.IsStreamOwner = false;
				zipStream.Close();
				return;
			}
		}
	}

	/// <summary>
	/// Same extraction as ExtractZip.
	/// </summary>
	public static void ExtractArchive (string zipFilePath, string password, string outputFolder)
	{
		int bufferSize = 4096;
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			// Enumerating zipFile yields the entries listed in the archive's central directory.
			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[bufferSize];
					var zipStream = zipFile.GetInputStream(entry);

					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same extraction as ExtractZip.
	/// </summary>
	public static void DecompressZip (string zipFilePath, string password, string outputFolder)
	{
		int bufferSize = 4096;
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[bufferSize];
					var zipStream = zipFile.GetInputStream(entry);

					// Every entry name is checked here before any directory or file is created for
					// it.
					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same as CompressDirectory, with ownership turned off before Close.
	/// </summary>
	public static void BuildZip (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				zipStream.IsStreamOwner = false;
				zipStream.Close();
				return;
			}
		}
	}

	/// <summary>
	/// Same extraction as UnzipTo, with the 4096-byte buffer written inline.
	/// </summary>
	public static void UnzipFile (string zipFilePath, string password, string outputFolder)
	{
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[4096];
					var zipStream = zipFile.GetInputStream(entry);

					// The path check runs after the entry stream is opened, so a rejected entry
					// ends the method without writing anything for that entry.
					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same as PackFolder: zipStream owns and closes fileStream.
	/// </summary>
	public static void ZipDirectory (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				// A folderPath ending in the separator adds nothing; otherwise one extra character
				// is counted for it.
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				zipStream.IsStreamOwner = true;
				zipStream.Close();
				return;
			}
		}
	}

	/// <summary>
	/// Same extraction as ExtractZip.
	/// </summary>
	public static void ExtractAll (string zipFilePath, string password, string outputFolder)
	{
		int bufferSize = 4096;
		ZipConstants.DefaultCodePage = 0;
		ZipFile zipFile = null;
		try
		{
			zipFile = new ZipFile(File.OpenRead(zipFilePath));
			if (!String.IsNullOrEmpty(password))
			{
				zipFile.Password = password;
			}

			foreach (ZipEntry entry in zipFile)
			{
				if (entry.IsFile)
				{
					var entryName = entry.Name;
					var buffer = new byte[bufferSize];
					var zipStream = zipFile.GetInputStream(entry);

					var fullPath = ResolveEntryPath(outputFolder, entryName);
					string directoryName = Path.GetDirectoryName(fullPath);

					// Path.GetDirectoryName can return null for a root path, and this guard skips
					// the directory step in that case.
					if (!string.IsNullOrEmpty(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					using (var streamWriter = File.Create(fullPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			return;
		}
		finally
		{
			if (zipFile != null)
			{
				zipFile.IsStreamOwner = true;
				zipFile.Close();
			}
		}
	}

	/// <summary>
	/// Same as PackFolder, with ownership passed to zipStream before Close.
	/// </summary>
	public static void ArchiveFolder (string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
	{
		ZipConstants.DefaultCodePage = 0;
		using (FileStream fileStream = File.Create(zipFilePath))
		{
			using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
			{
				zipStream.SetLevel(compressionLevel);
				zipStream.Password = password;
				int folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
				ZipUtility.AddFolderEntries(folderPath, zipStream, folderOffset, filter);
				// Close here finishes the archive and also closes fileStream.
				zipStream.IsStreamOwner = true;
				zipStream.Close();
				return;
			}
		}
	}
}
