/*
 * Fills an update record from SimpleJSON nodes and builds nodes back from it under several key
 * sets. Each LoadFromJson method checks for a guard key before reading each value. It assigns
 * Operation, RelativePath, Attributes, LastWriting, Size and Hash in that order, and leaves
 * untouched any property whose guard is absent. Each BuildNode method starts from an empty
 * JSONObject and adds the current values, with enums as integers and the time as formatted text,
 * so loading and building can be alternated on the same instance.
 */
using System;
using System.IO; // FileAttribute

namespace Launcher.Core
{

    /// <summary>
    /// Helper class for reading UpdaterDefinition JSON objects.
    /// </summary>
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        /// <summary>
        /// Missing keys keep the earlier value, so calling this on a node with only some keys
        /// refreshes only those properties. An exception thrown by one step skips all the steps
        /// after it.
        /// </summary>
        public void LoadFromJsonA(JSONNode node)
        {
            if (node.HasKey("Size"))
            {
                // The long from AsLong is cast straight to the enum, so a number that names no
                // PatchOperation member is accepted without a check.
                Operation = (PatchOperation)node["Size"].AsLong;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs"))
            {
                RelativePath = node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].Value;
            }

            if (node.HasKey("Entries"))
            {
                // A combined flags value such as 3 restores ReadOnly (1) and Hidden (2) together.
                Attributes = (FileAttributes)node["The signature file uses a newer file format than this program can handle."].AsLong;
            }

            if (node.HasKey("No update available. The Launcher is up to date."))
            {
                // Parse reads with the current culture. Text it cannot read throws
                // FormatException, and then Size and Hash are not assigned.
                LastWriting = DateTime.Parse(node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].Value);
            }

            if (node.HasKey("\n\nError Message\n"))
            {
                Size = node["Chunk size cannot be less than {0}"].AsLong;
            }

