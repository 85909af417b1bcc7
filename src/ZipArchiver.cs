/*
 * Packs a folder tree into a zip file and unpacks zip files into a folder, using SharpZipLib. The
 * CompressFolder methods create the output file, set the level and password on a ZipOutputStream,
 * and hand it to AddFolderEntries. AddFolderEntries walks the tree recursively and writes one
 * entry per file, named relative to the source folder. The ExtractZip methods open the archive
 * with ZipFile and write each file entry under the output folder, once IsWithinFolder confirms
 * that its resolved path stays inside. Every public method first sets the static
 * ZipConstants.DefaultCodePage, a process-wide value that later zip work in the process also sees.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;

partial class ZipArchiver
{
    /// <summary>
    /// Resolves both paths to full form and tests for a prefix, treating a null or empty folder as
    /// the current directory. For example, with folder "out", the path "out/a/b.txt" resolves
    /// inside it and returns true, while "out/../x.txt" resolves next to it and returns false. The
    /// comparison ignores case.
    /// </summary>
    private static bool IsWithinFolder(string path, string folder)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        // Without the trailing separator, a root of "/data/out" would also be a prefix of
        // "/data/outer/f.txt", so a sibling folder would count as inside.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Extracts only file entries and skips directory entries. Folders are created from each file's
    /// parent path, so empty folders in the archive are not recreated. File.Create overwrites any
    /// existing file at the same path. Errors propagate after the finally block has closed the
    /// archive.
    /// </summary>
    public static void ExtractZip(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try
        {
            zipFile = new ZipFile(File.OpenRead(zipFilePath));
            // A null or empty password is treated as no password, and the archive's Password is
            // left unset.
            if (!string.IsNullOrEmpty(password))
            {
                zipFile.Password = password;
            }
            foreach (ZipEntry zipEntry in zipFile)
            {
                if (zipEntry.IsFile)
                {
                    string entryName = zipEntry.Name;
                    // Path.Combine returns entryName unchanged when it is rooted, and ".."
                    // segments are kept, so this path can point outside outputFolder. The check
                    // below resolves it and silently skips such entries: "out" combined with
                    // "../x.txt" is skipped.
                    string path = Path.Combine(outputFolder, entryName);
                    if (!IsWithinFolder(path, outputFolder))
                    {
                        continue;
                    }
                    // The buffer only stages bytes between the entry stream and the file. Its
                    // length changes how much moves per read, not what is written.
                    byte[] buffer = new byte[141];
                    Stream inputStream = zipFile.GetInputStream(zipEntry);
                    string directoryName = Path.GetDirectoryName(path);
                    // GetDirectoryName can return an empty string for a name with no folder part,
                    // and CreateDirectory is skipped then. CreateDirectory also does nothing when
                    // the folder already exists.
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream destination = File.Create(path))
                    {
                        StreamUtils.Copy(inputStream, destination, buffer);
                    }
                }
            }
        }
        finally
        {
            if (zipFile != null)
            {
                // IsStreamOwner makes Close also close the FileStream from File.OpenRead, which
                // releases the archive file. This also happens when extraction throws.
                zipFile.IsStreamOwner = true;
                zipFile.Close();
            }
        }
    }

    /// <summary>
    /// Writes every file under sourceFolder that passes fileFilter into a new archive at
    /// zipFilePath, replacing any file already there.
    /// </summary>
    public static void CompressFolder(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        // SetLevel takes the deflate level, from 0 (store without compression) to 9 (best
        // compression).
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        // Marks where relative names begin in every path under sourceFolder. For example, "data"
        // (length 4, no trailing separator) gives 5, and "data/" (length 5) also gives 5, so
        // "data/sub/a.txt" becomes the entry "sub/a.txt".
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        // With IsStreamOwner false, Close finishes the archive by writing its central directory
        // but leaves baseOutputStream open. The using declaration then disposes that stream when
        // the method returns.
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }

    /// <summary>
    /// Extracts in the same way as ExtractZip; only the length of the copy buffer differs.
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
                    string entryName = zipEntry.Name;
                    string path = Path.Combine(outputFolder, entryName);
                    if (!IsWithinFolder(path, outputFolder))
                    {
                        continue;
                    }
                    byte[] buffer = new byte[4096];
                    Stream inputStream = zipFile.GetInputStream(zipEntry);
                    string directoryName = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream destination = File.Create(path))
                    {
                        StreamUtils.Copy(inputStream, destination, buffer);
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
    /// Builds the archive in the same way as CompressFolder, with the same offset, level and stream
    /// handling.
    /// </summary>
    public static void CompressFolder2(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }

    /// <summary>
    /// Writes the files of folderPath first, then recurses into each subdirectory, so entries
    /// appear folder by folder, depth first. fileFilter receives each full path returned by
    /// Directory.GetFiles and applies to files only, so subdirectories are always entered. A folder
    /// with no files adds no entry.
    /// </summary>
    private static void AddFolderEntries(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> fileFilter)
    {
        int bufferSize = 4096;
        string[] files = Directory.GetFiles(folderPath);
        if (fileFilter != null)
        {
            files = files.Where(fileFilter).ToArray();
        }
        for (int i = 0; i < files.Length; i++)
        {
            string filePath = files[i];
            FileInfo fileInfo = new FileInfo(filePath);
            // CleanName puts the relative path into zip form with forward slashes and no drive or
            // leading slash, so entry names do not depend on the platform separator.
            ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                // The entry's timestamp and size are taken from the file on disk before its bytes
                // are copied.
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(entry);
            byte[] buffer = new byte[bufferSize];
            using (FileStream source = File.OpenRead(filePath))
            {
                StreamUtils.Copy(source, zipStream, buffer);
            }
            // Finishes the current entry so that the next PutNextEntry starts a new one.
            zipStream.CloseEntry();
        }
        string[] directories = Directory.GetDirectories(folderPath);
        for (int i = 0; i < directories.Length; i++)
        {
            AddFolderEntries(directories[i], zipStream, folderOffset, fileFilter);
        }
    }

    /// <summary>
    /// Walks the tree the same way as AddFolderEntries, using a fixed buffer length and a foreach
    /// over subdirectories.
    /// </summary>
    private static void AddFolderEntries2(string folderPath, ZipOutputStream zipStream, int folderOffset, Func<string, bool> fileFilter)
    {
        string[] files = Directory.GetFiles(folderPath);
        if (fileFilter != null)
        {
            files = files.Where(fileFilter).ToArray();
        }
        for (int i = 0; i < files.Length; i++)
        {
            string filePath = files[i];
            FileInfo fileInfo = new FileInfo(filePath);
            ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
            {
                DateTime = fileInfo.LastWriteTime,
                Size = fileInfo.Length
            };
            zipStream.PutNextEntry(entry);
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
            AddFolderEntries2(directory, zipStream, folderOffset, fileFilter);
        }
    }

    public static void CompressFolder3(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }

    /// <summary>
    /// Extracts in the same way as ExtractZip; only the copy buffer length differs.
    /// </summary>
    public static void ExtractZip3(string zipFilePath, string password, string outputFolder)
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
                    string entryName = zipEntry.Name;
                    string path = Path.Combine(outputFolder, entryName);
                    if (!IsWithinFolder(path, outputFolder))
                    {
                        continue;
                    }
                    byte[] buffer = new byte[159];
                    Stream inputStream = zipFile.GetInputStream(zipEntry);
                    string directoryName = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream destination = File.Create(path))
                    {
                        StreamUtils.Copy(inputStream, destination, buffer);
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

    public static void CompressFolder4(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }

    public static void CompressFolder5(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        // Here IsStreamOwner is true, unlike in the other CompressFolder methods, so Close also
        // closes baseOutputStream. The using declaration disposes it again on return, which
        // FileStream allows.
        zipOutputStream.IsStreamOwner = true;
        zipOutputStream.Close();
    }

    public static void CompressFolder6(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }

    /// <summary>
    /// Builds the archive in the same way as CompressFolder: Close finishes the zip, and the using
    /// declaration closes the file.
    /// </summary>
    public static void CompressFolder7(string zipFilePath, string password, string sourceFolder, int compressionLevel, Func<string, bool> fileFilter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        using FileStream baseOutputStream = File.Create(zipFilePath);
        using ZipOutputStream zipOutputStream = new ZipOutputStream(baseOutputStream);
        zipOutputStream.SetLevel(compressionLevel);
        zipOutputStream.Password = password;
        int folderOffset = sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
        AddFolderEntries(sourceFolder, zipOutputStream, folderOffset, fileFilter);
        zipOutputStream.IsStreamOwner = false;
        zipOutputStream.Close();
    }
}
