/*
 * Tells whether the server's patches index has a patch from the local version.
 */
using System.Net;

namespace Launcher.Core
{
    public class Updater
    {
        private readonly UpdatingContext context;

        public Updater(UpdatingContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns true when any patch in the index starts at the local version. The patch's target
        /// version is only logged.
        /// </summary>
        public bool IsUpdateAvailable()
        {
            PatchIndex patchIndex = new PatchIndex();
            try
            {
                patchIndex.Deserialize(JSON.Parse(context.Downloader.DownloadString(UpdatingContext.RemoteJob(context.Settings.GetRemotePatchesIndexUrl()))));
            }
            catch (WebException e)
            {
                context.Logger.Warning("No patches index found on the remote server. The Update process will be skipped. " + e.Message);
                return false;
            }

            IVersion localVersion = context.GetLocalVersion();
            if (localVersion == null)
            {
                // Without a local version there is nothing to match against a patch's From, so no
                // update is reported.
                return false;
            }
            foreach (PatchIndexEntry patch in patchIndex.Patches)
            {
                // The first entry whose From equals the local version decides the result. For
                // example, with local version 1.2 and patches 1.1→1.2 and 1.2→1.3, it returns true
                // at the second entry.
                if (patch.From.Equals(localVersion))
                {
                    context.Logger.Info("Update available: " + patch.From + " to " + patch.To + ".");
                    return true;
                }
            }
            return false;
        }
    }
}
