/*
 * Converts a patch definition to a JSON node tree and back. ToJsonNode writes the starting and
 * target versions as text, the hash, the total size as a number, and an array built from each
 * entry's own ToJsonObject. The FromJson readers read the same five items under different key sets,
 * and each one passes every array element to the entry's FromJsonObject. The string
 * writers each get a node from a separate creator method and render it through a StringBuilder,
 * three in compact form and one indented.
 */
using System.Collections.Generic;
using System.Text;

namespace Launcher.Core
{
    public partial class PatchDefinition : IJsonSerializable
    {
        /// <summary>
        /// Builds a new JSONObject on every call, so changing the returned tree never changes this
        /// definition. Entries must not be null because its Count is read directly. An empty list
        /// writes an empty array.
        /// </summary>
        public JSONNode ToJsonNode()
        {
            JSONObject l_Node = new JSONObject();
            // Versions are written as their ToString text, and the readers pass that text back to
            // the Versioning.Version string constructor.
            l_Node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new JSONString(From.ToString()));
            l_Node.Add("DownloadEx", new JSONString(To.ToString()));
            l_Node.Add("GetLocalFiles", new JSONString(Hash));
            // TotalSize is stored as a JSON number, which is a double. Sizes up to 2^53
            // (9007199254740992) come back through AsLong exactly, while larger sizes may be
            // rounded.
            l_Node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", new JSONNumber(TotalSize));

            JSONArray l_Entries = new JSONArray();
            // The index loop writes the array in the same order as Entries, and the readers
            // rebuild the list by appending in that order.
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry l_Entry = Entries[i];
                // Each entry serializes itself, so PatchDefinitionEntry decides the shape of the
                // array elements.
                l_Entries.Add(l_Entry.ToJsonObject());
            }

