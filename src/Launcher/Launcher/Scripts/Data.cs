/*
 * The launcher scene's data component: the dispatcher, the progress bar and its labels, the log
 * label, the launcher's executable, the patch server's address and what to do on an error, all set
 * in the scene. Actions started with StartRepeating run once a second on the main thread.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Launcher.Scripts
{
    public sealed class Data : MonoBehaviour
    {
        public Dispatcher Dispatcher;
        public Image ProgressBar;
        public TextMeshProUGUI ProgressPercentage;
        public TextMeshProUGUI DownloadSpeed;
        public TextMeshProUGUI LogText;
        public string LauncherExecutableName;
        public string RemoteUrl;
        public bool LaunchAnywayOnError;

        private readonly List<Action> repeatingActions = new List<Action>();
        private DateTime lastRepeat = DateTime.MinValue;

        public void Log(string message)
        {
            Dispatcher.Invoke(() => LogText.text += message + "\n");
        }

        public void StartRepeating(Action action)
        {
            repeatingActions.Add(action);
        }

        public void DownloadComplete(object sender, EventArgs e)
        {
            Dispatcher.Invoke(() => DownloadSpeed.text = string.Empty);
        }

        private void Update()
        {
            if ((DateTime.UtcNow - lastRepeat).TotalSeconds < 1d)
            {
                return;
            }
            lastRepeat = DateTime.UtcNow;
            foreach (Action action in repeatingActions)
            {
                action();
            }
        }
    }
}
