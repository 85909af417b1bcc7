/*
 * Holds a patch's source and target versions in From and To and converts them to and from JSON
 * objects whose entries are version strings. Serialize writes the keys "From" and "To",
 * Deserialize reads them back, and ToJsonString renders Serialize's node as compact text. The
 * numbered ReadNode methods follow the same pattern as Deserialize, and the WriteNode methods
 * follow the pattern of Serialize, each with its own pair of key strings. Each ToJsonStringAlt
 * method renders one of the write methods' nodes into a fresh StringBuilder, using its own integer
 * pair and text mode. The two fields are the only state, so every write method needs both fields
 * set first, either directly or by a read method.
 */
using System.Text;
using Launcher.Core.Versioning;

namespace Launcher.Core
{
    /// <summary>
    /// Represents a single patch, from one version to another.
    /// </summary>
    [System.Serializable]
    public class PatchIndexEntry : IJsonSerializable
    {
        /// <summary>
        /// Version the patch starts from.
        /// </summary>
        public Version From;

        /// <summary>
        /// Version the patch leads to.
        /// </summary>
        public Version To;

        /// <summary>
        /// Each field is gated separately: the first HasKey test decides whether From changes and
        /// the second decides To. In both cases the value is read from a key other than the one
        /// tested, and a field whose test fails keeps its previous value, which may still be null.
        /// </summary>
        public void ReadNode01(JSONNode node)
        {
            if (node.HasKey("100%"))
            {
                // The raw string goes straight into the Version constructor, so which texts are
                // accepted, and what happens with malformed ones, is decided there.
                From = new Version(node["\n\n"].Value);
            }
            if (node.HasKey("Adler32"))
            {
                To = new Version(node["Update"].Value);
            }
        }

