/*
 * Base of the launcher's update scene scripts. On Start it builds the settings and the updating
 * context, lets the subclass override the settings and initialize the context, starts the
 * download-speed updates and runs the context's steps on a worker thread: after the network check,
 * no pending operation ends in UpdateNotNeeded, a dirty context in the subclass's restart, a clean
 * run in UpdateCompleted and any error in UpdateFailed.
 */
using System;
using System.IO;
using System.Threading;
using Launcher.Core;
using UnityEngine;

namespace Launcher.Launcher.Scripts
{
    public abstract class LauncherBase : MonoBehaviour
    {
        public Data Data;

        protected UpdatingContext Context { get; private set; }

        protected NetworkChecker NetworkChecker { get; set; }

        protected abstract string UpdaterName { get; }

        protected virtual void Start()
        {
            UpdateRunnerBase.StopRequested = false;
            LauncherSettings settings = new LauncherSettings { RemoteUrl = Data.RemoteUrl };
            OverrideSettings(settings);
            Context = new UpdatingContext(settings);
            Initialize(Context);
            Context.Initialize();
            Context.ProgressChanged += progress => Data.Dispatcher.Invoke(() =>
            {
                Data.ProgressBar.fillAmount = progress;
                Data.ProgressPercentage.text = (int)(progress * 100f) + "%";
            });
            StartDownloadSpeedUpdates();
            new Thread(RunUpdate) { IsBackground = true, Name = UpdaterName }.Start();
        }

        private void RunUpdate()
        {
            try
            {
                Exception error;
                if (!NetworkChecker.TryConnect(Context.Settings.RemoteUrl, out error))
                {
                    throw error;
                }

                Context.Logger.Info("===> [" + UpdaterName + "] process STARTED! <===");
                if (Context.Runner.GetOperationsCount1() == 0L)
                {
                    UpdateNotNeeded();
                    return;
                }

                Context.Runner.PerformSteps1(Context);
                if (!Context.IsDirty(out _, out _))
                {
                    UpdateCompleted();
                }
            }
            catch (Exception e)
            {
                UpdateFailed(e);
            }
        }

        // Gives the file execute permission on Linux and macOS, where a file that was downloaded or
        // extracted has none.
        protected void EnsureExecutePrivileges(string path)
        {
            if (!OperatingSystem.IsWindows() && File.Exists(path))
            {
                File.SetUnixFileMode(path, File.GetUnixFileMode(path) | UnixFileMode.UserExecute | UnixFileMode.GroupExecute | UnixFileMode.OtherExecute);
            }
        }

        protected virtual void OverrideSettings(LauncherSettings settings)
        {
        }

        protected abstract void Initialize(UpdatingContext context);

        protected abstract void StartDownloadSpeedUpdates();

        protected abstract void UpdateDownloadSpeed();

        protected abstract void UpdateNotNeeded();

        protected abstract void UpdateCompleted();

        protected abstract void UpdateRestartNeeded(string updaterFilePath = "", string updaterRestorePath = "");

        protected abstract void UpdateFailed(Exception e);
    }
}
