/*
 * Exercises the file-system layer against a temporary folder created for each test and deleted in
 * Dispose. Covered are LocalFileSystem file operations and listings, moving a locked file aside,
 * the DirectoriesManager and PathsManager helpers, and FileLogger line formats. It also covers
 * LogForwarder routing through the static LogService.Logger, plus ApplicationStarter launching a
 * shell script and writing a Windows restart script. Tests use the real disk and, for the
 * launcher, a real process, so they assert on what ends up in files.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Utilities;
using CalviTor.Patch.Launcher.Logging;
using Xunit;

namespace Program.Tests
{
    public class FilesTests : IDisposable
    {
        private readonly string _dir = Directory.CreateTempSubdirectory("files-tests-").FullName;
        private readonly LocalFileSystem _fs = new LocalFileSystem();

        public void Dispose() => Directory.Delete(_dir, true);

        private FilePath At(string name) => FilePath.From(Path.Combine(_dir, name));

        /// <summary>
        /// Returns the line it is called from, filled in through CallerLineNumber, so a test can
        /// predict the line a logger records.
        /// </summary>
        private static int Line([CallerLineNumber] int line = 0) => line;

        [Fact]
        public void LocalFileSystemWritesReadsCopiesMovesRenamesReplacesAndDeletesFiles()
        {
            // Each step feeds the next. a.txt is copied to b.txt, which is moved to c.txt and
            // renamed to d.txt. e.bin then replaces a.txt, taking its place and content, and d.txt
            // is deleted, so only a.txt remains, holding bytes 1 and 2.
            _fs.WriteAllText(At("a.txt"), "alpha");
            _fs.CopyFile(At("a.txt"), At("b.txt"));
            _fs.Move(At("b.txt"), At("c.txt"));
            _fs.Rename(At("c.txt"), "d.txt");
            _fs.WriteAllBytes(At("e.bin"), new byte[] { 1, 2 });
            _fs.Replace(At("e.bin"), At("a.txt"));
            _fs.DeleteFile(At("d.txt"));

            Assert.Equal(new byte[] { 1, 2 }, _fs.ReadAllBytes(At("a.txt")));
            Assert.False(_fs.FileExists(At("b.txt")) || _fs.FileExists(At("c.txt")) || _fs.FileExists(At("d.txt")) || _fs.FileExists(At("e.bin")));
            // Copying a file onto itself must throw IOException.
            Assert.Throws<IOException>(() => _fs.CopyFile(At("a.txt"), At("a.txt")));
        }

        [Fact]
        public void LocalFileSystemListsFilesByPatternWithSizesAndAttributes()
        {
            _fs.WriteAllText(At("one.log"), "12345");
            _fs.WriteAllText(At("two.txt"), "1");
            _fs.CreateDirectoryForFile(At("sub/three.log"));
            _fs.WriteAllText(At("sub/three.log"), "123");
            // one.log is marked read-only so GetFileInfo can be seen to report attributes.
            _fs.SetFileAttributes(At("one.log"), FileAttributes.ReadOnly);

            // GetFiles lists only the top folder, so sub/three.log is left out. Order makes the
            // comparison independent of listing order.
            Assert.Equal(new[] { At("one.log").FullPath, At("two.txt").FullPath }, _fs.GetFiles(FilePath.From(_dir)).Select(p => p.FullPath).Order());
            Assert.Equal(5, _fs.GetFileSize(At("one.log")));
            FileEntry entry = _fs.GetFileInfo(At("one.log"));
            Assert.Equal(("one.log", 5L), (entry.Name, entry.Size));
            Assert.True(entry.Attributes.HasFlag(FileAttributes.ReadOnly));

            // GetFilesInfo walks the whole tree, so it finds three files. It keys them by path
            // relative to the second argument, with forward slashes.
            _fs.GetFilesInfo(FilePath.From(_dir), FilePath.From(_dir), out FileEntry[] all, out Dictionary<string, FileEntry> byName);
            Assert.Equal(3, all.Length);
            Assert.Equal(3, byName["sub/three.log"].Size);
            // DeleteFiles returns how many files matched the pattern and were removed: only
            // two.txt.
            Assert.Equal(1, _fs.DeleteFiles(FilePath.From(_dir), "*.txt"));
        }

        [Fact]
        public void ReleaseFileMovesTheFileAsideAndCopiesItBack()
        {
            _fs.WriteAllText(At("locked.dll"), "new");
            // A leftover file already holds the aside name, to check that ReleaseFile overwrites
            // it.
            _fs.WriteAllText(At("locked.dll.temp.delete_me"), "stale");

            // After release, the original path holds a copy and the aside file holds the moved
            // content, both reading new. DeleteTemporaryDeletingFiles then removes the aside file
            // and returns its count.
            _fs.ReleaseFile(At("locked.dll"));
            Assert.Equal("new", _fs.ReadAllText(At("locked.dll")));
            Assert.Equal("new", _fs.ReadAllText(At("locked.dll.temp.delete_me")));
            Assert.Equal(1, _fs.DeleteTemporaryDeletingFiles(FilePath.From(_dir)));

            // Releasing a file that does not exist creates nothing.
            _fs.ReleaseFile(At("missing.dll"));
            Assert.Empty(Directory.GetFiles(_dir, "missing*"));
        }

        [Fact]
        public void OperationsOnAMissingFileFail()
        {
            Assert.Throws<FileNotFoundException>(() => _fs.ReadAllText(At("missing")));
            Assert.Throws<FileNotFoundException>(() => _fs.GetFileSize(At("missing")));
            Assert.Throws<FileNotFoundException>(() => _fs.Move(At("missing"), At("other")));
            Assert.Throws<FileNotFoundException>(() => _fs.Replace(At("missing"), At("other")));
            Assert.False(_fs.Exists(At("missing")));
            // With the second argument true, a path that does not exist yet counts as writable;
            // without it, an absent path does not.
            Assert.True(_fs.IsWritable(At("new/dir"), true));
            Assert.False(_fs.IsWritable(At("absent")));
        }

        [Fact]
        public void DirectoriesManagerCopiesClearsAndDeletesTrees()
        {
            string source = Path.Combine(_dir, "src");
            // The source holds a subfolder also named src and a read-only leaf, and is passed with
            // a trailing separator. The copy must keep relative paths and copy read-only files.
            Directory.CreateDirectory(Path.Combine(source, "src", "deep"));
            File.WriteAllText(Path.Combine(source, "top.txt"), "t");
            File.WriteAllText(Path.Combine(source, "src", "deep", "leaf.txt"), "l");
            File.SetAttributes(Path.Combine(source, "src", "deep", "leaf.txt"), FileAttributes.ReadOnly);

            DirectoriesManager.CopyDirectory(source + Path.DirectorySeparatorChar, Path.Combine(_dir, "dst"));
            Assert.Equal("l", File.ReadAllText(Path.Combine(_dir, "dst", "src", "deep", "leaf.txt")));
            Assert.True(File.Exists(Path.Combine(_dir, "dst", "top.txt")));

            // ClearDirectory empties the folder but keeps it, unlike Delete, which removes the
            // tree and returns true. IsDirectoryEmpty on a removed folder throws rather than
            // returning true.
            DirectoriesManager.ClearDirectory(source);
            Assert.True(DirectoriesManager.IsDirectoryEmpty(source));
            Assert.True(DirectoriesManager.Delete(Path.Combine(_dir, "dst")));
            Assert.False(DirectoriesManager.Exists(Path.Combine(_dir, "dst")));
            Assert.Throws<DirectoryNotFoundException>(() => DirectoriesManager.IsDirectoryEmpty(Path.Combine(_dir, "dst")));
        }

        [Fact]
        public void PathsManagerCombinesAndSplitsPaths()
        {
            Assert.Equal(Path.Combine("a", "b", "c.txt"), PathsManager.Combine("a", "b", "c.txt"));
            Assert.Equal("c.txt", PathsManager.GetFilename(PathsManager.Combine("a", "c.txt")));
            Assert.Equal("/a/b", PathsManager.GetDirectoryPath("/a/b/c.txt"));
            Assert.Equal("/a", PathsManager.GetParentDirectory("/a/b"));
            // The root has no parent, so null comes back.
            Assert.Null(PathsManager.GetParentDirectory("/"));
            Assert.Equal("http://host/patches/file.bin", PathsManager.CombinePaths("http://host/", "/patches\\", "file.bin"));
            Assert.Equal("", PathsManager.CombinePaths());
        }

        [Fact]
        public void FileLoggerAppendsTimedLevelledLinesAndDebugOnlyInDebugMode()
        {
            string logPath = Path.Combine(_dir, "logs", "run.log");
            // The first logger runs with debug off and the second with debug on. Both append to
            // the same file, so the lines of both runs are read together in order.
            using (var quiet = new FileLogger(_fs, logPath, false))
            {
                quiet.Info("started");
                quiet.Debug("hidden");
            }
            int debugLine;
            using (var logger = new FileLogger(_fs, logPath, true))
            {
                logger.Warning("slow");
                logger.Error(new InvalidOperationException("boom"), "failed");
                // Line is called on the same line as Debug so the recorded line number matches.
                logger.Debug("detail"); debugLine = Line();
            }

            string[] lines = File.ReadAllLines(logPath);
            // An info line carries only the timestamp. Warning, error and debug lines add a level
            // tag and the caller's file, member and line.
            Assert.Matches(@"^\[.+\] started$", lines[0]);
            Assert.Matches(@"^\[.+\] \[WRN\] \[FilesTests\.cs::FileLogger\w+@\d+\] slow$", lines[1]);
            Assert.Matches(@"^\[.+\] \[ERR\] .* failed$", lines[2]);
            // The error line is followed by the exception message on its own line.
            Assert.Equal("boom", lines[3]);
            Assert.EndsWith($"[DBG] [FilesTests.cs::FileLoggerAppendsTimedLevelledLinesAndDebugOnlyInDebugMode@{debugLine}] detail", lines.Last());
            Assert.DoesNotContain(lines, l => l.Contains("hidden"));
        }

        [Fact]
        public void LogForwarderWritesThroughTheLoggerByLevelAndFilter()
        {
            string logPath = Path.Combine(_dir, "forward.log");
            using (var logger = new FileLogger(_fs, logPath, true))
            {
                // LogForwarder writes through the static LogService.Logger, so it is set for this
                // test and reset to null before the logger is disposed.
                LogService.Logger = logger;
                LogForwarder.Write("kept", "Net", "Download", 1);
                // The filter receives the message and drops it when it returns false.
                LogForwarder.Write("dropped", "Net", "Download", 2, m => m != "dropped");
                LogForwarder.Record("noted", "Ui", "Dialog");
                LogService.Logger = null;
            }

            string[] lines = File.ReadAllLines(logPath);
            // Level 1 comes out as a warning tagged with the given category and source, and Record
            // writes at info level, so two lines remain.
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("[Net] [Download] kept", lines[0]);
            Assert.Contains("[WRN]", lines[0]);
            Assert.Contains("[INF]", lines[1]);
        }

        [Fact]
        public void ApplicationStarterRunsAProgramWithItsArguments()
        {
            string script = Path.Combine(_dir, "tool.sh");
            // The script writes its arguments into args.txt beside itself. It needs the execute
            // bit, set below, before it can start.
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            ApplicationStarter.StartApplication(script, "one two");

            string output = Path.Combine(_dir, "args.txt");
            // The program runs on its own, so the test polls up to 100 times at 50 ms, five
            // seconds in all. It then waits once more so the write can finish before reading.
            for (int i = 0; i < 100 && !File.Exists(output); i++) Thread.Sleep(50);
            Thread.Sleep(50);
            Assert.Equal("one two", File.ReadAllText(output).Trim());
        }

        [Fact]
        public void RestartWritesAWindowsScriptThatWaitsStartsAndDeletesItself()
        {
            string scriptPath = Path.Combine(Path.GetTempPath(), "launcher_restart.bat");
            try
            {
                // A wait of 1.5 seconds appears as timeout /t 2, a whole number of seconds. The
                // script starts the program with its arguments and then deletes itself.
                ApplicationStarter.Restart(@"C:\Game\Launcher.exe", "--safe", 1.5f);
            }
            catch (Win32Exception)
            {
                // No shell here opens a .bat file; the script is what is checked.
            }

            Assert.Equal("@echo off\ntimeout /t 2 /nobreak > nul\nstart \"\" \"C:\\Game\\Launcher.exe\" --safe\ndel \"" + scriptPath + "\"\n", File.ReadAllText(scriptPath));
            File.Delete(scriptPath);
        }
    }
}