            if (node.HasKey("HandleBundleUpdate"))
            {
                Hash = node["macOS Updater: UpdaterDefinition does not contain a valid .zip entry."].Value;
            }
        }

        /// <summary>
        /// Creates a new object on each call, so changes made to the returned node do not reach the
        /// record.
        /// </summary>
        public JSONNode BuildNode1()
        {
            JSONObject json = new JSONObject();
            json.Add("Retrieved current version: {0}", new JSONNumber((int)Operation));
            json.Add(" - Family: ", new JSONString(RelativePath));
            json.Add("DownloadEx", new JSONNumber((int)Attributes));
            // The time text follows a custom format string. For a round trip, DateTime.Parse in
            // the load methods has to accept the text that format produces.
            json.Add(" - Type: ", new JSONString(LastWriting.ToString("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs")));
            // Size becomes a double inside JSONNumber, which is exact only up to 2^53.
            json.Add("\nLauncherPath => ", new JSONNumber(Size));
            json.Add("settings.json", new JSONString(Hash));
            return json;
        }

        /// <summary>
        /// Same test-then-assign order as LoadFromJsonA under another key set. Properties whose
        /// guard is missing keep whatever value they held.
        /// </summary>
        public void LoadFromJsonB(JSONNode node)
        {
            if (node.HasKey("[{0}] with expected size of [{1}]. Found [{2}]"))
            {
                Operation = (PatchOperation)node[", "].AsLong;
            }

            if (node.HasKey(".exe"))
            {
                RelativePath = node["Preparing launcher replacement script..."].Value;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\DownloaderHelper.cs"))
            {
                Attributes = (FileAttributes)node[" is not valid."].AsLong;
            }

            if (node.HasKey("\nGetRemoteUpdaterIndexUrl() => "))
            {
                // A date that cannot be parsed throws here, leaving Size and Hash unassigned.
                LastWriting = DateTime.Parse(node["ChunkedDownloader raised an error during the main loop:"].Value);
            }

            if (node.HasKey("Unable to start the Launcher at "))
            {
                Size = node[".DS_Store"].AsLong;
            }

            if (node.HasKey("ArchiveName"))
            {
                Hash = node["'\r\n            TRASHED_APP='"].Value;
            }
        }

        /// <summary>
        /// Builds a fresh object from the current values under its own keys, with Operation and
        /// Attributes added as integers and LastWriting as formatted text.
        /// </summary>
        public JSONNode BuildNode10()
        {
            JSONObject json = new JSONObject();
            json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONNumber((int)Operation));
            json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs", new JSONString(RelativePath));
            json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs", new JSONNumber((int)Attributes));
            json.Add("LastWriting", new JSONString(LastWriting.ToString("Cannot retrieve local version: ")));
            json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONNumber(Size));
            json.Add("] process FAILED! <=== - ", new JSONString(Hash));
            return json;
        }

        /// <summary>
        /// Another key layout. Because each call builds anew, two calls return independent nodes
        /// even when the record has not changed.
        /// </summary>
        public JSONNode BuildNode11()
        {
            JSONObject json = new JSONObject();
            json.Add("Pending update!", new JSONNumber((int)Operation));
            json.Add("/s", new JSONString(RelativePath));
            json.Add("-", new JSONNumber((int)Attributes));
            json.Add("]", new JSONString(LastWriting.ToString("Adding new file: {0}")));
            json.Add("GPU: ", new JSONNumber(Size));
            json.Add("UpdateCompleted", new JSONString(Hash));
            return json;
        }

        /// <summary>
        /// Guarded reader over another key set. A property whose guard key is absent keeps its
        /// current value.
        /// </summary>
        public void LoadFromJsonC(JSONNode node)
        {
            if (node.HasKey("Downloaded {0} files in [{1}s]."))
            {
                Operation = (PatchOperation)node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }

            if (node.HasKey(" - "))
            {
                RelativePath = node["Hash"].Value;
            }

            if (node.HasKey("Network is not available or connectivity is low/weak... Please check your connection."))
            {
                Attributes = (FileAttributes)node["0B/0B"].AsLong;
            }

            if (node.HasKey("===> ["))
            {
                // A date Parse cannot read throws here and stops the method before Size and Hash
                // are assigned.
                LastWriting = DateTime.Parse(node["Patches"].Value);
            }

            if (node.HasKey("Added new file: {0}"))
            {
                Size = node["*"].AsLong;
            }

            if (node.HasKey("\n"))
            {
                Hash = node["Downloading {0}"].Value;
            }
        }

        /// <summary>
        /// Same pattern again. The steps run in property order, so reordering them would change
        /// which properties survive a failed date parse.
        /// </summary>
        public void LoadFromJsonD(JSONNode node)
        {
            if (node.HasKey("\nGetRemoteBuildsIndexUrl() => "))
            {
                Operation = (PatchOperation)node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs"].AsLong;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"))
            {
                RelativePath = node["SetCurrentVersion"].Value;
            }

            if (node.HasKey("Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol."))
            {
                Attributes = (FileAttributes)node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }

            if (node.HasKey("===> ["))
            {
                LastWriting = DateTime.Parse(node["Launcher application downloaded successfully."].Value);
            }

            if (node.HasKey("SoftwareVersion => "))
            {
                Size = node["INF"].AsLong;
            }

            if (node.HasKey("Unable to start the Launcher at "))
            {
                Hash = node["RollbackSafeModeUpdate"].Value;
            }
        }

        /// <summary>
        /// Builds a new JSONObject from the six values under this layout's keys, with enums written
        /// as integers and the time as custom-formatted text.
        /// </summary>
        public JSONNode BuildNode12()
        {
            JSONObject json = new JSONObject();
            json.Add("StartCheckingForLauncherUpdates", new JSONNumber((int)Operation));
            json.Add(".DS_Store", new JSONString(RelativePath));
            json.Add("Collected information on {0} local files.", new JSONNumber((int)Attributes));
            json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONString(LastWriting.ToString("Launcher update SAFE MODE: COMPLETED")));
            json.Add(".Trash", new JSONNumber(Size));
            json.Add("StartGame", new JSONString(Hash));
            return json;
        }
    }
}
