/*
 * Runs as one worker thread that takes chunks from the shared queue, downloads each into its own
 * buffer and writes it out. It stops when the queue empties or the download is cancelled. It fires
 * the file-started callback on a file's first chunk and the file-completed callback on its last,
 * then closes its streams on exit.
 */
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
            // Each worker owns one buffer of MaxBufferSize bytes and reuses it for every chunk it
            // handles.
            var worker = new PackageStreams(session, new byte[_settings.MaxBufferSize]);

            while (!_isCancelled && !session.Chunks.IsEmpty)
            {
                if (_isPaused)
                {
                    // While paused, the worker polls every 150 ms without taking chunks.
                    Thread.Sleep(150);
                    continue;
                }

                if (!session.Chunks.Dequeue(out var dequeued))
                {
                    // Another worker may have taken the last chunk after the IsEmpty check.
                    continue;
                }

                if (dequeued.IsFirstBuffer)
                {
                    session.Callbacks.OnFileStarted?.Invoke(dequeued.Buffer.Source, session.Retries);
                }

                try
                {
                    var length = DownloadChunk(worker, dequeued.Buffer);

                    if (length < 0)
                    {
                        // A cancelled chunk goes back to the queue, and the loop then ends because
                        // _isCancelled is set.
                        session.Chunks.Enqueue(dequeued.Buffer);
                        continue;
                    }

                    WriteChunk(worker, dequeued.Buffer, length);
                }
                catch (Exception exc)
                {
                    // Errors are logged and the loop goes on, so the completion callback below
                    // still fires for a file whose last chunk failed.
                    _context.Logger.Error(exc, "ChunkedDownloader raised an error during the main loop:");
                }

                if (!dequeued.MoreBuffersRemain)
                {
                    session.Callbacks.OnFileCompleted?.Invoke(dequeued.Buffer.Source, session.Retries);
                }
            }

            worker.CloseAll();
        }
    }
}
