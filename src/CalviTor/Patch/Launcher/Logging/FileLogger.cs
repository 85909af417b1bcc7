/*
 * Appends log entries for the patching and update process to a file, opened once in the
 * constructor and kept open until Dispose. Every public logging method formats its text through
 * Format and writes it through the one shared writer. Debug mode, fixed at construction, adds the
 * level tag and caller details to each line and is the only mode that writes Debug entries.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Logging;

namespace CalviTor.Patch.Launcher.Logging
{
    /// <summary>
    /// Logger that appends timestamped entries to a log file.
    /// </summary>
    public class FileLogger : ILogger, IDisposable
    {
        private bool _isDebug;
        private StreamWriter _writer;
        private IFileSystem _fileSystem;

        public FileLogger(IFileSystem fileSystem, string logFilePath, bool isDebug)
        {
            _isDebug = isDebug;
            _fileSystem = fileSystem;

            // Builds the path from the log file's directory and the given path, then creates the
            // directory named by its BasePath so the open below has somewhere to put the file.
            var filePath = new FilePath(_fileSystem.GetDirectoryPath(FilePath.Parse(logFilePath)).FullPath, logFilePath);
            _fileSystem.CreateDirectory(FilePath.Parse(filePath.BasePath));

            // Append keeps earlier runs' entries and writes after them, and ReadWrite sharing lets
            // other handles read or write the file while this one holds it.
            _writer = new StreamWriter(_fileSystem.OpenFile(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
            // Flushes after every write so each entry reaches the file at once.
            _writer.AutoFlush = true;
        }

        private string Format(string message, string level, string callerFilePath, long callerLineNumber, string callerMemberName)
        {
            // For example, a debug line reads "[time] [INF] [Updater.cs::Run@42] text", while
            // non-debug lines carry only the UTC time and text, with no level tag.
            if (_isDebug)
            {
                string fileName = Path.GetFileName(callerFilePath);
                message = string.Format("[{0}] [{1}] [{2}::{3}@{4}] {5}", DateTime.UtcNow, level, fileName, callerMemberName, callerLineNumber, message);
            }
            else
            {
                message = string.Format("[{0}] {1}", DateTime.UtcNow, message);
            }

            return message;
        }

        /// <summary>
        /// The compiler fills the caller parameters at each call site.
        /// </summary>
        public void Info(string message, [CallerFilePath] string callerFilePath = "", [CallerLineNumber] long callerLineNumber = 0, [CallerMemberName] string callerMemberName = "")
        {
            _writer.WriteLine(Format(message, "INF", callerFilePath, callerLineNumber, callerMemberName));
        }

        public void Warning(string message, [CallerFilePath] string callerFilePath = "", [CallerLineNumber] long callerLineNumber = 0, [CallerMemberName] string callerMemberName = "")
        {
            _writer.WriteLine(Format(message, "WRN", callerFilePath, callerLineNumber, callerMemberName));
        }

        public void Error(Exception exception, string message, [CallerFilePath] string callerFilePath = "", [CallerLineNumber] long callerLineNumber = 0, [CallerMemberName] string callerMemberName = "")
        {
            _writer.WriteLine(Format(message, "ERR", callerFilePath, callerLineNumber, callerMemberName));

            // When exception is null, only the formatted line is written.
            if (exception != null)
            {
                _writer.WriteLine(exception.Message);
                _writer.WriteLine(exception.StackTrace);
            }
        }

        public void Debug(string message, [CallerFilePath] string callerFilePath = "", [CallerLineNumber] long callerLineNumber = 0, [CallerMemberName] string callerMemberName = "")
        {
            if (!_isDebug)
            {
                return;
            }

            _writer.WriteLine(Format(message, "DBG", callerFilePath, callerLineNumber, callerMemberName));
        }

        public void Dispose()
        {
            // The null checks let Dispose run even if the writer was never set.
            _writer?.Flush();
            _writer?.Dispose();
        }
    }
}
