/*
 * Packs a folder tree into a zip file and unpacks a zip file into a folder, using SharpZipLib. The
 * compress methods create the archive, set the level and password, and pass a prefix length to a
 * recursive walker that stores each file whose full path passes the filter under its path relative
 * to the source folder. The extract methods write each file entry under the target folder,
 * skipping any whose resolved path lands outside it. Every public method first sets the shared
 * static ZipConstants.DefaultCodePage to 0, so the setting holds for all later zip work in the
 * process.
 */
using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

internal partial class ZipHelper
{
  /// <summary>
  /// Resolves both paths to absolute form and checks by ordinal, case-sensitive prefix match that
  /// the path lies under the folder; a null or empty folder means the current directory.
  /// </summary>
  private static bool IsInsideFolder(string folder, string path)
  {
    string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
    // Without the trailing separator a root of "/out" would wrongly accept "/out2/x.txt" as being
    // inside.
    if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
      root += Path.DirectorySeparatorChar;
    return Path.GetFullPath(path).StartsWith(root, System.StringComparison.Ordinal);
  }

  /// <summary>
  /// Writes the files directly in this directory as entries, then hands each subdirectory to
  /// AddDirectoryFiles3 rather than to itself. The filter sees full file paths only; subdirectories
  /// are always walked whatever the filter says.
  /// </summary>
  private static void AddDirectoryFiles(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, System.Func<string, bool> filter)
  {
    string[] files = Directory.GetFiles(sourceDirectory);
    if (filter != null) files = files.Where(filter).ToArray<string>();
    foreach (string filePath in files)
    {
      FileInfo fileInfo = new FileInfo(filePath);
      // With sourceFolder "/tmp/src" the prefix length is 9, so "/tmp/src/sub/a.txt" becomes
      // "sub/a.txt"; CleanName then normalises separators and strips any leading root.
      ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength)));
      entry.DateTime = fileInfo.LastWriteTime;
      // Date and size go on the entry before PutNextEntry so the local header is written with
      // them.
      entry.Size = fileInfo.Length;
      zipStream.PutNextEntry(entry);
      using (FileStream fileStream = File.OpenRead(filePath))
        StreamUtils.Copy(fileStream, zipStream, new byte[4096]);
      zipStream.CloseEntry();
    }
    string[] directories = Directory.GetDirectories(sourceDirectory);
    for (int i = 0; i < directories.Length; i++)
    {
      AddDirectoryFiles3(directories[i], zipStream, prefixLength, filter);
    }
  }

  /// <summary>
  /// File.Create overwrites any existing archive at zipPath. The walk itself is done by
  /// CompressFolder with the same prefix length and filter.
  /// </summary>
  public static void CompressDirectory(string zipPath, string password, string sourceFolder, int level, System.Func<string, bool> filter = null)
  {
    ZipConstants.DefaultCodePage = 0;
    using (FileStream fileStream = File.Create(zipPath))
    {
      using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
      {
        zipOutputStream.SetLevel(level);
        zipOutputStream.Password = password;
        zipOutputStream.IsStreamOwner = true;
        // The prefix covers the folder plus one separator: "/tmp/src" gives 8 + 1 = 9, while
        // "/tmp/src/" already ends in one and gives 9 + 0 = 9, so entry names never start with a
        // separator.
        CompressFolder(sourceFolder, zipOutputStream, sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1), filter);
        zipOutputStream.Close();
      }
    }
  }

  /// <summary>
  /// Reads the archive through a ZipFile and writes its file entries under targetFolder, creating
  /// parent folders as needed. A password is applied only when it is non-empty.
  /// </summary>
  public static void ExtractArchive(string archivePath, string password, string targetFolder)
  {
    ZipConstants.DefaultCodePage = 0;
    ZipFile zipFile = null;
    try
    {
      zipFile = new ZipFile(File.OpenRead(archivePath));
      if (!string.IsNullOrEmpty(password))
        zipFile.Password = password;
      foreach (ZipEntry zipEntry in zipFile)
      {
        // Directory entries are skipped, so folders are created only as parents of files, and
        // empty folders in the archive are not recreated.
        if (zipEntry.IsFile)
        {
          string name = zipEntry.Name;
          byte[] buffer = new byte[4096];
          string path = Path.Combine(targetFolder, name);
          // An entry named "../x.txt" with target "out" resolves outside "out" and is silently
          // skipped instead of written.
          if (!IsInsideFolder(targetFolder, path))
            continue;
          Stream inputStream = zipFile.GetInputStream(zipEntry);
          string directoryName = Path.GetDirectoryName(path);
          if (!string.IsNullOrEmpty(directoryName))
            Directory.CreateDirectory(directoryName);
          // File.Create truncates an existing file of the same name, so earlier contents are
          // replaced.
          using (FileStream fileStream = File.Create(path))
            StreamUtils.Copy(inputStream, fileStream, buffer);
        }
      }
    }
    finally
    {
      if (zipFile != null)
      {
        // Marking the ZipFile as stream owner makes Close also close the FileStream opened by
        // File.OpenRead.
        zipFile.IsStreamOwner = true;
        zipFile.Close();
      }
    }
  }

  /// <summary>
  /// Same walk as AddDirectoryFiles, except that subdirectories recurse into this method itself.
  /// </summary>
  private static void AddDirectoryFiles2(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, System.Func<string, bool> filter)
  {
    int bufferSize = 4096;
    string[] files = Directory.GetFiles(sourceDirectory);
    if (filter != null) files = files.Where(filter).ToArray<string>();
    for (int index = 0; index < files.Length; ++index)
    {
      string filePath = files[index];
      FileInfo fileInfo = new FileInfo(filePath);
      ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength)));
      entry.DateTime = fileInfo.LastWriteTime;
      entry.Size = fileInfo.Length;
      zipStream.PutNextEntry(entry);
      using (FileStream fileStream = File.OpenRead(filePath))
        StreamUtils.Copy(fileStream, zipStream, new byte[bufferSize]);
      zipStream.CloseEntry();
    }
    string[] directories = Directory.GetDirectories(sourceDirectory);
    for (int index = 0; index < directories.Length; ++index)
    {
      AddDirectoryFiles2(directories[index], zipStream, prefixLength, filter);
    }
  }

  /// <summary>
  /// Same setup as CompressDirectory, but walks the tree with AddDirectoryFiles3 directly.
  /// </summary>
  public static void CompressDirectory2(string zipPath, string password, string sourceFolder, int level, System.Func<string, bool> filter = null)
  {
    ZipConstants.DefaultCodePage = 0;
    using (FileStream fileStream = File.Create(zipPath))
    {
      using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
      {
        zipOutputStream.SetLevel(level);
        zipOutputStream.Password = password;
        zipOutputStream.IsStreamOwner = true;
        AddDirectoryFiles3(sourceFolder, zipOutputStream, sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1), filter);
        zipOutputStream.Close();
      }
    }
  }

  /// <summary>
  /// Same as CompressDirectory: creates or overwrites the archive and passes the folder to
  /// CompressFolder.
  /// </summary>
  public static void CompressDirectory3(string zipPath, string password, string sourceFolder, int level, System.Func<string, bool> filter = null)
  {
    ZipConstants.DefaultCodePage = 0;
    using (FileStream fileStream = File.Create(zipPath))
    {
      using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
      {
        zipOutputStream.SetLevel(level);
        zipOutputStream.Password = password;
        zipOutputStream.IsStreamOwner = true;
        CompressFolder(sourceFolder, zipOutputStream, sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1), filter);
        zipOutputStream.Close();
      }
    }
  }

  /// <summary>
  /// Behaves like ExtractArchive; the only difference is the 138-byte copy buffer, which changes
  /// only the chunk size of each copy, not the bytes written.
  /// </summary>
  public static void ExtractArchive2(string archivePath, string password, string targetFolder)
  {
    ZipConstants.DefaultCodePage = 0;
    ZipFile zipFile = null;
    try
    {
      zipFile = new ZipFile(File.OpenRead(archivePath));
      if (!string.IsNullOrEmpty(password))
        zipFile.Password = password;
      foreach (ZipEntry zipEntry in zipFile)
      {
        if (zipEntry.IsFile)
        {
          string name = zipEntry.Name;
          byte[] buffer = new byte[138];
          string path = Path.Combine(targetFolder, name);
          if (!IsInsideFolder(targetFolder, path))
            continue;
          Stream inputStream = zipFile.GetInputStream(zipEntry);
          string directoryName = Path.GetDirectoryName(path);
          if (!string.IsNullOrEmpty(directoryName))
            Directory.CreateDirectory(directoryName);
          using (FileStream fileStream = File.Create(path))
            StreamUtils.Copy(inputStream, fileStream, buffer);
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
  /// Writes this directory's filtered files as entries, then recurses into itself for every
  /// subdirectory, so the whole tree is stored with names relative to the prefix.
  /// </summary>
  private static void AddDirectoryFiles3(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, System.Func<string, bool> filter)
  {
    string[] files = Directory.GetFiles(sourceDirectory);
    if (filter != null) files = files.Where(filter).ToArray<string>();
    for (int index = 0; index < files.Length; ++index)
    {
      string filePath = files[index];
      FileInfo fileInfo = new FileInfo(filePath);
      ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength)));
      entry.DateTime = fileInfo.LastWriteTime;
      entry.Size = fileInfo.Length;
      zipStream.PutNextEntry(entry);
      using (FileStream fileStream = File.OpenRead(filePath))
        StreamUtils.Copy(fileStream, zipStream, new byte[4096]);
      zipStream.CloseEntry();
    }
    foreach (string directory in Directory.GetDirectories(sourceDirectory))
      AddDirectoryFiles3(directory, zipStream, prefixLength, filter);
  }

  /// <summary>
  /// Same walk as AddDirectoryFiles3, recursing into itself, with the buffer size held in a local.
  /// </summary>
  private static void AddDirectoryFiles4(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, System.Func<string, bool> filter)
  {
    int bufferSize = 4096;
    string[] files = Directory.GetFiles(sourceDirectory);
    if (filter != null) files = files.Where(filter).ToArray<string>();
    for (int index = 0; index < files.Length; ++index)
    {
      string filePath = files[index];
      FileInfo fileInfo = new FileInfo(filePath);
      ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength)));
      entry.DateTime = fileInfo.LastWriteTime;
      entry.Size = fileInfo.Length;
      zipStream.PutNextEntry(entry);
      using (FileStream fileStream = File.OpenRead(filePath))
        StreamUtils.Copy(fileStream, zipStream, new byte[bufferSize]);
      zipStream.CloseEntry();
    }
    string[] directories = Directory.GetDirectories(sourceDirectory);
    for (int index = 0; index < directories.Length; ++index)
      AddDirectoryFiles4(directories[index], zipStream, prefixLength, filter);
  }

  /// <summary>
  /// Same as CompressDirectory: creates or overwrites the archive and passes the folder to
  /// CompressFolder.
  /// </summary>
  public static void CompressDirectory4(string zipPath, string password, string sourceFolder, int level, System.Func<string, bool> filter = null)
  {
    ZipConstants.DefaultCodePage = 0;
    using (FileStream fileStream = File.Create(zipPath))
    {
      using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
      {
        zipOutputStream.SetLevel(level);
        zipOutputStream.Password = password;
        zipOutputStream.IsStreamOwner = true;
        CompressFolder(sourceFolder, zipOutputStream, sourceFolder.Length + (sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1), filter);
        zipOutputStream.Close();
      }
    }
  }

  /// <summary>
  /// Stores this directory's filtered files itself, then passes subdirectories to
  /// AddDirectoryFiles, which uses AddDirectoryFiles3 from the next level down; entry names are
  /// unaffected because the same prefix length travels through every call.
  /// </summary>
  private static void AddDirectoryFiles5(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, System.Func<string, bool> filter)
  {
    int bufferSize = 4096;
    string[] files = Directory.GetFiles(sourceDirectory);
    if (filter != null) files = files.Where(filter).ToArray<string>();
    for (int index = 0; index < files.Length; ++index)
    {
      string filePath = files[index];
      FileInfo fileInfo = new FileInfo(filePath);
      ZipEntry entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength)));
      entry.DateTime = fileInfo.LastWriteTime;
      entry.Size = fileInfo.Length;
      zipStream.PutNextEntry(entry);
      using (FileStream fileStream = File.OpenRead(filePath))
        StreamUtils.Copy(fileStream, zipStream, new byte[bufferSize]);
      zipStream.CloseEntry();
    }
    foreach (string directory in Directory.GetDirectories(sourceDirectory))
      AddDirectoryFiles(directory, zipStream, prefixLength, filter);
  }
}
