/*
 * Reads a patch definition from a JSON node tree under several key layouts and writes it back as a
 * tree or as text. Each reader sets From, To, Hash and TotalSize only when its tested key is
 * present. It then replaces Entries with a new list and fills it by handing each array element to
 * PatchDefinitionEntry.FromJsonObject. SerializeToJson builds a fresh JSONObject from the versions
 * as text, the hash, the size as a number and an array of each entry's ToJsonObject. The two
 * string methods render a node from a creator method into a StringBuilder in indented form.
 */
using System.Collections.Generic;
using System.Text;

namespace Launcher.Core
{
    public partial class PatchDefinition : IJsonSerializable
    {
        /// <summary>
        /// Fields whose tested key is absent keep their earlier values, so a reused instance can
        /// mix old and new data. Entries is the exception, because it is always rebuilt.
        /// </summary>
        public void DeserializeFromJson(JSONNode node)
        {
            if (node.HasKey("Operation"))
            {
                // The stored text goes to the Versioning.Version string constructor, which
                // reverses the ToString used when writing.
                From = new Versioning.Version(node["From"].Value);
            }

            if (node.HasKey("Launcher update completed."))
            {
                To = new Versioning.Version(node["Hash"].Value);
            }

            if (node.HasKey("StartCheckingForLauncherUpdates"))
            {
                Hash = node["{0}-{1}"].Value;
            }

            if (node.HasKey("From"))
            {
                // AsLong turns the stored number into a long, so a stored 2048 becomes 2048L.
                TotalSize = node["No updater definition found. The Launcher cannot be validated or updated."].AsLong;
            }

            // The list is replaced before the array check, so a node without the array key leaves
            // Entries empty, never null, and never keeps entries from an earlier read.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("MB\n"))
            {
                JSONArray list = node["Reading signature"].AsArray;

                // Reading by index and appending keeps the list in the same order as the JSON
                // array.
                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    // Each element is parsed by the entry itself, so PatchDefinitionEntry decides
                    // the element layout, not this reader.
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as DeserializeFromJson but uses its own key set, and it leaves
        /// fields unchanged when their keys are missing.
        /// </summary>
        public void LoadFromJson(JSONNode node)
        {
            if (node.HasKey(" - Type: "))
            {
                From = new Versioning.Version(node["\" /grant \"Users\":M"].Value);
            }

            if (node.HasKey("\n"))
            {
                To = new Versioning.Version(node["Unable to start the application\n"].Value);
            }

            if (node.HasKey("\\\""))
            {
                Hash = node["RollbackSafeModeUpdate"].Value;
            }

            if (node.HasKey("D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"))
            {
                TotalSize = node["StartCheckingForLauncherUpdates"].AsLong;
            }

            // Entries is rebuilt here even when the array key is absent, so this call never
            // appends to an older list.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("."))
            {
                JSONArray list = node["Adler32"].AsArray;

                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Another key layout read the same way: scalars are optional and the entry list always
        /// starts empty.
        /// </summary>
        public void ReadFromJson(JSONNode node)
        {
            if (node.HasKey("Initialize"))
            {
                From = new Versioning.Version(node["\\r"].Value);
            }

            if (node.HasKey("u"))
            {
                To = new Versioning.Version(node["D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"].Value);
            }

            if (node.HasKey("From"))
            {
                Hash = node["Attributes"].Value;
            }

            if (node.HasKey("D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs"))
            {
                TotalSize = node["macOS Updater: Downloaded .app bundle zip hash mismatch. Expected: "].AsLong;
            }

            // Resetting the list first gives an empty Entries, not null, for nodes without an
            // array.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("Hash"))
            {
                JSONArray list = node["DebugMode"].AsArray;

                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// From and To must be non-null because ToString is called on them, and Entries must be
        /// non-null because its Count is read. An empty list writes an empty array. Each call
        /// builds a new tree, so editing the result does not change this definition.
        /// </summary>
        public JSONNode SerializeToJson()
        {
            JSONObject json = new JSONObject();

            json.Add("macOS Updater: Failed to download .app bundle zip from ", new JSONString(From.ToString()));
            json.Add("JSON Parse: Quotation marks seems to be messed up.", new JSONString(To.ToString()));
            json.Add("CleanAfterSafeModeUpdate", new JSONString(Hash));
            // TotalSize is stored as a JSON number, which is a double, so sizes above 2^53 may not
            // come back exactly through AsLong.
            json.Add("start \"\" \"", new JSONNumber(TotalSize));

            JSONArray list = new JSONArray();

            // The array is written in list order, and the readers rebuild Entries by appending in
            // that same order.
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                list.Add(entry.ToJsonObject());
            }

            json.Add("D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\Launcher.cs", list);

            return json;
        }

        /// <summary>
        /// Same presence rule as the other readers: each scalar changes only when its tested key
        /// exists.
        /// </summary>
        public void ParseFromJson(JSONNode node)
        {
            if (node.HasKey("The URL "))
            {
                From = new Versioning.Version(node["UpdaterSafeModeBackup"].Value);
            }

            if (node.HasKey("CreateBackupForOldLauncherFiles"))
            {
                To = new Versioning.Version(node["="].Value);
            }

            if (node.HasKey("Attributes"))
            {
                Hash = node["*"].Value;
            }

            if (node.HasKey("\nGetGamePath() => "))
            {
                TotalSize = node["Update"].AsLong;
            }

            // Entries starts empty whatever the node holds, so earlier entries are dropped.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("StartJobs"))
            {
                JSONArray list = node["D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].AsArray;

                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// The output starts at an indent of 8, and each nesting level adds one more space.
        /// </summary>
        public string SerializeToJsonString()
        {
            JSONNode json = SerializeToJson();

            StringBuilder builder = new StringBuilder();

            json.WriteToStringBuilder(builder, 8, 1, JSONTextMode.Indent);

            return builder.ToString();
        }

        /// <summary>
        /// Renders the node returned by SerializeCompact, not SerializeToJson, in Indent mode with
        /// a start indent of 1 and a step of 1.
        /// </summary>
        public string SerializeCompactString()
        {
            JSONNode json = SerializeCompact();

            StringBuilder builder = new StringBuilder();

            json.WriteToStringBuilder(builder, 1, 1, JSONTextMode.Indent);

            return builder.ToString();
        }

        /// <summary>
        /// Another key layout. Missing scalar keys leave the current values in place.
        /// </summary>
        public void ImportJson(JSONNode node)
        {
            if (node.HasKey(" - Version: "))
            {
                From = new Versioning.Version(node["GetLocalVersion"].Value);
            }

            if (node.HasKey("===> ["))
            {
                To = new Versioning.Version(node["===> ["].Value);
            }

            if (node.HasKey("\nLauncherPath => "))
            {
                Hash = node["D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\Core\\Utilities\\ValidatorHelper.cs"].Value;
            }

            if (node.HasKey("D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs"))
            {
                TotalSize = node["Downloaded {0} files in [{1}s]."].AsLong;
            }

            // The list is rebuilt before the check, so a node without the array key yields no
            // entries.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("Preparing launcher replacement script..."))
            {
                JSONArray list = node["Size"].AsArray;

                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Reads one more key set with the same steps, and entries again go through FromJsonObject.
        /// </summary>
        public void PopulateFromJson(JSONNode node)
        {
            if (node.HasKey("]"))
            {
                From = new Versioning.Version(node["SetCurrentVersion"].Value);
            }

            if (node.HasKey("[{0}] with expected attributes of [{1}]. Found [{2}]"))
            {
                To = new Versioning.Version(node[" - Family: "].Value);
            }

            if (node.HasKey("hyper-v"))
            {
                Hash = node[""].Value;
            }

            if (node.HasKey(".zip"))
            {
                TotalSize = node["\" /grant \"Users\":M"].AsLong;
            }

            // As in the other readers, a fresh empty list replaces any earlier entries.
            Entries = new List<PatchDefinitionEntry>();

            if (node.HasKey("D:\\Projects\\SampleApp\\Launcher\\Assets\\Vendor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                JSONArray list = node["input"].AsArray;

                for (int i = 0; i < list.Count; i++)
                {
                    JSONNode entryNode = list[i];

                    PatchDefinitionEntry entry = new PatchDefinitionEntry();
                    entry.FromJsonObject(entryNode);
                    Entries.Add(entry);
                }
            }
        }
    }
}
