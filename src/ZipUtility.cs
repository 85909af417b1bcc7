/*
 * Unpacks ZIP archives into a folder and packs a folder tree into a new ZIP, using SharpZipLib.
 * Each extract method opens the archive, optionally sets a password, and writes every file entry
 * to a path checked by GetEntryPath, so that no entry lands outside the output folder. Each
 * compress method creates the archive, sets level and password, computes a prefix length, and
 * hands off to a recursive walker that turns each file path into an entry name by cutting off that
 * prefix. Every public method first assigns ZipConstants.DefaultCodePage, a static setting of the
 * library, so the change applies to the whole process and not only to one call.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

internal partial class ZipUtility
{
    /// <summary>
    /// Resolves an entry name against the output folder and throws unless the full result lies
    /// under that folder. An empty or null folder means the current directory. For example, folder
    /// C:\out and entry ..\x.txt resolve to C:\x.txt, which fails the check.
    /// </summary>
    private static string GetEntryPath(string outputFolder, string entryName)
    {
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(outputFolder) ? "." : outputFolder);
        // The trailing separator keeps a sibling such as C:\out2\a from passing a prefix test
        // meant for C:\out.
        string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
        // GetFullPath collapses any ".." segments. If the entry name is rooted, Combine returns it
        // unchanged, and the prefix check then rejects it.
        string filePath = Path.GetFullPath(Path.Combine(baseFull, entryName));
        // Ordinal comparison is case-sensitive, so the prefix must match exactly as GetFullPath
        // produced it.
        if (!filePath.StartsWith(prefix, StringComparison.Ordinal))
        {
            throw new InvalidDataException("Zip entry is outside the output folder: " + entryName);
        }
        return filePath;
    }
    /// <summary>
    /// Extracts every file entry, overwriting existing files. It stops at the first failing entry
    /// and leaves the files already written in place.
    /// </summary>
    public static void ExtractZip(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try
        {
            // If OpenRead throws, zipFile stays null and the finally block has nothing to close.
            zipFile = new ZipFile(File.OpenRead(zipFilePath));
            // A null or empty password leaves the archive's password unset, unlike the compress
            // methods, which assign it unconditionally.
            if (!string.IsNullOrEmpty(password))
            {
                zipFile.Password = password;
            }
            foreach (ZipEntry zipEntry in zipFile)
            {
                // Directory entries are skipped. Folders are created only as parents of files, so
                // empty folders in the archive are not reproduced.
                if (zipEntry.IsFile)
                {
                    string fileName = zipEntry.Name;
                    byte[] buffer = new byte[4096];
                    Stream stream = zipFile.GetInputStream(zipEntry);
                    // The path is validated before any directory or file is created, so a rejected
                    // entry writes nothing to disk.
                    string filePath = GetEntryPath(outputFolder, fileName);
                    string directoryName = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    // File.Create truncates an existing file of the same name.
                    using (FileStream targetStream = File.Create(filePath))
                    {
                        StreamUtils.Copy(stream, targetStream, buffer);
                    }
                }
            }
        }
        finally
        {
            if (zipFile != null)
            {
                // Setting IsStreamOwner makes Close also release the FileStream opened from
                // zipFilePath.
                zipFile.IsStreamOwner = true;
                zipFile.Close();
            }
        }
    }

    /// <summary>
    /// Writes the files of one folder as entries, then recurses into its subfolders. It uses the
    /// same offset throughout, so names stay relative to the top folder.
    /// </summary>
    private static void AddFolderToZip(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter)
    {
        string[] files = Directory.GetFiles(folderPath);
        // The filter sees full file paths and only drops files. Subfolders are still visited
        // whatever it returns.
        if (filter != null)
        {
            files = (from file in files
                     where filter(file)
                     select file).ToArray();
        }
        foreach (string filePath in files)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // With offset 8 from C:\data, the file C:\data\sub\a.txt yields sub\a.txt, which
            // CleanName turns into the ZIP form sub/a.txt.
            ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            // PutNextEntry, the copy and CloseEntry must run in this order for each file, because
            // the stream holds only one open entry at a time.
            zipStream.PutNextEntry(zipEntry);
            byte[] buffer = new byte[4096];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        foreach (string directory in directories)
        {
            AddFolderToZip(directory, zipStream, folderOffset, filter);
        }
    }

    /// <summary>
    /// Same walk as AddFolderEntries. CompressFolder2 uses this one as its entry writer.
    /// </summary>
    private static void AddFolderToZip2(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter)
    {
        string[] files = Directory.GetFiles(folderPath);
        if (filter != null)
        {
            files = (from file in files
                     where filter(file)
                     select file).ToArray();
        }
        foreach (string filePath in files)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(zipEntry);
            byte[] buffer = new byte[4096];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        foreach (string directory in directories)
        {
            AddFolderToZip2(directory, zipStream, folderOffset, filter);
        }
    }

    /// <summary>
    /// Same steps as ExtractZip: password only if non-empty, file entries only, each path checked
    /// by GetEntryPath.
    /// </summary>
    public static void ExtractZip2(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try
        {
            zipFile = new ZipFile(File.OpenRead(zipFilePath));
            if (!string.IsNullOrEmpty(password))
            {
                zipFile.Password = password;
            }
            foreach (ZipEntry zipEntry in zipFile)
            {
                if (zipEntry.IsFile)
                {
                    string fileName = zipEntry.Name;
                    byte[] buffer = new byte[4096];
                    var stream = zipFile.GetInputStream(zipEntry);
                    string filePath = GetEntryPath(outputFolder, fileName);
                    string directoryName = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream targetStream = File.Create(filePath))
                    {
                        StreamUtils.Copy(stream, targetStream, buffer);
                    }
                }
            }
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
    /// Same as CompressFolder, but it walks the tree through AddFolderToZip2.
    /// </summary>
    public static void CompressFolder2(string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using (FileStream baseOutputStream = File.Create(zipFilePath))
        {
            using (var zipOutputStream = new ZipOutputStream(baseOutputStream))
            {
                zipOutputStream.SetLevel(compressionLevel);
                zipOutputStream.Password = password;
                // Length of the root plus one for the separator, unless the root already ends with
                // one. Both C:\data and C:\data\ give 8, so entry names never start with a
                // separator.
                var folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
                AddFolderToZip2(folderPath, zipOutputStream, folderOffset, filter);
                // Close writes the archive's central directory. With IsStreamOwner set, it also
                // closes baseOutputStream before the using blocks dispose both.
                zipOutputStream.IsStreamOwner = true;
                zipOutputStream.Close();
            }
        }
    }

    /// <summary>
    /// Same walk and entry naming as AddFolderEntries, recursing into itself.
    /// </summary>
    private static void AddFolderToZip3(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter)
    {
        string[] files = Directory.GetFiles(folderPath);
        if (filter != null)
        {
            files = (from file in files
                     where filter(file)
                     select file).ToArray();
        }
        foreach (string filePath in files)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(zipEntry);
            byte[] buffer = new byte[4096];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        foreach (string directory in directories)
        {
            AddFolderToZip3(directory, zipStream, folderOffset, filter);
        }
    }

    /// <summary>
    /// Same walk and entry naming as AddFolderEntries, recursing into itself.
    /// </summary>
    private static void AddFolderToZip4(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter)
    {
        string[] files = Directory.GetFiles(folderPath);
        if (filter != null)
        {
            files = (from file in files
                     where filter(file)
                     select file).ToArray();
        }
        foreach (string filePath in files)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(zipEntry);
            byte[] buffer = new byte[4096];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        foreach (string directory in directories)
        {
            AddFolderToZip4(directory, zipStream, folderOffset, filter);
        }
    }

    /// <summary>
    /// Recursive entry writer used by CompressFolder and CompressFolderContents. A folder's files
    /// come before its subfolders, and folders with no files add no entries.
    /// </summary>
    internal static void AddFolderEntries(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter)
    {
        string[] files = Directory.GetFiles(folderPath);
        if (filter != null)
        {
            files = (from file in files
                     where filter(file)
                     select file).ToArray();
        }
        foreach (string filePath in files)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // Size and timestamp come from FileInfo, read before the file is opened for copying.
            ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(zipEntry);
            byte[] buffer = new byte[4096];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        foreach (string directory in directories)
        {
            // Recursion goes as deep as the folder tree. Each level reuses the caller's stream,
            // offset and filter.
            AddFolderEntries(directory, zipStream, folderOffset, filter);
        }
    }

    /// <summary>
    /// Extraction with the same behaviour as ExtractZip, including the overwrite of existing files
    /// and the outside-folder check.
    /// </summary>
    public static void UnzipFile(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try
        {
            zipFile = new ZipFile(File.OpenRead(zipFilePath));
            if (!string.IsNullOrEmpty(password))
            {
                zipFile.Password = password;
            }
            foreach (ZipEntry zipEntry in zipFile)
            {
                if (zipEntry.IsFile)
                {
                    string fileName = zipEntry.Name;
                    byte[] buffer = new byte[4096];
                    Stream stream = zipFile.GetInputStream(zipEntry);
                    string filePath = GetEntryPath(outputFolder, fileName);
                    string directoryName = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream targetStream = File.Create(filePath))
                    {
                        StreamUtils.Copy(stream, targetStream, buffer);
                    }
                }
            }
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
    /// Creates or overwrites zipFilePath and stores every file under folderPath that passes the
    /// filter, named relative to folderPath.
    /// </summary>
    public static void CompressFolder(string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using (FileStream baseOutputStream = File.Create(zipFilePath))
        {
            using (var zipOutputStream = new ZipOutputStream(baseOutputStream))
            {
                // SetLevel takes the deflate level, from 0 for stored data to 9 for the smallest
                // output.
                zipOutputStream.SetLevel(compressionLevel);
                // The password is passed through as given, null included.
                zipOutputStream.Password = password;
                var folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
                AddFolderEntries(folderPath, zipOutputStream, folderOffset, filter);
                zipOutputStream.IsStreamOwner = true;
                zipOutputStream.Close();
            }
        }
    }

    /// <summary>
    /// Same steps as CompressFolder: the root folder's own name is not part of the entry names,
    /// only the paths beneath it.
    /// </summary>
    public static void CompressFolderContents(string zipFilePath, string password, string folderPath, int compressionLevel, Func<string, bool> filter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using (FileStream baseOutputStream = File.Create(zipFilePath))
        {
            using (var zipOutputStream = new ZipOutputStream(baseOutputStream))
            {
                zipOutputStream.SetLevel(compressionLevel);
                zipOutputStream.Password = password;
                var folderOffset = folderPath.Length + (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
                AddFolderEntries(folderPath, zipOutputStream, folderOffset, filter);
                zipOutputStream.IsStreamOwner = true;
                zipOutputStream.Close();
            }
        }
    }
}
