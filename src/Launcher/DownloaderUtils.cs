/*
 * The HTTP requests of the downloaders (HttpWebRequest, with an inclusive byte range for a chunk),
 * the check of the downloaded files against their entries, and the downloader's assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Logging;
using CalviTor.Patch.Core.Utilities;
using Launcher.Core;

namespace Launcher
{
    /// <summary>
    /// Builds HttpWebRequest objects, optionally limited to a byte range, and returns their
    /// responses. CheckDownloadedFiles opens each job's destination file through the file system
    /// and hands the stream to MatchesEntry, which compares size and then hash and disposes the
    /// stream. DownloadResponse.Get empties the output stream before it sends the request, and
    /// Close releases the response. Assert turns a false condition into an exception.
    /// </summary>
    internal static class DownloaderUtils
    {
        public static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Returns true only when no SSL policy errors were reported, so a name mismatch or a
            // chain problem rejects the connection.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        public static HttpWebRequest CreateRequest(string url, IWebProxy proxy, NetworkCredential credentials)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = proxy;
            request.Credentials = credentials;
            return request;
        }

        public static HttpWebRequest CreateRequest(string url, long start, long end, IWebProxy proxy, NetworkCredential credentials)
        {
            var request = CreateRequest(url, proxy, credentials);
            // AddRange takes an inclusive range: start 0 and end 1023 ask for 1024 bytes.
            request.AddRange(start, end);
            return request;
        }

        public static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            // For an error status code, HttpWebRequest.GetResponse throws WebException rather than
            // returning.
            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>A file is bad when it is missing, its size is not the entry's, or the entry has a
        /// hash (SHA1, hexadecimal) and the file's is another.</summary>
        public static bool CheckDownloadedFiles(List<DownloaderJob> jobs, IFileSystem fileSystem, ILogger logger, out List<DownloaderJob> badJobs)
        {
            badJobs = new List<DownloaderJob>();
            foreach (var job in jobs)
            {
                var path = FilePath.From(job.DestinationPath);
                // The || short-circuits, so a missing file is never opened; FileShare.ReadWrite
                // still lets the file be opened while another handle writes to it.
                if (!fileSystem.FileExists(path) || !MatchesEntry(fileSystem.OpenFile(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), job.Entry))
                {
                    logger.Warning("The downloaded file " + job.DestinationPath + " does not match its entry.");
                    badJobs.Add(job);
                }
            }
            // An empty job list gives true with an empty badJobs.
            return badJobs.Count == 0;
        }

        private static bool MatchesEntry(Stream stream, BuildDefinitionEntry entry)
        {
            // The using disposes the caller's stream on every return path.
            using (stream)
            {
                // Size is checked first, so a file of the wrong length is never hashed.
                if (stream.Length != entry.Size)
                {
                    return false;
                }
                // A null or empty hash counts as a match, and the hex comparison ignores case.
                return string.IsNullOrEmpty(entry.Hash) ||
                    FilesManager.GetFileHash(stream).Equals(entry.Hash, StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public partial class ChunkedDownloader
    {
        private static class Assert
        {
            public static void IsNotNull(object value, string message)
            {
                IsTrue(value != null, message);
            }

            public static void IsTrue(bool condition, string message)
            {
                if (!condition)
                {
                    throw new InvalidOperationException(message);
                }
            }
        }
    }
}

/// <summary>One attempt of FileDownloader at a whole file: the response's stream, written to the output from its start.</summary>
public class DownloadResponse
{
    private readonly HttpWebResponse _response;

    public readonly Stream Stream;

    private DownloadResponse(HttpWebResponse response)
    {
        _response = response;
        Stream = response.GetResponseStream();
    }

    public static DownloadResponse Get(string url, Stream output, NetworkCredential credentials, IWebProxy proxy)
    {
        // Truncating output first means each attempt writes from offset zero instead of appending.
        output.SetLength(0);
        return new DownloadResponse(Launcher.DownloaderUtils.GetResponse(Launcher.DownloaderUtils.CreateRequest(url, proxy, credentials)));
    }

    public void Close()
    {
        // Closing the response also releases the stream taken in the constructor.
        _response.Close();
    }
}
