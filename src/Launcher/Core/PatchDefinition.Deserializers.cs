/*
 * Reads a patch definition from SimpleJSON nodes and writes it back as one node or as text. Six
 * readers follow one pattern: each of From, To, Hash and TotalSize is overwritten only if its
 * guard key is present, then Entries is rebuilt from an array through
 * PatchDefinitionEntry.FromJsonObject. GetFrameNode builds an object from the same five fields,
 * and ToJsonNodeString renders the node returned by ToJsonNode as indented text. The readers
 * differ only in their key strings, so which one to call depends on the keys in the incoming node.
 */
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

namespace Launcher.Core
{
    public partial class PatchDefinition
    {
        /// <summary>
        /// Versioning.Version is written out in full here because this file does not import the
        /// Versioning namespace.
        /// </summary>
        public void Deserialize(JSONNode data)
        {
            // A missing guard key leaves the matching field at its previous value. Reusing one
            // instance across loads can therefore mix old and new scalars, while Entries is always
            // rebuilt.
            if (data.HasKey("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}"))
            {
                From = new Versioning.Version(data["/s"].Value);
            }
            if (data.HasKey("DebugMode"))
            {
                To = new Versioning.Version(data["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].Value);
            }
            if (data.HasKey("macOS Updater: Failed to download .app bundle zip from "))
            {
                Hash = data["UpdateCompleted"].Value;
            }
            if (data.HasKey("RelativePath"))
            {
                TotalSize = data["\"\n"].AsLong;
            }

            // Entries is reset before the guard check, so a node without an entries array leaves
            // an empty list: never null and never the old entries.
            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("Update context completed initialization."))
            {
                var entries = data["Hash"].AsArray;
                // The loop keeps array order. If FromJsonObject throws on element i, Entries holds
                // the i entries parsed before it.
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }

        /// <summary>
        /// Same steps as Deserialize under other keys. A null data throws at the first HasKey
        /// before any field is touched.
        /// </summary>
        public void DeserializeFromNode(JSONNode data)
        {
            if (data.HasKey("\n"))
            {
                From = new Versioning.Version(data["Cannot connect to servers...\n\nThe most likely reason for this is an\nAnti-Virus Scanner or Firewall running on your computer\nthat is blocking access to GalsaRix Virtual's servers.\n\nPlease add GalsaRix Virtual as a trusted application, and try again."].Value);
            }
            if (data.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs"))
            {
                To = new Versioning.Version(data["UpdateFailed"].Value);
            }
            if (data.HasKey("_"))
            {
                Hash = data["Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol."].Value;
            }
            if (data.HasKey("===> ["))
            {
                TotalSize = data["Version"].AsLong;
            }

            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("{0}{1}{2}"))
            {
                // Every element is handed to PatchDefinitionEntry.FromJsonObject as it stands,
                // whatever its JSON type.
                var entries = data["IconFile="].AsArray;
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }

        /// <summary>
        /// Indent mode with starting indent 5 and step 8: if ToJsonNode returns an object, its
        /// members begin 13 spaces in and its closing brace sits at 5.
        /// </summary>
        public string ToJsonNodeString()
        {
            JSONNode def = ToJsonNode();
            StringBuilder sb = new StringBuilder();
            def.WriteToStringBuilder(sb, 5, 8, JSONTextMode.Indent);
            return sb.ToString();
        }

        /// <summary>
        /// Sets all five fields, not only Entries, using the same guarded pattern as the other
        /// readers.
        /// </summary>
        public void DeserializeEntries(JSONNode data)
        {
            if (data.HasKey("Collected information on {0} local files."))
            {
                From = new Versioning.Version(data["To"].Value);
            }
            if (data.HasKey("Reading signature"))
            {
                To = new Versioning.Version(data["Download Failed"].Value);
            }
            if (data.HasKey("The rolling checksum algorithm '{0}' is not supported in this version of Octodiff"))
            {
                Hash = data["Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol."].Value;
            }
            if (data.HasKey(""))
            {
                TotalSize = data["Fixed file attributes: {0}"].AsLong;
            }

            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("SetCurrentVersion"))
            {
                var entries = data["MB - Shader: "].AsArray;
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }

        /// <summary>
        /// Parsing of a version string is left to the Version constructor. Anything it throws
        /// leaves the fields assigned before it already changed.
        /// </summary>
        public void DeserializeFromIndex(JSONNode data)
        {
            if (data.HasKey("Entries"))
            {
                From = new Versioning.Version(data["[REDACTED]"].Value);
            }
            if (data.HasKey("] process INCOMPLETE: restart is needed! <==="))
            {
                To = new Versioning.Version(data[", "].Value);
            }
            if (data.HasKey("TryCheckForSafeModeLockFile"))
            {
                Hash = data["Decompressing patch {0} to {1}..."].Value;
            }
            if (data.HasKey(".app"))
            {
                TotalSize = data["null"].AsLong;
            }

            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("Cannot process the SAFE MODE backup. A file ["))
            {
                var entries = data["Operation"].AsArray;
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }

        /// <summary>
        /// Assigns instead of merging: a second call with an entries array replaces, rather than
        /// appends to, what an earlier call loaded.
        /// </summary>
        public void Populate(JSONNode data)
        {
            if (data.HasKey("UpdateRestartNeeded"))
            {
                From = new Versioning.Version(data["Size"].Value);
            }
            if (data.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"))
            {
                To = new Versioning.Version(data["{0}/{1}"].Value);
            }
            if (data.HasKey("Updating "))
            {
                Hash = data["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"].Value;
            }
            if (data.HasKey("Attributes"))
            {
                TotalSize = data["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }

            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("chmod"))
            {
                var entries = data["The rolling checksum algorithm '{0}' is not supported in this version of Octodiff"].AsArray;
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }

        /// <summary>
        /// Calls From.ToString(), To.ToString() and Entries.Count directly, so a definition whose
        /// From, To or Entries is null throws here. After a load Entries is non-null, but From and
        /// To are set only when their guard keys were present.
        /// </summary>
        public JSONNode GetFrameNode()
        {
            JSONObject json = new JSONObject();
            json.Add("] process FAILED! <=== - ", new JSONString(From.ToString()));
            json.Add(".", new JSONString(To.ToString()));
            json.Add("", new JSONString(Hash));
            json.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs", new JSONNumber(TotalSize));
            JSONArray entries = new JSONArray();
            // One object per entry, in list order, built by PatchDefinitionEntry.ToJsonObject.
            for (int i = 0; i < Entries.Count; i++)
            {
                PatchDefinitionEntry entry = Entries[i];
                entries.Add(entry.ToJsonObject());
            }
            json.Add("The URL parameter for this WebRequest is empty!", entries);
            return json;
        }

        /// <summary>
        /// On a node that is not a JSON object HasKey matches nothing, so this call only leaves
        /// Entries empty.
        /// </summary>
        public void DeserializeFromManifest(JSONNode data)
        {
            if (data.HasKey("/s"))
            {
                From = new Versioning.Version(data["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].Value);
            }
            if (data.HasKey("The signature file uses a newer file format than this program can handle."))
            {
                To = new Versioning.Version(data["File {0}/{1}"].Value);
            }
            if (data.HasKey("."))
            {
                Hash = data[" vcore)\n"].Value;
            }
            if (data.HasKey("HandleBundleUpdate"))
            {
                TotalSize = data["UpdateCompleted"].AsLong;
            }

            Entries = new List<PatchDefinitionEntry>();
            if (data.HasKey("runas"))
            {
                var entries = data["Failed to download all files correctly"].AsArray;
                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    PatchDefinitionEntry patchEntry = new PatchDefinitionEntry();
                    patchEntry.FromJsonObject(entry);
                    Entries.Add(patchEntry);
                }
            }
        }
    }
}