        /// <summary>
        /// Builds a new two-entry object on every call, so callers never share a node. Both From
        /// and To must be non-null, because calling ToString on a null field throws
        /// NullReferenceException before anything is returned.
        /// </summary>
        public JSONNode WriteNode01()
        {
            var json = new JSONObject();
            json.Add("The URL ", new JSONString(From.ToString()));
            json.Add("Attributes", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Follows the same test-then-read pattern as ReadNode01, with a different tested key and a
        /// different read key for each field.
        /// </summary>
        public void ReadNode02(JSONNode node)
        {
            if (node.HasKey("===> ["))
            {
                From = new Version(node[""].Value);
            }
            if (node.HasKey("."))
            {
                To = new Version(node[".zip"].Value);
            }
        }

        /// <summary>
        /// Has the same shape as WriteNode01: From's text goes under the first key and To's text
        /// under the second.
        /// </summary>
        public JSONNode WriteNode02()
        {
            var json = new JSONObject();
            json.Add("00:00", new JSONString(From.ToString()));
            json.Add("AvailableBuilds", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Renders WriteNode12's object in compact mode and passes 4 and 7 as the indentation
        /// arguments. ToJsonStringAlt5 renders the same node, but in indented mode.
        /// </summary>
        public string ToJsonStringAlt1()
        {
            var node = WriteNode12();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Renders WriteNode09's object in compact mode, with zero for both indentation arguments.
        /// </summary>
        public string ToJsonStringAlt2()
        {
            var node = WriteNode09();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 0, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same gated pattern, and a field whose tested key is missing stays untouched.
        /// </summary>
        public void ReadNode03(JSONNode node)
        {
            if (node.HasKey("{0,6}:{1,6} |{2,20}| {3}"))
            {
                From = new Version(node["Operation"].Value);
            }
            if (node.HasKey("RelativePath"))
            {
                To = new Version(node["\nRemote URL => "].Value);
            }
        }

        /// <summary>
        /// Reads the layout that Serialize writes. For example, a node holding only "From" replaces
        /// From and leaves To exactly as it was, so repeated calls can merge partial nodes into one
        /// entry.
        /// </summary>
        public void Deserialize(JSONNode node)
        {
            if (node.HasKey("From"))
            {
                // Both the presence test and the read use the same key here, so the value assigned
                // is always the one whose existence was just checked.
                From = new Version(node["From"].Value);
            }
            if (node.HasKey("To"))
            {
                To = new Version(node["To"].Value);
            }
        }

        /// <summary>
        /// Uses the same gated pattern with its own key strings, and From and To are decided
        /// independently.
        /// </summary>
        public void ReadNode04(JSONNode node)
        {
            if (node.HasKey("\n"))
            {
                From = new Version(node[", "].Value);
            }
            if (node.HasKey("StartGame"))
            {
                To = new Version(node["\n"].Value);
            }
        }

        /// <summary>
        /// Uses the same pattern, and if neither tested key is present, the call changes nothing.
        /// </summary>
        public void ReadNode05(JSONNode node)
        {
            if (node.HasKey("null"))
            {
                From = new Version(node["Commandline arguments: "].Value);
            }
            if (node.HasKey("Download"))
            {
                To = new Version(node["Update"].Value);
            }
        }

        /// <summary>
        /// Uses the same pattern, where the tested key for From and the read key for From are
        /// different strings.
        /// </summary>
        public void ReadNode06(JSONNode node)
        {
            if (node.HasKey(""))
            {
                From = new Version(node["UpdateCompleted"].Value);
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"))
            {
                To = new Version(node[" "].Value);
            }
        }

        /// <summary>
        /// Uses the same pattern, and each assignment replaces the field with a new Version built
        /// from the read value.
        /// </summary>
        public void ReadNode07(JSONNode node)
        {
            if (node.HasKey("\n"))
            {
                From = new Version(node[" in "].Value);
            }
            if (node.HasKey("Update process failed due to file path length exceeding the Windows limit."))
            {
                To = new Version(node["Hash"].Value);
            }
        }

        /// <summary>
        /// Renders WriteNode13's object in compact mode, with 5 and 0 as the indentation arguments.
        /// </summary>
        public string ToJsonStringAlt3()
        {
            var node = WriteNode13();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 5, 0, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Renders WriteNode16's object in compact mode, with 6 and 5 as the indentation arguments.
        /// </summary>
        public string ToJsonStringAlt4()
        {
            var node = WriteNode16();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 6, 5, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// The gate for From is the "From" key that Serialize writes, but the value assigned comes
        /// from a different key. So even on Serialize's output, the value does not come from the
        /// tested key.
        /// </summary>
        public void ReadNode08(JSONNode node)
        {
            if (node.HasKey("From"))
            {
                From = new Version(node["DeleteOldFile"].Value);
            }
            if (node.HasKey("desktop.ini"))
            {
                To = new Version(node["."].Value);
            }
        }

        /// <summary>
        /// Shares WriteNode12's node with ToJsonStringAlt1 but uses indented mode. The entries
        /// therefore go on separate lines, laid out according to 8 and 3.
        /// </summary>
        public string ToJsonStringAlt5()
        {
            var node = WriteNode12();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds a two-entry object from From and To under this method's own key pair, and a null
        /// field makes it throw.
        /// </summary>
        public JSONNode WriteNode03()
        {
            var json = new JSONObject();
            json.Add("Cannot decompress the SAFE MODE archive.", new JSONString(From.ToString()));
            json.Add("OS: ", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same construction as the other write methods, with From's text added first and
        /// To's text second.
        /// </summary>
        public JSONNode WriteNode04()
        {
            var json = new JSONObject();
            json.Add("HandleBundleUpdate", new JSONString(From.ToString()));
            json.Add("TryDownloadUpdaterSafeModeIndex", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Renders WriteNode05's object in compact mode with 3 and 7. ToJsonStringAlt12 renders the
        /// same node with 2 and 0.
        /// </summary>
        public string ToJsonStringAlt6()
        {
            var node = WriteNode05();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 7, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds the node used by both ToJsonStringAlt6 and ToJsonStringAlt12.
        /// </summary>
        public JSONNode WriteNode05()
        {
            var json = new JSONObject();
            json.Add(" - Type: ", new JSONString(From.ToString()));
            json.Add("The patch ", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Builds the node that ToJsonStringAlt15 renders.
        /// </summary>
        public JSONNode WriteNode06()
        {
            var json = new JSONObject();
            json.Add("SetCurrentVersion", new JSONString(From.ToString()));
            json.Add("Downloading", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Renders WriteNode01's object in compact mode with 3 and 8 as the indentation arguments.
        /// </summary>
        public string ToJsonStringAlt7()
        {
            var node = WriteNode01();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 3, 8, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same two-entry construction, requiring From and To to be set before the call.
        /// </summary>
        public JSONNode WriteNode07()
        {
            var json = new JSONObject();
            json.Add("Launcher update started. The update contains {0} operations.", new JSONString(From.ToString()));
            json.Add("] process INCOMPLETE: restart is needed! <===", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Passes exactly the same node, integers and mode as ToJsonStringAlt11, so for the same
        /// field values both return identical text.
        /// </summary>
        public string ToJsonStringAlt8()
        {
            var node = WriteNode17();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Renders Serialize's node in compact mode. For example, if From.ToString() gives 1.0 and
        /// To.ToString() gives 1.2, the result is {"From":"1.0","To":"1.2"}, which Deserialize can
        /// parse back after the text is turned into a node.
        /// </summary>
        public string ToJsonString()
        {
            var node = Serialize();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 8, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same gated pattern, where the tested keys and the read keys are all different
        /// strings.
        /// </summary>
        public void ReadNode09(JSONNode node)
        {
            if (node.HasKey("Patches"))
            {
                From = new Version(node["SHA1"].Value);
            }
            if (node.HasKey("RelativePath"))
            {
                To = new Version(node["chmod"].Value);
            }
        }

        /// <summary>
        /// Renders WriteNode10's object in indented mode with 4 and 3, so the output spans several
        /// lines.
        /// </summary>
        public string ToJsonStringAlt9()
        {
            var node = WriteNode10();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 4, 3, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the standard two-entry construction, with From's text first and To's text second.
        /// </summary>
        public JSONNode WriteNode08()
        {
            var json = new JSONObject();
            json.Add("TotalSize", new JSONString(From.ToString()));
            json.Add("debug_report_launcher.txt", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Builds the node rendered by ToJsonStringAlt2.
        /// </summary>
        public JSONNode WriteNode09()
        {
            var json = new JSONObject();
            json.Add("\nLauncherPath => ", new JSONString(From.ToString()));
            json.Add("Downloading file: ", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Builds the node rendered by ToJsonStringAlt9.
        /// </summary>
        public JSONNode WriteNode10()
        {
            var json = new JSONObject();
            json.Add("MB\n", new JSONString(From.ToString()));
            json.Add("\nGetRemoteUpdaterIndexUrl() => ", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same pattern. Absent tested keys leave the current values unchanged.
        /// </summary>
        public void ReadNode10(JSONNode node)
        {
            if (node.HasKey("Update"))
            {
                From = new Version(node["'."].Value);
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"))
            {
                To = new Version(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].Value);
            }
        }

        /// <summary>
        /// Both assignments depend on the same tested key, so a node either updates both fields or
        /// neither.
        /// </summary>
        public void ReadNode11(JSONNode node)
        {
            if (node.HasKey("Initialize"))
            {
                From = new Version(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\DownloaderHelper.cs"].Value);
            }
            if (node.HasKey("Initialize"))
            {
                To = new Version(node["Re-downloading invalid files - attempt {0}"].Value);
            }
        }

        /// <summary>
        /// Uses the same two-entry construction, and neither value is checked before it is written.
        /// </summary>
        public JSONNode WriteNode11()
        {
            var json = new JSONObject();
            json.Add("Background Launcher Updating", new JSONString(From.ToString()));
            json.Add("timeout /t {0} /nobreak > nul\n", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same gated pattern with a separate tested key for each field.
        /// </summary>
        public void ReadNode12(JSONNode node)
        {
            if (node.HasKey(" "))
            {
                From = new Version(node["Initialize"].Value);
            }
            if (node.HasKey("patch_tmp_safemode_lock"))
            {
                To = new Version(node["Downloading {0}"].Value);
            }
        }

        /// <summary>
        /// Builds the node shared by ToJsonStringAlt1 and ToJsonStringAlt5.
        /// </summary>
        public JSONNode WriteNode12()
        {
            var json = new JSONObject();
            json.Add("Repairing process started.", new JSONString(From.ToString()));
            json.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Renders WriteNode17's object in indented mode with 5 and 4. It differs from
        /// ToJsonStringAlt8 and ToJsonStringAlt11 only in those numbers.
        /// </summary>
        public string ToJsonStringAlt10()
        {
            var node = WriteNode17();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 5, 4, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Renders WriteNode17's object in indented mode with 0 and 8.
        /// </summary>
        public string ToJsonStringAlt11()
        {
            var node = WriteNode17();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 0, 8, JSONTextMode.Indent);
            return builder.ToString();
        }

        /// <summary>
        /// Builds the node rendered by ToJsonStringAlt3.
        /// </summary>
        public JSONNode WriteNode13()
        {
            var json = new JSONObject();
            json.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONString(From.ToString()));
            json.Add("EnsureExecutePrivileges", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Produces the layout that Deserialize reads. Each version is stored as its ToString text
        /// inside a JSONString, so the reverse conversion relies on the Version constructor
        /// accepting that same text.
        /// </summary>
        public JSONNode Serialize()
        {
            var json = new JSONObject();
            json.Add("From", new JSONString(From.ToString()));
            json.Add("To", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same pattern, and From and To each come from a read key that differs from the
        /// tested key.
        /// </summary>
        public void ReadNode13(JSONNode node)
        {
            if (node.HasKey("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: "))
            {
                From = new Version(node["===> ["].Value);
            }
            if (node.HasKey("ChunkedDownloader raised an error during the main loop:"))
            {
                To = new Version(node["Fixing file attributes: {0}"].Value);
            }
        }

        /// <summary>
        /// Renders WriteNode05's object in compact mode with 2 and 0.
        /// </summary>
        public string ToJsonStringAlt12()
        {
            var node = WriteNode05();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 0, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same gated pattern, so a missing tested key leaves the matching field as it
        /// was.
        /// </summary>
        public void ReadNode14(JSONNode node)
        {
            if (node.HasKey("Version"))
            {
                From = new Version(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Utilities\\ValidatorHelper.cs"].Value);
            }
            if (node.HasKey("The signature file appears to be corrupt."))
            {
                To = new Version(node["\nRemote URL => "].Value);
            }
        }

        /// <summary>
        /// Uses the same pattern, where From is tested and read under keys of its own and To under
        /// another pair.
        /// </summary>
        public void ReadNode15(JSONNode node)
        {
            if (node.HasKey(""))
            {
                From = new Version(node["Applying delta"].Value);
            }
            if (node.HasKey("Update"))
            {
                To = new Version(node["\\u"].Value);
            }
        }

        /// <summary>
        /// Renders WriteNode04's object in compact mode with 5 and 4.
        /// </summary>
        public string ToJsonStringAlt13()
        {
            var node = WriteNode04();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 5, 4, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Uses the standard two-entry construction, which throws if From or To is null.
        /// </summary>
        public JSONNode WriteNode14()
        {
            var json = new JSONObject();
            json.Add("RelativePath", new JSONString(From.ToString()));
            json.Add("macOS Updater: Failed to create or start helper script.", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same construction as the other write methods, with its own key pair.
        /// </summary>
        public JSONNode WriteNode15()
        {
            var json = new JSONObject();
            json.Add("Deleted file: {0}", new JSONString(From.ToString()));
            json.Add("OnStartLate", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Renders Serialize's node in compact mode like ToJsonString, but with 2 and 2 instead of
        /// 2 and 8 as the indentation arguments.
        /// </summary>
        public string ToJsonStringAlt14()
        {
            var node = Serialize();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 2, 2, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Renders WriteNode06's object in compact mode with 8 and 1.
        /// </summary>
        public string ToJsonStringAlt15()
        {
            var node = WriteNode06();
            var builder = new StringBuilder();
            node.WriteToStringBuilder(builder, 8, 1, JSONTextMode.Compact);
            return builder.ToString();
        }

        /// <summary>
        /// Builds the node rendered by ToJsonStringAlt4.
        /// </summary>
        public JSONNode WriteNode16()
        {
            var json = new JSONObject();
            json.Add("true", new JSONString(From.ToString()));
            json.Add("]", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same gated pattern, and each field is replaced only when its own tested key
        /// exists.
        /// </summary>
        public void ReadNode16(JSONNode node)
        {
            if (node.HasKey("."))
            {
                From = new Version(node["\" /grant \"Users\":M"].Value);
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                To = new Version(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].Value);
            }
        }

        /// <summary>
        /// Builds the node shared by ToJsonStringAlt8, ToJsonStringAlt10 and ToJsonStringAlt11.
        /// </summary>
        public JSONNode WriteNode17()
        {
            var json = new JSONObject();
            json.Add("TotalSize", new JSONString(From.ToString()));
            json.Add("===> [", new JSONString(To.ToString()));
            return json;
        }

        /// <summary>
        /// Uses the same pattern once more, so when neither tested key is present, From and To keep
        /// their prior values.
        /// </summary>
        public void ReadNode17(JSONNode node)
        {
            if (node.HasKey(" failed to download. Retrying..."))
            {
                From = new Version(node["TryDownloadUpdaterSafeModeIndex"].Value);
            }
            if (node.HasKey("All retries have been tried for "))
            {
                To = new Version(node["UpdateCompleted"].Value);
            }
        }
    }
}
