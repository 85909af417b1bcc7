/*
 * Implements IFileSystem on the local disk. Each method turns its FilePath arguments into FullPath
 * strings and passes them to FilesManager, DirectoriesManager, PathsManager or System.IO's File,
 * Directory and FileStream, then wraps any returned path back into a FilePath. Many public methods
 * repeat the same call under another name, often differing only in which FilePath factory builds
 * the result. Code holding the object as IFileSystem reaches just the eleven interface members,
 * and the rest need the concrete type. No state is kept between calls, but the release methods
 * depend on their own fixed order: delete a stale temporary file, move the file, copy it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalviTor.Patch.Core.Utilities;

namespace CalviTor.Patch.Core.IO
{
    /// <summary>
    /// Holds no fields, so each call works from its arguments alone and separate instances behave
    /// alike.
    /// </summary>
    public class LocalFileSystem : IFileSystem
    {
        /// <summary>
        /// Opens the file at FullPath, or creates it if it is missing. With the defaults an
        /// existing file is not truncated, so writing fewer bytes than it holds leaves its old tail
        /// in place. FileShare.ReadWrite lets other handles read and write the file at the same
        /// time. The caller owns the returned stream and must dispose it.
        /// </summary>
        public Stream GetFileStream(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        /// <summary>
        /// Builds the same FileStream with the same defaults as GetFileStream, as do GetStream,
        /// OpenStream, OpenFile and the four-argument CreateFile.
        /// </summary>
        public Stream OpenFileStream(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        /// <summary>
        /// Gets from FilesManager the name a file is moved to before it is replaced. FreeFile takes
        /// its temporary path from here.
        /// </summary>
        public string GetTemporaryFileName(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public int DeleteWarningFiles(FilePath path)
        {
            return DeleteFilesByPattern(path, "\n\nThe most likely reason for this is an\nAnti-Virus Scanner or Firewall running on your computer\nthat is blocking GalsaRix Virtual from running.\n\nPlease add GalsaRix Virtual as a trusted application, and try again.");
        }

        /// <summary>
        /// Sets the stamp twice from one value. File.SetLastWriteTime reads it as local time and
        /// SetLastWriteTimeUtc reads it as UTC, so the second call decides the final stamp. A value
        /// of unspecified kind therefore ends up taken as UTC.
        /// </summary>
        public void SetLastWriteTime(FilePath path, DateTime lastWriteTime)
        {
            File.SetLastWriteTime(path.FullPath, lastWriteTime);
            File.SetLastWriteTimeUtc(path.FullPath, lastWriteTime);
        }

        /// <summary>
        /// Passes true as the last argument of FilesManager.Copy, where CopyFile and
        /// CopyWithoutOverwrite pass false. UnlockFile and FreeFile copy back through this method.
        /// </summary>
        public void CopyAndOverwrite(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Copy(sourcePath.FullPath, destinationPath.FullPath, true);
        }

        public void Replace(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Replace(sourcePath.FullPath, destinationPath.FullPath);
        }

        /// <summary>
        /// Deletes the files under path that match the fixed pattern *.temp.delete_me and returns
        /// the int that FilesManager.DeleteMultiple gives back.
        /// </summary>
        public int DeleteTemporaryDeletingFiles(FilePath path)
        {
            return DeleteMatchingFiles(path, "*.temp.delete_me");
        }

        /// <summary>
        /// Runs the path through FilesManager.SanitizePath and wraps it back into a FilePath.
        /// SanitizePath, NormalizePath and CleanPath do the same with other FilePath factories.
        /// </summary>
        public FilePath GetSanitizedPath(FilePath path)
        {
            return FilePath.FromString(FilesManager.SanitizePath(path.FullPath));
        }

        public bool FileIsPresent(FilePath path)
        {
            return FilesManager.FileExists(path.FullPath);
        }

        /// <summary>
        /// Moves the file to its temporary deleting name and then copies it back, so the original
        /// name holds a new, separate file with the same bytes while the old file stays under the
        /// temporary name. If the file is missing, the method returns at once and changes nothing.
        /// </summary>
        public void ReleaseFile(FilePath path)
        {
            if (!CheckFileExists(path))
            {
                return;
            }

            var temporaryPath = FilePath.Create(GetDeletingFileName(path));
            // Removes a file left over from an earlier release first, so the move below has a free
            // destination.
            if (PathExists(temporaryPath))
            {
                Delete(temporaryPath);
            }

            // The move must come before the copy: copying first would write onto the file that is
            // still at path.
            MoveFile(path, temporaryPath);
            // Copies without overwrite. The move above has just emptied path, so the copy only
            // meets a file if one reappeared in between.
            CopyFile(temporaryPath, path);
        }

        /// <summary>
        /// Returns FilesManager's entries for path. CollectFilesInfo and the four-argument
        /// GetFilesInfo also fill a string-keyed map through out parameters.
        /// </summary>
        public FileEntry[] GetFilesInfo(FilePath path)
        {
            return FilesManager.GetFilesInfo(path.FullPath);
        }

        public byte[] ReadAllBytes(FilePath path)
        {
            return File.ReadAllBytes(path.FullPath);
        }

        /// <summary>
        /// IFileSystem member. Joins the parts with PathsManager.CombinePaths and wraps the result
        /// with FilePath.FromPath. CombineAll, ComposePath and ConcatPaths use the same join with
        /// other factories.
        /// </summary>
        public FilePath CombinePaths(params string[] paths)
        {
            return FilePath.FromPath(PathsManager.CombinePaths(paths));
        }

        public void Move(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Move(sourcePath.FullPath, destinationPath.FullPath);
        }

        public void RenameFile(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public FilePath[] GetMatchingFiles(FilePath path)
        {
            return FilesManager.GetFiles(path.FullPath, "D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs")
                .Select(stringPath => FilePath.FromString(stringPath))
                .ToArray();
        }

        public long GetSize(FilePath path)
        {
            return FilesManager.GetFileSize(path.FullPath);
        }

        public string GetDeletingFileName(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public long GetFileLength(FilePath path)
        {
            return FilesManager.GetFileSize(path.FullPath);
        }

        /// <summary>
        /// IFileSystem member. GetLastSegment and GetName return the same PathsManager.GetFilename
        /// result, so both interface name methods agree.
        /// </summary>
        public string GetFileName(FilePath path)
        {
            return PathsManager.GetFilename(path.FullPath);
        }

        public bool IsExisting(FilePath path)
        {
            return FilesManager.Exists(path.FullPath);
        }

        public FilePath Combine(params string[] paths)
        {
            return FilePath.FromString(PathsManager.Combine(paths));
        }

        public FileEntry GetInfo(FilePath path)
        {
            return FilesManager.GetFileInfo(path.FullPath);
        }

        public bool HasFile(FilePath path)
        {
            return FilesManager.FileExists(path.FullPath);
        }

        public void CollectFilesInfo(FilePath rootPath, FilePath relativePath, out FileEntry[] filesInfo, out Dictionary<string, FileEntry> filesInfoMap)
        {
            FilesManager.GetFilesInfo(rootPath.FullPath, relativePath.FullPath, out filesInfo, out filesInfoMap);
        }

        /// <summary>
        /// IFileSystem member. Delete and RemoveFile make the same FilesManager.Delete call.
        /// </summary>
        public void DeleteFile(FilePath path)
        {
            FilesManager.Delete(path.FullPath);
        }

        public byte[] ReadBytes(FilePath path)
        {
            return File.ReadAllBytes(path.FullPath);
        }

        /// <summary>
        /// IFileSystem member. EnsureDirectory and MakeDirectory make the same
        /// DirectoriesManager.Create call.
        /// </summary>
        public void CreateDirectory(FilePath path)
        {
            DirectoriesManager.Create(path.FullPath);
        }

        /// <summary>
        /// Creates the folder that would hold path, as reported by PathsManager.GetDirectoryPath,
        /// rather than a folder named by path itself. Call it before creating a file in a folder
        /// that may not exist yet.
        /// </summary>
        public void CreateDirectoryForFile(FilePath path)
        {
            DirectoriesManager.Create(PathsManager.GetDirectoryPath(path.FullPath));
        }

        public string ReadAllText(FilePath path)
        {
            return File.ReadAllText(path.FullPath);
        }

        public FileEntry ReadFileInfo(FilePath path)
        {
            return FilesManager.GetFileInfo(path.FullPath);
        }

        public byte[] GetBytes(FilePath path)
        {
            return File.ReadAllBytes(path.FullPath);
        }

        public int DeleteMultiple(FilePath path, string pattern)
        {
            return FilesManager.DeleteMultiple(path.FullPath, pattern);
        }

        public void ReplaceFile(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Replace(sourcePath.FullPath, destinationPath.FullPath);
        }

        public string GetTemporaryDeletingFileName(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public FilePath Join(string[] paths)
        {
            return FilePath.From(PathsManager.Combine(paths));
        }

        public FilePath[] GetNullNamedFiles(FilePath path)
        {
            return FilesManager.GetFiles(path.FullPath, "null")
                .Select(stringPath => FilePath.FromString(stringPath))
                .ToArray();
        }

        public long GetLength(FilePath path)
        {
            return FilesManager.GetFileSize(path.FullPath);
        }

        /// <summary>
        /// Performs the same move-and-copy-back release as ReleaseFile, but copies back with
        /// CopyAndOverwrite. That method passes true to FilesManager.Copy where ReleaseFile's
        /// CopyFile passes false.
        /// </summary>
        public void UnlockFile(FilePath path)
        {
            if (!FileExists(path))
            {
                return;
            }

            var temporaryPath = FilePath.FromString(GetTemporaryDeletingFileName(path));
            if (Exists(temporaryPath))
            {
                RemoveFile(temporaryPath);
            }

            MoveFile(path, temporaryPath);
            CopyAndOverwrite(temporaryPath, path);
        }

        /// <summary>
        /// Performs the same release again. It takes its temporary name from GetTemporaryFileName
        /// and copies back through CopyAndOverwrite.
        /// </summary>
        public void FreeFile(FilePath path)
        {
            if (!FileIsPresent(path))
            {
                return;
            }

            var temporaryPath = FilePath.From(GetTemporaryFileName(path));
            if (PathExists(temporaryPath))
            {
                Delete(temporaryPath);
            }

            Move(path, temporaryPath);
            CopyAndOverwrite(temporaryPath, path);
        }

        public void GetFilesInfo(FilePath rootPath, FilePath relativePath, out FileEntry[] filesInfo, out Dictionary<string, FileEntry> filesInfoMap)
        {
            FilesManager.GetFilesInfo(rootPath.FullPath, relativePath.FullPath, out filesInfo, out filesInfoMap);
        }

        /// <summary>
        /// Starts from the process's current directory. That directory depends on how the process
        /// was started and can change at run time, so it need not be the executable's folder.
        /// </summary>
        public FilePath GetWorkingDirectory()
        {
            return FilePath.FromPath(FilesManager.SanitizePath(Directory.GetCurrentDirectory()));
        }

        /// <summary>
        /// Forwards tryToCreate as given, false by default. CanWrite and IsWritable make the same
        /// call.
        /// </summary>
        public bool IsPathWritable(FilePath path, bool tryToCreate = false)
        {
            return FilesManager.IsWritable(path.FullPath, tryToCreate);
        }

        public string GetTemporaryPath(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public bool CanWrite(FilePath path, bool tryToCreate = false)
        {
            return FilesManager.IsWritable(path.FullPath, tryToCreate);
        }

        public FilePath SanitizePath(FilePath path)
        {
            return FilePath.FromString(FilesManager.SanitizePath(path.FullPath));
        }

        public void MoveFile(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Move(sourcePath.FullPath, destinationPath.FullPath);
        }

        public void RenameTo(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public void SetFileLastWriteTime(FilePath path, DateTime lastWriteTime)
        {
            File.SetLastWriteTime(path.FullPath, lastWriteTime);
            File.SetLastWriteTimeUtc(path.FullPath, lastWriteTime);
        }

        public void DeleteDirectory(FilePath path)
        {
            DirectoriesManager.Delete(path.FullPath);
        }

        /// <summary>
        /// Passes false as the last argument of FilesManager.Copy. ReleaseFile, UnlockLockedFile
        /// and ReleaseLockedFile copy back through this method.
        /// </summary>
        public void CopyFile(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Copy(sourcePath.FullPath, destinationPath.FullPath, false);
        }

        /// <summary>
        /// File.WriteAllBytes creates the file or replaces its whole content. WriteBytes and
        /// SaveBytes do the same.
        /// </summary>
        public void WriteAllBytes(FilePath path, byte[] content)
        {
            File.WriteAllBytes(path.FullPath, content);
        }

        public void Delete(FilePath path)
        {
            FilesManager.Delete(path.FullPath);
        }

        public FilePath CombineAll(params string[] paths)
        {
            return FilePath.FromString(PathsManager.CombinePaths(paths));
        }

        public bool PathExists(FilePath path)
        {
            return FilesManager.Exists(path.FullPath);
        }

        /// <summary>
        /// Joins name under the current user's roaming application data folder, taken from
        /// Environment.SpecialFolder.ApplicationData, then sanitizes the combined path.
        /// </summary>
        public FilePath GetApplicationDataPath(string name)
        {
            return FilePath.FromString(FilesManager.SanitizePath(PathsManager.Combine(PathsManager.GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData), name)));
        }

        /// <summary>
        /// File.WriteAllText replaces the whole file and writes UTF-8 without a byte order mark.
        /// WriteText, SaveText and WriteFileText do the same.
        /// </summary>
        public void WriteAllText(FilePath path, string content)
        {
            File.WriteAllText(path.FullPath, content);
        }

        public void ChangeName(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public FilePath GetParentDirectory(FilePath path)
        {
            return FilePath.Parse(PathsManager.GetDirectoryPath(path.FullPath));
        }

        public FilePath NormalizePath(FilePath path)
        {
            return FilePath.FromFullPath(FilesManager.SanitizePath(path.FullPath));
        }

        public void Rename(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public FilePath GetContainingDirectory(FilePath path)
        {
            return FilePath.Of(PathsManager.GetDirectoryPath(path.FullPath));
        }

        public string ReadText(FilePath path)
        {
            return File.ReadAllText(path.FullPath);
        }

        /// <summary>
        /// IFileSystem member. FileIsPresent, HasFile and CheckFileExists call the same
        /// FilesManager.FileExists. Exists, IsExisting and PathExists call FilesManager.Exists
        /// instead.
        /// </summary>
        public bool FileExists(FilePath path)
        {
            return FilesManager.FileExists(path.FullPath);
        }

        public Stream GetStream(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        public void RemoveFile(FilePath path)
        {
            FilesManager.Delete(path.FullPath);
        }

        public void CopyWithoutOverwrite(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Copy(sourcePath.FullPath, destinationPath.FullPath, false);
        }

        public Stream OpenStream(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        public bool DirectoryExists(FilePath path)
        {
            return DirectoriesManager.Exists(path.FullPath);
        }

        public int DeleteFiles(FilePath path, string pattern)
        {
            return FilesManager.DeleteMultiple(path.FullPath, pattern);
        }

        public void WriteText(FilePath path, string content)
        {
            File.WriteAllText(path.FullPath, content);
        }

        public void EnsureDirectory(FilePath path)
        {
            DirectoriesManager.Create(path.FullPath);
        }

        public FileEntry GetFileInfo(FilePath path)
        {
            return FilesManager.GetFileInfo(path.FullPath);
        }

        public string GetDeletingPath(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public void WriteBytes(FilePath path, byte[] content)
        {
            File.WriteAllBytes(path.FullPath, content);
        }

        public int DeleteFilesByPattern(FilePath path, string pattern)
        {
            return FilesManager.DeleteMultiple(path.FullPath, pattern);
        }

        public bool CheckFileExists(FilePath path)
        {
            return FilesManager.FileExists(path.FullPath);
        }

        public void SetName(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public void SaveBytes(FilePath path, byte[] content)
        {
            File.WriteAllBytes(path.FullPath, content);
        }

        public FilePath JoinPaths(string[] paths)
        {
            return FilePath.Make(PathsManager.Combine(paths));
        }

        public string GetFileNameToDelete(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }

        public void RenamePath(FilePath path, string newName)
        {
            FilesManager.Rename(path.FullPath, newName);
        }

        public string GetName(FilePath path)
        {
            return PathsManager.GetFilename(path.FullPath);
        }

        /// <summary>
        /// IFileSystem's four-argument CreateFile. Despite its name it opens with OpenOrCreate by
        /// default, like GetFileStream. A call with only a path binds to the one-parameter overload
        /// below, because C# prefers a candidate that needs no default arguments.
        /// </summary>
        public Stream CreateFile(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        /// <summary>
        /// Performs the same release as ReleaseFile, taking its temporary name from
        /// GetDeletingTemporaryName.
        /// </summary>
        public void UnlockLockedFile(FilePath path)
        {
            if (!CheckFileExists(path))
            {
                return;
            }

            var temporaryPath = FilePath.Of(GetDeletingTemporaryName(path));
            if (Exists(temporaryPath))
            {
                RemoveFile(temporaryPath);
            }

            MoveFile(path, temporaryPath);
            CopyFile(temporaryPath, path);
        }

        public FilePath ConcatPaths(string[] paths)
        {
            return FilePath.Build(PathsManager.CombinePaths(paths));
        }

        public void ReplaceWith(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Replace(sourcePath.FullPath, destinationPath.FullPath);
        }

        public byte[] ReadFileBytes(FilePath path)
        {
            return File.ReadAllBytes(path.FullPath);
        }

        /// <summary>
        /// IFileSystem member. Builds the same FileStream as GetFileStream, with
        /// FileShare.ReadWrite by default.
        /// </summary>
        public Stream OpenFile(FilePath path, FileMode mode = FileMode.OpenOrCreate, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.ReadWrite)
        {
            return new FileStream(path.FullPath, mode, access, share);
        }

        /// <summary>
        /// IFileSystem member. File.Create makes the file or truncates an existing one to zero
        /// length, so old contents are lost, unlike the OpenOrCreate overload above.
        /// </summary>
        public Stream CreateFile(FilePath path)
        {
            return File.Create(path.FullPath);
        }

        public void SaveText(FilePath path, string content)
        {
            File.WriteAllText(path.FullPath, content);
        }

        public FilePath CleanPath(FilePath path)
        {
            return FilePath.Build(FilesManager.SanitizePath(path.FullPath));
        }

        /// <summary>
        /// Lists the files under path with the * pattern and wraps each returned string as a
        /// FilePath.
        /// </summary>
        public FilePath[] GetFiles(FilePath path)
        {
            return FilesManager.GetFiles(path.FullPath, "*")
                .Select(stringPath => FilePath.FromString(stringPath))
                .ToArray();
        }

        public int RemoveFiles(FilePath path, string pattern)
        {
            return FilesManager.DeleteMultiple(path.FullPath, pattern);
        }

        public void WriteFileText(FilePath path, string content)
        {
            File.WriteAllText(path.FullPath, content);
        }

        public int DeleteMatchingFiles(FilePath path, string pattern)
        {
            return FilesManager.DeleteMultiple(path.FullPath, pattern);
        }

        /// <summary>
        /// File.SetAttributes replaces the whole attribute set. To add one flag, pass the current
        /// attributes combined with it.
        /// </summary>
        public void SetFileAttributes(FilePath path, FileAttributes attributes)
        {
            File.SetAttributes(path.FullPath, attributes);
        }

        public bool Exists(FilePath path)
        {
            return FilesManager.Exists(path.FullPath);
        }

        /// <summary>
        /// Performs the same release as ReleaseFile, checking with HasFile and IsExisting and
        /// moving with Move.
        /// </summary>
        public void ReleaseLockedFile(FilePath path)
        {
            if (!HasFile(path))
            {
                return;
            }

            var temporaryPath = FilePath.FromValue(GetDeletingTemporaryName(path));
            if (IsExisting(temporaryPath))
            {
                RemoveFile(temporaryPath);
            }

            Move(path, temporaryPath);
            CopyFile(temporaryPath, path);
        }

        /// <summary>
        /// Two string arguments bind to this overload rather than to the params Combine, because C#
        /// prefers a method that applies in its normal form. Both overloads join with
        /// PathsManager.Combine.
        /// </summary>
        public FilePath Combine(string firstPath, string secondPath)
        {
            return FilePath.FromString(PathsManager.Combine(firstPath, secondPath));
        }

        /// <summary>
        /// Does the same as GetWorkingDirectory but wraps the result with FilePath.FromString.
        /// </summary>
        public FilePath GetCurrentDirectory()
        {
            return FilePath.FromString(FilesManager.SanitizePath(Directory.GetCurrentDirectory()));
        }

        public FilePath BuildPath(string[] paths)
        {
            return FilePath.Of(PathsManager.Combine(paths));
        }

        public void UpdateLastWriteTime(FilePath path, DateTime lastWriteTime)
        {
            File.SetLastWriteTime(path.FullPath, lastWriteTime);
            File.SetLastWriteTimeUtc(path.FullPath, lastWriteTime);
        }

        public bool IsWritable(FilePath path, bool tryToCreate = false)
        {
            return FilesManager.IsWritable(path.FullPath, tryToCreate);
        }

        public FilePath GetDirectory(FilePath path)
        {
            return FilePath.FromText(PathsManager.GetDirectoryPath(path.FullPath));
        }

        /// <summary>
        /// IFileSystem member. Gets the parent folder of path through
        /// PathsManager.GetDirectoryPath. GetParentDirectory, GetContainingDirectory and
        /// GetDirectory do the same with other factories.
        /// </summary>
        public FilePath GetDirectoryPath(FilePath path)
        {
            return FilePath.FromString(PathsManager.GetDirectoryPath(path.FullPath));
        }

        public void MakeDirectory(FilePath path)
        {
            DirectoriesManager.Create(path.FullPath);
        }

        public FilePath ComposePath(string[] paths)
        {
            return FilePath.From(PathsManager.CombinePaths(paths));
        }

        /// <summary>
        /// Does the same as the one-parameter CreateFile: File.Create truncates an existing file.
        /// </summary>
        public Stream CreateFileStream(FilePath path)
        {
            return File.Create(path.FullPath);
        }

        public void ReplaceContent(FilePath sourcePath, FilePath destinationPath)
        {
            FilesManager.Replace(sourcePath.FullPath, destinationPath.FullPath);
        }

        public string GetLastSegment(FilePath path)
        {
            return PathsManager.GetFilename(path.FullPath);
        }

        public long GetFileSize(FilePath path)
        {
            return FilesManager.GetFileSize(path.FullPath);
        }

        /// <summary>
        /// Supplies the temporary name used by UnlockLockedFile and ReleaseLockedFile.
        /// GetDeletingFileName, GetTemporaryDeletingFileName, GetTemporaryFileName,
        /// GetTemporaryPath, GetDeletingPath and GetFileNameToDelete return the same FilesManager
        /// result.
        /// </summary>
        public string GetDeletingTemporaryName(FilePath path)
        {
            return FilesManager.GetTemporaryDeletingFileName(path.FullPath);
        }
    }
}
