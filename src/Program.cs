/*
 * Command-line tool with three commands: build a signature of a basis file, build a delta of a new
 * file against a saved signature, or zip a folder tree. Main passes the arguments to Run, which
 * picks a command by the first argument and the exact argument count. Anything else throws
 * UsageException, which Main prints with the usage text and exit code 1.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

internal partial class Program
{
    static int Main(string[] args)
    {
        // Only UsageException is caught here, so any other exception escapes Main.
        try
        {
            Run(args);
            return 0;
        }
        catch (UsageException e)
        {
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine("Usage: signature <basis> <signature> | delta <signature> <new> <delta> | zip <folder> <zipfile>");
            return 1;
        }
    }

    static void Run(string[] args)
    {
        var command = args.Length > 0 ? args[0] : null;
        if (command == "signature" && args.Length == 3)
        {
            var builder = new CalviTor.Patch.Launcher.Core.SignatureBuilder { ProgressReporter = new ConsoleProgressReporter() };
            using (var basis = File.OpenRead(args[1]))
            using (var output = File.Create(args[2]))
                builder.Build(basis, new BinaryRecordWriter(output));
        }
        else if (command == "delta" && args.Length == 4)
        {
            var builder = new DeltaBuilder();
            builder.SetProgressReporter(new ConsoleProgressReporter());
            using (var newFile = File.OpenRead(args[2]))
            using (var output = File.Create(args[3]))
                builder.BuildDelta(newFile, new SignatureReader(args[1], new ConsoleProgressReporter()), new MergingDeltaWriter(new DeltaWriter(output)));
        }
        else if (command == "zip" && args.Length == 3)
        {
            // The trailing separator is trimmed so the prefix ends before it: folder /data/out
            // with file /data/out/a/b.txt leaves /a/b.txt for CleanName.
            var folder = Path.GetFullPath(args[1]).TrimEnd(Path.DirectorySeparatorChar);
            using (var zip = new ZipOutputStream(File.Create(args[2])))
                ZipDirectory(folder, zip, folder.Length);
        }
        else
        {
            throw new UsageException(args.Length == 0 ? "No command given." : "Wrong command or arguments: " + string.Join(" ", args));
        }
    }

    static void ZipDirectory(string sourceDirectory, ZipOutputStream zipStream, int prefixLength, Func<string, bool> filter = null)
    {
        var files = Directory.GetFiles(sourceDirectory);
        // With no filter every file is taken; a filter is given full file paths.
        files = filter != null ? files.Where(filter).ToArray() : files;

        foreach (var filePath in files)
        {
            var fileInfo = new FileInfo(filePath);
            var entry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(prefixLength))) { DateTime = fileInfo.LastWriteTime, Size = fileInfo.Length };
            zipStream.PutNextEntry(entry);

            var buffer = new byte[4096];
            using (var fileStream = File.OpenRead(filePath)) StreamUtils.Copy(fileStream, zipStream, buffer);

            zipStream.CloseEntry();
        }

        // Subdirectories recurse with the same prefix length, so entry names stay relative to the
        // root folder; a directory holding no files adds no entry.
        foreach (var subDirectory in Directory.GetDirectories(sourceDirectory)) ZipDirectory(subDirectory, zipStream, prefixLength, filter);
    }
}
