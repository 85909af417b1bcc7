/*
 * Static file helpers over plain string paths, used by LocalFileSystem. Files that cannot be
 * deleted while in use are moved aside under the name GetTemporaryDeletingFileName gives them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CalviTor.Patch.Core.Utilities
{
    /// <summary>
    /// Each helper calls System.IO directly, so exceptions such as a missing file or denied access
    /// reach the caller; only IsWritable catches them.
    /// </summary>
    public static class FilesManager
    {
        public static string GetTemporaryDeletingFileName(string path)
        {
            // The suffix is appended to the whole path, extension included, so "Data/a.dll"
            // becomes "Data/a.dll.temp.delete_me" in the same folder.
            return path + ".temp.delete_me";
        }

        public static string SanitizePath(string path)
        {
            // Gives relative names one separator, so "Data\\a.pak" becomes "Data/a.pak";
            // GetFilesInfo uses this for the names it returns and for its dictionary keys.
            return path.Replace('\\', '/');
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public static bool Exists(string path)
        {
            // True for either a file or a directory, unlike FileExists, which is false for a
            // directory.
            return File.Exists(path) || Directory.Exists(path);
        }

        public static void Copy(string sourcePath, string destinationPath, bool overwrite)
        {
            File.Copy(sourcePath, destinationPath, overwrite);
        }

        public static void Move(string sourcePath, string destinationPath)
        {
            File.Move(sourcePath, destinationPath);
        }

        // The destination must exist; it takes the source's content and the source is removed.
        public static void Replace(string sourcePath, string destinationPath)
        {
            File.Replace(sourcePath, destinationPath, null);
        }

        public static void Rename(string path, string newName)
        {
            // The new name is joined to the file's own directory, so the file stays in the same
            // folder under another name.
            File.Move(path, Path.Combine(Path.GetDirectoryName(path), newName));
        }

        public static void Delete(string path)
        {
            File.Delete(path);
        }

        public static string[] GetFiles(string path, string pattern)
        {
            return Directory.GetFiles(path, pattern);
        }

        public static int DeleteMultiple(string path, string pattern)
        {
            // Directory.GetFiles with a pattern searches only the top folder, not subfolders. If
            // one delete throws, the loop stops and the files after it remain.
            string[] files = GetFiles(path, pattern);
            foreach (string file in files)
            {
                Delete(file);
            }
            // The count is of the files listed, and equals the number deleted only when no delete
            // threw.
            return files.Length;
        }

        public static long GetFileSize(string path)
        {
            return new FileInfo(path).Length;
        }

        // The file's hash as lowercase hex, by the default hash algorithm of the delta engine.
        public static string GetFileHash(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return GetFileHash(stream);
            }
        }

        public static string GetFileHash(Stream stream)
        {
            // The hash reads the stream from its current position to the end, so a stream that was
            // already read needs rewinding first.
            return Convert.ToHexStringLower(SupportedAlgorithms.Hashing.Default().ComputeHash(stream));
        }

        public static FileEntry GetFileInfo(string path)
        {
            var info = new FileInfo(path);
            // LastWriteTime is stored in UTC, so the value does not depend on the machine's time
            // zone.
            return new FileEntry { Name = info.Name, Size = info.Length, LastWriteTime = info.LastWriteTimeUtc, Attributes = info.Attributes };
        }

        public static FileEntry[] GetFilesInfo(string path)
        {
            FileEntry[] filesInfo;
            Dictionary<string, FileEntry> filesInfoMap;
            // Passing the root as its own base makes each name relative to the scanned folder; the
            // map is built but not returned here.
            GetFilesInfo(path, path, out filesInfo, out filesInfoMap);
            return filesInfo;
        }

        // Lists the files under rootPath, each named by its path relative to relativePath.
        public static void GetFilesInfo(string rootPath, string relativePath, out FileEntry[] filesInfo, out Dictionary<string, FileEntry> filesInfoMap)
        {
            // SearchOption.AllDirectories walks every subfolder, so nested files are listed too.
            filesInfo = Directory.GetFiles(rootPath, "*", SearchOption.AllDirectories)
                .Select(file =>
                {
                    FileEntry entry = GetFileInfo(file);
                    // With the root "C:\\game" as base, the file "C:\\game\\Data\\a.pak" gets the
                    // name "Data/a.pak".
                    entry.Name = SanitizePath(Path.GetRelativePath(relativePath, file));
                    return entry;
                })
                .ToArray();
            // ToDictionary throws ArgumentException if two entries have the same name.
            filesInfoMap = filesInfo.ToDictionary(entry => entry.Name);
        }

        public static bool IsWritable(string path, bool tryToCreate)
        {
            try
            {
                if (tryToCreate)
                {
                    // CreateDirectory also creates any missing parent folders and does nothing if
                    // the folder already exists.
                    Directory.CreateDirectory(path);
                }
                // A random file name keeps the probe from overwriting a file that is already
                // there.
                string probe = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                // Any failure, from creating the folder to writing or deleting the probe, gives
                // false.
                return false;
            }
        }
    }
}
