/*
 * What the launcher and the downloaders share: the downloader itself, the context a downloader
 * works in, its speed meter, the worker count the meter reads, and one file to download.
 */
using System;
using System.Collections.Generic;
using System.Net;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Logging;

namespace Launcher.Core
{
    public interface IDownloader
    {
        event EventHandler DownloadComplete;
        NetworkCredential Credentials { get; set; }
        IWebProxy Proxy { get; set; }
        IDownloadMetrics DownloadSpeedMeter { get; }

        bool IsCancelled { get; }
        void Download(List<DownloaderJob> jobs, Action<DownloaderJob, int> onFileStarted, Action<long> onChunkDownloaded, Action<DownloaderJob, int> onFileCompleted);
        void Download(string remoteUrl, string outputPath);
        void Download(string remoteUrl, string outputPath, Action<long> onChunkDownloaded);
        T DownloadJson<T>(DownloaderJob job, ISerializer serializer) where T : IJsonSerializable;
        string DownloadString(DownloaderJob job);
        void Cancel();
        void Pause();
        void Resume();
    }

    public interface IContext
    {
        ILogger Logger { get; }
        IFileSystem FileSystem { get; }
        ISerializer Serializer { get; }
    }

    public interface IDownloadMetrics
    {
        long DownloadSpeed { get; }
        string FormattedDownloadSpeed { get; }
        void AddDownloadedBytes(long bytes);
        void Tick();
        void Reset();
    }

    public interface ITaskMonitor
    {
        int RunningCount { get; }
    }

    /// <summary>One file to download: where it is served, where it goes, and its entry (size, hash).</summary>
    public class DownloaderJob
    {
        public readonly string DownloadPath;
        public readonly string DestinationPath;
        public readonly BuildDefinitionEntry Entry;

        // The two middle values are passed null by every caller; the downloaders do not read them.
        public DownloaderJob(string downloadPath, string relativePath, string hash, string destinationPath, BuildDefinitionEntry entry)
        {
            DownloadPath = downloadPath;
            DestinationPath = destinationPath;
            Entry = entry;
        }
    }
}
