/*
 * Downloads one byte range of a remote file into a worker's reusable buffer, then writes that
 * buffer into the destination file at the range's offset. DownloadChunk sends a ranged request,
 * checks for a 206 reply of the expected length, reads the whole body and retries with a growing
 * delay. ProcessJob calls it and then passes the returned length to WriteChunk. WriteChunk shares
 * a per-path lock table with the other workers, so writes into one file happen one at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader
    {
        /// <summary>
        /// Returns the number of bytes read into worker.Buffer. It returns -1 when cancellation is
        /// seen before a request starts, which lets the caller put the chunk back on the queue.
        /// </summary>
        private long DownloadChunk(PackageStreams worker, IndexRange chunk)
        {
            var session = worker.Session;
            var buffer = worker.Buffer;
            var attempt = 0;
            while (attempt < _settings.RetryCount)
            {
                if (_isCancelled)
                {
                    return -1;
                }

                HttpWebResponse response = null;
                // The buffer is reused across chunks and attempts, so it is zeroed before each
                // try.
                Array.Clear(buffer, 0, buffer.Length);

                try
                {
                    response = DownloaderUtils.GetResponse(DownloaderUtils.CreateRequest(chunk.Source.DownloadPath, chunk.Start, chunk.End, Proxy, Credentials));
                    ValidateResponse(response, chunk);

                    var responseStream = response.GetResponseStream();
                    Assert.IsNotNull(responseStream, "The response stream for " + chunk.Source.DownloadPath + " is not valid.");

                    // The buffer must hold at least InclusiveLength bytes, because reads fill it
                    // from index 0 up to that length.
                    var length = chunk.InclusiveLength;
                    var remaining = (int) length;
                    var bytesRead = 0;

                    int read;

                    // Read may return fewer bytes than asked for, so the offset grows and the
                    // count shrinks until the stream ends; a 1000-byte range read as 600 then 400
                    // ends with bytesRead 1000 and remaining 0.
                    while ((read = responseStream.Read(buffer, bytesRead, remaining)) > 0)
                    {
                        if (_isCancelled)
                        {
                            break;
                        }

                        remaining -= read;
                        bytesRead += read;
                    }

                    Assert.IsTrue(bytesRead == length,
                        string.Format("The read operation from the resource {0} has an unexpected size. Expected: {1} - Actual: {2}",
                            chunk.Source.DownloadPath, length, bytesRead));
                    DownloadSpeedMeter.AddDownloadedBytes(bytesRead);
                    session.Callbacks.OnChunkDownloaded?.Invoke(bytesRead);
                    return bytesRead;
                }
                catch (Exception exc)
                {
                    attempt++;
                    if (attempt >= _settings.RetryCount)
                    {
                        // Setting the flag stops the other workers' loops once a chunk has used up
                        // its retries.
                        _isCancelled = true;
                        throw new WebException(string.Format("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}",
                            chunk.Source.DownloadPath, attempt, exc.Message, exc.StackTrace));
                    }

                    // The wait grows linearly with the attempt count: with a 500 ms setting, the
                    // first retry waits 1000 ms and the second waits 1500 ms.
                    Thread.Sleep(_settings.RetryDelayMilliseconds + _settings.RetryDelayMilliseconds * attempt);
                    continue;
                }
                finally
                {
                    // This runs on success too, so each attempt's response is closed, including
                    // the one whose bytes are returned.
                    response?.Close();
                }
            }

            // Reached only when RetryCount is zero or negative, since every pass through the loop
            // either returns, throws or retries.
            throw new WebException(string.Format("Tried to download [{0}] for [{1}] times, but failed.", chunk.Source.DownloadPath, attempt));
        }

        private void WriteChunk(PackageStreams worker, IndexRange chunk, long length)
        {
            // One lock object per destination path, created on first use, keeps the seek-and-write
            // pair of one worker from interleaving with another worker's writes to the same file.
            lock (_fileLocks.GetOrAdd(chunk.Source.DestinationPath, _ => new object()))
            {
                var stream = worker.GetStream(chunk, _context.FileSystem);
                stream.Seek(chunk.Start, SeekOrigin.Begin);
                stream.Write(worker.Buffer, 0, (int)length);
            }
        }

        private static void ValidateResponse(HttpWebResponse response, IndexRange chunk)
        {
            ValidatePartialContent(response);
            Assert.IsTrue(response.ContentLength == chunk.InclusiveLength,
                string.Format("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}",
                    chunk.Source.DownloadPath, chunk.InclusiveLength, response.ContentLength));
        }

        private static void ValidatePartialContent(HttpWebResponse response)
        {
            Assert.IsTrue(response.StatusCode == HttpStatusCode.PartialContent, "The server does not support chunked downloading. Consider using a different downloader.");
        }
    }
}
