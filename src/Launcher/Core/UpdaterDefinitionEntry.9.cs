using System;
using System.IO;
using System.Text;

namespace Launcher.Core
{
    public partial class UpdaterDefinitionEntry : IArgumentsSerializable
    {
        public void AssignNetwork(ArgumentsHandler args)
        {
            if (args.Has("No current version found. A full repair may be required."))
            {
                Operation = (PatchOperation)args["StartJobs"].AsLong;
            }
            if (args.Has("The URL parameter is not an HTTP endpoint!"))
            {
                RelativePath = args["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"].AsString;
            }
            if (args.Has(", Found: "))
            {
                Attributes = (FileAttributes)args["AvailableBuilds"].AsLong;
            }
            if (args.Has("OnStartLate"))
            {
                LastWriting = DateTime.Parse(args["GetBuildsIndex"].AsString);
            }
            if (args.Has("IconFile="))
            {
                Size = args["_"].AsLong;
            }
            if (args.Has("Attributes"))
            {
                Hash = args["===> ["].AsString;
            }
        }
        public string ToStringNetwork()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderNetwork().AppendToStringBuilder(sb, 8, 6, Stylize.ValueAssignment);
            return sb.ToString();
        }
        public string ToStringDisk()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderDisk().AppendToStringBuilder(sb, 8, 5, Stylize.ValueAssignment);
            return sb.ToString();
        }
        public string ToStringVersions()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderVersions().AppendToStringBuilder(sb, 4, 4, Stylize.ValueAssignment);
            return sb.ToString();
        }
        public string ToStringMessage()
        {
            StringBuilder sb = new StringBuilder();
            ToStringHeaderMessage().AppendToStringBuilder(sb, 4, 7, Stylize.BrightBlack);
            return sb.ToString();
        }
        public ArgumentsHandler ToArgumentsNetwork()
        {
            ArgumentsGroup outcome = new ArgumentsGroup();
            outcome.Add("\nRemote URL => ", new NumberArgument((int)Operation));
            outcome.Add("] process COMPLETED! <===", new TextArgument(RelativePath));
            outcome.Add("Debug Mode => {0}\n", new NumberArgument((int)Attributes));
            outcome.Add("Network is not available or connectivity is low/weak... Please check your connection.", new TextArgument(LastWriting.ToString("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: ")));
            outcome.Add("WorkingDirectory=", new NumberArgument(Size));
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new TextArgument(Hash));
            return outcome;
        }
        public ArgumentsHandler ToArgumentsDisk()
        {
            ArgumentsGroup outcome = new ArgumentsGroup();
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs", new NumberArgument((int)Operation));
            outcome.Add("Entries", new TextArgument(RelativePath));
            outcome.Add("Attributes", new NumberArgument((int)Attributes));
            outcome.Add("The signature file appears to be corrupt.", new TextArgument(LastWriting.ToString("=")));
            outcome.Add("MB\n", new NumberArgument(Size));
            outcome.Add("===> Debug Mode: ENABLED <===", new TextArgument(Hash));
            return outcome;
        }
        public ArgumentsHandler ToArgumentsMessage()
        {
            ArgumentsGroup outcome = new ArgumentsGroup();
            outcome.Add("Failed to download [{0}] files after [{1}] retries", new NumberArgument((int)Operation));
            outcome.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs", new TextArgument(RelativePath));
            outcome.Add("*", new NumberArgument((int)Attributes));
            outcome.Add("{0}{1}{2}", new TextArgument(LastWriting.ToString("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs")));
            outcome.Add("00:00", new NumberArgument(Size));
            outcome.Add("===> [", new TextArgument(Hash));
            return outcome;
        }
        public void AssignVersions(ArgumentsHandler args)
        {
            if (args.Has("Update context completed initialization."))
            {
                Operation = (PatchOperation)args["Updating process FAILED! The Launcher has not enough privileges to write into its folder!"].AsLong;
            }
            if (args.Has("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                RelativePath = args["\nRemote URL => "].AsString;
            }
            if (args.Has("UpdateCompleted"))
            {
                Attributes = (FileAttributes)args["No builds index found on remote server. The Repair process will be skipped. Problem reference: {0}"].AsLong;
            }
            if (args.Has("Update"))
            {
                LastWriting = DateTime.Parse(args["===> ["].AsString);
            }
            if (args.Has("\n"))
            {
                Size = args["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs"].AsLong;
            }
            if (args.Has("Commandline arguments: "))
            {
                Hash = args["Attributes"].AsString;
            }
        }
        public void AssignRollback(ArgumentsHandler args)
        {
            if (args.Has("PatcherUpdaterSafeMode"))
            {
                Operation = (PatchOperation)args["ValidateLocalFiles"].AsLong;
            }
            if (args.Has("HandleBundleUpdate"))
            {
                RelativePath = args["url"].AsString;
            }
            if (args.Has("Size"))
            {
                Attributes = (FileAttributes)args["Initialize"].AsLong;
            }
            if (args.Has("\nRemote URL => "))
            {
                LastWriting = DateTime.Parse(args["===> ["].AsString);
            }
            if (args.Has("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
            {
                Size = args["RollbackSafeModeUpdate"].AsLong;
            }
            if (args.Has("{0}/{1}"))
            {
                Hash = args["UpdateRestartNeeded"].AsString;
            }
        }
    }
}
