using System;
using System.IO;
using System.Net;
using System.Threading;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader
    {
        private long DownloadAndMerge(DownloadWorker worker, DownloadChunk chunk)
        {
            var session = worker.Session;
            var buffer = worker.Buffer;
            var attempt = 0;
            while (attempt < _settings.MaxDownloadRetries)
            {
                if (_isCancelled)
                {
                    return -1;
                }

                HttpWebResponse r = null;
                Array.Clear(buffer, 0, buffer.Length);

                try
                {
                    r = DownloaderUtils.GetResponse(DownloaderUtils.CreateRequest(chunk.Job.DownloadPath, chunk.Start, chunk.End, Proxy, Credentials));

                    var filestream = r.GetResponseStream();
                    Assert.IsNotNull(filestream, "The response stream for " + chunk.Job.DownloadPath + " is not valid.");

                    var length = chunk.Size;
                    var iSkip = (int) length;
                    var bytesRead = 0;

                    int read;

                    while ((read = filestream.Read(buffer, bytesRead, iSkip)) > 0)
                    {
                        if (_isCancelled)
                        {
                            break;
                        }

                        iSkip -= read;
                        bytesRead += read;
                        DownloadMetrics.AddDownloadedBytes(read);
                        session.Callbacks.OnChunkDownloaded?.Invoke(read);
                    }

                    Assert.IsTrue(bytesRead == length,
                        string.Format("The read operation from the resource {0} has an unexpected size. Expected: {1} - Actual: {2}",
                            chunk.Job.DownloadPath, length, bytesRead));
                    return bytesRead;
                }
                catch (Exception exc)
                {
                    attempt++;
                    if (attempt >= _settings.MaxDownloadRetries)
                    {
                        _isCancelled = true;
                        throw new WebException(string.Format("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}",
                            chunk.Job.DownloadPath, attempt, exc.Message, exc.StackTrace));
                    }

                    Thread.Sleep(_settings.DelayForRetryMilliseconds + _settings.DelayForRetryMilliseconds * attempt);
                    continue;
                }
                finally
                {
                    r?.Close();
                }
            }

            throw new WebException(string.Format("Tried to download [{0}] for [{1}] times, but failed.", chunk.Job.DownloadPath, attempt));
        }

        private void WriteChunk(DownloadWorker worker, DownloadChunk chunk, long length)
        {
            lock (_fileLocks.GetOrAdd(chunk.Job.DestinationPath, _ => new object()))
            {
                var stream = worker.GetStream(chunk, _context.FileSystem);
                stream.Seek(chunk.Start, SeekOrigin.Begin);
                stream.Write(worker.Buffer, 0, (int)length);
            }
        }

        private static void ValidateResponse(HttpWebResponse response, DownloadChunk chunk)
        {
            ValidatePartialContent(response);
            Assert.IsTrue(response.ContentLength == chunk.Size,
                string.Format("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}",
                    chunk.Job.DownloadPath, chunk.Size, response.ContentLength));
        }

        private static void ValidatePartialContent(HttpWebResponse response)
        {
            Assert.IsTrue((int)response.StatusCode == 206, "The server does not support chunked downloading. Consider using a different downloader.");
        }
    }
}