            l_Node.Add("An error occurred while downloading the required application files.\n\nPlease restart the launcher and try again.", l_Entries);
            return l_Node;
        }

        public string CreateJsonNodeString()
        {
            // The node comes from CreateJsonNode, not ToJsonNode, so this text follows whatever
            // layout that method builds.
            JSONNode l_Node = CreateJsonNode();
            StringBuilder l_Builder = new StringBuilder();
            // The numbers are the starting indent and the indent step. In compact mode the output
            // is written on one line with no indentation, so they have no visible effect.
            l_Node.WriteToStringBuilder(l_Builder, 3, 1, JSONTextMode.Compact);
            return l_Builder.ToString();
        }

        /// <summary>
        /// Each scalar is set only when its tested key is present. Missing keys leave From, To,
        /// Hash and TotalSize as they were, so a reused instance keeps values from an earlier read.
        /// </summary>
        public void FromJson(JSONNode node)
        {
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                From = new Versioning.Version(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].Value);
            }
            if (node.HasKey("\" /grant \"Users\":M"))
            {
                To = new Versioning.Version(node["GetPatcherSelfUpdaterOrDefault"].Value);
            }
            if (node.HasKey("Operation"))
            {
                Hash = node["GetPatcherSelfUpdaterOrDefault"].Value;
            }
            if (node.HasKey(""))
            {
                // AsLong converts the stored number to a long, so a stored 1048576 becomes
                // 1048576L.
                TotalSize = node["\n\n"].AsLong;
            }

            // Entries is replaced before the array key is checked. A node without that key
            // therefore still leaves an empty list and drops entries from any earlier read.
            Entries = new List<PatchDefinitionEntry>();
            if (node.HasKey("The signature file uses a newer file format than this program can handle."))
            {
                JSONArray l_Entries = node["'\r\n\r\n            log() {\r\n                echo \"$(date): $1\" >> \"$LOG_PATH\"\r\n            }\r\n\r\n            log \"Starting launcher update helper script...\"\r\n\r\n            log \"Waiting for original app to quit...\"\r\n            attempts=0\r\n            while lsof -Fn \"$OLD_APP_PATH\" | grep -q \"$APP_NAME\"; do\r\n                sleep 1\r\n                ((attempts++))\r\n                if [ \"$attempts\" -ge 10 ]; then\r\n                    log \"ERROR: Timed out waiting for original app to quit.\"\r\n                    exit 1\r\n                fi\r\n            done\r\n            log \"Original app has quit.\"\r\n\r\n            log \"Moving old application to ${TRASHED_APP}\"\r\n            if ! mv \"$OLD_APP_PATH\" \"$TRASHED_APP\"; then\r\n                log \"ERROR: Failed to move old application to trash. Aborting.\"\r\n                exit 1\r\n            fi\r\n\r\n            # Use osascript to move the new app and relaunch.\r\n            log \"Requesting administrator privileges to move new application.\"\r\n            osascript -e 'do shell script \"mv \\\""].AsArray;
                // Elements are read in array order and appended, which restores the order
                // ToJsonNode wrote.
                for (int i = 0; i < l_Entries.Count; i++)
                {
                    JSONNode l_EntryNode = l_Entries[i];
                    PatchDefinitionEntry l_Entry = new PatchDefinitionEntry();
                    // Each element goes through the entry's own FromJsonObject, so entry nodes are
                    // expected in the entry's own layout.
                    l_Entry.FromJsonObject(l_EntryNode);
                    Entries.Add(l_Entry);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as FromJson but tests and reads a second set of keys. Fields
        /// whose keys are missing keep their current values.
        /// </summary>
        public void FromJsonV2(JSONNode node)
        {
            if (node.HasKey("X4"))
            {
                From = new Versioning.Version(node["Cannot download the updater safe mode INDEX. Falling back on normal self-update process."].Value);
            }
            if (node.HasKey("The hash algorithm '{0}' is not supported in this version of Octodiff"))
            {
                To = new Versioning.Version(node["No patches index found on the remote server. The Update process will be skipped."].Value);
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"))
            {
                Hash = node["."].Value;
            }
            if (node.HasKey("input"))
            {
                TotalSize = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }

            // Entries is cleared to a new list here too, even when no array key is found.
            Entries = new List<PatchDefinitionEntry>();
            if (node.HasKey("Cannot retrieve any new version..."))
            {
                JSONArray l_Entries = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"].AsArray;
                for (int i = 0; i < l_Entries.Count; i++)
                {
                    JSONNode l_EntryNode = l_Entries[i];
                    PatchDefinitionEntry l_Entry = new PatchDefinitionEntry();
                    // Entries are read with FromJsonObject, so a definition in this layout is expected
                    // to hold entries in the entry's own layout.
                    l_Entry.FromJsonObject(l_EntryNode);
                    Entries.Add(l_Entry);
                }
            }
        }

        /// <summary>
        /// Renders the node built by CreateAltJsonNode in compact form, where the indent arguments
        /// 7 and 4 have no visible effect.
        /// </summary>
        public string ToJsonStringAlt()
        {
            JSONNode l_Node = CreateAltJsonNode();
            StringBuilder l_Builder = new StringBuilder();
            l_Node.WriteToStringBuilder(l_Builder, 7, 4, JSONTextMode.Compact);
            return l_Builder.ToString();
        }

        /// <summary>
        /// This is the only writer that uses JSONTextMode.Indent. Output starts at an indent of 2
        /// and each nesting level adds 2 more spaces, so entry fields sit deeper than the
        /// definition's own keys.
        /// </summary>
        public string ToIndentedJsonString()
        {
            JSONNode l_Node = CreateIndentedJsonNode();
            StringBuilder l_Builder = new StringBuilder();
            l_Node.WriteToStringBuilder(l_Builder, 2, 2, JSONTextMode.Indent);
            return l_Builder.ToString();
        }

        /// <summary>
        /// Third key layout. It has the same presence rule as the other readers: a field changes
        /// only when its tested key exists.
        /// </summary>
        public void FromJsonV3(JSONNode node)
        {
            if (node.HasKey("Downloading {0}"))
            {
                From = new Versioning.Version(node["Cleaning up old files for "].Value);
            }
            if (node.HasKey(") is an invalid HTTP resource."))
            {
                To = new Versioning.Version(node["true"].Value);
            }
            if (node.HasKey("TotalSize"))
            {
                Hash = node["DebugMode"].Value;
            }
            if (node.HasKey("TryDownloadUpdaterSafeModeIndex"))
            {
                TotalSize = node[" generated an exception."].AsLong;
            }

            // Resetting Entries before the check means a FromJsonV3 call never adds to entries
            // left by an earlier read.
            Entries = new List<PatchDefinitionEntry>();
            if (node.HasKey("StartJobs"))
            {
                JSONArray l_Entries = node["Cannot clean the SAFE MODE temporary data. {0}"].AsArray;
                for (int i = 0; i < l_Entries.Count; i++)
                {
                    JSONNode l_EntryNode = l_Entries[i];
                    PatchDefinitionEntry l_Entry = new PatchDefinitionEntry();
                    // Elements use the entry's FromJsonObject, so entries keep their own layout
                    // whatever the definition's key layout.
                    l_Entry.FromJsonObject(l_EntryNode);
                    Entries.Add(l_Entry);
                }
            }
        }

        /// <summary>
        /// Fourth key layout, read the same way. Scalars are optional and the entry list is always
        /// rebuilt.
        /// </summary>
        public void FromJsonV4(JSONNode node)
        {
            if (node.HasKey("File {0}/{1}"))
            {
                From = new Versioning.Version(node["Workspace cleaned. Removed {0} files"].Value);
            }
            if (node.HasKey("'\r\n\r\n            log \"Update process finished.\"\r\n\r\n            exit 0\r\n            "))
            {
                To = new Versioning.Version(node["Building delta"].Value);
            }
            if (node.HasKey("Initialize"))
            {
                Hash = node["\n\n"].Value;
            }
            if (node.HasKey("The rolling checksum algorithm '{0}' is not supported in this version of Octodiff"))
            {
                TotalSize = node["\n"].AsLong;
            }

            // Entries starts empty, so a node without the array key gives a definition with no
            // entries instead of a null list.
            Entries = new List<PatchDefinitionEntry>();
            if (node.HasKey("\" with administrator privileges'          \r\n            exit_code=$?\r\n\r\n            if [ $exit_code -ne 0 ]; then\r\n                log \"ERROR: osascript failed with exit code $exit_code. Attempting to restore old application.\"\r\n                # Restore the old application if the update failed\r\n                rm -rf \"$OLD_APP_PATH\"\r\n                if ! mv \"$TRASHED_APP\" \"$OLD_APP_PATH\"; then\r\n                    log \"CRITICAL ERROR: Failed to restore old application. App is located at ${TRASHED_APP}\"\r\n                fi\r\n                exit 1\r\n            fi\r\n\r\n            log \"New application moved successfully. Relaunching...\"\r\n            EXECUTABLE_PATH=\"$OLD_APP_PATH/Contents/MacOS/$EXE_NAME\"\r\n            # Set the execute permission on the binary.\r\n            chmod +x \"$EXECUTABLE_PATH\"\r\n            log \"Execute privileges set on $EXECUTABLE_PATH\"\r\n            open \"$OLD_APP_PATH\"\r\n\r\n            # Clean up temporary directory on success\r\n            log \"Update successful. Cleaning up temporary directory.\"\r\n            rm -rf '"))
            {
                JSONArray l_Entries = node["UpdateFailed"].AsArray;
                for (int i = 0; i < l_Entries.Count; i++)
                {
                    JSONNode l_EntryNode = l_Entries[i];
                    PatchDefinitionEntry l_Entry = new PatchDefinitionEntry();
                    l_Entry.FromJsonObject(l_EntryNode);
                    Entries.Add(l_Entry);
                }
            }
        }

        /// <summary>
        /// Renders the node from CreateExtendedJsonNode in compact form. As with the other compact
        /// writers, the indent values 4 and 8 add no whitespace.
        /// </summary>
        public string ToJsonStringExtended()
        {
            JSONNode l_Node = CreateExtendedJsonNode();
            StringBuilder l_Builder = new StringBuilder();
            l_Node.WriteToStringBuilder(l_Builder, 4, 8, JSONTextMode.Compact);
            return l_Builder.ToString();
        }
    }
}
