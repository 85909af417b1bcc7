/*
 * Copies an UpdaterDefinitionEntry's six values between SimpleJSON nodes and its members, using
 * four readers, three object builders and seven text renderers. Each FromJsonObject reader checks
 * one guard key per member. When that key is present, it reads the value from a different key,
 * converting numbers with AsLong and dates with DateTime.Parse. A member whose guard is absent
 * keeps its value. Each ToJsonObject builder creates a new JSONObject with the enums and size as
 * numbers and the path, date and hash as strings. Each ToJsonString method renders one builder's
 * object with two indent numbers and a layout mode.
 */
using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        /// <summary>
        /// Assigns members in declaration order. If the date read throws, Operation and
        /// RelativePath may already have changed while Size and Hash keep their old values.
        /// </summary>
        public void FromJsonObjectA(JSONNode node)
        {
            if (node.HasKey("\n\nError Message\n"))
            {
                Operation = (PatchOperation)node["From"].AsLong;
            }

            // The guard key is Attributes, but it gates RelativePath, because only the literal key
            // string counts.
            if (node.HasKey("Attributes"))
            {
                RelativePath = node["===> ["].Value;
            }

            if (node.HasKey("\\n"))
            {
                Attributes = (FileAttributes)node["runas"].AsLong;
            }

            if (node.HasKey("Downloaded {0} files in [{1}s]."))
            {
                LastWriting = DateTime.Parse(node["{0}.{1}.{2}"].Value);
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"))
            {
                Size = node["GetPatchesIndex"].AsLong;
            }

            // Hash is assigned when the node has a LastWriting key, whatever that key holds.
            if (node.HasKey("LastWriting"))
            {
                Hash = node["PatcherUpdaterSafeMode"].Value;
            }
        }

        /// <summary>
        /// In SimpleJSON's indent mode, each entry line is indented by the sum of the two numbers
        /// and the closing brace by the first. Here that gives 7 spaces per entry and 1 before the
        /// brace.
        /// </summary>
        public string ToJsonStringA()
        {
            JSONNode node = ToJsonObjectD();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 1, 6, JSONTextMode.Indent);
            return sb.ToString();
        }

        /// <summary>
        /// Renders ToJsonObjectE indented, giving 9 spaces per entry and 2 before the closing
        /// brace.
        /// </summary>
        public string ToJsonStringB()
        {
            JSONNode node = ToJsonObjectE();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 2, 7, JSONTextMode.Indent);
            return sb.ToString();
        }

        /// <summary>
        /// Each member again has its own guard key. A node carrying the Attributes key here updates
        /// LastWriting instead.
        /// </summary>
        public void FromJsonObjectB(JSONNode node)
        {
            if (node.HasKey("["))
            {
                Operation = (PatchOperation)node["LastWriting"].AsLong;
            }

            if (node.HasKey("OnStartLate"))
            {
                RelativePath = node["Decompressed patch {0} to {1}."].Value;
            }

            if (node.HasKey("\\u"))
            {
                Attributes = (FileAttributes)node["Cannot write to the logs file.  The Launcher probably does not have sufficient privileges. Continue anyway?"].AsLong;
            }

            if (node.HasKey("Attributes"))
            {
                LastWriting = DateTime.Parse(node["\n"].Value);
            }

            if (node.HasKey("Added new file: {0}"))
            {
                Size = node["Update"].AsLong;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                Hash = node["From"].Value;
            }
        }

        /// <summary>
        /// Compact mode ignores the indent numbers, so this returns the same text as ToJsonStringF.
        /// </summary>
        public string ToJsonStringC()
        {
            JSONNode node = ToJsonObjectF();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 5, 1, JSONTextMode.Compact);
            return sb.ToString();
        }

        /// <summary>
        /// Operation and Attributes are cast to int and Size is a long, so all three end up as
        /// doubles inside JSONNumber; sizes above 2^53 are rounded. LastWriting is written with the
        /// format string shown.
        /// </summary>
        public JSONNode ToJsonObjectD()
        {
            JSONObject node = new JSONObject();
            node.Add("Checked {0}", new JSONNumber((int)Operation));
            node.Add("Cannot find file download location", new JSONString(RelativePath));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONNumber((int)Attributes));
            node.Add("MHz (", new JSONString(LastWriting.ToString("] cannot be moved back. There is a high chance that the Launcher is now corrupted and you need to re-download it from scratch.")));
            node.Add("Version", new JSONNumber(Size));
            node.Add("Decompressed patch {0} to {1}.", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Stores the same six values with the same conversions as ToJsonObjectD, under another set
        /// of keys and another date format string.
        /// </summary>
        public JSONNode ToJsonObjectE()
        {
            JSONObject node = new JSONObject();
            node.Add("[InternetShortcut]", new JSONNumber((int)Operation));
            node.Add(".temp.delete_me", new JSONString(RelativePath));
            node.Add("Attributes", new JSONNumber((int)Attributes));
            node.Add("\nRemote URL => ", new JSONString(LastWriting.ToString("Downloading single file: ")));
            node.Add("Building delta", new JSONNumber(Size));
            node.Add("CreateBackupForOldLauncherFiles", new JSONString(Hash));
            return node;
        }

        /// <summary>
        /// Renders the same object as ToJsonStringA with larger indents: 13 spaces per entry and 7
        /// before the closing brace.
        /// </summary>
        public string ToJsonStringD()
        {
            JSONNode node = ToJsonObjectD();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 7, 6, JSONTextMode.Indent);
            return sb.ToString();
        }

        /// <summary>
        /// Readers run top to bottom, so a failing DateTime.Parse leaves Size and Hash unchanged.
        /// </summary>
        public void FromJsonObjectC(JSONNode node)
        {
            if (node.HasKey("The server does not support chunked downloading. Consider using a different downloader."))
            {
                Operation = (PatchOperation)node["Hash"].AsLong;
            }

            // This guard key is tested again for Hash, so RelativePath and Hash are either both
            // assigned or both left as they were.
            if (node.HasKey("\nRemote URL => "))
            {
                RelativePath = node["Update"].Value;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs"))
            {
                Attributes = (FileAttributes)node[" - Memory: "].AsLong;
            }

            if (node.HasKey("Repairing process started."))
            {
                LastWriting = DateTime.Parse(node["\"\n"].Value);
            }

            if (node.HasKey("Update process started."))
            {
                Size = node["\n"].AsLong;
            }

            if (node.HasKey("\nRemote URL => "))
            {
                Hash = node["IsUpdateAvailable"].Value;
            }
        }

        /// <summary>
        /// Compact output puts every entry on one line, so the 1 and 0 make no difference.
        /// </summary>
        public string ToJsonStringE()
        {
            JSONNode node = ToJsonObjectE();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 1, 0, JSONTextMode.Compact);
            return sb.ToString();
        }

        /// <summary>
        /// Follows the same conversions as the other two builders, with a third set of keys.
        /// </summary>
        public JSONNode ToJsonObjectF()
        {
            JSONObject node = new JSONObject();
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\SmartDownloader.cs", new JSONNumber((int)Operation));
            node.Add("macOS Updater: Downloaded .app bundle zip hash mismatch. Expected: ", new JSONString(RelativePath));
            node.Add("Adler32", new JSONNumber((int)Attributes));
            node.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\SmartDownloader.cs", new JSONString(LastWriting.ToString("url")));
            node.Add(".", new JSONNumber(Size));
            node.Add("Cannot clean the SAFE MODE temporary data. {0}", new JSONString(Hash));
            return node;
        }

        public string ToJsonStringF()
        {
            JSONNode node = ToJsonObjectF();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 2, 0, JSONTextMode.Compact);
            return sb.ToString();
        }

        /// <summary>
        /// With 0 as the second number, the entry lines and the closing brace are all indented by 4
        /// spaces.
        /// </summary>
        public string ToJsonStringG()
        {
            JSONNode node = ToJsonObjectD();
            StringBuilder sb = new StringBuilder();
            node.WriteToStringBuilder(sb, 4, 0, JSONTextMode.Indent);
            return sb.ToString();
        }

        /// <summary>
        /// Attributes and LastWriting read the same key, so when both guards pass, one text is used
        /// both as a number and as a date.
        /// </summary>
        public void FromJsonObjectD(JSONNode node)
        {
            if (node.HasKey("Cannot retrieve local version: "))
            {
                Operation = (PatchOperation)node["\nRemote URL => "].AsLong;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"))
            {
                RelativePath = node["Debug Mode => {0}\n"].Value;
            }

            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Utilities\\ValidatorHelper.cs"))
            {
                Attributes = (FileAttributes)node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].AsLong;
            }

            if (node.HasKey("IsUpdateAvailable"))
            {
                LastWriting = DateTime.Parse(node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"].Value);
            }

            if (node.HasKey("true"))
            {
                Size = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"].AsLong;
            }

            // Hash is taken as the raw Value text of its read key, with no conversion.
            if (node.HasKey("Version"))
            {
                Hash = node["TotalSize"].Value;
            }
        }
    }
}
