/*
 * Provides the public download entry points for a single URL, a job list, plain strings and JSON.
 * The job-list method clears or keeps the cancel state, creates zero-size files directly and
 * queues the remaining chunks into a session. It then blocks in StartJobs while the workers run.
 * Afterwards it checks the files and recursively re-downloads only the bad ones, counting rounds
 * in retries. Cancel, Pause and Resume only set flags that the workers and the retry rounds poll.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader
    {
        public void Download(string remoteUrl, string outputPath)
        {
            Download(remoteUrl, outputPath, null);
        }

        public void Download(string remoteUrl, string outputPath, Action<long> onChunkDownloaded)
        {
            long remoteSize;
            // A request without a range is sent only to learn the remote size from ContentLength.
            using (var response = DownloaderUtils.GetResponse(DownloaderUtils.CreateRequest(remoteUrl, Proxy, Credentials)))
            {
                remoteSize = response.ContentLength;
            }

            // The local name is the URL's file name under outputPath; a URL ending in pkg.zip with
            // outputPath out gives out/pkg.zip.
            var destinationFile = _context.FileSystem.CombinePaths(outputPath, _context.FileSystem.GetFileName(FilePath.From(remoteUrl)));
            var singleFileEntry = new BuildDefinitionEntry { Size = remoteSize };

            var job = new DownloaderJob(remoteUrl, null, null, destinationFile.FullPath, singleFileEntry);

            var jobs = new List<DownloaderJob>(1) { job };

            _context.Logger.Debug("Downloading single file: " + destinationFile.FullPath);

            Download(jobs, null, onChunkDownloaded, null);
        }

        public void Download(List<DownloaderJob> jobs, Action<DownloaderJob, int> onFileStarted, Action<long> onChunkDownloaded, Action<DownloaderJob, int> onFileCompleted)
        {
            Download(jobs, onFileStarted, onChunkDownloaded, onFileCompleted, 0);
        }

        public void Download(List<DownloaderJob> jobs, Action<DownloaderJob, int> onFileStarted, Action<long> onChunkDownloaded, Action<DownloaderJob, int> onFileCompleted, int retries)
        {
            // A re-download round keeps a cancel asked for; only a new download clears it.
            _isCancelRequested = _isCancelRequested && retries > 0;
            // A fresh call with retries 0 starts with both flags clear, while a re-download round
            // that follows a Cancel starts already cancelled.
            _isCancelled = _isCancelRequested;
            if (jobs == null || jobs.Count == 0)
            {
                return;
            }

            var callbacks = new RangeHandlers(onFileStarted, onFileCompleted, onChunkDownloaded);

            // Zero-size entries are created here, with their start and complete callbacks, because
            // they have no bytes to fetch.
            CreateEmptyFiles(jobs, callbacks, retries);

            var session = new ValueSlot
            {
                Callbacks = callbacks,
                Chunks = AsyncQueue.Create(jobs, _settings),
                Retries = retries
            };

            StartJobs(session);
            // A cancelled download skips the file check, so partial files are left as they are.
            if (_isCancelRequested)
            {
                return;
            }

            List<DownloaderJob> badJobs;
            if (!DownloaderUtils.CheckDownloadedFiles(jobs, _context.FileSystem, _context.Logger, out badJobs))
            {
                const int maxRecoverTries = 5;
                // Rounds run with retries 0 through 5; if the sixth round still leaves bad files,
                // the exception reports them with retries 5.
                if (retries < maxRecoverTries)
                {
                    _context.Logger.Warning(string.Format("Re-downloading invalid files - attempt {0}", retries + 1));
                    Download(badJobs, onFileStarted, onChunkDownloaded, onFileCompleted, retries + 1);
                    return;
                }

                _context.Logger.Warning("Failed to download all files correctly");
                throw new WebException(string.Format("Failed to download [{0}] files after [{1}] retries", badJobs.Count, retries));
            }
        }

        public string DownloadString(DownloaderJob job)
        {
            using (var client = new WebClient())
            {
                client.Credentials = Credentials;
                client.Proxy = Proxy;
                return client.DownloadString(job.DownloadPath);
            }
        }

        public T DownloadJson<T>(DownloaderJob job, ISerializer serializer) where T : IJsonSerializable
        {
            var json = DownloadString(job);
            // T needs a public parameterless constructor, and the context serializer then fills
            // the new instance from the downloaded text.
            var result = Activator.CreateInstance<T>();
            _context.Serializer.Populate(result, json);
            return result;
        }

        public void Cancel()
        {
            _isCancelled = true;
            // Both flags are set: _isCancelled stops running workers, and _isCancelRequested
            // carries into later re-download rounds because Download rebuilds _isCancelled from
            // it.
            _isCancelRequested = true;
        }

        public void Pause()
        {
            _isPaused = true;
        }

        public void Resume()
        {
            _isPaused = false;
        }

        private void CreateEmptyFiles(List<DownloaderJob> jobs, RangeHandlers callbacks, int retries)
        {
            foreach (var j in jobs)
            {
                if (j.Entry.Size == 0)
                {
                    callbacks.OnFileStarted?.Invoke(j, retries);
                    CreateEmptyFile(j);
                    callbacks.OnFileCompleted?.Invoke(j, retries);
                }
            }
        }

        /// <summary>
        /// Makes sure the directory exists and deletes any existing file first, so the result is a
        /// new zero-length file.
        /// </summary>
        private void CreateEmptyFile(DownloaderJob job)
        {
            _context.FileSystem.CreateDirectoryForFile(FilePath.From(job.DestinationPath));

            if (_context.FileSystem.FileExists(FilePath.From(job.DestinationPath)))
            {
                _context.FileSystem.DeleteFile(FilePath.From(job.DestinationPath));
            }

            using (_context.FileSystem.CreateFile(FilePath.From(job.DestinationPath)))
            {
            }
        }
    }
}
