using System;
using System.Threading;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader
    {
        private void ProcessJob(object state)
        {
            var session = (ValueSlot)state;
            var worker = new PackageStreams(session, new byte[_settings.MaxBufferSize]);

            while (!_isCancelled && !session.Chunks.IsEmpty)
            {
                if (_isPaused)
                {
                    Thread.Sleep(150);
                    continue;
                }

                if (!session.Chunks.Dequeue(out var job))
                {
                    continue;
                }

                if (job.IsFirstBuffer)
                {
                    session.Callbacks.OnFileStarted?.Invoke(job.Buffer.Source, session.Retries);
                }

                try
                {
                    var length = DownloadAndMerge(worker, job.Buffer);

                    if (length < 0)
                    {
                        session.Chunks.Enqueue(job.Buffer);
                        continue;
                    }

                    WriteChunk(worker, job.Buffer, length);
                }
                catch (Exception exc)
                {
                    _context.Logger.Error(exc, "ChunkedDownloader raised an error during the main loop:");
                }

                if (!job.MoreBuffersRemain)
                {
                    session.Callbacks.OnFileCompleted?.Invoke(job.Buffer.Source, session.Retries);
                }
            }

            worker.CloseAll();
        }
    }
}
