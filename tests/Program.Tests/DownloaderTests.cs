/*
 * Runs each downloader test against a real patch server on a loopback port, serving four seeded
 * random files from a temporary folder. The constructor writes those files and starts the server.
 * Each test builds DownloaderJob values through Job and compares the written output byte for byte
 * with the served copy. Dispose stops the server and deletes the folder. ChunkedDownloader is
 * exercised for ranged multi-worker downloads, retry rounds after a failed hash, failure after its
 * rounds, and cancelling; FileDownloader for whole-file downloads; the rate meter and AsyncQueue's
 * chunk splitting are checked on their own.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Logging;
using CalviTor.Patch.Launcher.Logging;
using Launcher;
using Launcher.Core;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Program.Tests
{
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// Context handed to ChunkedDownloader. Property initializers run before the constructor
        /// body, so FileSystem is already set when the debug-mode logger writing log.txt is built.
        /// Logger has a setter so a test can swap it after the downloader exists.
        /// </summary>
        private sealed class TestContext : IContext
        {
            public TestContext(string dir) { Logger = new FileLogger(FileSystem, Path.Combine(dir, "log.txt"), true); }
            public ILogger Logger { get; set; }
            public IFileSystem FileSystem { get; } = new LocalFileSystem();
            public ISerializer Serializer { get; } = new JsonObjectSerializer();
        }

        // Cancels the downloader on the first warning: the one of a file that fails its check.
        private sealed class CancellingLogger : ILogger
        {
            public ChunkedDownloader Downloader;
            public void Info(string m, string f = "", long l = 0, string n = "") { }
            /// <summary>
            /// Downloader must be assigned before the first warning arrives, since this call
            /// dereferences it.
            /// </summary>
            public void Warning(string m, string f = "", long l = 0, string n = "") => Downloader.Cancel();
            public void Debug(string m, string f = "", long l = 0, string n = "") { }
            public void Error(Exception e, string m, string f = "", long l = 0, string n = "") { }
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, files and
        /// server.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("downloader-tests-").FullName;
        private readonly string _served;
        private readonly string _url;
        private readonly WebApplication _server;
        private readonly string[] _names = { "big.bin", "small.txt", "small2.bin", "empty.bin" };

        public DownloaderTests()
        {
            _served = Directory.CreateDirectory(Path.Combine(_dir, "served")).FullName;
            // A fixed seed makes the file contents the same on every run.
            var random = new Random(7);
            // Sizes pair with _names in order: 5 MiB plus 123 bytes, large enough to split into
            // many ranges, then two small files and an empty one.
            foreach (var (name, size) in _names.Zip(new[] { 5 * 1024 * 1024 + 123, 1000, 70000, 0 }))
            {
                var bytes = new byte[size];
                random.NextBytes(bytes);
                File.WriteAllBytes(Path.Combine(_served, name), bytes);
            }
            // Binding to port 0 lets the system pick a free port; the listener is stopped so the
            // server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            _server = PatchServer.Server.Start(new[] { "--port", port, "--root", _served });
            _url = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            _server.StopAsync().Wait();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Size comes from the served file, or is 10 for a file that is not served, so jobs for
        /// missing files still carry a size. The destination keeps the file name under the out
        /// folder.
        /// </summary>
        private DownloaderJob Job(string name, string hash = null) => new DownloaderJob(_url + name, null, null, Path.Combine(_dir, "out", name),
            new BuildDefinitionEntry { RelativePath = name, Size = File.Exists(Path.Combine(_served, name)) ? new FileInfo(Path.Combine(_served, name)).Length : 10, Hash = hash });

        private void AssertSameAsServed(string name, string folder = "out") =>
            Assert.Equal(File.ReadAllBytes(Path.Combine(_served, name)), File.ReadAllBytes(Path.Combine(_dir, folder, name)));

        /// <summary>
        /// Two retries with a 1 ms pause keep the failing tests fast.
        /// </summary>
        private static DownloadSettings Quick() => new DownloadSettings { RetryCount = 2, RetryDelayMilliseconds = 1 };

        [Fact]
        public void ChunkedDownloaderDownloadsTheFilesInRangesOnSeveralWorkersAndReportsThem()
        {
            var downloader = new ChunkedDownloader(new TestContext(_dir));
            var started = new ConcurrentBag<string>();
            var completed = new ConcurrentBag<string>();
            // Records each thread that reported progress, to show the work ran on more than one
            // worker.
            var threads = new ConcurrentDictionary<int, bool>();
            long bytes = 0;
            bool completeRaised = false;
            downloader.DownloadComplete += (s, e) => completeRaised = true;

            // The first and last callbacks get the job and its round. The middle one gets each
            // count of bytes written, which may come from several threads at once, hence
            // Interlocked.
            downloader.Download(_names.Select(n => Job(n)).ToList(), (j, r) => started.Add(Path.GetFileName(j.DestinationPath)),
                b => { Interlocked.Add(ref bytes, b); threads[Environment.CurrentManagedThreadId] = true; },
                (j, r) => completed.Add(Path.GetFileName(j.DestinationPath)));

            foreach (var name in _names)
                AssertSameAsServed(name);
            Assert.Equal(_names.OrderBy(n => n), started.OrderBy(n => n));
            Assert.Equal(_names.OrderBy(n => n), completed.OrderBy(n => n));
            // The reported bytes must add up exactly to the served sizes, so no range is counted
            // twice or skipped.
            Assert.Equal(_names.Sum(n => new FileInfo(Path.Combine(_served, n)).Length), bytes);
            Assert.True(threads.Count > 1);
            Assert.True(completeRaised);

            // The single-URL overload takes a folder and keeps the file's own name inside it.
            downloader.Download(_url + "small2.bin", Path.Combine(_dir, "single"));
            AssertSameAsServed("small2.bin", "single");
        }

        [Fact]
        public void ChunkedDownloaderDownloadsAgainAFileThatCameDownWrong()
        {
            string right = Path.Combine(_dir, "right.bin");
            File.Copy(Path.Combine(_served, "small2.bin"), right);
            // The job expects the hash of the right content, as uppercase hex SHA-1.
            string hash = Convert.ToHexString(SHA1.HashData(File.ReadAllBytes(right)));
            // The served file is swapped for 70000 zero bytes, the same length, so only the hash
            // check can catch it.
            File.WriteAllBytes(Path.Combine(_served, "small2.bin"), new byte[70000]);
            var rounds = new List<int>();

            // When round 0 completes, the right content is put back, so the retry in round 1
            // downloads correct bytes. The start callback records each round it runs.
            new ChunkedDownloader(new TestContext(_dir)).Download(new List<DownloaderJob> { Job("small2.bin", hash) }, (j, r) => rounds.Add(r), null,
                (j, r) => { if (r == 0) File.Copy(right, Path.Combine(_served, "small2.bin"), true); });

            Assert.Equal(new[] { 0, 1 }, rounds);
            AssertSameAsServed("small2.bin");
        }

        [Fact]
        public void ChunkedDownloaderFailsOnAMissingFileAfterItsRounds()
        {
            var rounds = new List<int>();
            var error = Assert.Throws<WebException>(() => new ChunkedDownloader(new TestContext(_dir), Quick())
                .Download(new List<DownloaderJob> { Job("missing.bin") }, (j, r) => rounds.Add(r), null, null));

            // With Quick settings the test expects six rounds, numbered 0 to 5, and a message
            // naming one failed file and five retries.
            Assert.Equal("Failed to download [1] files after [5] retries", error.Message);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, rounds);
        }

        [Fact]
        public void CancelStopsAChunkedDownload()
        {
            // With 64 KiB chunks on two workers, big.bin splits into 81 ranges: 5242880 over 65536
            // is 80, plus one for the last 123 bytes. Cancelling on the first progress report
            // therefore leaves most of it unread.
            var settings = new DownloadSettings { ChunkSize = 65536, MaxBufferSize = 65536, MaxConcurrentDownloads = 2 };
            var downloader = new ChunkedDownloader(new TestContext(_dir), settings);
            long bytes = 0;
            bool completeRaised = false;
            downloader.DownloadComplete += (s, e) => completeRaised = true;

            string hash = Convert.ToHexString(SHA1.HashData(File.ReadAllBytes(Path.Combine(_served, "big.bin"))));
            downloader.Download(new List<DownloaderJob> { Job("big.bin", hash) }, null, b => { Interlocked.Add(ref bytes, b); downloader.Cancel(); }, null);

            // At least one buffer must have arrived, and the test allows up to four 65536-byte
            // buffers reported around the cancel.
            Assert.InRange(bytes, 1, 4 * 65536);
            Assert.False(completeRaised);
        }

        [Fact]
        public void CancelWhileTheFilesAreCheckedStartsNoOtherRound()
        {
            var context = new TestContext(_dir);
            var downloader = new ChunkedDownloader(context);
            // The logger is swapped after the downloader is built, so this relies on the
            // downloader reading context.Logger when it logs. The hash 00 cannot match the file's
            // digest, so the check fails and its warning cancels.
            context.Logger = new CancellingLogger { Downloader = downloader };
            var rounds = new List<int>();

            downloader.Download(new List<DownloaderJob> { Job("small.txt", "00") }, (j, r) => rounds.Add(r), null, null);

            // Only round 0 starts: cancelling during the check must prevent a retry round.
            Assert.Equal(new[] { 0 }, rounds);
        }

        [Fact]
        public void ChunkedDownloaderReadsAServedJsonModel()
        {
            var model = new BuildDefinition { Entries = new[] { new BuildDefinitionEntry { RelativePath = "Game.exe", Size = 1024, Hash = "ab12" } } };
            File.WriteAllText(Path.Combine(_served, "build.json"), new JsonObjectSerializer().Serialize(model));
            var downloader = new ChunkedDownloader(new TestContext(_dir));

            // DownloadJson deserializes the served text with the given serializer. DownloadString
            // returns that same text unchanged, and a missing file raises WebException.
            var read = downloader.DownloadJson<BuildDefinition>(Job("build.json"), new JsonObjectSerializer());

            Assert.Equal(File.ReadAllText(Path.Combine(_served, "build.json")), downloader.DownloadString(Job("build.json")));
            Assert.Equal(("Game.exe", 1024L, "ab12"), (read.Entries[0].RelativePath, read.Entries[0].Size, read.Entries[0].Hash));
            Assert.Throws<WebException>(() => downloader.DownloadString(Job("missing.json")));
        }

        [Fact]
        public void FileDownloaderDownloadsEachFileInOneStreamAndReadsJson()
        {
            File.WriteAllText(Path.Combine(_served, "build.json"), "{\"Entries\":[{\"RelativePath\":\"a\",\"Size\":3,\"Hash\":\"\"}]}");
            var downloader = new FileDownloader(new LocalFileSystem());
            long bytes = 0;

            // FileDownloader writes each job in one stream, and the progress total must still
            // equal the summed served sizes.
            downloader.Download(_names.Select(n => Job(n)).ToList(), null, b => bytes += b, null);

            foreach (var name in _names)
                AssertSameAsServed(name);
            Assert.Equal(_names.Sum(n => new FileInfo(Path.Combine(_served, n)).Length), bytes);
            Assert.Equal(3, downloader.DownloadJson<BuildDefinition>(Job("build.json"), new JsonObjectSerializer()).Entries[0].Size);
            Assert.StartsWith("{\"Entries\"", downloader.DownloadString(Job("build.json")));
        }

        [Fact]
        public void CancelStopsAFileDownloaderBatch()
        {
            var downloader = new FileDownloader(new LocalFileSystem());
            var completed = new List<DownloaderJob>();

            // Progress cancels at the first bytes of big.bin, the first job. No job completes, and
            // small.txt, queued after it, is never written.
            downloader.Download(_names.Select(n => Job(n)).ToList(), null, b => downloader.Cancel(), (j, r) => completed.Add(j));

            Assert.Empty(completed);
            Assert.False(File.Exists(Path.Combine(_dir, "out", "small.txt")));
        }

        [Fact]
        public void FileDownloaderFailsOnAMissingFileAfterItsRetries()
        {
            // The Download(url, folder) overload wraps the final failure: the outer WebException
            // carries an inner exception whose message names the URL.
            var error = Assert.Throws<WebException>(() => new FileDownloader(new LocalFileSystem()).Download(_url + "missing.bin", Path.Combine(_dir, "out")));

            Assert.Equal("All retries have been tried for " + _url + "missing.bin.", error.InnerException.Message);
        }

        [Fact]
        public void MetricsGiveTheSpeedSinceTheLastTickOnTheRunningWorkers()
        {
            // The counter wraps an array of two null tasks, which the meter reports as zero
            // running workers.
            var meter = new WorkerRateEffect(new RunningTaskCounter(new Task[2]));
            meter.AddDownloadedBytes(1000);
            Thread.Sleep(20);

            // Tick turns the bytes added since the last tick into a per-second speed. 1000 bytes
            // over at least 20 ms is at most 50000 per second, the upper bound asserted below. The
            // second tick sees no new bytes, so the speed drops to 0.
            meter.Tick();
            long speed = meter.DownloadSpeed;
            meter.Tick();

            Assert.InRange(speed, 1, 1000 * 50);
            Assert.Equal(0, meter.DownloadSpeed);
            Assert.Equal("0/s on 0 workers", meter.FormattedDownloadSpeed);
        }

        [Theory]
        [InlineData(10, 4, 4, 1, new long[] { 0, 3, 4, 7, 8, 9 })]          // below the minimum: chunks of ChunkSize, the last one shorter
        [InlineData(20, 2, 4, 2, new long[] { 0, 3, 4, 7, 8, 11, 12, 15, 16, 19 })]  // the size over the workers (10) is above the maximum
        [InlineData(100, 4, 64, 5, new long[] { 0, 19, 20, 39, 40, 59, 60, 79, 80, 99 })] // the size over the workers, between the bounds
        [InlineData(0, 4, 4, 1, new long[0])]                                // an empty file has no chunk
        public void ChunksAreInclusiveRangesOfTheSizeOverTheWorkersBetweenTheBounds(long size, long min, long max, int workers, long[] bounds)
        {
            var job = new DownloaderJob("u", null, null, "d", new BuildDefinitionEntry { Size = size });
            // ChunkSize acts as the lower bound and MaxBufferSize as the upper bound. Chunk length
            // is the size over the workers, clamped between them, and the last chunk takes the
            // remainder.
            var queue = AsyncQueue.Create(new List<DownloaderJob> { job }, new DownloadSettings { ChunkSize = min, MaxBufferSize = max, MaxConcurrentDownloads = workers });
            var taken = new List<AsyncQueue.BufferStatus>();
            // Dequeue returns false once every range of every job has been taken.
            while (queue.Dequeue(out var status))
                taken.Add(status);

            // Ranges are inclusive, so End is Start plus length minus one. For example, 100 over 5
            // workers gives 20, so the first range is 0 to 19.
            Assert.Equal(bounds, taken.SelectMany(t => new[] { t.Buffer.Start, t.Buffer.End }));
            Assert.Equal(size, taken.Sum(t => t.Buffer.InclusiveLength));
            // Only the first range is flagged as first, and every range but the last reports that
            // more remain.
            Assert.Equal(taken.Select((t, i) => i == 0), taken.Select(t => t.IsFirstBuffer));
            Assert.Equal(taken.Select((t, i) => i < taken.Count - 1), taken.Select(t => t.MoreBuffersRemain));
        }
    }
}
