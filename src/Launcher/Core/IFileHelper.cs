/*
 * Declares the file system operations the launcher uses, passing paths as FilePath values instead
 * of plain strings in nearly every call. Strings become FilePath values through GetPath, Combine
 * and CombineRelative. The other members use those values to read, write, copy, move, delete, list
 * and inspect files and folders, and they return streams, text, bytes, entries or counts.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Launcher.Core
{
    /// <summary>
    /// Interface for IFileHelper implementations.
    /// </summary>
    public interface IFileHelper
    {
        void CreateDirectory(FilePath path);

        FilePath GetParent(FilePath path);

        FilePath GetWorkingDirectory();

        bool Exists(FilePath path);

        void Delete(FilePath path);

        FilePath GetPath(string path);

        FilePath Combine(params string[] parts);

        /// <summary>
        /// Combine has a params overload and this two-string overload. In C#, a call with exactly
        /// two strings binds here, because the non-params form is preferred.
        /// </summary>
        FilePath Combine(string first, string second);

        FilePath CombineRelative(params string[] parts);

        FilePath GetFullPath(FilePath path);

        /// <summary>
        /// OpenRead and Open return a Stream, which is IDisposable, so the caller should dispose it
        /// after use.
        /// </summary>
        Stream OpenRead(FilePath path);

        string ReadAllText(FilePath path);

        FilePath[] GetFiles(FilePath directory);

        FileEntry[] GetFileEntries(FilePath directory);

        /// <summary>
        /// This overload returns the entries twice, as an array and as a dictionary keyed by
        /// string, for callers that need lookups instead of a scan.
        /// </summary>
        void GetFileEntries(FilePath directory, FilePath baseDirectory, out FileEntry[] entries, out Dictionary<string, FileEntry> entriesByPath);

        FileEntry GetFileEntry(FilePath path);

        Stream Open(FilePath path, FileMode mode, FileAccess access, FileShare share);

        string GetFileName(FilePath path);

        void WriteAllText(FilePath path, string text);

        byte[] ReadAllBytes(FilePath path);

        void WriteAllBytes(FilePath path, byte[] bytes);

        /// <summary>
        /// Verifies if a given file exists.
        /// </summary>
        /// <param name="path">Path of the file to verify.</param>
        /// <returns>True if exists, else false.</returns>
        bool FileExists(FilePath path);

        void Copy(FilePath source, FilePath destination);

        void Move(FilePath source, FilePath destination);

        void Replace(FilePath source, FilePath destination);

        bool DirectoryExists(FilePath path);

        void DeleteFile(FilePath path);

        /// <summary>
        /// When recursive is omitted it is false. C# takes optional defaults from the type at the
        /// call site, so calls made through IFileHelper always use this default and not an
        /// implementation's own.
        /// </summary>
        bool DeleteDirectory(FilePath path, bool recursive = false);

        int CountFiles(FilePath directory, string searchPattern);

        int CountEntries(FilePath directory);

        string GetExtension(FilePath path);

        void CreateFile(FilePath path);

        /// <summary>
        /// Gets the size of a given file.
        /// </summary>
        /// <param name="path">Path of the file to get size of.</param>
        /// <returns>Size of the file.</returns>
        long GetFileSize(FilePath path);

        /// <summary>
        /// Sets the attributes of a given file.
        /// </summary>
        /// <param name="path">Path of the file to set attributes of.</param>
        /// <param name="attributes">File attributes to be set.</param>
        void SetFileAttributes(FilePath path, FileAttributes attributes);

        /// <summary>
        /// Sets the local time when a given file was created.
        /// </summary>
        /// <param name="path">Path of the file to set creation time of.</param>
        /// <param name="time">The time when the file was created.</param>
        void SetCreationTime(FilePath path, DateTime time);

        void AppendAllText(FilePath path, string text);
    }
}
