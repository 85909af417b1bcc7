/*
 * Holds the downloader's shared state and starts the worker pool. The constructor sizes the task
 * array from MaxConcurrentDownloads, hands it to the task counter behind the speed meter, and sets
 * process-wide HTTP settings. StartJobs launches up to that many long-running ProcessJob workers
 * over one session and waits for them all. It then logs progress and raises DownloadComplete
 * unless the download was cancelled.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Launcher.Core;

namespace Launcher
{
    public partial class ChunkedDownloader : IDownloader
    {
        private readonly IContext _context;
        private readonly DownloadSettings _settings;

        /// <summary>
        /// Maps a destination path to the lock object that WriteChunk uses for that file.
        /// </summary>
        readonly ConcurrentDictionary<string, object> _fileLocks = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// The task monitor built in the constructor shares this array, and each StartJobs call
        /// reuses its slots.
        /// </summary>
        private Task[] _tasks;

        private NetworkCredential _credentials;
        private IWebProxy _proxy;
        private IDownloadMetrics _downloadMetrics;
        private readonly ITaskMonitor _taskMonitor;

        /// <summary>
        /// Set by Cancel, by a chunk that runs out of retries, or by Download at the start of a
        /// round, and read by every worker loop.
        /// </summary>
        private bool _isCancelled;
        private bool _isCancelRequested;
        private bool _isPaused;

        public NetworkCredential Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        public IWebProxy Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        public IDownloadMetrics DownloadSpeedMeter
        {
            get { return _downloadMetrics; }
            set { _downloadMetrics = value; }
        }

        public ITaskMonitor TaskMonitor
        {
            get { return _taskMonitor; }
        }

        public bool IsCancelled
        {
            get { return _isCancelled; }
        }

        public bool IsPaused
        {
            get { return _isPaused; }
        }

        public event EventHandler DownloadComplete;

        public ChunkedDownloader(IContext context) : this(context, new DownloadSettings())
        {
        }

        public ChunkedDownloader(IContext context, DownloadSettings settings)
        {
            _context = context;
            _settings = settings;
            _tasks = new Task[settings.MaxConcurrentDownloads];
            _taskMonitor = new RunningTaskCounter(_tasks);
            DownloadSpeedMeter = new WorkerRateEffect(TaskMonitor);
            ConfigureServicePoint();
        }

        private static void ConfigureServicePoint()
        {
            // These are ServicePointManager static settings, so they apply to all HTTP requests in
            // the process, not only to this downloader's.
            ServicePointManager.ServerCertificateValidationCallback = DownloaderUtils.ValidateRemoteCertificate;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.DefaultConnectionLimit = 1000;
            ServicePointManager.MaxServicePointIdleTime = 10000;
        }

        private void StartJobs(ValueSlot session)
        {
            var chunkCount = session.Chunks.Count;
            // No more workers start than there are chunks: with 8 allowed and 3 chunks, 3 workers
            // start.
            var workerCount = Math.Min(_settings.MaxConcurrentDownloads, chunkCount);

            var stopwatch = new Stopwatch();
            stopwatch.Restart();
            for (var i = 0; i < workerCount; i++)
            {
                _tasks[i] = Task.Factory.StartNew(ProcessJob, session, TaskCreationOptions.LongRunning);
            }

            // Slots that were never filled stay null and are skipped; slots left over from an
            // earlier, larger round hold finished tasks and return at once.
            Task.WaitAll(_tasks.Where(t => t != null).ToArray());

            stopwatch.Stop();

            // The finished count is how far the queue has shrunk: 10 chunks with 3 left logs 7/10.
            _context.Logger.Debug(string.Format("Downloaded and stored on disk [{0}/{1}] chunks in [{2}s] on [{3}] threads.",
                chunkCount - session.Chunks.Count, chunkCount, stopwatch.Elapsed.TotalSeconds, workerCount));

            if (_isCancelled)
            {
                _context.Logger.Debug("Download canceled.");
            }
            else
            {
                // The event is also raised at the end of each re-download round that is not
                // cancelled.
                DownloadComplete?.Invoke(this, null);
            }

            DownloadSpeedMeter.Reset();
        }
    }
}
