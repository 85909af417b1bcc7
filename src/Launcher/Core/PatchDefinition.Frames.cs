/*
 * Holds the last writers and readers for the patch definition and most of the methods that turn a
 * builder's node into text. Four builders produce a new JSONObject of From, To, Hash, TotalSize
 * and an entries array. Three header setters fill the same fields from a node, overwriting a
 * scalar only when its guard key is present and always rebuilding Entries. Each frame method takes
 * one builder's node and writes it with WriteToStringBuilder in a fixed mode and indentation.
 * ToJson is the only builder here whose keys are the field names themselves.
 */
using System.Text;

namespace Launcher.Core {
    public partial class PatchDefinition : IJsonSerializable {
        /// <summary>
        /// Source for ToDefinitionString and ToIndentedDefinitionString, with the scalars first and
        /// the entries array last.
        /// </summary>
        public JSONNode ToDefinitionJson() {
            JSONObject node = new JSONObject();
            node.Add("", new JSONString(From.ToString()));
            node.Add(".", new JSONString(To.ToString()));
            node.Add("The signature file uses a newer file format than this program can handle.", new JSONString(Hash));
            node.Add("GetPatchesIndex", new JSONNumber(TotalSize));
            JSONArray entries = new JSONArray();
            for (int i = 0; i < Entries.Count; i++) {
                PatchDefinitionEntry entry = Entries[i];
                entries.Add(entry.ToJsonObject());
            }
            node.Add("virtual", entries);
            return node;
        }

