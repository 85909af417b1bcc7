/*
 * The file system operations that the launcher's loggers and downloaders call, over FilePath
 * values. LocalFileSystem implements them on the local disk.
 */
using System.IO;

namespace CalviTor.Patch.Core.IO
{
    public interface IFileSystem
    {
        FilePath CombinePaths(params string[] paths);

        FilePath GetDirectoryPath(FilePath path);

        string GetFileName(FilePath path);

        string GetLastSegment(FilePath path);

        void CreateDirectory(FilePath path);

        void CreateDirectoryForFile(FilePath path);

        bool FileExists(FilePath path);

        void DeleteFile(FilePath path);

        Stream CreateFile(FilePath path);

        Stream CreateFile(FilePath path, FileMode mode, FileAccess access, FileShare share);

        Stream OpenFile(FilePath path, FileMode mode, FileAccess access, FileShare share);
    }
}
