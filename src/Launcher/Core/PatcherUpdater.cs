/*
 * The launcher's self-update step. It reads the launcher's UpdaterDefinition from the server and
 * brings the files in RootPath in line with it: Added and Updated entries whose local file is
 * missing or differs in size or hash are downloaded, Deleted ones removed and ChangedAttributes
 * set. Each file it replaces marks the context dirty. In safe mode, a safe-mode definition on the
 * server has its archive downloaded and extracted into RootPath instead, and the context is marked
 * dirty with that definition, so the restart runs its ExecutableToRun.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using CalviTor.Patch.Core.Utilities;

namespace Launcher.Core
{
    /// <summary>
    /// Keeps state across calls: Prepare fills pendingEntries and safeModeDefinition once, and
    /// Update depends on both being set.
    /// </summary>
    public class PatcherUpdater : IUpdater
    {
        private readonly UpdatingContext context;
        /// <summary>
        /// Set only when safe mode is on and the safe-mode index downloads. While it is set,
        /// Prepare skips the normal definition and pendingEntries stays empty.
        /// </summary>
        private UpdaterSafeModeDefinition safeModeDefinition;
        /// <summary>
        /// Stays null until Prepare runs, and its null value is the signal that preparation has not
        /// happened yet.
        /// </summary>
        private List<UpdaterDefinitionEntry> pendingEntries;

        public PatcherUpdater(UpdatingContext context)
        {
            this.context = context;
        }

        public long GetOperationsCount()
        {
            if (pendingEntries == null)
            {
                Prepare();
            }
            // Safe mode counts as one operation. For example, three pending entries with no
            // safe-mode definition give 3, and a safe-mode definition gives 0 + 1 = 1.
            return pendingEntries.Count + (safeModeDefinition != null ? 1 : 0);
        }

        public void Update()
        {
            // Called for its side effect: on first use it runs Prepare, so both fields are set
            // before they are read below.
            GetOperationsCount();
            if (safeModeDefinition != null)
            {
                UpdateInSafeMode();
                return;
            }

            context.Logger.Info(string.Format("Launcher update started. The update contains {0} operations.", pendingEntries.Count));
            var jobs = new List<DownloaderJob>();
            long totalBytes = 0L;
            foreach (UpdaterDefinitionEntry entry in pendingEntries)
            {
                string localPath = GetLocalPath(entry);
                switch (entry.Operation)
                {
                    case PatchOperation.Added:
                    case PatchOperation.Updated:
                        // A file in use can be moved but not overwritten: it is moved aside first.
                        if (File.Exists(localPath))
                        {
                            FilesManager.Move(localPath, FilesManager.GetTemporaryDeletingFileName(localPath));
                        }
                        // The expected size and hash travel with the job as a
                        // BuildDefinitionEntry.
                        jobs.Add(new DownloaderJob(context.Settings.GetRemoteUpdaterFileUrl(entry.RelativePath), null, null, localPath,
                            new BuildDefinitionEntry { RelativePath = entry.RelativePath, Size = entry.Size, Hash = entry.Hash }));
                        // Only entries being downloaded add to totalBytes, which becomes the
                        // denominator for progress.
                        totalBytes += entry.Size;
                        break;
                    // Deletions and attribute changes happen at once inside this loop, before any
                    // download starts.
                    case PatchOperation.Deleted:
                        FilesManager.Delete(localPath);
                        break;
                    case PatchOperation.ChangedAttributes:
                        File.SetAttributes(localPath, entry.Attributes);
                        break;
                }
            }

            long downloadedBytes = 0L;
            context.Downloader.Download(jobs, null, bytes =>
            {
                // Interlocked.Add updates the shared counter atomically and returns the new total,
                // so each report gets a consistent sum even when callbacks overlap.
                context.ReportProgress(System.Threading.Interlocked.Add(ref downloadedBytes, bytes), totalBytes);
            }, (job, retries) =>
            {
                // Every job passed to this callback marks its relative path dirty with no
                // safe-mode definition attached.
                context.SetDirtyFlag(job.Entry.RelativePath, null);
            });
            context.Logger.Info("Launcher update completed.");
        }

        private void Prepare()
        {
            // Files moved aside by an earlier update are no longer in use.
            FilesManager.DeleteMultiple(context.Settings.RootPath, "*.temp.delete_me");
            // The list is created before the safe-mode branch, so GetOperationsCount never reads
            // null even when that branch returns early.
            pendingEntries = new List<UpdaterDefinitionEntry>();
            if (context.Settings.PatcherUpdaterSafeMode)
            {
                safeModeDefinition = TryDownloadUpdaterSafeModeIndex();
                if (safeModeDefinition != null)
                {
                    return;
                }
            }

            // Unlike the safe-mode index, failures here are not caught and reach the caller.
            UpdaterDefinition definition = context.Downloader.DownloadJson<UpdaterDefinition>(
                UpdatingContext.RemoteJob(context.Settings.GetRemoteUpdaterIndexUrl()), context.Serializer);
            foreach (UpdaterDefinitionEntry entry in definition.Entries)
            {
                if (IsPending(entry))
                {
                    pendingEntries.Add(entry);
                }
            }
        }

        private bool IsPending(UpdaterDefinitionEntry entry)
        {
            string localPath = GetLocalPath(entry);
            switch (entry.Operation)
            {
                case PatchOperation.Added:
                case PatchOperation.Updated:
                    // The checks short-circuit in cost order: a missing file or a size mismatch
                    // settles it before the hash is computed.
                    return !File.Exists(localPath) || FilesManager.GetFileSize(localPath) != entry.Size || FilesManager.GetFileHash(localPath) != entry.Hash;
                case PatchOperation.Deleted:
                    return File.Exists(localPath);
                case PatchOperation.ChangedAttributes:
                    // A missing file is not pending, so attribute changes are never tried on
                    // absent files.
                    return File.Exists(localPath) && File.GetAttributes(localPath) != entry.Attributes;
                default:
                    // Any other operation value is ignored and never scheduled.
                    return false;
            }
        }

        private string GetLocalPath(UpdaterDefinitionEntry entry)
        {
            return PathsManager.Combine(context.Settings.RootPath, entry.RelativePath);
        }

        private UpdaterSafeModeDefinition TryDownloadUpdaterSafeModeIndex()
        {
            try
            {
                return context.Downloader.DownloadJson<UpdaterSafeModeDefinition>(
                    UpdatingContext.RemoteJob(context.Settings.GetRemoteUpdaterSafeModeIndexUrl()), context.Serializer);
            }
            catch (WebException e)
            {
                // Only WebException falls back to the normal update, and other exceptions
                // propagate.
                context.Logger.Warning("No safe mode definition found: the normal update runs. " + e.Message);
                return null;
            }
        }

        private void UpdateInSafeMode()
        {
            string rootPath = context.Settings.RootPath;
            // This path assumes the download lands in rootPath under ArchiveName, so the same two
            // parts are combined here.
            string archivePath = PathsManager.Combine(rootPath, safeModeDefinition.ArchiveName);
            context.Downloader.Download(context.Settings.GetRemoteUpdaterFileUrl(safeModeDefinition.ArchiveName), rootPath);
            // The archive is unpacked over RootPath and then deleted.
            ZipUtility.ExtractZip(archivePath, null, rootPath);
            FilesManager.Delete(archivePath);
            context.Logger.Info("Launcher update SAFE MODE: COMPLETED");
            // Unlike normal file updates, which pass null, the dirty flag here carries the
            // safe-mode definition.
            context.SetDirtyFlag(safeModeDefinition.ArchiveName, safeModeDefinition);
        }
    }
}
