// Does the Unity host's part for the launcher's self-update scene, and no more: it makes the
// scene's objects (Dispatcher, Data, LauncherUpdater), sets the data folder so that RootPath is the
// launcher folder it is given, calls the engine messages frame by frame until the launcher asks for
// a scene or a quit, and prints what happened.
// Usage: LauncherHost <launcherFolder> <serverUrl> [--executable NAME] [--scene N] [--launch-anyway-on-error]
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Launcher.Core;
using Launcher.Launcher.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LauncherHost
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: LauncherHost <launcherFolder> <serverUrl> [--executable NAME] [--scene N] [--launch-anyway-on-error]");
            return 2;
        }
        int scene = Array.IndexOf(args, "--scene") > 0 ? int.Parse(args[Array.IndexOf(args, "--scene") + 1]) : 1;
        string executable = Array.IndexOf(args, "--executable") > 0 ? args[Array.IndexOf(args, "--executable") + 1] : "Launcher";
        Data data = Run(args[0], args[1], executable, scene, Array.IndexOf(args, "--launch-anyway-on-error") > 0, TimeSpan.FromMinutes(5));

        Console.WriteLine("scene loaded:   " + (SceneManager.LoadedScene >= 0 ? SceneManager.LoadedScene.ToString() : "none"));
        Console.WriteLine("quit asked:     " + Application.QuitRequested);
        Console.WriteLine("progress:       " + data.ProgressPercentage.text + " (" + data.ProgressBar.fillAmount + ")");
        Console.WriteLine("download speed: " + data.DownloadSpeed.text);
        Console.WriteLine("log:\n" + data.LogText.text);
        return 0;
    }

    // Plays the scene until it asks for a scene or a quit, or until the time is up.
    public static Data Run(string launcherFolder, string serverUrl, string executable, int scene, bool launchAnywayOnError, TimeSpan timeout)
    {
        Application.dataPath = Path.Combine(Path.GetFullPath(launcherFolder), "Launcher", "Launcher_Data");
        Application.QuitRequested = false;
        SceneManager.LoadedScene = -1;

        var dispatcher = new Dispatcher();
        var data = new Data
        {
            Dispatcher = dispatcher,
            ProgressBar = new Image(),
            ProgressPercentage = new TextMeshProUGUI(),
            DownloadSpeed = new TextMeshProUGUI(),
            LogText = new TextMeshProUGUI(),
            LauncherExecutableName = executable,
            RemoteUrl = serverUrl,
            LaunchAnywayOnError = launchAnywayOnError
        };
        var launcher = new LauncherUpdater { Data = data, SceneToLoad = scene };
        object[] sceneObjects = { dispatcher, data, launcher };

        Send(sceneObjects, "Awake");
        Send(sceneObjects, "Start");
        // A failure that loads no scene shows its message and leaves the scene as it is: the host
        // plays one more second after it, then stops.
        string failed = new LocalizedMessages().UpdateProcessFailed;
        var clock = Stopwatch.StartNew();
        TimeSpan stopAt = timeout;
        while (SceneManager.LoadedScene < 0 && !Application.QuitRequested && clock.Elapsed < stopAt)
        {
            Send(sceneObjects, "Update");
            if (stopAt == timeout && (data.LogText.text ?? "").Contains(failed))
            {
                stopAt = clock.Elapsed + TimeSpan.FromSeconds(1);
            }
            Thread.Sleep(16);
        }
        Send(sceneObjects, "OnDisable");
        return data;
    }

    private static void Send(object[] sceneObjects, string message)
    {
        foreach (object sceneObject in sceneObjects)
        {
            sceneObject.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(sceneObject, null);
        }
    }
}
