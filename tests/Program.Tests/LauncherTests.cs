/*
 * Runs the launcher's update flow end to end against a real patch server. Each test instance
 * builds a temporary install folder (root) and a served folder, then starts the patch server on a
 * free loopback port with served as its content root. A test writes JSON definitions and files
 * under served, calls LauncherHost.Run on root, and then checks the scene that loaded, whether a
 * quit was requested, the files on disk, and the log and progress texts. A restart is detected
 * through the script stored as each executable, which leaves a started.txt marker that
 * AssertRestarted waits for.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using CalviTor.Patch.Core.Utilities;
using Launcher.Core;
using Launcher.Launcher.Scripts;
using Microsoft.AspNetCore.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    // The launcher's self-update scene, played by the example host against the patch-server stand-in.
    public class LauncherTests : IDisposable
    {
        /// <summary>
        /// Stored as every executable the launcher might start; when run, it writes its own path
        /// ($0) into a started.txt in its own folder, which is what AssertRestarted reads.
        /// </summary>
        private const string Script = "#!/bin/sh\necho \"$0\" > \"$(dirname \"$0\")/started.txt\"\n";
        /// <summary>
        /// Parent of both root and served, so deleting it in Dispose removes everything a test
        /// wrote.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory("launcher-tests-").FullName;
        private readonly string root;
        private readonly string served;
        private readonly string url;
        private readonly WebApplication server;
        /// <summary>
        /// Used by Serve to turn definition models into the JSON text the server returns.
        /// </summary>
        private readonly ISerializer serializer = new JsonObjectSerializer();

        public LauncherTests()
        {
            // The local install holds the launcher script, a.dll, old.dll, b.txt, and a Game
            // folder at version 1.0.0 whose game.bin the build test compares against.
            root = Directory.CreateDirectory(Path.Combine(dir, "root")).FullName;
            served = Directory.CreateDirectory(Path.Combine(dir, "served")).FullName;
            Write(root, "Launcher", Script);
            Write(root, "a.dll", "old a");
            Write(root, "old.dll", "old");
            Write(root, "b.txt", "b");
            Write(root, "Game/version", "1.0.0");
            Write(root, "Game/game.bin", "game data");
            // Binding to port 0 makes the OS pick a free port; the listener is stopped at once so
            // the patch server can bind the same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            server = PatchServer.Server.Start(new[] { "--port", port, "--root", served });
            url = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            // Waits for the server to stop before the temporary tree is removed recursively.
            server.StopAsync().Wait();
            Directory.Delete(dir, true);
        }

        private static void Write(string folder, string relativePath, string text)
        {
            // Creates missing parent folders first, so nested paths such as
            // "updater/files/sub/c.dll" can be written directly.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, relativePath)));
            File.WriteAllText(Path.Combine(folder, relativePath), text);
        }

        /// <summary>
        /// Files under served are what the patch server hands out at the same relative path.
        /// </summary>
        private void Serve(string relativePath, IJsonSerializable model) => Write(served, relativePath, serializer.Serialize(model));

        // Serves the launcher's definition: the given entries, and the local files as they are.
        private void ServeUpdaterDefinition(params UpdaterDefinitionEntry[] changes)
        {
            // Explicit changes win. Each of Launcher, a.dll and b.txt that has no entry gets an
            // Updated entry built from root, so it matches the local file. For example, passing
            // only a Deleted gone.dll entry yields four entries, three of which match local files
            // exactly.
            var entries = new List<UpdaterDefinitionEntry>(changes);
            foreach (string name in new[] { "Launcher", "a.dll", "b.txt" })
            {
                if (!entries.Exists(e => e.RelativePath == name))
                {
                    entries.Add(Entry(PatchOperation.Updated, name, root));
                }
            }
            Serve("updater/index.json", new UpdaterDefinition { Version = "1.0.1", Entries = entries.ToArray() });
        }

        /// <summary>
        /// Size and hash are taken from folder/relativePath when that file exists; for a missing
        /// file they are 0 and null. Tests choose folder so that hashes match either the served
        /// copy or the local copy.
        /// </summary>
        private static UpdaterDefinitionEntry Entry(PatchOperation operation, string relativePath, string folder, FileAttributes attributes = FileAttributes.Normal)
        {
            string path = Path.Combine(folder, relativePath);
            return new UpdaterDefinitionEntry { Operation = operation, RelativePath = relativePath, Attributes = attributes,
                Size = File.Exists(path) ? new FileInfo(path).Length : 0, Hash = File.Exists(path) ? FilesManager.GetFileHash(path) : null };
        }

        /// <summary>
        /// Uses root as the install, "Launcher" as the executable name and a 60-second limit; the 3
        /// passed here is the value later tests compare with SceneManager.LoadedScene.
        /// </summary>
        private Data Play(bool launchAnywayOnError = false, string serverUrl = null) =>
            LauncherHost.Run(root, serverUrl ?? url, "Launcher", 3, launchAnywayOnError, TimeSpan.FromSeconds(60));

        private void AssertRestarted(string startedProgram)
        {
            // A restart means a quit was requested and no scene was loaded (-1).
            Assert.True(Application.QuitRequested);
            Assert.Equal(-1, SceneManager.LoadedScene);
            string marker = Path.Combine(Path.GetDirectoryName(Path.Combine(root, startedProgram)), "started.txt");
            // Polls up to 100 times at 50 ms (about 5 s) because the started script writes its
            // marker on its own schedule; the recorded path must end with startedProgram, for
            // example "SafeMode/run.sh".
            for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(50);
            Assert.EndsWith(startedProgram, File.ReadAllText(marker).Trim());
        }

        [Fact]
        public void LocalFilesMatchingTheDefinitionLoadTheNextScene()
        {
            // gone.dll is absent locally and every other entry matches root, so nothing changes:
            // no quit, and the progress text is never set.
            ServeUpdaterDefinition(Entry(PatchOperation.Deleted, "gone.dll", root));
            Data data = Play();
            Assert.Equal(3, SceneManager.LoadedScene);
            Assert.False(Application.QuitRequested);
            Assert.Null(data.ProgressPercentage.text);
        }

        [Fact]
        public void ChangedNewDeletedAndAttributeEntriesAreAppliedAndTheLauncherRestarts()
        {
            // The served a.dll differs in content and length from the local "old a", so its hash
            // differs and it must be downloaded.
            Write(served, "updater/files/a.dll", "new a, longer");
            Write(served, "updater/files/sub/c.dll", "c");
            // a.dll and sub/c.dll are hashed from the served copies so they match what the server
            // sends; old.dll is deleted, and b.txt only changes to ReadOnly.
            ServeUpdaterDefinition(Entry(PatchOperation.Updated, "a.dll", Path.Combine(served, "updater/files")),
                Entry(PatchOperation.Added, "sub/c.dll", Path.Combine(served, "updater/files")),
                Entry(PatchOperation.Deleted, "old.dll", root), Entry(PatchOperation.ChangedAttributes, "b.txt", root, FileAttributes.ReadOnly));

            Data data = Play();
            AssertRestarted("Launcher");
            Assert.Equal("new a, longer", File.ReadAllText(Path.Combine(root, "a.dll")));
            Assert.Equal("c", File.ReadAllText(Path.Combine(root, "sub/c.dll")));
            Assert.False(File.Exists(Path.Combine(root, "old.dll")));
            Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(Path.Combine(root, "b.txt")));
            // The restart message is logged and progress ends at 100%.
            Assert.Contains(new LocalizedMessages().UpdateRestartNeeded, data.LogText.text);
            Assert.Equal("100%", data.ProgressPercentage.text);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SafeModeExtractsItsArchiveAndRunsItsExecutableOrFallsBackOnTheNormalUpdate(bool definitionServed)
        {
            // This override switches on PatcherUpdaterSafeMode before the launcher reads its
            // settings.
            Write(root, "settings_override.json", "{\"PatcherUpdaterSafeMode\":true}");
            Write(served, "updater/files/a.dll", "new a");
            ServeUpdaterDefinition(Entry(PatchOperation.Updated, "a.dll", Path.Combine(served, "updater/files")));
            // With the safe-mode definition served, the launcher extracts safemode.zip and runs
            // SafeMode/run.sh instead of patching, so a.dll stays "old a". Without it, the normal
            // update applies "new a" and restarts the Launcher.
            if (definitionServed)
            {
                Write(dir, "archive/SafeMode/run.sh", Script);
                Directory.CreateDirectory(Path.Combine(served, "updater/files"));
                // Zipping the archive folder stores the entry as SafeMode/run.sh, the path that
                // ExecutableToRun names.
                ZipFile.CreateFromDirectory(Path.Combine(dir, "archive"), Path.Combine(served, "updater/files/safemode.zip"));
                Serve("updater/index_safemode.json", new UpdaterSafeModeDefinition { ExecutableToRun = "SafeMode/run.sh", ArchiveName = "safemode.zip" });
            }

            Play();
            AssertRestarted(definitionServed ? "SafeMode/run.sh" : "Launcher");
            Assert.Equal(definitionServed ? "old a" : "new a", File.ReadAllText(Path.Combine(root, "a.dll")));
            // In both cases, the archive is not left in root.
            Assert.False(File.Exists(Path.Combine(root, "safemode.zip")));
        }

        /// <summary>
        /// The cases are as follows. A different game.bin on the server means a repair is needed
        /// and the launcher restarts. A patch from the local 1.0.0 means an update is pending and
        /// the launcher restarts. With equal data and a patch only from 0.9.0, nothing is pending
        /// and the scene loads.
        /// </summary>
        [Theory]
        [InlineData("game data changed", false, true)]
        [InlineData("game data", true, true)]
        [InlineData("game data", false, false)]
        public void ACleanUpdateRestartsForAPendingRepairOrUpdateElseLoadsTheScene(string servedGameData, bool patchFromLocalVersion, bool restart)
        {
            ServeUpdaterDefinition(Entry(PatchOperation.ChangedAttributes, "b.txt", root, FileAttributes.ReadOnly));
            // 1.0.0 matches Game/version, so the launcher checks the local game against that
            // build's definition.
            Write(served, "builds/index.json", "{\"AvailableBuilds\":[\"0.9.0\",\"1.0.0\"]}");
            Write(dir, "build/game.bin", servedGameData);
            // The build hash comes from servedGameData, so it equals the local game.bin hash only
            // when the text is "game data".
            Serve("builds/1.0.0/definition.json", new BuildDefinition { Entries = new[] { new BuildDefinitionEntry { RelativePath = "game.bin",
                Size = new FileInfo(Path.Combine(dir, "build/game.bin")).Length, Hash = FilesManager.GetFileHash(Path.Combine(dir, "build/game.bin")) } } });
            // The patch index is written with its own Serialize call rather than through Serve.
            Write(served, "patches/index.json", new PatchIndex { Patches = new List<PatchIndexEntry> { new PatchIndexEntry {
                From = new Launcher.Core.Versioning.Version(patchFromLocalVersion ? "1.0.0" : "0.9.0"), To = new Launcher.Core.Versioning.Version("1.1.0") } } }.Serialize().ToString());

            Data data = Play();
            Assert.Equal("100%", data.ProgressPercentage.text);
            if (restart)
            {
                AssertRestarted("Launcher");
            }
            else
            {
                Assert.Equal(3, SceneManager.LoadedScene);
                Assert.Contains(new LocalizedMessages().UpdateProcessCompleted, data.LogText.text);
            }
        }

        [Fact]
        public void MissingIndexesOnTheServerMeanNoRepairAndNoUpdate()
        {
            // No builds or patches indexes are served; their absence counts as neither a repair
            // nor an update.
            ServeUpdaterDefinition(Entry(PatchOperation.ChangedAttributes, "b.txt", root, FileAttributes.ReadOnly));
            Play();
            Assert.Equal(3, SceneManager.LoadedScene);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AServerDownFailsAndLoadsTheSceneOnlyWhenLaunchAnywayOnError(bool launchAnywayOnError)
        {
            // A port that was free and is now closed has nothing listening, so every request to
            // the server fails.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string closedPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();

            Data data = Play(launchAnywayOnError, "http://127.0.0.1:" + closedPort);
            Assert.Contains(new LocalizedMessages().UpdateProcessFailed, data.LogText.text);
            // In both cases, the failure is logged and no quit is requested; scene 3 loads only
            // when launchAnywayOnError is true, and otherwise no scene loads (-1).
            Assert.Equal(launchAnywayOnError ? 3 : -1, SceneManager.LoadedScene);
            Assert.False(Application.QuitRequested);
        }

        [Fact]
        public void TheSpeedLabelShowsASpeedWhileDownloadingAndOnDisableCancelsTheDownload()
        {
            ServeUpdaterDefinition();
            // Builds the Data and the LauncherUpdater by hand instead of through LauncherHost, so
            // the downloader can be reached while it is still active.
            var data = new Data { Dispatcher = new Dispatcher(), ProgressBar = new Image(), ProgressPercentage = new TextMeshProUGUI(),
                DownloadSpeed = new TextMeshProUGUI(), LogText = new TextMeshProUGUI(), RemoteUrl = url, LauncherExecutableName = "Launcher" };
            var launcher = new LauncherUpdater { Data = data };
            Application.dataPath = Path.Combine(root, "Launcher", "Launcher_Data");
            void Send(object target, string message) => target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(target, null);
            // Calls the non-public engine message Start the way the engine would.
            Send(launcher, "Start");
            // Reads the non-public Context property declared on LauncherBase to get at its
            // downloader.
            var downloader = ((UpdatingContext)typeof(LauncherBase).GetProperty("Context", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(launcher)).Downloader;

            // After 4096 bytes are recorded, Update shows a "<speed>/s on <n> workers" label;
            // after a one-second pause with nothing added, the next Update clears it.
            downloader.DownloadSpeedMeter.AddDownloadedBytes(4096);
            Send(data, "Update");
            Assert.Matches(@"^[0-9.]+/s on \d+ workers$", data.DownloadSpeed.text);
            Thread.Sleep(1000);
            Send(data, "Update");
            Assert.Equal(string.Empty, data.DownloadSpeed.text);

            // Disabling the launcher cancels the downloader.
            Send(launcher, "OnDisable");
            Assert.True(downloader.IsCancelled);
        }
    }
}
