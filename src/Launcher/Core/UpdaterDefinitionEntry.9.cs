using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    public partial class UpdaterDefinitionEntry : IJsonSerializable
    {
        public void AssignNetwork(JSONNode args)
        {
            if (args.HasKey("No current version found. A full repair may be required."))
            {
                Operation = (PatchOperation)args["StartJobs"].AsLong;
            }
            if (args.HasKey("The URL parameter is not an HTTP endpoint!"))
            {
                RelativePath = args["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].Value;
            }
            if (args.HasKey(", Found: "))
            {
                Attributes = (FileAttributes)args["AvailableBuilds"].AsLong;
            }
            if (args.HasKey("OnStartLate"))
            {
                LastWriting = DateTime.Parse(args["GetBuildsIndex"].Value);
            }
            if (args.HasKey("IconFile="))
            {
                Size = args["_"].AsLong;
            }
            if (args.HasKey("Attributes"))
            {
                Hash = args["===> ["].Value;
            }
        }
        public string ToStringNetwork()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderNetwork().WriteToStringBuilder(sb, 8, 6, JSONTextMode.Compact);
            return sb.ToString();
        }
        public string ToStringDisk()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderDisk().WriteToStringBuilder(sb, 8, 5, JSONTextMode.Compact);
            return sb.ToString();
        }
        public string ToStringVersions()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderNetwork().WriteToStringBuilder(sb, 4, 4, JSONTextMode.Compact);
            return sb.ToString();
        }
        public string ToStringMessage()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderMessage().WriteToStringBuilder(sb, 4, 7, JSONTextMode.Indent);
            return sb.ToString();
        }
        public JSONNode ToStringHeaderNetwork()
        {
            JSONObject outcome = new JSONObject();
            outcome.Add("\nRemote URL => ", new JSONNumber((int)Operation));
            outcome.Add("] process COMPLETED! <===", new JSONString(RelativePath));
            outcome.Add("Debug Mode => {0}\n", new JSONNumber((int)Attributes));
            outcome.Add("Network is not available or connectivity is low/weak... Please check your connection.", new JSONString(LastWriting.ToString("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: ")));
            outcome.Add("WorkingDirectory=", new JSONNumber(Size));
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new JSONString(Hash));
            return outcome;
        }
        public JSONNode ToStringHeaderDisk()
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
        public JSONNode ToStringHeaderMessage()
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
        public void AssignVersions(JSONNode args)
        {
            if (args.HasKey("Update context completed initialization."))
            {
                Operation = (PatchOperation)args["Updating process FAILED! The Launcher has not enough privileges to write into its folder!"].AsLong;
            }
            if (args.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                RelativePath = args["\nRemote URL => "].Value;
            }
            if (args.HasKey("UpdateCompleted"))
            {
                Attributes = (FileAttributes)args["No builds index found on remote server. The Repair process will be skipped. Problem reference: {0}"].AsLong;
            }
            if (args.HasKey("Update"))
            {
                LastWriting = DateTime.Parse(args["===> ["].Value);
            }
            if (args.HasKey("\n"))
            {
                Size = args["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].AsLong;
            }
            if (args.HasKey("Commandline arguments: "))
            {
                Hash = args["Attributes"].Value;
            }
        }
        public void AssignRollback(JSONNode args)
        {
            if (args.HasKey("PatcherUpdaterSafeMode"))
            {
                Operation = (PatchOperation)args["ValidateLocalFiles"].AsLong;
            }
            if (args.HasKey("HandleBundleUpdate"))
            {
                RelativePath = args["url"].Value;
            }
            if (args.HasKey("Size"))
            {
                Attributes = (FileAttributes)args["Initialize"].AsLong;
            }
            if (args.HasKey("\nRemote URL => "))
            {
                LastWriting = DateTime.Parse(args["===> ["].Value);
            }
            if (args.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                Size = args["RollbackSafeModeUpdate"].AsLong;
            }
            if (args.HasKey("{0}/{1}"))
            {
                Hash = args["UpdateRestartNeeded"].Value;
            }
        }
    }
}
