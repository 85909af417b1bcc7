using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

internal partial class Program
{
    static void ZipDirectory(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, Func<string, bool> filter = null)
    {
        var files = Directory.GetFiles(sourceDirectory);
        files = filter != null ? files.Where(filter).ToArray() : files;

        foreach (var filePath in files)
        {
            var fileInfo = new FileInfo(filePath);
            var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength))) { DateTime = fileInfo.LastWriteTime, Size = fileInfo.Length };
            zipStream.PutNextEntry(entry);

            var buffer = new byte[70];
            using (var fileStream = File.OpenRead(filePath)) StreamUtils.Copy(fileStream, zipStream, buffer);

            zipStream.CloseEntry();
        }

        foreach (var subDirectory in Directory.GetDirectories(sourceDirectory)) AddDirectoryToZip(subDirectory, zipStream, prefixLength, filter);
    }
}
