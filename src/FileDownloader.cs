/*
 * Downloads remote files into local folders and fetches remote text or JSON, using an injected
 * file system for every local path and file operation. The batch method runs each job through the
 * single-file method in order, and all of them share the cancel and pause flags, the speed meter
 * and the credentials. The single-file method streams the response in fixed-size chunks, reports
 * progress, and retries failed attempts with a growing delay. DownloadComplete is raised only when
 * a single-file download finishes without being cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;
using CalviTor.Patch.Core.IO;
using Launcher.Core;

public class FileDownloader : IDownloader
{
    #region Constants
    /// <summary>
    /// Size in bytes of the chunk read from the response and written to disk per loop pass.
    /// </summary>
    public const int BUFFER_SIZE            = 32768;
    public const int MAX_ATTEMPTS            = 10;
    /// <summary>
    /// Base delay in milliseconds; the wait after failure n is this plus this times n, so 100 ms
    /// after the first failure and 500 ms after the ninth.
    /// </summary>
    public const int TIME_BETWEEN_ATTEMPTS   = 50;
    #endregion

    private NetworkCredential _credentials;
    private IDownloadMetrics _downloadMetrics;
    private DownloadSettings _settings;
    private IWebProxy _proxy;
    /// <summary>
    /// Set by Cancel and read between chunks by the download loop; only the batch Download clears
    /// it, so a cancel carries over into later single-file calls.
    /// </summary>
    private bool _isCancelled;
    /// <summary>
    /// While true, the download loop sleeps in 150 ms steps after each chunk until Resume clears
    /// it.
    /// </summary>
    private bool _isPaused;

    protected readonly IFileSystem FileSystem;

    public event EventHandler DownloadComplete;

    public NetworkCredential Credentials
    {
        get { return _credentials; }
        set { _credentials = value; }
    }

    public IDownloadMetrics DownloadSpeedMeter
    {
        get { return _downloadMetrics; }
        set { _downloadMetrics = value; }
    }

    public DownloadSettings Settings
    {
        get { return _settings; }
        set { _settings = value; }
    }

    public IWebProxy Proxy
    {
        get { return _proxy; }
        set { _proxy = value; }
    }

    public bool IsCancelled
    {
        get { return _isCancelled; }
        private set { _isCancelled = value; }
    }

    public bool IsPaused
    {
        get { return _isPaused; }
        private set { _isPaused = value; }
    }

    /// <summary>
    /// Starts with a fresh speed meter and settings that allow one concurrent download.
    /// </summary>
    public FileDownloader(IFileSystem fileSystem)
    {
        FileSystem = fileSystem;
        DownloadSpeedMeter = new DownloadMetrics();
        Settings = new DownloadSettings() { MaxConcurrentDownloads = 1 };
    }

    public virtual void Cancel()
    {
        IsCancelled = true;
    }

    public virtual void Pause()
    {
        IsPaused = true;
    }

    public virtual void Resume()
    {
        IsPaused = false;
    }

    private void InvokeDownloadComplete()
    {
        if (DownloadComplete != null)
        {
            DownloadComplete(this, new EventArgs());
        }
    }

    /// <summary>
    /// Downloads jobs one after another, each into the directory of its destination path. A cancel
    /// skips the completed callback for the current job and stops the batch, but the speed meter is
    /// still reset. An exception from a job ends the batch before that reset.
    /// </summary>
    public virtual void Download(List<DownloaderJob> entries, Action<DownloaderJob, int> onEntryStarted, Action<long> progress, Action<DownloaderJob, int> onEntryCompleted)
    {
        // Clears any earlier cancel so a new batch can run after one was cancelled.
        IsCancelled = false;
        foreach (DownloaderJob entry in entries)
        {
            if (onEntryStarted != null)
            {
                onEntryStarted(entry, 0);
            }

            Download(entry.DownloadPath, FileSystem.GetDirectoryPath(FilePath.From(entry.DestinationPath)).FullPath, progress);
            if (IsCancelled)
            {
                break;
            }

            if (onEntryCompleted != null)
            {
                onEntryCompleted(entry, 0);
            }
        }
        DownloadSpeedMeter.Reset();
    }

    public virtual void Download(string remoteSrcFile, string localDestFolder)
    {
        Download(remoteSrcFile, localDestFolder, null);
    }

    public virtual void Download(string remoteSrcFile, string localDestFolder, Action<long> progress)
    {
        // The local file takes the name of the last segment of the remote path.
        string fileName = FileSystem.GetLastSegment(FilePath.FromRawPath(remoteSrcFile));
        // Strips file URL prefixes; the three-slash form is removed first so that it does not
        // leave a stray slash.
        localDestFolder = localDestFolder.Replace("file:///", "").Replace("file://", "");

        FilePath localFile = new FilePath(localDestFolder, FileSystem.CombinePaths(localDestFolder, fileName).FullPath);
        FileSystem.CreateDirectory(FilePath.FromRawPath(localDestFolder));

        // If file not exist, create it before writing
        if (!FileSystem.FileExists(localFile))
        {
            using (Stream localStream = FileSystem.CreateFile(localFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                localStream.Flush();
                localStream.Dispose();
                localStream.Close();
            }
        }

        byte[] buffer = new byte[BUFFER_SIZE];
        bool canceled = false;

        #region Download
        using (Stream output = FileSystem.CreateFile(localFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
        {
            int attempts = 0;
            // Each pass is one attempt. Success or a cancel sets attempts to the maximum to end
            // the loop, while a failure adds one.
            while (attempts < MAX_ATTEMPTS)
            {
                DownloadResponse response = null;
                try
                {
                    long bytesSum = 0;
                    try
                    {
                        response = DownloadResponse.Get(remoteSrcFile, output, Credentials, Proxy);

                        int currentBytes;
                        // Cancellation is checked before and after each write, so at most one
                        // chunk is written after Cancel is called.
                        while ((currentBytes = response.Stream.Read(buffer, 0, BUFFER_SIZE)) > 0)
                        {
                            if (IsCancelled)
                            {
                                canceled = true;
                                response.Close();
                                break;
                            }

                            bytesSum += currentBytes;
                            WriteTo(buffer, currentBytes, output, localFile.FullPath);
                            DownloadSpeedMeter.AddDownloadedBytes(currentBytes);
                            if (progress != null)
                            {
                                progress(currentBytes);
                            }
                            if (IsCancelled)
                            {
                                canceled = true;
                                response.Close();
                                break;
                            }

                            while (IsPaused)
                            {
                                Thread.Sleep(150);
                            }
                        }

                        attempts = MAX_ATTEMPTS;
                    }
                    catch
                    {
                        attempts++;
                        if (progress != null)
                        {
                            progress(-bytesSum);
                        }
                        if (attempts >= MAX_ATTEMPTS)
                        {
                            output.Dispose();
                            output.Close();
                            // This exception leaves the catch block, and the outer WebException
                            // handler wraps it once more with the URL.
                            throw new WebException("All retries have been tried for " + remoteSrcFile + ".");
                        }
                        Thread.Sleep(TIME_BETWEEN_ATTEMPTS + TIME_BETWEEN_ATTEMPTS * attempts);
                    }
                }
                catch (WebException ex)
                {
                    throw new WebException("The URL " + remoteSrcFile + " generated an exception.", ex);
                }
                catch (UriFormatException urlEx)
                {
                    throw new ArgumentException(string.Format("Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol.", remoteSrcFile), urlEx);
                }
                finally
                {
                    // Runs on every attempt, including the one that succeeds, so each response is
                    // closed before the next try or the exit.
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            output.Flush();
            output.Dispose();
            output.Close();
        }
        #endregion

        if (!canceled)
        {
            InvokeDownloadComplete();
        }
    }

    /// <summary>
    /// Sets the certificate callback on ServicePointManager, which affects the whole process. The
    /// body is decoded as UTF-8 whatever charset the server sends, and failures are wrapped with
    /// the URL.
    /// </summary>
    public virtual string DownloadString(DownloaderJob entry)
    {
        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Launcher.DownloaderUtils.ValidateRemoteCertificate);
        using (WebClient client = new WebClient())
        {
            client.Credentials = Credentials;
            try
            {
                return Encoding.UTF8.GetString(client.DownloadData(entry.DownloadPath));
            }
            catch (WebException ex)
            {
                throw new WebException("The URL " + entry.DownloadPath + " generated an exception.", ex);
            }
        }
    }

    /// <summary>
    /// Fetches the entry as text through DownloadString and gives it to the serializer, so download
    /// errors surface as the wrapped WebException.
    /// </summary>
    public virtual T DownloadJson<T>(DownloaderJob entry, ISerializer serializer) where T : IJsonSerializable
    {
        string content = DownloadString(entry);
        return serializer.Deserialize<T>(content);
    }

    /// <summary>
    /// Wraps any write failure in an exception that names the destination file and keeps the
    /// original as its inner exception.
    /// </summary>
    private void WriteTo(byte[] buffer, int bytes, Stream stream, string destinationPath)
    {
        try
        {
            stream.Write(buffer, 0, bytes);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("Error trying to save file \"{0}\": {1}", destinationPath, ex.Message), ex);
        }
    }
}
