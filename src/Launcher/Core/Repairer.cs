/*
 * Tells whether the game files need a repair: the build definition of the local version, from the
 * server's builds index, against the files in the game folder.
 */
using System.IO;
using System.Net;
using CalviTor.Patch.Core.Utilities;

namespace Launcher.Core
{
    /// <summary>
    /// Compares the files in the game folder against the server's build definition for the
    /// installed version. It repairs nothing itself; it only reports whether a repair is needed.
    /// </summary>
    public class Repairer
    {
        private readonly UpdatingContext context;

        public Repairer(UpdatingContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns false when the builds index can't be downloaded or lacks the local version.
        /// Returns true when there is no local version, or when any listed file is missing or
        /// differs. Returns false otherwise.
        /// </summary>
        public bool IsRepairNeeded()
        {
            BuildsIndex buildsIndex = new BuildsIndex();
            try
            {
                // Only a WebException is caught here, so any other exception from downloading or
                // parsing reaches the caller.
                buildsIndex.Load(JSON.Parse(context.Downloader.DownloadString(UpdatingContext.RemoteJob(context.Settings.GetRemoteBuildsIndexUrl()))));
            }
            catch (WebException e)
            {
                context.Logger.Warning("No builds index found on the remote server. The Repair process will be skipped. " + e.Message);
                return false;
            }

            IVersion localVersion = context.GetLocalVersion();
            // A missing local version is reported as needing repair, whereas Updater returns false
            // in the same case.
            if (localVersion == null)
            {
                context.Logger.Warning("No current version found. A full repair may be required.");
                return true;
            }
            if (!buildsIndex.ContainsVersion(localVersion))
            {
                context.Logger.Warning("The builds index has no build " + localVersion + ". The Repair process will be skipped.");
                return false;
            }

            BuildDefinition definition = context.Downloader.DownloadJson<BuildDefinition>(
                UpdatingContext.RemoteJob(context.Settings.GetRemoteBuildDefinitionUrl(localVersion)), context.Serializer);
            foreach (BuildDefinitionEntry entry in definition.Entries)
            {
                string localPath = PathsManager.Combine(context.Settings.GetGamePath(), entry.RelativePath);
                // The checks run in order: existence, then size, then hash. Because ||
                // short-circuits, a file whose size differs is never hashed. Files in the folder
                // that the definition does not list are not examined.
                if (!File.Exists(localPath) || FilesManager.GetFileSize(localPath) != entry.Size || FilesManager.GetFileHash(localPath) != entry.Hash)
                {
                    context.Logger.Info("Repair needed: " + entry.RelativePath + " differs from the build definition.");
                    // The loop stops at the first mismatched entry, so only that one file is
                    // logged.
                    return true;
                }
            }
            return false;
        }
    }
}
