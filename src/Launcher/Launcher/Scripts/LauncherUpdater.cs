/*
 * Runs the launcher's own patching step in a Unity scene: it roots the settings two folders above
 * the data folder, builds a web downloader and registers one PatcherUpdater step with the context.
 * After each step the runner performs, the context's dirty state decides whether a restart is
 * needed. Of the outcome hooks, UpdateNotNeeded and a clean UpdateCompleted load SceneToLoad.
 * Replaced files or a pending repair or update relaunch the executable and quit, and a failure is
 * logged and may still load the scene. UI changes, scene loading and quitting all go through
 * Data.Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CalviTor.Patch.Core.Utilities;
using Launcher.Core;
using Launcher.Core.Client;
using UnityEngine;
using UnityEngine.SceneManagement;

// ReSharper disable once CheckNamespace
namespace Launcher.Launcher.Scripts {
    public sealed class LauncherUpdater : LauncherBase {

        /// <summary>
        /// Build index passed to SceneManager.LoadScene when the launcher goes on without
        /// restarting.
        /// </summary>
        public int SceneToLoad;
        private PatcherUpdater patcherUpdater;

        protected override string UpdaterName {
            get {
                return "Launcher updating";
            }
        }

        private void LoadNextScene() {
            SceneManager.LoadScene(SceneToLoad);
        }

        private void StartGameScene() {
            Data.Dispatcher.Invoke(LoadNextScene);
        }

        private void SetProgressCompleted() {
            Data.ProgressBar.fillAmount = 1f;
            Data.ProgressPercentage.text = "100%";
        }

        private void OnDisable() {
            // Stops any running download when this component is disabled, so no download outlives
            // it.
            Context.Downloader.Cancel();
        }

        protected override void OverrideSettings(LauncherSettings settings) {
            // Example: a dataPath of /x/Launcher/Game_Data gives /x/Launcher and then /x, so
            // RootPath ends up two levels above the data folder.
            string rootPath = Directory.GetParent(Directory.GetParent(UnityEngine.Application.dataPath).FullName).FullName;
            settings.RootPath = FilesManager.SanitizePath(rootPath);
        }

        protected override void Initialize(UpdatingContext context) {
            // Only DebugMode and PatcherUpdaterSafeMode are taken from the override; every other
            // setting keeps its original value.
            context.OverrideSettings<SettingsOverride>((originalSettings, settingsOverride) => {
                originalSettings.DebugMode = settingsOverride.DebugMode;
                originalSettings.PatcherUpdaterSafeMode = settingsOverride.PatcherUpdaterSafeMode;
            });

            context.Downloader = new UnityWebDownloader(context);
            context.Downloader.DownloadComplete += Data.DownloadComplete;

            NetworkChecker = new NetworkChecker();

            patcherUpdater = new PatcherUpdater(context);
            context.RegisterUpdateStep(patcherUpdater);

            // After every step, a dirty context means files in use were replaced, so a restart is
            // requested here rather than letting the process go on.
            context.Runner.PerformedStep += (sender, updater) => {
                List<string> dirtyFiles;
                List<object> dirtyData;
                if (context.IsDirty(out dirtyFiles, out dirtyData)) {
                    string replacedFiles = "";
                    foreach (string dirtyFile in dirtyFiles) {
                        replacedFiles = replacedFiles + dirtyFile + ", ";
                    }
                    // Drops the trailing ", ": the files a.exe and b.dll become "a.exe, b.dll".
                    replacedFiles = replacedFiles.Substring(0, replacedFiles.Length - 2);

                    context.Logger.Warning("Context is set to dirty: updater restart required. The files " + replacedFiles + " have been replaced.");

                    // When the first dirty item is a safe-mode definition, the restart goes
                    // through its ExecutableToRun instead of the default launcher executable.
                    if (dirtyData.Count > 0 && dirtyData[0] is UpdaterSafeModeDefinition) {
                        UpdaterSafeModeDefinition safeModeDefinition = (UpdaterSafeModeDefinition)dirtyData[0];
                        UpdateRestartNeeded(safeModeDefinition.ExecutableToRun, "");
                        return;
                    }

                    UpdateRestartNeeded("", "");
                }
            };
        }

        protected override void StartDownloadSpeedUpdates() {
            Data.StartRepeating(UpdateDownloadSpeed);
        }

        protected override void UpdateDownloadSpeed() {
            Context.Downloader.DownloadSpeedMeter.Tick();

            // A speed of zero clears the label rather than showing a zero rate.
            if (Context.Downloader.DownloadSpeedMeter.DownloadSpeed > 0L) {
                Data.DownloadSpeed.text = Context.Downloader.DownloadSpeedMeter.FormattedDownloadSpeed;
                return;
            }

            Data.DownloadSpeed.text = string.Empty;
        }

        protected override void UpdateNotNeeded() {
            StartGameScene();
        }

        protected override void UpdateCompleted() {
            Data.Dispatcher.Invoke(SetProgressCompleted);

            Repairer repairer = new Repairer(Context);
            Updater updater = new Updater(Context);
            // The launcher files can already be patched while a repair or update is still pending,
            // so a restart is chosen over loading the next scene.
            if (repairer.IsRepairNeeded() || updater.IsUpdateAvailable()) {
                UpdateRestartNeeded("", "");
                return;
            }

            Data.Log(Context.LocalizedMessages.UpdateProcessCompleted);
            Context.Logger.Info("===> [" + UpdaterName + "] process COMPLETED! <===");

            StartGameScene();
        }

        protected override void UpdateRestartNeeded(string updaterFilePath = "", string updaterRestorePath = "") {
            Data.Log(Context.LocalizedMessages.UpdateRestartNeeded);
            Context.Logger.Info("===> [" + UpdaterName + "] process INCOMPLETE: restart is needed! <===");

            string executablePath;
            // An empty or whitespace updaterFilePath falls back to the launcher executable under
            // RootPath.
            if (!string.IsNullOrWhiteSpace(updaterFilePath)) {
                executablePath = PathsManager.Combine(Context.Settings.RootPath, updaterFilePath);
            } else {
                executablePath = PathsManager.Combine(Context.Settings.RootPath, Data.LauncherExecutableName);
            }

            // The executable is given execute rights before it is started.
            EnsureExecutePrivileges(executablePath);

            try {
                ApplicationStarter.StartApplication(executablePath, "");
                // This instance quits only after the new process has been started.
                Data.Dispatcher.Invoke(UnityEngine.Application.Quit);
            } catch (Exception ex) {
                Context.Logger.Error(null, "Unable to start the Launcher at " + executablePath + ".");
                // A failed launch is handed to UpdateFailed, which can still open the next scene.
                UpdateFailed(ex);
            }
        }

        protected override void UpdateFailed(Exception e) {
            Data.Log(Context.LocalizedMessages.UpdateProcessFailed);
            Context.Logger.Error(e, "===> [" + UpdaterName + "] process FAILED! <=== - " + e.Message + " - " + e.StackTrace);

            // Without LaunchAnywayOnError the launcher stays on this scene, with only the failure
            // message shown.
            if (Data.LaunchAnywayOnError) {
                StartGameScene();
            }
        }
    }
}
