/*
 * Converts a patch description (its From and To versions, Hash, TotalSize and list of
 * PatchDefinitionEntry items) to and from SimpleJSON nodes. Several builder methods each produce a
 * JSONObject with four scalar fields and one array, filled by asking every entry for its own node,
 * under key strings that differ from method to method. The string methods take a node from another
 * member of the class and write it into a StringBuilder, either compact or indented. FromJsonValue
 * fills the same properties from a parsed node and rebuilds Entries on each call. The builders
 * dereference From, To and Entries, so these must be non-null first.
 */
using System.Collections.Generic;
using System.Text;

namespace Launcher.Core
{
    public partial class PatchDefinition
    {
        /// <summary>
        /// Builds an object holding From and To as strings, Hash as a string and TotalSize as a
        /// JSON number, then an array with one node per entry in list order; an empty Entries gives
        /// an empty array, while a null Entries throws.
        /// </summary>
        public JSONNode GetJson()
        {
            JSONObject node = new JSONObject();
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", new JSONString(From.ToString()));
            node.Add("[", new JSONString(To.ToString()));
            node.Add("Sorted {0} files in [{1}s].", new JSONString(Hash));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\DownloaderHelper.cs", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("UpdateRestartNeeded", entriesNode);
            return node;
        }

        /// <summary>
        /// Writes the node from GetJson on one line, because in Compact mode the indent arguments 6
        /// and 6 add no whitespace.
        /// </summary>
        public string GetJsonString()
        {
            JSONNode json = GetJson();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 6, 6, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// This constructor assigns nothing, so every property keeps whatever its declaration gives
        /// it until FromJsonValue or a caller sets it.
        /// </summary>
        public PatchDefinition()
        {
        }

        /// <summary>
        /// Each scalar property is assigned only when its guarding key exists, so a missing key
        /// leaves the earlier value in place instead of clearing it.
        /// </summary>
        public void FromJsonValue(JSONNode node)
        {
            if (node.HasKey("Operation"))
            {
                // The stored text goes straight to the Version constructor, so that constructor's
                // parsing decides which strings are accepted.
                From = new Versioning.Version(node[" have been replaced."].Value);
            }

            if (node.HasKey("UpdateRestartNeeded"))
            {
                To = new Versioning.Version(node["\""].Value);
            }

            if (node.HasKey("Preparing launcher replacement script..."))
            {
                Hash = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].Value;
            }

            if (node.HasKey("Attributes"))
            {
                TotalSize = node[" - Type: "].AsLong;
            }

            // Entries is replaced on every call, even when the entries key is absent, so a node
            // without it yields an empty list and discards any earlier entries.
            Entries = new List<PatchDefinitionEntry>();
            if (node.HasKey("_"))
            {
                JSONArray entriesNode = node["===> ["].AsArray;
                // Each array element becomes a new PatchDefinitionEntry, filled by that entry's
                // own FromJsonObject and appended in array order.
                for (int i = 0; i < entriesNode.Count; i++)
                {
                    JSONNode entryNode = entriesNode[i];
                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Gives the same single-line compact output as GetJsonString but starts from the node
        /// ToJsonValue returns; indent 0 and step 1 have no effect in Compact mode.
        /// </summary>
        public string ToJsonText()
        {
            JSONNode json = ToJsonValue();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 0, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Compact mode is passed here, so the indent values 6 and 3 add no line breaks or leading
        /// spaces to the text built from MakeJson.
        /// </summary>
        public string ToIndentedString()
        {
            JSONNode json = MakeJson();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 6, 3, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Same shape as GetJson, four scalars plus the entries array, but with its own key strings
        /// and each entry converted through ToJsonObject.
        /// </summary>
        public JSONNode ToJsonValue()
        {
            JSONObject node = new JSONObject();
            node.Add("LastWriting", new JSONString(From.ToString()));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONString(To.ToString()));
            node.Add("Patches", new JSONString(Hash));
            node.Add("debug_report_pregame.txt", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("IconIndex=0", entriesNode);
            return node;
        }

        /// <summary>
        /// Same four scalars and entries array under another set of keys, with each element taken
        /// from the entry's ToJsonObject.
        /// </summary>
        public JSONNode MakeJson()
        {
            JSONObject node = new JSONObject();
            node.Add("Unable to start the Launcher at ", new JSONString(From.ToString()));
            node.Add("GetVersionFilePath() => ", new JSONString(To.ToString()));
            node.Add("DeleteOldFile", new JSONString(Hash));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("Update", entriesNode);
            return node;
        }

        /// <summary>
        /// Indent mode with start 5 and step 3 places the root object's members on new lines
        /// indented 8 spaces and the entries array's elements at 11, with the closing brace at 5.
        /// </summary>
        public string ToPrettyString()
        {
            JSONNode json = AsJson();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 5, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds the same structure under yet another key set, with each entry's node coming from
        /// ToJsonObject.
        /// </summary>
        public JSONNode AsJson()
        {
            JSONObject node = new JSONObject();
            node.Add("Updating process completed successfully!", new JSONString(From.ToString()));
            node.Add("From", new JSONString(To.ToString()));
            node.Add("", new JSONString(Hash));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("Download canceled", entriesNode);
            return node;
        }

        /// <summary>
        /// A step of 0 puts every nesting level at the same 4-space indent, so the nesting shows
        /// only through line breaks and brackets.
        /// </summary>
        public string ToFlatString()
        {
            JSONNode json = ToNode();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 4, 0, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Same structure under its own keys, with entries converted through ToJsonObject.
        /// </summary>
        public JSONNode ToNode()
        {
            JSONObject node = new JSONObject();
            node.Add("===> [", new JSONString(From.ToString()));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", new JSONString(To.ToString()));
            node.Add(".app", new JSONString(Hash));
            node.Add("Building delta", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("Microsoft Loopback Adapter", entriesNode);
            return node;
        }

        /// <summary>
        /// Start 5 and step 6 indent the root members by 11 spaces and the entries array's elements
        /// by 17.
        /// </summary>
        public string ToFormattedString()
        {
            JSONNode json = ToJsonRoot();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 5, 6, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Same structure under its own keys, with each entry's element produced by ToJsonObject.
        /// </summary>
        public JSONNode ToJsonRoot()
        {
            JSONObject node = new JSONObject();
            node.Add("[", new JSONString(From.ToString()));
            node.Add("\nLauncherPath => ", new JSONString(To.ToString()));
            node.Add("===> [", new JSONString(Hash));
            node.Add("null", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("File {0}/{1}", entriesNode);
            return node;
        }

        /// <summary>
        /// Same structure again under its own keys, with each entry's element produced by
        /// ToJsonObject.
        /// </summary>
        public JSONNode SerializeCompact()
        {
            JSONObject node = new JSONObject();
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONString(From.ToString()));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", new JSONString(To.ToString()));
            node.Add("Retrieved definition for {0}", new JSONString(Hash));
            node.Add("File {0}/{1}", new JSONNumber(TotalSize));

            JSONArray entriesNode = new JSONArray();
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entriesNode.Add(entry.ToJsonObject());
            }

            node.Add("MHz (", entriesNode);
            return node;
        }
    }
}
