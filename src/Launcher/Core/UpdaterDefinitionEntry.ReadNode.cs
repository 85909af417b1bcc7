/*
 * Reads an update record from SimpleJSON nodes under several key sets and renders it back as
 * indented or compact JSON text. Each ReadNode method tests a guard key before every assignment
 * and fills Operation, RelativePath, Attributes, LastWriting, Size and Hash in that order. Absent
 * keys therefore leave old values in place, and a failed date parse stops the rest. GetJsonNode
 * and ToJsonDocument build a new JSONObject from the current values. The To…String methods pass
 * one builder's node through a StringBuilder with a chosen start indent and step.
 */
using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    /// <summary>
    /// An entry in the Updater Definition file.
    /// </summary>
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        #region Public Methods

        /// <summary>
        /// Properties are replaced only where their guard key exists. Nothing is cleared
        /// beforehand, so when the node is partial a reused instance ends up mixing old and new
        /// values.
        /// </summary>
        public void ReadNode6(JSONNode node)
        {
            if (node.HasKey("100%"))
            {
                // The cast takes whatever number AsLong returns, including one that matches no
                // named PatchOperation member.
                Operation = (PatchOperation)node["debug_report_pregame.txt"].AsLong;
            }
            if (node.HasKey("] process INCOMPLETE: restart is needed! <==="))
            {
                RelativePath = node[""].Value;
            }
            if (node.HasKey("\" with administrator privileges'          \r\n            exit_code=$?\r\n\r\n            if [ $exit_code -ne 0 ]; then\r\n                log \"ERROR: osascript failed with exit code $exit_code. Attempting to restore old application.\"\r\n                # Restore the old application if the update failed\r\n                rm -rf \"$OLD_APP_PATH\"\r\n                if ! mv \"$TRASHED_APP\" \"$OLD_APP_PATH\"; then\r\n                    log \"CRITICAL ERROR: Failed to restore old application. App is located at ${TRASHED_APP}\"\r\n                fi\r\n                exit 1\r\n            fi\r\n\r\n            log \"New application moved successfully. Relaunching...\"\r\n            EXECUTABLE_PATH=\"$OLD_APP_PATH/Contents/MacOS/$EXE_NAME\"\r\n            # Set the execute permission on the binary.\r\n            chmod +x \"$EXECUTABLE_PATH\"\r\n            log \"Execute privileges set on $EXECUTABLE_PATH\"\r\n            open \"$OLD_APP_PATH\"\r\n\r\n            # Clean up temporary directory on success\r\n            log \"Update successful. Cleaning up temporary directory.\"\r\n            rm -rf '"))
            {
                // Flags are restored as one combined value, so 3 gives ReadOnly and Hidden
                // together.
                Attributes = (FileAttributes)node["D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].AsLong;
            }
            if (node.HasKey("\\f"))
            {
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read, which skips the Size and Hash steps.
                LastWriting = DateTime.Parse(node[""].Value);
            }
            if (node.HasKey("DecompressSafeModeArchive"))
            {
                Size = node["] process COMPLETED! <==="].AsLong;
            }
            if (node.HasKey("Retrieved current version: {0}"))
            {
                Hash = node["Verified {0} files. All good."].Value;
            }
        }

        /// <summary>
        /// Renders the CreateJsonNode result indented, with member lines at 4 + 4 = 8 spaces and
        /// the closing brace at 4.
        /// </summary>
        public string ToJsonStringIndented()
        {
            JSONNode node = CreateJsonNode();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 4, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Returns a new object on each call, with enums as integers and the time as
        /// custom-formatted text. ToFormattedStringIndented renders this node.
        /// </summary>
        public JSONNode GetJsonNode()
        {
            JSONObject json = new JSONObject();
            json.Add("Downloading new launcher application...", new JSONNumber((int)Operation));
            json.Add("[REDACTED]", new JSONString(RelativePath));
            json.Add("Version", new JSONNumber((int)Attributes));
            // Reading this time back through DateTime.Parse works only if the formatted text is
            // something Parse accepts.
            json.Add("LastWriting", new JSONString(LastWriting.ToString("The response from {0} has an unexpected size. Expected: {1} - Actual: {2}")));
            // JSONNumber holds Size as a double, so lengths beyond 2^53 can lose their lowest
            // digits.
            json.Add(" - Type: ", new JSONNumber(Size));
            json.Add("]", new JSONString(Hash));
            return json;
        }

        /// <summary>
        /// Writes the same values under another key set. Each call returns an independent object,
        /// so edits to it do not touch the record.
        /// </summary>
        public JSONNode ToJsonDocument()
        {
            JSONObject json = new JSONObject();
            json.Add("D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONNumber((int)Operation));
            json.Add("\n\nError Message\n", new JSONString(RelativePath));
            json.Add("Update process started.", new JSONNumber((int)Attributes));
            json.Add("] process FAILED! <=== - ", new JSONString(LastWriting.ToString("D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs")));
            json.Add("LastWriting", new JSONNumber(Size));
            json.Add("==============================================================\n\n", new JSONString(Hash));
            return json;
        }

        /// <summary>
        /// Renders GetJsonNode indented, so members land at 6 + 3 = 9 spaces and the closing brace
        /// at 6.
        /// </summary>
        public string ToFormattedStringIndented()
        {
            JSONNode node = GetJsonNode();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Same test-then-assign rule as ReadNode6 under another key set. A property is left alone
        /// whenever its guard key is missing.
        /// </summary>
        public void ReadNode9(JSONNode node)
        {
            if (node.HasKey("CheckForRemoteServiceAvailability"))
            {
                Operation = (PatchOperation)node[""].AsLong;
            }
            if (node.HasKey("Chunk size cannot be exceed {0}"))
            {
                RelativePath = node["macOS Updater: Downloaded .app bundle zip hash mismatch. Expected: "].Value;
            }
            if (node.HasKey("The application files cannot be downloaded because the installation path is too long.\n\nPlease reinstall the application to a shorter path."))
            {
                Attributes = (FileAttributes)node[", "].AsLong;
            }
            if (node.HasKey("GetLogsFilePath() => "))
            {
                // An unreadable date throws FormatException here, so Size and Hash keep their old
                // values.
                LastWriting = DateTime.Parse(node["RootPath => "].Value);
            }
            if (node.HasKey("virtual"))
            {
                Size = node["Device: "].AsLong;
            }
            if (node.HasKey("ERR"))
            {
                Hash = node["."].Value;
            }
        }

        /// <summary>
        /// Another key set with the same order of steps. A throw in one step leaves all later
        /// properties untouched.
        /// </summary>
        public void ReadNode12(JSONNode node)
        {
            if (node.HasKey("macOS Updater: Failed to download .app bundle zip from "))
            {
                Operation = (PatchOperation)node["\\f"].AsLong;
            }
            if (node.HasKey("Current version file cannot be read. Error: "))
            {
                RelativePath = node["StartGame"].Value;
            }
            if (node.HasKey("The signature file appears to be corrupt; at least one chunk has data missing."))
            {
                Attributes = (FileAttributes)node["Entries"].AsLong;
            }
            if (node.HasKey("File {0}/{1}"))
            {
                LastWriting = DateTime.Parse(node["D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].Value);
            }
            if (node.HasKey("Context is set to dirty: updater restart required. The files "))
            {
                Size = node["DebugMode"].AsLong;
            }
            if (node.HasKey("No updater definition found. The Launcher cannot be validated or updated."))
            {
                Hash = node["The read operation from the resource {0} has an unexpected size. Expected: {1} - Actual: {2}"].Value;
            }
        }

        /// <summary>
        /// Two steps here test the same guard key, so RelativePath and Attributes are both assigned
        /// whenever that key is present and neither is assigned when it is absent.
        /// </summary>
        public void ReadNode13(JSONNode node)
        {
            if (node.HasKey("] process STARTED! <==="))
            {
                Operation = (PatchOperation)node["D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"].AsLong;
            }
            if (node.HasKey("Operation"))
            {
                RelativePath = node["GetBuildsIndex"].Value;
            }
            if (node.HasKey("Operation"))
            {
                Attributes = (FileAttributes)node["Updated file: {0}"].AsLong;
            }
            if (node.HasKey("OnStartLate"))
            {
                // A date text Parse cannot read throws at this step and skips the Size and Hash
                // assignments.
                LastWriting = DateTime.Parse(node["SHA1"].Value);
            }
            if (node.HasKey("\nRemote URL => "))
            {
                Size = node["Chunk size cannot be exceed {0}"].AsLong;
            }
            if (node.HasKey("HandleBundleUpdate"))
            {
                Hash = node[""].Value;
            }
        }

        /// <summary>
        /// Same guarded pattern. Each property keeps its value unless its guard key is found in the
        /// node.
        /// </summary>
        public void ReadNode15(JSONNode node)
        {
            if (node.HasKey("D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs"))
            {
                Operation = (PatchOperation)node["virtual"].AsLong;
            }
            if (node.HasKey("Hash"))
            {
                RelativePath = node["\nRemote URL => "].Value;
            }
            if (node.HasKey("\nGetGamePath() => "))
            {
                Attributes = (FileAttributes)node["chmod"].AsLong;
            }
            if (node.HasKey("file:///"))
            {
                LastWriting = DateTime.Parse(node["StartCheckingForLauncherUpdates"].Value);
            }
            if (node.HasKey("launcher_restart.bat"))
            {
                Size = node["D:\\UnityProjects\\Git\\SampleGame\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }
            if (node.HasKey("The URL "))
            {
                Hash = node[""].Value;
            }
        }

        /// <summary>
        /// Compact mode ignores both indent numbers, so the BuildJsonNode text comes out with no
        /// line breaks or padding.
        /// </summary>
        public string ToCompactStringFromBuild()
        {
            JSONNode node = BuildJsonNode();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 8, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Renders the node from ToJson indented, with member lines at 4 + 3 = 7 spaces and the
        /// closing brace at 4.
        /// </summary>
        public string ToJsonTextIndented()
        {
            JSONNode node = ToJson();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        #endregion
    }
}
