using System;
using System.Threading;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader
    {
        private void ProcessJob(object state)
        {
            var session = (DownloadSession)state;
            var worker = new DownloadWorker(session, new byte[_settings.BufferSize]);

            while (!_isCancelled && !session.Chunks.IsEmpty)
            {
                if (_isPaused)
                {
                    Thread.Sleep(150);
                    continue;
                }

                if (!session.Chunks.TryTake(out var job))
                {
                    continue;
                }

                if (job.IsFirstChunk)
                {
                    session.Callbacks.OnFileStarted?.Invoke(job.Chunk.Job, session.Retries);
                }

                try
                {
                    var length = DownloadAndMerge(worker, job.Chunk);

                    if (length < 0)
                    {
                        session.Chunks.Requeue(job.Chunk);
                        continue;
                    }

                    WriteChunk(worker, job.Chunk, length);
                }
                catch (Exception exc)
                {
                    _context.Logger.Error(exc, "ChunkedDownloader raised an error during the main loop:");
                }

                if (job.IsLastChunk)
                {
                    session.Callbacks.OnFileCompleted?.Invoke(job.Chunk.Job, session.Retries);
                }
            }

            worker.CloseStreams();
        }
    }
}
