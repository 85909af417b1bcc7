/*
 * Converts one update record between its six properties and SimpleJSON nodes. Each Serialize
 * variant builds a new JSONObject from the same values under its own set of keys, writing enums as
 * their integer values. Each To…String method asks one serializer for a node and renders it
 * through a StringBuilder in compact or indented mode. The Deserialize variants write back into
 * the same properties, so a record can be refilled from JSON and serialized again.
 */
using System.IO;
using System.Text;

namespace Launcher.Core
{
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        /// <summary>
        /// Renders whatever SerializeCompact returns; in Compact mode the two indent numbers add no
        /// whitespace, so only the node's content shapes the text.
        /// </summary>
        public string ToCompactString()
        {
            JSONNode node = SerializeCompact();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 0, 6, JSONTextMode.Compact);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// A property is assigned only when its guard key exists, so missing keys leave earlier
        /// values in place rather than resetting them; calling this on partial JSON updates only
        /// part of the record.
        /// </summary>
        public void Deserialize(JSONNode node)
        {
            if (node.HasKey("SetCurrentVersion"))
            {
                // The cast accepts any integer, including one that matches no named PatchOperation
                // member.
                Operation = (PatchOperation) node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsInt;
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs"))
            {
                RelativePath = node["From"].Value;
            }
            if (node.HasKey("CheckForRemoteServiceAvailability"))
            {
                // Flag values come back combined, so a stored 3 restores ReadOnly and Hidden
                // together.
                Attributes = (FileAttributes) node["Patches"].AsInt;
            }
            if (node.HasKey("[REDACTED]"))
            {
                // DateTime.Parse reads the text with the current culture and throws
                // FormatException on text it cannot read; the throw ends the method, so Size and
                // Hash keep their old values.
                LastWriting = System.DateTime.Parse(node["Background Launcher Updating"].Value);
            }
            if (node.HasKey("PatcherUpdaterSafeMode"))
            {
                Size = node["{0}.{1}.{2}"].AsLong;
            }
            if (node.HasKey("Preparing launcher replacement script..."))
            {
                Hash = node["Fixed file attributes: {0}"].Value;
            }
        }

        /// <summary>
        /// Builds a fresh object on each call, so changing the returned node never touches the
        /// record; ToIndentedString renders this layout.
        /// </summary>
        public JSONNode Serialize()
        {
            JSONObject node = new JSONObject();
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONNumber((int) Operation));
            node.Add("\n\n", new JSONString(RelativePath));
            // The flags enum is written as one number, so ReadOnly (1) plus Hidden (2) is stored
            // as 3.
            node.Add("*.temp.delete_me", new JSONNumber((int) Attributes));
            // The time is formatted with a custom format string, so whether Parse can read it back
            // depends on the text that format produces.
            node.Add("true", new JSONString(LastWriting.ToString("File {0}/{1}")));
            node.Add("Cannot retrieve local version: ", new JSONNumber(Size));
            node.Add("LastWriting", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Writes the same six values as Serialize under a different key set, with the same integer
        /// encoding for Operation and Attributes.
        /// </summary>
        public JSONNode SerializeCompact()
        {
            JSONObject node = new JSONObject();
            node.Add("LastWriting", new JSONNumber((int) Operation));
            node.Add("Update", new JSONString(RelativePath));
            node.Add("The signature file appears to be corrupt.", new JSONNumber((int) Attributes));
            node.Add("true", new JSONString(LastWriting.ToString("UpdateFailed")));
            node.Add("Updating process completed successfully!", new JSONNumber(Size));
            node.Add("StartJobs", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Renders the SerializeShort node compactly; the indent numbers have no effect in this
        /// mode.
        /// </summary>
        public string ToShortString()
        {
            JSONNode node = SerializeShort();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 0, 7, JSONTextMode.Compact);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Renders the SerializeMinimal node compactly, so the starting indent of 3 adds no leading
        /// spaces.
        /// </summary>
        public string ToMinimalString()
        {
            JSONNode node = SerializeMinimal();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 3, 5, JSONTextMode.Compact);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Another key layout over the same six values; the time again goes through a custom format
        /// string, so its text follows that format.
        /// </summary>
        public JSONNode SerializeShort()
        {
            JSONObject node = new JSONObject();
            node.Add(" to ", new JSONNumber((int) Operation));
            node.Add("false", new JSONString(RelativePath));
            node.Add("Entries", new JSONNumber((int) Attributes));
            node.Add("Updating process FAILED! The Launcher has not enough privileges to write into its folder!", new JSONString(LastWriting.ToString("Cannot download the updater safe mode ARCHIVE. Falling back on normal self-update process.")));
            node.Add("OnStartLate", new JSONNumber(Size));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Same values and encoding as the other layouts, under its own keys; each call returns a
        /// new object.
        /// </summary>
        public JSONNode SerializeMinimal()
        {
            JSONObject node = new JSONObject();
            node.Add("All retries have been tried for ", new JSONNumber((int) Operation));
            node.Add("] process FAILED! <=== - ", new JSONString(RelativePath));
            node.Add("Initialize", new JSONNumber((int) Attributes));
            node.Add("{0}{1}{2}", new JSONString(LastWriting.ToString("\nRemote URL => ")));
            node.Add(") is an invalid HTTP resource.", new JSONNumber(Size));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// In Indent mode each member goes on its own line indented by start plus step, here 7 + 8
        /// = 15 spaces, and the closing brace is indented 7; the opening brace gets no indent.
        /// </summary>
        public string ToIndentedString()
        {
            JSONNode node = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 7, 8, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Renders Serialize indented, so member lines start at 4 + 7 = 11 spaces and the
        /// closing brace at 4.
        /// </summary>
        public string ToFullString()
        {
            JSONNode node = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 4, 7, JSONTextMode.Indent);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Compact rendering of SerializeCompact; the 5 and 6 indent values add no whitespace.
        /// </summary>
        public string ToBasicString()
        {
            JSONNode node = SerializeCompact();
            StringBuilder stringBuilder = new StringBuilder();
            node.WriteToStringBuilder(stringBuilder, 5, 6, JSONTextMode.Compact);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Follows the same test-then-read pattern as Deserialize: absent keys leave properties
        /// unchanged, and a date parse failure stops the remaining assignments.
        /// </summary>
        public void DeserializeAlternate(JSONNode node)
        {
            if (node.HasKey("Retrieved definition for {0}"))
            {
                Operation = (PatchOperation) node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].AsInt;
            }
            if (node.HasKey("Downloading"))
            {
                RelativePath = node["Updating process FAILED! The Launcher has not enough privileges to write into its folder!"].Value;
            }
            if (node.HasKey("Size"))
            {
                Attributes = (FileAttributes) node["hyper-v"].AsInt;
            }
            if (node.HasKey("debug_report_pregame.txt"))
            {
                LastWriting = System.DateTime.Parse(node["SetCurrentVersion"].Value);
            }
            if (node.HasKey("Update"))
            {
                Size = node["MB - Shader: "].AsLong;
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"))
            {
                Hash = node["Sorted {0} files in [{1}s]."].Value;
            }
        }

        /// <summary>
        /// Same guarded pattern over another key set; steps run in property order, so an exception
        /// in one step skips every later one.
        /// </summary>
        public void DeserializeLegacy(JSONNode node)
        {
            if (node.HasKey("LastWriting"))
            {
                Operation = (PatchOperation) node["Preparing launcher replacement script..."].AsInt;
            }
            if (node.HasKey("Cannot connect to servers...\n\nThe most likely reason for this is an\nAnti-Virus Scanner or Firewall running on your computer\nthat is blocking access to GalsaRix Virtual's servers.\n\nPlease add GalsaRix Virtual as a trusted application, and try again."))
            {
                RelativePath = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"].Value;
            }
            if (node.HasKey("{0}.{1}.{2}"))
            {
                Attributes = (FileAttributes) node[".temp.delete_me"].AsInt;
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"))
            {
                // If this text is not a readable date, the FormatException leaves Size and Hash
                // unchanged.
                LastWriting = System.DateTime.Parse(node["The URL "].Value);
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"))
            {
                Size = node["Updating "].AsLong;
            }
            if (node.HasKey("+x \""))
            {
                Hash = node["\nRemote URL => "].Value;
            }
        }
    }
}
