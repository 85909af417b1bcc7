/*
 * Copies an UpdaterDefinitionEntry's six values (operation, relative path, attributes, last write
 * time, size and hash) between SimpleJSON nodes and the entry's members. Each AssignFromJson
 * method tests one guard key per member. When that key is present, it reads the value from a
 * different key. A member whose guard is absent keeps its earlier value. Each BuildJsonObject
 * method creates a new JSONObject holding the two enums and the size as numbers and the path, date
 * and hash as strings, each under its own set of keys. The ToJsonText methods render one of these
 * objects into a StringBuilder with two indent numbers and a layout mode.
 */
using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        /// <summary>
        /// Members are assigned one at a time, in declaration order. For example, a node holding
        /// only the size guard key, plus the size read key with 1024, sets Size to 1024 and leaves
        /// the other five members unchanged.
        /// </summary>
        public void AssignFromJsonA(JSONNode node)
        {
            if (node.HasKey("No current version found. A full repair may be required."))
            {
                // AsLong yields a long, and the explicit cast turns it into PatchOperation with no
                // check that a named value matches.
                Operation = (PatchOperation)node["StartJobs"].AsLong;
            }
            if (node.HasKey("The URL parameter is not an HTTP endpoint!"))
            {
                RelativePath = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].Value;
            }
            if (node.HasKey(", Found: "))
            {
                Attributes = (FileAttributes)node["AvailableBuilds"].AsLong;
            }
            if (node.HasKey("OnStartLate"))
            {
                // DateTime.Parse throws on text it cannot read, and by then Operation,
                // RelativePath and Attributes may already hold new values, so a failing node can
                // leave the entry partly updated.
                LastWriting = DateTime.Parse(node["GetBuildsIndex"].Value);
            }
            if (node.HasKey("IconFile="))
            {
                // Size is read as a long through AsLong, so it stays a whole number.
                Size = node["_"].AsLong;
            }
            if (node.HasKey("Attributes"))
            {
                Hash = node["===> ["].Value;
            }
        }
        /// <summary>
        /// Compact mode writes the whole object on one line.
        /// </summary>
        public string ToJsonTextA()
        {
            StringBuilder sb = new StringBuilder();
            BuildJsonObjectA().WriteToStringBuilder(sb, 8, 6, JSONTextMode.Compact);
            return sb.ToString();
        }
        public string ToJsonTextB()
        {
            StringBuilder sb = new StringBuilder();
            BuildJsonObjectB().WriteToStringBuilder(sb, 8, 5, JSONTextMode.Compact);
            return sb.ToString();
        }
        /// <summary>
        /// This renders the same object as ToJsonTextA, and SimpleJSON's compact mode ignores the
        /// indent numbers. So this method and ToJsonTextA return the same text.
        /// </summary>
        public string ToJsonTextC()
        {
            StringBuilder sb = new StringBuilder();
            BuildJsonObjectA().WriteToStringBuilder(sb, 4, 4, JSONTextMode.Compact);
            return sb.ToString();
        }
        /// <summary>
        /// This is the only renderer in this file that uses Indent mode. It renders
        /// BuildJsonObjectC, with 4 and 7 as the indent numbers.
        /// </summary>
        public string ToJsonTextD()
        {
            StringBuilder sb = new StringBuilder();
            BuildJsonObjectC().WriteToStringBuilder(sb, 4, 7, JSONTextMode.Indent);
            return sb.ToString();
        }
        /// <summary>
        /// Operation and Attributes are cast to int before going into JSONNumber, so each is
        /// written as its numeric value.
        /// </summary>
        public JSONNode BuildJsonObjectA()
        {
            JSONObject outcome = new JSONObject();
            outcome.Add("\nRemote URL => ", new JSONNumber((int)Operation));
            outcome.Add("] process COMPLETED! <===", new JSONString(RelativePath));
            outcome.Add("Debug Mode => {0}\n", new JSONNumber((int)Attributes));
            // LastWriting becomes text through DateTime.ToString with the format string shown.
            // Reading it back through an AssignFromJson method depends on DateTime.Parse accepting
            // that text.
            outcome.Add("Network is not available or connectivity is low/weak... Please check your connection.", new JSONString(LastWriting.ToString("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: ")));
            // JSONNumber holds a double, so a Size above 2^53 is rounded on the way out.
            outcome.Add("WorkingDirectory=", new JSONNumber(Size));
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new JSONString(Hash));
            return outcome;
        }
        /// <summary>
        /// Uses the same six values and conversions as BuildJsonObjectA, stored under another set
        /// of keys.
        /// </summary>
        public JSONNode BuildJsonObjectB()
        {
            JSONObject outcome = new JSONObject();
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new JSONNumber((int)Operation));
            outcome.Add("Entries", new JSONString(RelativePath));
            outcome.Add("Attributes", new JSONNumber((int)Attributes));
            outcome.Add("The signature file appears to be corrupt.", new JSONString(LastWriting.ToString("=")));
            outcome.Add("MB\n", new JSONNumber(Size));
            outcome.Add("===> Debug Mode: ENABLED <===", new JSONString(Hash));
            return outcome;
        }
        /// <summary>
        /// Follows the same pattern as BuildJsonObjectA and BuildJsonObjectB, with a third set of
        /// keys and a third date format string.
        /// </summary>
        public JSONNode BuildJsonObjectC()
        {
            JSONObject outcome = new JSONObject();
            outcome.Add("Failed to download [{0}] files after [{1}] retries", new JSONNumber((int)Operation));
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs", new JSONString(RelativePath));
            outcome.Add("*", new JSONNumber((int)Attributes));
            outcome.Add("{0}{1}{2}", new JSONString(LastWriting.ToString("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs")));
            outcome.Add("00:00", new JSONNumber(Size));
            outcome.Add("===> [", new JSONString(Hash));
            return outcome;
        }
        /// <summary>
        /// Follows the same pattern as AssignFromJsonA: each member has its own guard key and read
        /// key, and the two differ in every case.
        /// </summary>
        public void AssignFromJsonB(JSONNode node)
        {
            if (node.HasKey("Update context completed initialization."))
            {
                Operation = (PatchOperation)node["Updating process FAILED! The Launcher has not enough privileges to write into its folder!"].AsLong;
            }
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                RelativePath = node["\nRemote URL => "].Value;
            }
            if (node.HasKey("UpdateCompleted"))
            {
                Attributes = (FileAttributes)node["No builds index found on remote server. The Repair process will be skipped. Problem reference: {0}"].AsLong;
            }
            if (node.HasKey("Update"))
            {
                LastWriting = DateTime.Parse(node["===> ["].Value);
            }
            if (node.HasKey("\n"))
            {
                Size = node["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].AsLong;
            }
            if (node.HasKey("Commandline arguments: "))
            {
                Hash = node["Attributes"].Value;
            }
        }
        /// <summary>
        /// Keys are matched only as literal strings. So Attributes is assigned whenever the node
        /// has a key named Size, and the Size member depends on a different guard.
        /// </summary>
        public void AssignFromJsonC(JSONNode node)
        {
            if (node.HasKey("PatcherUpdaterSafeMode"))
            {
                Operation = (PatchOperation)node["ValidateLocalFiles"].AsLong;
            }
            if (node.HasKey("HandleBundleUpdate"))
            {
                RelativePath = node["url"].Value;
            }
            if (node.HasKey("Size"))
            {
                Attributes = (FileAttributes)node["Initialize"].AsLong;
            }
            // As in the other readers, a date that fails to parse throws after the three earlier
            // members may already have changed.
            if (node.HasKey("\nRemote URL => "))
            {
                LastWriting = DateTime.Parse(node["===> ["].Value);
            }
            // When the guard passes, the value comes from AsLong on the read key; Size is not
            // range-checked.
            if (node.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                Size = node["RollbackSafeModeUpdate"].AsLong;
            }
            if (node.HasKey("{0}/{1}"))
            {
                Hash = node["UpdateRestartNeeded"].Value;
            }
        }
    }
}
