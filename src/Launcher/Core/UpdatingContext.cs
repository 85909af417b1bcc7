/*
 * What an update run shares: the settings, the downloader, the logger, the file system, the
 * serializer, the messages and the runner of the registered steps. A step that replaces a file in
 * use marks the context dirty, with that file and any data the restart needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CalviTor.Patch.Core.IO;
using CalviTor.Patch.Core.Logging;
using CalviTor.Patch.Launcher.Logging;

namespace Launcher.Core
{
    public class UpdatingContext : IContext
    {
        private readonly List<string> dirtyFiles = new List<string>();
        private readonly List<object> dirtyData = new List<object>();

        public UpdatingContext(LauncherSettings settings)
        {
            Settings = settings;
            FileSystem = new LocalFileSystem();
            Serializer = new JsonObjectSerializer();
            LocalizedMessages = new LocalizedMessages();
            Runner = new UpdateRunner();
        }

        public LauncherSettings Settings { get; private set; }

        public IDownloader Downloader { get; set; }

        public ILogger Logger { get; private set; }

        public IFileSystem FileSystem { get; private set; }

        public ISerializer Serializer { get; private set; }

        public LocalizedMessages LocalizedMessages { get; private set; }

        public UpdateRunner Runner { get; private set; }

        // Progress of the running step, from 0 to 1.
        public event Action<float> ProgressChanged;

        public void Initialize()
        {
            Logger = new FileLogger(FileSystem, Settings.GetLogsFilePath(), Settings.DebugMode);
        }

        // Reads the settings override file in RootPath, when there is one, and hands it with the
        // settings to overrideSettings.
        public void OverrideSettings<T>(Action<LauncherSettings, T> overrideSettings) where T : IJsonSerializable
        {
            string path = Settings.GetSettingsOverrideFilePath();
            if (File.Exists(path))
            {
                overrideSettings(Settings, Serializer.Deserialize<T>(File.ReadAllText(path)));
            }
        }

        public void RegisterUpdateStep(IUpdater step)
        {
            Runner.AddStep(step);
        }

        public void SetDirtyFlag(string file, object data)
        {
            lock (dirtyFiles)
            {
                dirtyFiles.Add(file);
                if (data != null)
                {
                    dirtyData.Add(data);
                }
            }
            UpdateRunnerBase.StopRequested = true;
        }

        public bool IsDirty(out List<string> files, out List<object> data)
        {
            lock (dirtyFiles)
            {
                files = new List<string>(dirtyFiles);
                data = new List<object>(dirtyData);
            }
            return files.Count > 0;
        }

        // The version of the installed game, or null when its version file is missing.
        public IVersion GetLocalVersion()
        {
            string path = Settings.GetVersionFilePath();
            return File.Exists(path) ? new Versioning.Version(File.ReadAllText(path).Trim()) : null;
        }

        // A job that reads url (a string or JSON model) rather than writing a file.
        public static DownloaderJob RemoteJob(string url)
        {
            return new DownloaderJob(url, null, null, null, null);
        }

        public void ReportProgress(long current, long total)
        {
            ProgressChanged?.Invoke(total > 0 ? (float)current / total : 1f);
        }
    }
}