        /// <summary>
        /// Compact mode, so 7 and 2 are ignored and the text of GetFrameNode comes out on a single
        /// line, with line breaks inside strings escaped.
        /// </summary>
        public string GetFrame()
        {
            JSONNode node = GetFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 7, 2, JSONTextMode.Compact);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Start 5, step 5: members of GetPatchesFrameNode sit at 10 spaces, entry objects at 15,
        /// and the closing brace at 5.
        /// </summary>
        public string GetPatchesFrame()
        {
            JSONNode node = GetPatchesFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 5, 5, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Each scalar is copied only when its guard key exists. A node with none of those keys
        /// leaves From, To, Hash and TotalSize untouched but still empties Entries.
        /// </summary>
        public void SetUpdaterHeaderAttributes(JSONNode node) {
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs")) {
                From = new Versioning.Version(node["Re-downloading invalid files - attempt {0}"].Value);
            }
            if (node.HasKey("UpdateCompleted")) {
                To = new Versioning.Version(node["%"].Value);
            }
            if (node.HasKey("[{0}] with expected attributes of [{1}]. Found [{2}]")) {
                Hash = node["BravoZo"].Value;
            }
            if (node.HasKey("JSON Parse: Quotation marks seems to be messed up.")) {
                TotalSize = node["Cannot retrieve any new version..."].AsLong;
            }
            // List is fully qualified because this file imports only System.Text.
            Entries = new System.Collections.Generic.List<PatchDefinitionEntry>();
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs")) {
                JSONArray entries = node["Safe Mode file lock found. Deleting it and exiting Safe Mode."].AsArray;
                // Entries are appended in array order; if FromJsonObject throws on an element, the
                // entries added before it stay in place.
                for (int i = 0; i < entries.Count; i++) {
                    JSONNode entryNode = entries[i];
                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Start 6, step 5: members sit at 11 spaces, entry objects at 16, and the closing brace at
        /// 6.
        /// </summary>
        public string GetUpdaterFrame()
        {
            JSONNode node = GetUpdaterFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 6, 5, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// A step of 0 puts every line, nested or not, 4 spaces in, so nesting shows only through
        /// the brackets.
        /// </summary>
        public string GetLauncherFrame()
        {
            JSONNode node = GetLauncherFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 4, 0, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Start 4, step 4: members sit at 8 spaces, entry objects at 12, and the closing brace at
        /// 4.
        /// </summary>
        public string GetBackgroundFrame()
        {
            JSONNode node = GetBackgroundFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 4, 4, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes the same node as GetPatchesFrame, but with start 6 and step 3, so only whitespace
        /// differs: members sit at 9 spaces and entry objects at 12.
        /// </summary>
        public string GetPatcherFrame()
        {
            JSONNode node = GetPatchesFrameNode();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 6, 3, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Read by GetLauncherJsonFrame. Like every builder here, it dereferences From, To and
        /// Entries, which must be set first.
        /// </summary>
        public JSONNode ToLauncherJson() {
            JSONObject node = new JSONObject();
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONString(From.ToString()));
            node.Add("Collected information on {0} local files.", new JSONString(To.ToString()));
            node.Add("\" ", new JSONString(Hash));
            node.Add("u", new JSONNumber(TotalSize));
            JSONArray entries = new JSONArray();
            for (int i = 0; i < Entries.Count; i++) {
                PatchDefinitionEntry entry = Entries[i];
                entries.Add(entry.ToJsonObject());
            }
            node.Add("LastWriting", entries);
            return node;
        }

        /// <summary>
        /// Keys are the field names, so a 1024-byte patch yields a TotalSize member of 1024 next to
        /// From, To, Hash and an Entries array.
        /// </summary>
        public JSONNode ToJson() {
            JSONObject node = new JSONObject();
            node.Add("From", new JSONString(From.ToString()));
            node.Add("To", new JSONString(To.ToString()));
            node.Add("Hash", new JSONString(Hash));
            node.Add("TotalSize", new JSONNumber(TotalSize));
            JSONArray entries = new JSONArray();
            for (int i = 0; i < Entries.Count; i++) {
                PatchDefinitionEntry entry = Entries[i];
                entries.Add(entry.ToJsonObject());
            }
            node.Add("Entries", entries);
            return node;
        }

        /// <summary>
        /// Start 0, step 0: every line begins in column 0, yet members still get their own lines,
        /// unlike Compact output.
        /// </summary>
        public string GetIndexFrame()
        {
            JSONNode node = ToIndexJson();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 0, 0, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same guarded pattern as the other setters; a null node throws at the first HasKey before
        /// anything changes.
        /// </summary>
        public void SetVersionHeaderAttributes(JSONNode node) {
            if (node.HasKey("Patches")) {
                From = new Versioning.Version(node[""].Value);
            }
            if (node.HasKey("DownloadEx")) {
                To = new Versioning.Version(node["UpdateFailed"].Value);
            }
            if (node.HasKey("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}")) {
                Hash = node["Entries"].Value;
            }
            if (node.HasKey("Operation")) {
                TotalSize = node[""].AsLong;
            }
            Entries = new System.Collections.Generic.List<PatchDefinitionEntry>();
            if (node.HasKey("Launcher update started. The update contains {0} operations.")) {
                JSONArray entries = node["===> ["].AsArray;
                for (int i = 0; i < entries.Count; i++) {
                    JSONNode entryNode = entries[i];
                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// If the Version constructor throws for From or To, fields set before it stay changed and
        /// Entries keeps its old list, because the reset comes after the scalars.
        /// </summary>
        public void SetLauncherVersionHeaderAttributes(JSONNode node)
        {
            if (node.HasKey("Initialize")) {
                From = new Versioning.Version(node["Attributes"].Value);
            }
            if (node.HasKey("BravoZo Launcher needs to update itself. Please enter your password to continue.")) {
                To = new Versioning.Version(node[" - "].Value);
            }
            if (node.HasKey("[")) {
                Hash = node["Launcher update completed."].Value;
            }
            if (node.HasKey("Downloading new launcher application...")) {
                TotalSize = node["\nGetRemoteUpdaterIndexUrl() => "].AsLong;
            }
            Entries = new System.Collections.Generic.List<PatchDefinitionEntry>();
            if (node.HasKey("RelativePath")) {
                JSONArray entries = node["HandleBundleUpdate"].AsArray;
                for (int i = 0; i < entries.Count; i++) {
                    JSONNode entryNode = entries[i];
                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Start 6, step 3: members sit at 9 spaces and entry objects at 12.
        /// </summary>
        public string GetLauncherJsonFrame()
        {
            JSONNode node = ToLauncherJson();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 6, 3, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Shared by GetPatchesFrame and GetPatcherFrame, so a change to its keys shows up in both
        /// texts.
        /// </summary>
        public JSONNode GetPatchesFrameNode() {
            JSONObject node = new JSONObject();
            node.Add("pro", new JSONString(From.ToString()));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONString(To.ToString()));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONString(Hash));
            node.Add("The signature file uses a newer file format than this program can handle.", new JSONNumber(TotalSize));
            JSONArray entries = new JSONArray();
            for (int i = 0; i < Entries.Count; i++) {
                PatchDefinitionEntry entry = Entries[i];
                entries.Add(entry.ToJsonObject());
            }
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", entries);
            return node;
        }
    }
}
