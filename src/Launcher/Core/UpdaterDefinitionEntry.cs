/*
 * Holds one entry's file metadata (an operation code, a relative path, FileAttributes flags, a
 * last-write timestamp, a byte size and a hash string) and converts it to and from JSON nodes.
 * Several writer methods each build a JSONObject from the six fields, and the text methods write
 * one of those trees into a StringBuilder. Several reader methods each test for a key with HasKey
 * and then read a value through the indexer, assigning fields in a fixed order. Readers and
 * writers share only the six public fields, so the fields must be filled before any writer runs.
 */
using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    [Serializable]
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        /// <summary>
        /// Stored in JSON as an integer. Readers cast the long straight back to PatchOperation, so
        /// a number with no named member is still accepted.
        /// </summary>
        public PatchOperation Operation;
        public string RelativePath;
        public FileAttributes Attributes;
        /// <summary>
        /// Writers format this with a custom format string, and readers use DateTime.Parse, which
        /// follows the current culture and throws FormatException on text it cannot parse.
        /// </summary>
        public DateTime LastWriting;
        /// <summary>
        /// Kept as a long, and readers take it through AsLong.
        /// </summary>
        public long Size;
        /// <summary>
        /// Written and read as a plain string with no validation.
        /// </summary>
        public string Hash;

        /// <summary>
        /// Builds the tree with ToJson, then writes it in compact mode into a fresh StringBuilder.
        /// </summary>
        public string ToJsonString()
        {
            JSONNode json = ToJson();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 0, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Each field is set only when its guard key is present, so a missing key leaves that
        /// field's current value untouched and a partial node updates only part of the entry.
        /// Assignments run top to bottom, so if DateTime.Parse throws, Operation, RelativePath and
        /// Attributes already hold new values while Size and Hash keep their old ones.
        /// </summary>
        public void ReadNode11(JSONNode json)
        {
            if (json.HasKey(".url"))
            {
                Operation = (PatchOperation)json["\nGetTempPath() => "].AsLong;
            }
            if (json.HasKey("patch_tmp_safemode_lock"))
            {
                RelativePath = json["Microsoft Loopback Adapter"].Value;
            }
            if (json.HasKey("Unable to start the Launcher at "))
            {
                // FileAttributes is an int-based flags enum, so combined flags arrive as one
                // number; for example, ReadOnly (1) plus Hidden (2) is read as 3.
                Attributes = (FileAttributes)json["MB\n"].AsLong;
            }
            if (json.HasKey("Building delta"))
            {
                LastWriting = DateTime.Parse(json["UpdateRestartNeeded"].Value);
            }
            if (json.HasKey("Repairing process completed. Checked {0} files, repaired {1} files, skipped {2} files."))
            {
                Size = json["===================== START DEBUG REPORT =====================\n"].AsLong;
            }
            if (json.HasKey(" - "))
            {
                Hash = json["Tried to download [{0}] for [{1}] times, but failed."].Value;
            }
        }

        /// <summary>
        /// Produces one entry per field: the enums as numbers through an int cast, the timestamp as
        /// a formatted string, Size as a number, and the path and hash as strings.
        /// </summary>
        public JSONNode CreateJsonNode()
        {
            JSONObject node = new JSONObject();
            // Casting to int stores the enum's underlying value, which the readers restore with
            // AsLong and a cast back.
            node.Add("", new JSONNumber((int)Operation));
            node.Add("Initialize", new JSONString(RelativePath));
            node.Add("Installation Path Too Long", new JSONNumber((int)Attributes));
            node.Add("Initialize", new JSONString(LastWriting.ToString("Entries")));
            node.Add("To", new JSONNumber(Size));
            node.Add("Tried to download [{0}] for [{1}] times, but failed.", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Follows the same guarded, top-to-bottom pattern as ReadNode11 and differs only in its
        /// key strings.
        /// </summary>
        public void ReadJson(JSONNode json)
        {
            if (json.HasKey("Cannot download the updater safe mode ARCHIVE. Falling back on normal self-update process."))
            {
                Operation = (PatchOperation)json[" - Family: "].AsLong;
            }
            if (json.HasKey("="))
            {
                RelativePath = json["From"].Value;
            }
            if (json.HasKey(" generated an exception."))
            {
                Attributes = (FileAttributes)json["="].AsLong;
            }
            if (json.HasKey("] process FAILED! <=== - "))
            {
                LastWriting = DateTime.Parse(json[""].Value);
            }
            if (json.HasKey("RelativePath"))
            {
                Size = json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"].AsLong;
            }
            if (json.HasKey("Tried to download [{0}] for [{1}] times, but failed."))
            {
                Hash = json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].Value;
            }
        }

        /// <summary>
        /// Same guarded pattern. Two of its branches test the same key, so that single key decides
        /// whether both Size and Hash are assigned.
        /// </summary>
        public void LoadJson(JSONNode json)
        {
            if (json.HasKey("Unable to start the Launcher at "))
            {
                Operation = (PatchOperation)json["Cannot clean the SAFE MODE temporary data. {0}"].AsLong;
            }
            if (json.HasKey("chmod"))
            {
                RelativePath = json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].Value;
            }
            if (json.HasKey("Decompressing new launcher application..."))
            {
                Attributes = (FileAttributes)json["Launcher update completed."].AsLong;
            }
            if (json.HasKey("UpdateFailed"))
            {
                LastWriting = DateTime.Parse(json[""].Value);
            }
            if (json.HasKey("/"))
            {
                Size = json["OnStartLate"].AsLong;
            }
            if (json.HasKey("/"))
            {
                Hash = json["null"].Value;
            }
        }

        /// <summary>
        /// Same guarded pattern again, with its own key strings. An absent key leaves the field as
        /// it was.
        /// </summary>
        public void ReadNode16(JSONNode json)
        {
            if (json.HasKey("Operation"))
            {
                Operation = (PatchOperation)json["===> ["].AsLong;
            }
            if (json.HasKey("Focus"))
            {
                RelativePath = json["0%"].Value;
            }
            if (json.HasKey("Downloading file: "))
            {
                Attributes = (FileAttributes)json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"].AsLong;
            }
            if (json.HasKey("StartGame"))
            {
                LastWriting = DateTime.Parse(json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"].Value);
            }
            if (json.HasKey(", "))
            {
                Size = json["Verifying"].AsLong;
            }
            if (json.HasKey(".url"))
            {
                Hash = json["Background Launcher Updating"].Value;
            }
        }

        /// <summary>
        /// Same as ToJsonString apart from the numeric arguments passed to WriteToStringBuilder.
        /// </summary>
        public string ToJsonText()
        {
            JSONNode json = ToJson();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 2, 0, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same field-to-node layout as CreateJsonNode, with different key strings and a
        /// different date format string.
        /// </summary>
        public JSONNode ToJsonTree()
        {
            JSONObject node = new JSONObject();
            node.Add("ValidateDownloadedResult", new JSONNumber((int)Operation));
            node.Add("100%", new JSONString(RelativePath));
            node.Add("{0}: {1}%", new JSONNumber((int)Attributes));
            node.Add("ArchiveName", new JSONString(LastWriting.ToString("Attributes")));
            node.Add("Initialize", new JSONNumber(Size));
            node.Add("Launcher application decompressed successfully.", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// The only text method that uses Indent mode, and it is built from ToJsonTree rather than
        /// ToJson.
        /// </summary>
        public string ToReadableString()
        {
            JSONNode json = ToJsonTree();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 5, 0, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// This is the tree serialized by ToJsonString and ToJsonText.
        /// </summary>
        public JSONNode ToJson()
        {
            JSONObject node = new JSONObject();
            node.Add("Operation", new JSONNumber((int)Operation));
            node.Add("PatcherUpdaterSafeMode", new JSONString(RelativePath));
            node.Add("0B/s", new JSONNumber((int)Attributes));
            // The format string passed to DateTime.ToString decides the text that readers later
            // give to DateTime.Parse. If Parse cannot read that text back, those readers throw.
            node.Add("\n", new JSONString(LastWriting.ToString("Operation")));
            node.Add("Initialize", new JSONNumber(Size));
            node.Add("Context is set to dirty: updater restart required. The files ", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Same guarded pattern. As in the other readers, an absent key means no change to that
        /// field.
        /// </summary>
        public void ApplyJson(JSONNode json)
        {
            if (json.HasKey("\nGetTempPath() => "))
            {
                Operation = (PatchOperation)json["Repairing process started."].AsLong;
            }
            if (json.HasKey(""))
            {
                RelativePath = json["'\r\n            LOG_PATH='"].Value;
            }
            if (json.HasKey("RelativePath"))
            {
                Attributes = (FileAttributes)json["hyper-v"].AsLong;
            }
            if (json.HasKey("DebugMode"))
            {
                LastWriting = DateTime.Parse(json["."].Value);
            }
            if (json.HasKey("Repairing process completed. Checked {0} files, repaired {1} files, skipped {2} files."))
            {
                Size = json["StartGame"].AsLong;
            }
            if (json.HasKey("JSON Parse: Too many closing brackets"))
            {
                Hash = json["0B/0B"].Value;
            }
        }

        /// <summary>
        /// Serializes the node returned by ToJsonDocument in compact mode and differs from
        /// ToJsonString only in the numeric arguments.
        /// </summary>
        public string ToFormattedString()
        {
            JSONNode json = ToJsonDocument();
            StringBuilder builder = new StringBuilder();
            json.WriteToStringBuilder(builder, 2, 2, JSONTextMode.Compact);
            return builder.ToString();
        }
    }
}
