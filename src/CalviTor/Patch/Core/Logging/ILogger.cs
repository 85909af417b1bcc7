/*
 * Logging contract with four levels; Error also takes the exception that caused it.
 */
using System;
using System.Runtime.CompilerServices;

namespace CalviTor.Patch.Core.Logging
{
    public interface ILogger
    {
        /// <summary>
        /// The compiler fills filePath, lineNumber and memberName from each call site, so callers
        /// pass just the message.
        /// </summary>
        void Info(string message, [CallerFilePath] string filePath = "", [CallerLineNumber] long lineNumber = 0, [CallerMemberName] string memberName = "");
        void Warning(string message, [CallerFilePath] string filePath = "", [CallerLineNumber] long lineNumber = 0, [CallerMemberName] string memberName = "");
        void Debug(string message, [CallerFilePath] string filePath = "", [CallerLineNumber] long lineNumber = 0, [CallerMemberName] string memberName = "");
        void Error(Exception exception, string message, [CallerFilePath] string filePath = "", [CallerLineNumber] long lineNumber = 0, [CallerMemberName] string memberName = "");
    }
}
