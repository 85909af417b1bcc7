/*
 * Tracks one file's download: its name, its total size, reported bytes, and its start and finish.
 */
namespace Launcher.Core
{
    public interface IDownloadProgress
    {
        string FileName { get; }

        long TotalBytes { get; }

        void ReportBytes(long bytes);

        void Start();

        void Finish();
    }
}
