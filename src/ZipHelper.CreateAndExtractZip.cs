/*
 * Packs a folder tree into a zip archive and unpacks zip archives into a folder, using
 * SharpZipLib. CreateZip works out how many leading characters to cut from each full path, opens
 * the output stream and hands it to CompressFolder. CompressFolder writes the files of one folder,
 * then recurses into each subfolder with the same offset, so every entry name is relative to the
 * folder given to CreateZip. CompressFolderA to D repeat that walk with other loop forms or buffer
 * sizes, and ExtractZipA to E all repeat one extraction routine. Every public method first sets
 * the static ZipConstants.DefaultCodePage, a setting shared by all zip work in the process.
 */
using System;
using System.Linq;
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

partial class ZipHelper
{
    /// <summary>
    /// Same walk as CompressFolder: first the files of this folder, then each subfolder recursively
    /// with the unchanged folderOffset, so entry names stay relative to the root that CreateZip
    /// measured.
    /// </summary>
    static void CompressFolderA(string folder, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter) {
        var files = Directory.GetFiles(folder);
        if (filter != null) files = files.Where(filter).ToArray();
        foreach (var filePath in files) { var fileInfo = new FileInfo(filePath); var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset))); entry.DateTime = fileInfo.LastWriteTime; entry.Size = fileInfo.Length; zipStream.PutNextEntry(entry); var buffer = new byte[4096]; using (var fileStream = File.OpenRead(filePath)) { StreamUtils.Copy(fileStream, zipStream, buffer); } zipStream.CloseEntry(); }
        foreach (var directory in Directory.GetDirectories(folder)) { CompressFolderA(directory, zipStream, folderOffset, filter); }
    }

    /// <summary>
    /// Writes every file entry of the archive under outputFolder, creating folders from the entry
    /// paths as needed; it applies the password only when one is given.
    /// </summary>
    public static void ExtractZipA(string zipFilePath, string password, string outputFolder)
    {
        int bufferSize = 4096;
        // The setting is static, so it also governs any other zip reading or writing that runs in
        // the process after this call.
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        // Directory entries are skipped because the folders come from the file paths. Path.Combine
        // returns entryName alone when entryName is rooted, so IsInsideFolder decides whether a
        // path is used; entries it rejects are not written. File.Create overwrites a file that
        // already exists.
        try { zipFile = new ZipFile(File.OpenRead(zipFilePath)); if (!string.IsNullOrEmpty(password)) zipFile.Password = password; foreach (ZipEntry entry in zipFile) { if (entry.IsFile) { string entryName = entry.Name; var buffer = new byte[bufferSize]; var entryStream = zipFile.GetInputStream(entry); string fullPath = Path.Combine(outputFolder, entryName); if (!IsInsideFolder(outputFolder, fullPath)) continue; var directoryName = Path.GetDirectoryName(fullPath); if (!string.IsNullOrEmpty(directoryName)) Directory.CreateDirectory(directoryName); using (var outputStream = File.Create(fullPath)) { StreamUtils.Copy(entryStream, outputStream, buffer); } } }
        } finally { if (zipFile != null) { zipFile.IsStreamOwner = true; zipFile.Close(); } }
    }
    /// <summary>
    /// compressionLevel goes to SetLevel, where deflate levels run from 0 (stored) to 9 (smallest);
    /// filter, when given, picks files by their full path.
    /// </summary>
    public static void CreateZip(string outputPath, string password, string folderName, int compressionLevel, Func<string, bool> filter = null)
    {
        ZipConstants.DefaultCodePage = 0;
        // Example of folderOffset: "C:\data" has length 7 and no trailing separator, so the offset
        // is 8; "C:\data\" has length 8 and also gives 8. Closing the ZipOutputStream finishes the
        // archive, and with IsStreamOwner set it closes outputStream too, before the using blocks
        // dispose both again.
        using (FileStream outputStream = File.Create(outputPath)) using (var zipStream = new ZipOutputStream(outputStream)) { zipStream.SetLevel(compressionLevel); zipStream.Password = password; var folderOffset = folderName.Length + (folderName.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 0 : 1); CompressFolder(folderName, zipStream, folderOffset, filter); zipStream.IsStreamOwner = true; zipStream.Close(); }
    }
    /// <summary>
    /// Same steps and result as ExtractZipA.
    /// </summary>
    public static void ExtractZipB(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try { zipFile = new ZipFile(File.OpenRead(zipFilePath)); if (!string.IsNullOrEmpty(password)) zipFile.Password = password; foreach (ZipEntry entry in zipFile) { if (entry.IsFile) { string entryName = entry.Name; var buffer = new byte[4096]; var entryStream = zipFile.GetInputStream(entry); string fullPath = Path.Combine(outputFolder, entryName); if (!IsInsideFolder(outputFolder, fullPath)) continue; var directoryName = Path.GetDirectoryName(fullPath); if (!string.IsNullOrEmpty(directoryName)) Directory.CreateDirectory(directoryName); using (var outputStream = File.Create(fullPath)) { StreamUtils.Copy(entryStream, outputStream, buffer); } } }
        } finally { if (zipFile != null) { zipFile.IsStreamOwner = true; zipFile.Close(); } }
    }
    /// <summary>
    /// Differs from CompressFolder only in its index loop and a 187-byte buffer; the buffer length
    /// sets only how many bytes each copy step moves, so the entries hold the same data.
    /// </summary>
    static void CompressFolderB(string folder, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter) {
        string[] files = Directory.GetFiles(folder);
        if (filter != null) files = files.Where(filter).ToArray();
        {
            int index = 0; while (index < files.Length) { var filePath = files[index]; var fileInfo = new FileInfo(filePath); var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset))); entry.DateTime = fileInfo.LastWriteTime; entry.Size = fileInfo.Length; zipStream.PutNextEntry(entry); var buffer = new byte[187]; using (var fileStream = File.OpenRead(filePath)) { StreamUtils.Copy(fileStream, zipStream, buffer); } zipStream.CloseEntry(); index++; }
        }
        foreach (var directory in Directory.GetDirectories(folder)) { CompressFolderB(directory, zipStream, folderOffset, filter); }
    }

    /// <summary>
    /// Same as CompressFolder, with an index loop and the 4096-byte buffer size kept in a local.
    /// </summary>
    static void CompressFolderC(string folder, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter) {
        int bufferSize = 4096;
        string[] files = Directory.GetFiles(folder);
        if (filter != null) files = files.Where(filter).ToArray();
        {
            int index = 0; while (index < files.Length) { var filePath = files[index]; var fileInfo = new FileInfo(filePath); var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset))); entry.DateTime = fileInfo.LastWriteTime; entry.Size = fileInfo.Length; zipStream.PutNextEntry(entry); var buffer = new byte[bufferSize]; using (var fileStream = File.OpenRead(filePath)) { StreamUtils.Copy(fileStream, zipStream, buffer); } zipStream.CloseEntry(); index++; }
        }
        foreach (var directory in Directory.GetDirectories(folder)) { CompressFolderC(directory, zipStream, folderOffset, filter); }
    }
    /// <summary>
    /// The walk that CreateZip uses; the recursion depth equals the depth of the folder tree.
    /// </summary>
    static void CompressFolder(string folder, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter) {
        string[] files = Directory.GetFiles(folder);
        // The filter receives each full path from Directory.GetFiles and only removes files.
        // Subfolders are always entered, and since no directory entries are written, a folder
        // whose files are all filtered out leaves nothing in the archive.
        if (filter != null) files = files.Where(filter).ToArray();
        // Example: with folderOffset 8, "C:\data\sub\b.txt" becomes "sub\b.txt", and CleanName
        // turns it into "sub/b.txt". Size and time are taken from FileInfo before PutNextEntry,
        // and CloseEntry ends each entry before the next one opens.
        foreach (var filePath in files) { var fileInfo = new FileInfo(filePath); var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset))); entry.DateTime = fileInfo.LastWriteTime; entry.Size = fileInfo.Length; zipStream.PutNextEntry(entry); var buffer = new byte[4096]; using (var fileStream = File.OpenRead(filePath)) { StreamUtils.Copy(fileStream, zipStream, buffer); } zipStream.CloseEntry(); }
        foreach (var directory in Directory.GetDirectories(folder)) { CompressFolder(directory, zipStream, folderOffset, filter); }
    }

    /// <summary>
    /// Same steps and result as ExtractZipA.
    /// </summary>
    public static void ExtractZipC(string zipFilePath, string password, string outputFolder)
    {
        int bufferSize = 4096;
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try { zipFile = new ZipFile(File.OpenRead(zipFilePath)); if (!string.IsNullOrEmpty(password)) zipFile.Password = password; foreach (ZipEntry entry in zipFile) { if (entry.IsFile) { string entryName = entry.Name; var buffer = new byte[bufferSize]; var entryStream = zipFile.GetInputStream(entry); string fullPath = Path.Combine(outputFolder, entryName); if (!IsInsideFolder(outputFolder, fullPath)) continue; var directoryName = Path.GetDirectoryName(fullPath); if (!string.IsNullOrEmpty(directoryName)) Directory.CreateDirectory(directoryName); using (var outputStream = File.Create(fullPath)) { StreamUtils.Copy(entryStream, outputStream, buffer); } } }
        } finally { if (zipFile != null) { zipFile.IsStreamOwner = true; zipFile.Close(); } }
    }
    /// <summary>
    /// Same steps and result as ExtractZipA.
    /// </summary>
    public static void ExtractZipD(string zipFilePath, string password, string outputFolder)
    {
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try { zipFile = new ZipFile(File.OpenRead(zipFilePath)); if (!string.IsNullOrEmpty(password)) zipFile.Password = password; foreach (ZipEntry entry in zipFile) { if (entry.IsFile) { string entryName = entry.Name; var buffer = new byte[4096]; var entryStream = zipFile.GetInputStream(entry); string fullPath = Path.Combine(outputFolder, entryName); if (!IsInsideFolder(outputFolder, fullPath)) continue; var directoryName = Path.GetDirectoryName(fullPath); if (!string.IsNullOrEmpty(directoryName)) Directory.CreateDirectory(directoryName); using (var outputStream = File.Create(fullPath)) { StreamUtils.Copy(entryStream, outputStream, buffer); } } }
        } finally { if (zipFile != null) { zipFile.IsStreamOwner = true; zipFile.Close(); } }
    }
    /// <summary>
    /// Same as CompressFolder; it only fetches the subfolders after the files and loops over them
    /// by index.
    /// </summary>
    static void CompressFolderD(string folder, ZipOutputStream zipStream, int folderOffset, Func<string, bool> filter) {
        int bufferSize = 4096;
        string[] files = Directory.GetFiles(folder);
        if (filter != null) files = files.Where(filter).ToArray();
        string[] directories;
        int index;
        foreach (var filePath in files) { var fileInfo = new FileInfo(filePath); var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset))); entry.DateTime = fileInfo.LastWriteTime; entry.Size = fileInfo.Length; zipStream.PutNextEntry(entry); var buffer = new byte[bufferSize]; using (var fileStream = File.OpenRead(filePath)) { StreamUtils.Copy(fileStream, zipStream, buffer); } zipStream.CloseEntry(); }
        directories = Directory.GetDirectories(folder);
        for (index = 0; index < directories.Length; index++) { CompressFolderD(directories[index], zipStream, folderOffset, filter); }
    }

    /// <summary>
    /// Same steps and result as ExtractZipA.
    /// </summary>
    public static void ExtractZipE(string zipFilePath, string password, string outputFolder)
    {
        int bufferSize = 4096;
        ZipConstants.DefaultCodePage = 0;
        ZipFile zipFile = null;
        try { zipFile = new ZipFile(File.OpenRead(zipFilePath)); if (!string.IsNullOrEmpty(password)) zipFile.Password = password; foreach (ZipEntry entry in zipFile) { if (entry.IsFile) { string entryName = entry.Name; var buffer = new byte[bufferSize]; var entryStream = zipFile.GetInputStream(entry); string fullPath = Path.Combine(outputFolder, entryName); if (!IsInsideFolder(outputFolder, fullPath)) continue; var directoryName = Path.GetDirectoryName(fullPath); if (!string.IsNullOrEmpty(directoryName)) Directory.CreateDirectory(directoryName); using (var outputStream = File.Create(fullPath)) { StreamUtils.Copy(entryStream, outputStream, buffer); } } }
        } finally { if (zipFile != null) { zipFile.IsStreamOwner = true; zipFile.Close(); } }
    }
}
