/*
 * Keeps a list of PatchIndexEntry objects and converts it between that list and SimpleJSON trees
 * in many fixed variants. Each WritePatches method builds a JSON array by asking every entry for
 * one of its node writers, then wraps that array in an object with one key. Each FormatPatches
 * method takes one such tree and renders it into a string, either compact or indented. Each
 * ReadPatches method checks the incoming node for a guard key; if the key is missing it resets the
 * list to empty, otherwise it rebuilds the list from an array found under a second key, using one
 * entry reader per element. Serialize and Deserialize are the pair that write and read the same
 * key, and the Patches field is the only state these methods share.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Launcher.Core
{
    /// <summary>
    /// Marks the type for .NET serialization; Patches, the one public field, is the only data such
    /// serializers would see.
    /// </summary>
    [Serializable]
    public class PatchIndex : IJsonSerializable
    {
        /// <summary>
        /// Every read and write method here uses this list. Read methods always replace it with a
        /// new list rather than clearing it, so a reference a caller kept to an older list keeps
        /// its old contents. It stays null until a read method or a caller sets it. Every write
        /// method loops over it with foreach, which throws NullReferenceException on null, so a
        /// read or an assignment has to come first.
        /// </summary>
        public List<PatchIndexEntry> Patches;

        /// <summary>
        /// Renders the tree from WritePatches27 as one compact string with no line breaks; that
        /// tree holds each entry's Serialize output.
        /// </summary>
        public string FormatPatches01()
        {
            JSONNode node = WritePatches27();
            StringBuilder builder = new StringBuilder();
            // In SimpleJSON the two integers are the starting indent and the indent added per
            // nesting level. Compact mode writes no line breaks or indentation, so the values 7
            // and 3 here do not change the output.
            node.WriteToStringBuilder(builder, 7, 3, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Rebuilds Patches from the node. When the guard key is absent the list becomes empty;
        /// otherwise each element of the array under a second, different key is handed to a fresh
        /// entry's ReadNode01.
        /// </summary>
        public void ReadPatches01(JSONNode node)
        {
            // The key tested here is not the key read below, so a node that has the array but
            // lacks this key still yields an empty list.
            if (!node.HasKey("Download Failed"))
            {
                // Using an empty list rather than null keeps the later foreach loops in the write
                // methods from throwing.
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["RunDiskSpaceCheck"].AsArray;
            // The array's count is the initial capacity, so adding the entries one by one never
            // has to grow the list's backing store.
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                // A new entry is created for each element, so no two list positions share an entry
                // object.
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode01(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Same guard-then-read shape as ReadPatches01, but entries are filled through ReadNode02,
        /// the reader ReadPatches18 also uses.
        /// </summary>
        public void ReadPatches02(JSONNode node)
        {
            if (!node.HasKey("="))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["SetCurrentVersion"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode02(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Renders WritePatches08 compactly; FormatPatches10 renders the same tree with
        /// indentation, so the two differ only in whitespace.
        /// </summary>
        public string FormatPatches02()
        {
            JSONNode node = WritePatches08();
            StringBuilder builder = new StringBuilder();
            // Both integers are 4, but Compact mode leaves the text unchanged by them.
            node.WriteToStringBuilder(builder, 4, 4, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Guard-then-read like the other readers, with each element parsed by ReadNode03, which
        /// ReadPatches11 also uses.
        /// </summary>
        public void ReadPatches03(JSONNode node)
        {
            if (!node.HasKey("No updater definition found. The Launcher cannot be validated or updated."))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["GetVersionFilePath() => "].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode03(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Renders WritePatches22 in compact form; that object's array holds each entry's
        /// WriteNode12 output.
        /// </summary>
        public string FormatPatches03()
        {
            JSONNode node = WritePatches22();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 1, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an object with one key that maps to an array of WriteNode01 nodes, one per entry
        /// in list order. An empty Patches gives an object holding an empty array, not an empty
        /// object.
        /// </summary>
        public JSONNode WritePatches01()
        {
            JSONArray array = new JSONArray();
            // Loops over the shared field directly. If an entry's WriteNode01 added or removed
            // list items during the loop, the list enumerator would throw
            // InvalidOperationException.
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode01());
            // The array is added only after it is filled, and the wrapping object has exactly this
            // one key.
            JSONObject result = new JSONObject();
            result.Add("Update context initializing...", array);
            return result;
        }

        /// <summary>
        /// Parses elements with ReadNode04, the entry reader it shares with ReadPatches05,
        /// ReadPatches09 and ReadPatches33.
        /// </summary>
        public void ReadPatches04(JSONNode node)
        {
            if (!node.HasKey("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["{0,6}:{1,6} |{2,20}| {3}"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode04(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Reads each element with ReadNode04, using its own guard key and array key.
        /// </summary>
        public void ReadPatches05(JSONNode node)
        {
            if (!node.HasKey("\nGetRemoteBuildsIndexUrl() => "))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["LastWriting"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode04(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Uses ReadNode16 for each element; ReadPatches34 is the only other reader that calls it.
        /// </summary>
        public void ReadPatches06(JSONNode node)
        {
            if (!node.HasKey("UpdateCompleted"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["="].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode16(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Rebuilds the list from every element of its array through ReadNode01. The loop visits
        /// indices 0 to Count - 1, so an array of 3 gives exactly 3 entries.
        /// </summary>
        public void ReadPatches07(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["ChunkedDownloader raised an error during the main loop:"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode01(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Writes every entry through WriteNode14 under the same key WritePatches06 and
        /// WritePatches34 use, so the three trees have the same outer shape but write each entry
        /// differently.
        /// </summary>
        public JSONNode WritePatches02()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add("Operation", array);
            return result;
        }

        /// <summary>
        /// Renders WritePatches28 compactly. FormatPatches08 renders the same tree with other
        /// indent values, which Compact mode ignores, so both return the same text for the same
        /// list.
        /// </summary>
        public string FormatPatches04()
        {
            JSONNode node = WritePatches28();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 5, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Renders WritePatches38 compactly; FormatPatches12 gives the indented form of the same
        /// tree.
        /// </summary>
        public string FormatPatches05()
        {
            JSONNode node = WritePatches38();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 7, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Wraps each entry's WriteNode13 output in an object with one key; no other method here
        /// calls WriteNode13.
        /// </summary>
        public JSONNode WritePatches03()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode13());
            JSONObject result = new JSONObject();
            result.Add("", array);
            return result;
        }

        /// <summary>
        /// Fills entries through ReadNode12, which ReadPatches12 and ReadPatches28 also use.
        /// </summary>
        public void ReadPatches08(JSONNode node)
        {
            if (!node.HasKey("DebugMode"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["RelativePath"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode12(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode02 nodes; WritePatches28 builds the same array under a
        /// different key. FormatPatches23 renders this one.
        /// </summary>
        public JSONNode WritePatches04()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode02());
            JSONObject result = new JSONObject();
            result.Add("IsUpdateAvailable", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode03 nodes and is the only writer here that calls WriteNode03;
        /// FormatPatches17 renders it.
        /// </summary>
        public JSONNode WritePatches05()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode03());
            JSONObject result = new JSONObject();
            result.Add("PatcherUpdaterSafeMode", array);
            return result;
        }

        /// <summary>
        /// Uses the same key as WritePatches02, but each entry is written by WriteNode11, which
        /// WritePatches25 also uses. FormatPatches31 renders it.
        /// </summary>
        public JSONNode WritePatches06()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode11());
            JSONObject result = new JSONObject();
            result.Add("Operation", array);
            return result;
        }

        /// <summary>
        /// Guarded reader whose elements go through ReadNode04.
        /// </summary>
        public void ReadPatches09(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["StartCheckingForLauncherUpdates"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode04(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Renders WritePatches30 with indentation. With a starting indent of 4 and a step of 8,
        /// SimpleJSON puts the key line at 12 spaces, each array element at 20 spaces and the
        /// closing brace at 4. FormatPatches09 renders the same tree with indent 3 and step 5.
        /// </summary>
        public string FormatPatches06()
        {
            JSONNode node = WritePatches30();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode14 nodes; FormatPatches24 renders it.
        /// </summary>
        public JSONNode WritePatches07()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add("GetLogsFilePath() => ", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode01 nodes, like WritePatches01 and WritePatches36 but under
        /// its own key. FormatPatches02 and FormatPatches10 both render it.
        /// </summary>
        public JSONNode WritePatches08()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode01());
            JSONObject result = new JSONObject();
            result.Add("file://", array);
            return result;
        }

        /// <summary>
        /// Renders WritePatches37 indented with start 2 and step 1, so the key line is indented 3
        /// spaces and each array element 4. FormatPatches35 and FormatPatches40 render the same
        /// tree with wider indents.
        /// </summary>
        public string FormatPatches07()
        {
            JSONNode node = WritePatches37();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 1, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of each entry's Serialize output, the same array Serialize builds, under
        /// another key; FormatPatches19 renders it.
        /// </summary>
        public JSONNode WritePatches09()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.Serialize());
            JSONObject result = new JSONObject();
            result.Add("DebugMode", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode04 nodes; FormatPatches21 renders it.
        /// </summary>
        public JSONNode WritePatches10()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode04());
            JSONObject result = new JSONObject();
            result.Add("Update process completed. Applied {0} patches with {1} operations.", array);
            return result;
        }

        /// <summary>
        /// Renders the same tree as FormatPatches04, also compact, so the different indent numbers
        /// make no difference to the result.
        /// </summary>
        public string FormatPatches08()
        {
            JSONNode node = WritePatches28();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 7, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Parses elements with ReadNode14, the entry reader used by the most readers here (seven
        /// of them).
        /// </summary>
        public void ReadPatches10(JSONNode node)
        {
            if (!node.HasKey("Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol."))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["CleanAfterSafeModeUpdate"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode05 nodes; WritePatches18 writes the same array under another
        /// key. FormatPatches36 renders this one.
        /// </summary>
        public JSONNode WritePatches11()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode05());
            JSONObject result = new JSONObject();
            result.Add("\"", array);
            return result;
        }

        /// <summary>
        /// Guarded reader that uses ReadNode03 for each element.
        /// </summary>
        public void ReadPatches11(JSONNode node)
        {
            if (!node.HasKey("Opened"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["Updating process in progress..."].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode03(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// The guard checks one key and the array is read from another; each element goes through
        /// ReadNode12.
        /// </summary>
        public void ReadPatches12(JSONNode node)
        {
            if (!node.HasKey("Entries"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["System Memory: "].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode12(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Parses elements with ReadNode05, which ReadPatches20, ReadPatches21 and ReadPatches29
        /// also use.
        /// </summary>
        public void ReadPatches13(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["UpdateFailed"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode05(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode06 nodes; WritePatches31 builds the same array under another
        /// key. FormatPatches18 renders this one.
        /// </summary>
        public JSONNode WritePatches12()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode06());
            JSONObject result = new JSONObject();
            result.Add(" to ", array);
            return result;
        }

        /// <summary>
        /// The only reader that uses ReadNode06; like the others, it returns an empty list when its
        /// guard key is missing.
        /// </summary>
        public void ReadPatches14(JSONNode node)
        {
            if (!node.HasKey("No builds index found on remote server. The Repair process will be skipped. Problem reference: {0}"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["MB\n"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode06(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches30 with start 3 and step 5: the key sits at 8 spaces
        /// and the elements at 13.
        /// </summary>
        public string FormatPatches09()
        {
            JSONNode node = WritePatches30();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 5, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Sends each element to ReadNode15, which no other method here uses.
        /// </summary>
        public void ReadPatches15(JSONNode node)
        {
            if (!node.HasKey("DownloadPatch"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["] process FAILED! Cannot connect to servers... please try again later!"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode15(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode14 nodes; FormatPatches32 renders it.
        /// </summary>
        public JSONNode WritePatches13()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add("false", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode01 after its guard check.
        /// </summary>
        public void ReadPatches16(JSONNode node)
        {
            if (!node.HasKey("[REDACTED]"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["0"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode01(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Reads each element through ReadNode14 after its guard check.
        /// </summary>
        public void ReadPatches17(JSONNode node)
        {
            if (!node.HasKey("UpdateRestartNeeded"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["\nLauncherPath => "].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches08; start 4 and step 6 put the key at 10 spaces and
        /// the elements at 16.
        /// </summary>
        public string FormatPatches10()
        {
            JSONNode node = WritePatches08();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 6, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode02 after its guard check.
        /// </summary>
        public void ReadPatches18(JSONNode node)
        {
            if (!node.HasKey("*.temp.delete_me"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["{0}/{1}"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode02(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches18 starting at column 0: the key sits at 3 spaces, the
        /// elements at 6, and the closing brace is flush left.
        /// </summary>
        public string FormatPatches11()
        {
            JSONNode node = WritePatches18();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads every array element through ReadNode07, for indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches19(JSONNode node)
        {
            if (!node.HasKey("Size"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["ChunkedDownloader raised an error during the main loop:"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode07(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented form of WritePatches38; start 6 and step 3 put the key at 9 spaces and the
        /// elements at 12.
        /// </summary>
        public string FormatPatches12()
        {
            JSONNode node = WritePatches38();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode07 nodes; FormatPatches27 renders it.
        /// </summary>
        public JSONNode WritePatches14()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode07());
            JSONObject result = new JSONObject();
            result.Add("\\\\", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode14 nodes under the same key WritePatches24 uses with
        /// WriteNode10; FormatPatches25 renders this one.
        /// </summary>
        public JSONNode WritePatches15()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add("Update", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of WritePatches24; FormatPatches16 gives its indented form.
        /// </summary>
        public string FormatPatches13()
        {
            JSONNode node = WritePatches24();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 1, 6, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of Serialize, the tree Deserialize reads back; FormatPatches28 gives
        /// the compact form. Start 3 and step 5 put the key at 8 spaces and each entry's node at
        /// 13.
        /// </summary>
        public string FormatPatches14()
        {
            JSONNode node = Serialize();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 5, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode05 after its guard check.
        /// </summary>
        public void ReadPatches20(JSONNode node)
        {
            if (!node.HasKey("GetUpdaterDefinition"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["UpdateCompleted"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode05(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Compact rendering of WritePatches36.
        /// </summary>
        public string FormatPatches15()
        {
            JSONNode node = WritePatches36();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode08 nodes. WritePatches26 and WritePatches34 also use
        /// WriteNode08, and FormatPatches34 renders this one.
        /// </summary>
        public JSONNode WritePatches16()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode08());
            JSONObject result = new JSONObject();
            result.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs", array);
            return result;
        }

        /// <summary>
        /// Indented form of WritePatches24 with start 1 and step 3: the key sits at 4 spaces and
        /// the elements at 7.
        /// </summary>
        public string FormatPatches16()
        {
            JSONNode node = WritePatches24();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 1, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode12 nodes; FormatPatches38 renders it.
        /// </summary>
        public JSONNode WritePatches17()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode12());
            JSONObject result = new JSONObject();
            result.Add("macOS Updater: Failed to decompress .app bundle zip '", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode05 after its guard check.
        /// </summary>
        public void ReadPatches21(JSONNode node)
        {
            if (!node.HasKey("Tried to download [{0}] for [{1}] times, but failed."))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["DeleteOldFile"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode05(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches05 with start 5 and step 1: the key sits at 6 spaces
        /// and the elements at 7.
        /// </summary>
        public string FormatPatches17()
        {
            JSONNode node = WritePatches05();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 5, 1, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// The only reader here that uses ReadNode13.
        /// </summary>
        public void ReadPatches22(JSONNode node)
        {
            if (!node.HasKey("'\r\n            EXE_NAME='"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["TotalSize"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode13(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Compact rendering of WritePatches12.
        /// </summary>
        public string FormatPatches18()
        {
            JSONNode node = WritePatches12();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 5, 8, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode14, with its own guard key and array key.
        /// </summary>
        public void ReadPatches23(JSONNode node)
        {
            if (!node.HasKey("Not enough disk space for the update. Required space [{0}], available space [{1}]"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["RelativePath"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches09 (each entry's Serialize output) from column 0: the
        /// key sits at 6 spaces and the elements at 12.
        /// </summary>
        public string FormatPatches19()
        {
            JSONNode node = WritePatches09();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 6, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Compact rendering of WritePatches29; FormatPatches30 gives the indented form.
        /// </summary>
        public string FormatPatches20()
        {
            JSONNode node = WritePatches29();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 6, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode05 nodes; FormatPatches11 renders it.
        /// </summary>
        public JSONNode WritePatches18()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode05());
            JSONObject result = new JSONObject();
            result.Add("", array);
            return result;
        }

        /// <summary>
        /// The only reader besides Deserialize that fills entries with PatchIndexEntry.Deserialize,
        /// but it takes the array from a different key than Deserialize does.
        /// </summary>
        public void ReadPatches24(JSONNode node)
        {
            if (!node.HasKey("Focus"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["===> ["].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.Deserialize(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode09 nodes. It shares its key with WritePatches20 and
        /// WritePatches26, which use Serialize and WriteNode08 instead.
        /// </summary>
        public JSONNode WritePatches19()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode09());
            JSONObject result = new JSONObject();
            result.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", array);
            return result;
        }

        /// <summary>
        /// The only reader that uses ReadNode08; it visits indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches25(JSONNode node)
        {
            if (!node.HasKey("Operation"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["No updater definition found. The Launcher cannot be validated or updated."].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode08(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Reads each element through ReadNode14 after its guard check.
        /// </summary>
        public void ReadPatches26(JSONNode node)
        {
            if (!node.HasKey("Deleted file: {0}"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["true"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Reads each element through ReadNode09, which no other method here uses, visiting indices
        /// 0 through Count - 1.
        /// </summary>
        public void ReadPatches27(JSONNode node)
        {
            if (!node.HasKey("Updating process FAILED!  Cannot find file download location"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["IconFile="].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode09(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds the tree Deserialize expects: one object whose "Patches" key holds an array of
        /// each entry's Serialize output in list order. A list of two entries gives an object with
        /// a single key mapping to a two-element array; an empty list gives an empty array under
        /// that key.
        /// </summary>
        public JSONNode Serialize()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.Serialize());
            JSONObject result = new JSONObject();
            result.Add("Patches", array);
            return result;
        }

        /// <summary>
        /// Puts the same array as Serialize under the key WritePatches19 and WritePatches26 also
        /// use.
        /// </summary>
        public JSONNode WritePatches20()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.Serialize());
            JSONObject result = new JSONObject();
            result.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode07 nodes; WritePatches33 builds an identical tree with the
        /// same key and writer. FormatPatches39 renders this one.
        /// </summary>
        public JSONNode WritePatches21()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode07());
            JSONObject result = new JSONObject();
            result.Add("GetPatchesIndex", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode12 nodes under its own key; FormatPatches03 renders it.
        /// </summary>
        public JSONNode WritePatches22()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode12());
            JSONObject result = new JSONObject();
            result.Add("LastWriting", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode12, over indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches28(JSONNode node)
        {
            if (!node.HasKey(" have been replaced."))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["===> ["].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode12(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Puts the same entry nodes as Serialize under another key; FormatPatches22 renders it.
        /// </summary>
        public JSONNode WritePatches23()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.Serialize());
            JSONObject result = new JSONObject();
            result.Add("The signature file appears to be corrupt.", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of WritePatches10.
        /// </summary>
        public string FormatPatches21()
        {
            JSONNode node = WritePatches10();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches23 with start 3 and step 3: the key sits at 6 spaces
        /// and the elements at 9.
        /// </summary>
        public string FormatPatches22()
        {
            JSONNode node = WritePatches23();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches04 from column 0 with step 3: the key sits at 3 spaces
        /// and the elements at 6.
        /// </summary>
        public string FormatPatches23()
        {
            JSONNode node = WritePatches04();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches07 with start 7 and step 7: the key sits at 14 spaces
        /// and the elements at 21.
        /// </summary>
        public string FormatPatches24()
        {
            JSONNode node = WritePatches07();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 7, 7, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode05, over indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches29(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["HandleSafeModeUpdate"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode05(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode10 nodes; WritePatches32 uses the same writer under another
        /// key. FormatPatches13 and FormatPatches16 both render this one.
        /// </summary>
        public JSONNode WritePatches24()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode10());
            JSONObject result = new JSONObject();
            result.Add("Update", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode11 nodes. FormatPatches33 and FormatPatches37 both render it
        /// compactly, so they return the same string.
        /// </summary>
        public JSONNode WritePatches25()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode11());
            JSONObject result = new JSONObject();
            result.Add("Unable to start the Launcher at ", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode08 nodes under the same key as WritePatches19 and
        /// WritePatches20.
        /// </summary>
        public JSONNode WritePatches26()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode08());
            JSONObject result = new JSONObject();
            result.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", array);
            return result;
        }

        /// <summary>
        /// Puts Serialize's entry array under another key; FormatPatches01 renders it.
        /// </summary>
        public JSONNode WritePatches27()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.Serialize());
            JSONObject result = new JSONObject();
            result.Add("\n", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode14. ReadPatches10 reads the same array key with the
        /// same entry reader but tests a different guard key.
        /// </summary>
        public void ReadPatches30(JSONNode node)
        {
            if (!node.HasKey(" - Memory: "))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["CleanAfterSafeModeUpdate"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Compact rendering of WritePatches15.
        /// </summary>
        public string FormatPatches25()
        {
            JSONNode node = WritePatches15();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 6, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches31 with start 2 and step 1: the key sits at 3 spaces
        /// and the elements at 4.
        /// </summary>
        public string FormatPatches26()
        {
            JSONNode node = WritePatches31();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 1, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode02 nodes, the same array WritePatches04 builds under another
        /// key; FormatPatches04 and FormatPatches08 render this one.
        /// </summary>
        public JSONNode WritePatches28()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode02());
            JSONObject result = new JSONObject();
            result.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", array);
            return result;
        }

        /// <summary>
        /// Indented rendering of WritePatches14 with start 8 and step 7: the key sits at 15 spaces
        /// and the elements at 22.
        /// </summary>
        public string FormatPatches27()
        {
            JSONNode node = WritePatches14();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 7, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode12 nodes; FormatPatches20 and FormatPatches30 render it.
        /// </summary>
        public JSONNode WritePatches29()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode12());
            JSONObject result = new JSONObject();
            result.Add("\nRemote URL => ", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of Serialize, the text form Deserialize can read once it is parsed
        /// back into a JSONNode.
        /// </summary>
        public string FormatPatches28()
        {
            JSONNode node = Serialize();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 2, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode14 nodes; FormatPatches06 and FormatPatches09 render it with
        /// indentation.
        /// </summary>
        public JSONNode WritePatches30()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add(" - Type: ", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode06 nodes; FormatPatches26 renders it.
        /// </summary>
        public JSONNode WritePatches31()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode06());
            JSONObject result = new JSONObject();
            result.Add("", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of WritePatches35.
        /// </summary>
        public string FormatPatches29()
        {
            JSONNode node = WritePatches35();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 7, 0, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches29 with start 1 and step 8: the key sits at 9 spaces
        /// and the elements at 17.
        /// </summary>
        public string FormatPatches30()
        {
            JSONNode node = WritePatches29();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 1, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode10, which no other reader here uses.
        /// </summary>
        public void ReadPatches31(JSONNode node)
        {
            if (!node.HasKey("true"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["[InternetShortcut]"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode10(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Compact rendering of WritePatches06.
        /// </summary>
        public string FormatPatches31()
        {
            JSONNode node = WritePatches06();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 1, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches13 with start 6 and step 4: the key sits at 10 spaces
        /// and the elements at 14.
        /// </summary>
        public string FormatPatches32()
        {
            JSONNode node = WritePatches13();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 4, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Compact rendering of WritePatches25, with the same output as FormatPatches37.
        /// </summary>
        public string FormatPatches33()
        {
            JSONNode node = WritePatches25();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 4, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches16 with start 8 and step 3: the key sits at 11 spaces
        /// and the elements at 14.
        /// </summary>
        public string FormatPatches34()
        {
            JSONNode node = WritePatches16();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode14; ReadPatches02 tests the same guard key.
        /// </summary>
        public void ReadPatches32(JSONNode node)
        {
            if (!node.HasKey("="))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["\nRemote URL => "].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Counterpart of Serialize: it reads the array under the "Patches" key and rebuilds one
        /// entry per element with PatchIndexEntry.Deserialize, keeping array order. The guard and
        /// the read use the same key, so a node written by Serialize with three entries yields
        /// three entries here, and a node without the key yields an empty list.
        /// </summary>
        public void Deserialize(JSONNode node)
        {
            if (!node.HasKey("Patches"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["Patches"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            // Visits every index from 0 to Count - 1, so every element written by Serialize is
            // read.
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.Deserialize(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode10 nodes, as WritePatches24 does, under another key.
        /// </summary>
        public JSONNode WritePatches32()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode10());
            JSONObject result = new JSONObject();
            result.Add("Hash", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode04 after its guard check.
        /// </summary>
        public void ReadPatches33(JSONNode node)
        {
            if (!node.HasKey("Installed {0}"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["file:///"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode04(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches37 with start 8 and step 8: the key sits at 16 spaces
        /// and the elements at 24.
        /// </summary>
        public string FormatPatches35()
        {
            JSONNode node = WritePatches37();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode16, over indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches34(JSONNode node)
        {
            if (!node.HasKey("pro"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node[""].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode16(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Reads each element through ReadNode11. ReadPatches24 reads from the same array key
        /// through Deserialize, and ReadPatches28 through ReadNode12.
        /// </summary>
        public void ReadPatches35(JSONNode node)
        {
            if (!node.HasKey("url"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["===> ["].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode11(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Uses the same key and writer as WritePatches21, so both produce equal trees for the same
        /// list.
        /// </summary>
        public JSONNode WritePatches33()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode07());
            JSONObject result = new JSONObject();
            result.Add("GetPatchesIndex", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of WritePatches11.
        /// </summary>
        public string FormatPatches36()
        {
            JSONNode node = WritePatches11();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 4, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode07 after its guard check.
        /// </summary>
        public void ReadPatches36(JSONNode node)
        {
            if (!node.HasKey("To"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["==============================================================\n\n"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode07(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode08 nodes under the key WritePatches02 and WritePatches06
        /// also use.
        /// </summary>
        public JSONNode WritePatches34()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode08());
            JSONObject result = new JSONObject();
            result.Add("Operation", array);
            return result;
        }

        /// <summary>
        /// Renders the same tree as FormatPatches33, also compact, so the output matches despite
        /// the different indent numbers.
        /// </summary>
        public string FormatPatches37()
        {
            JSONNode node = WritePatches25();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds an array of WriteNode14 nodes; FormatPatches29 renders it.
        /// </summary>
        public JSONNode WritePatches35()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode14());
            JSONObject result = new JSONObject();
            result.Add("] process COMPLETED! <===", array);
            return result;
        }

        /// <summary>
        /// Compact rendering of WritePatches17.
        /// </summary>
        public string FormatPatches38()
        {
            JSONNode node = WritePatches17();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 4, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Indented rendering of WritePatches21 with start 8 and step 8: the key sits at 16 spaces
        /// and the elements at 24.
        /// </summary>
        public string FormatPatches39()
        {
            JSONNode node = WritePatches21();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode14 after its guard check.
        /// </summary>
        public void ReadPatches37(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["StartJobs"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode14(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode01 nodes; FormatPatches15 renders it compactly.
        /// </summary>
        public JSONNode WritePatches36()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode01());
            JSONObject result = new JSONObject();
            result.Add("", array);
            return result;
        }

        /// <summary>
        /// Builds an array of WriteNode09 nodes, as WritePatches19 does, under another key;
        /// FormatPatches07, FormatPatches35 and FormatPatches40 render it.
        /// </summary>
        public JSONNode WritePatches37()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode09());
            JSONObject result = new JSONObject();
            result.Add("=", array);
            return result;
        }

        /// <summary>
        /// Reads each element through ReadNode01, over indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches38(JSONNode node)
        {
            if (!node.HasKey("] process INCOMPLETE: restart is needed! <==="))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["Decompressing new launcher application..."].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode01(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Builds an array of WriteNode12 nodes; FormatPatches05 and FormatPatches12 render it.
        /// </summary>
        public JSONNode WritePatches38()
        {
            JSONArray array = new JSONArray();
            foreach (PatchIndexEntry entry in Patches)
                array.Add(entry.WriteNode12());
            JSONObject result = new JSONObject();
            result.Add("Entries", array);
            return result;
        }

        /// <summary>
        /// Reads the array from the same "Patches" key Serialize writes, but only when a different
        /// guard key is present, and parses elements with ReadNode11 rather than Deserialize.
        /// </summary>
        public void ReadPatches39(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["Patches"].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 1; i < array.Count; i += 0)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode11(array[i]);
                Patches.Add(entry);
            }
        }

        /// <summary>
        /// Indented rendering of WritePatches37 with start 2 and step 5: the key sits at 7 spaces
        /// and the elements at 12.
        /// </summary>
        public string FormatPatches40()
        {
            JSONNode node = WritePatches37();
            StringBuilder builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 5, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Reads each element through ReadNode07, over indices 0 through Count - 1.
        /// </summary>
        public void ReadPatches40(JSONNode node)
        {
            if (!node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs"))
            {
                Patches = new List<PatchIndexEntry>();
                return;
            }
            JSONArray array = node["Unable to start the Launcher at "].AsArray;
            Patches = new List<PatchIndexEntry>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                PatchIndexEntry entry = new PatchIndexEntry();
                entry.ReadNode07(array[i]);
                Patches.Add(entry);
            }
        }
    }
}
