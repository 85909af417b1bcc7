/*
 * Provides a component whose public methods each switch the GameObject it sits on and write one
 * fixed message to the Unity console. Show methods call SetActive(true) and Hide methods call
 * SetActive(false), then each passes a constant string to Debug.Log with no arguments. No state
 * besides the object's own active flag is read or written, and no method reads a value that
 * another one sets. Calls can come in any order, and repeating one just sets the same flag again
 * and logs again.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Launcher.Launcher.Scripts.UI
{
    /// <summary>
    /// A sealed MonoBehaviour, so it lives on a GameObject. The object every method switches is
    /// always its own gameObject, never a child or another target. A Hide call therefore also
    /// switches off this component and everything else attached to the same object.
    /// </summary>
    public sealed class OptionsScreen : MonoBehaviour
    {
        /// <summary>
        /// Activation comes before the log. If the object was inactive, OnEnable on its components
        /// runs inside SetActive(true), and their output reaches the console ahead of this message.
        /// If a parent is inactive, activeSelf becomes true but the object stays inactive in the
        /// hierarchy and OnEnable does not run.
        /// </summary>
        public void ShowTryDownloadUpdaterSafeModeArchive() { this.gameObject.SetActive(true); Debug.Log("TryDownloadUpdaterSafeModeArchive"); }
        /// <summary>
        /// Deactivating its own object does not stop this method: execution continues after
        /// SetActive(false) and the message is still logged. Afterwards Update and similar
        /// callbacks on the object stop until a Show method is called through a held reference,
        /// because an inactive object gets no per-frame messages.
        /// </summary>
        public void HideSeparator() { this.gameObject.SetActive(false); Debug.Log(", "); }
        /// <summary>
        /// Logs a fixed absolute path as plain text; nothing here opens the path or checks that it
        /// exists.
        /// </summary>
        public void ShowPatcherUpdaterPath() { this.gameObject.SetActive(true); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"); }
        public void HideLetterU() { this.gameObject.SetActive(false); Debug.Log("u"); }
        /// <summary>
        /// The braces are logged as written. Debug.Log receives the string as a single object with
        /// no format arguments, so the console shows the literal {0} to {3} placeholders rather
        /// than filled-in values.
        /// </summary>
        public void ShowDownloadRetryFailure() { this.gameObject.SetActive(true); Debug.Log("Tried to download [{0}] for [{1}] times, but failed. Reason: {2} - {3}"); }
        public void ShowDot() { this.gameObject.SetActive(true); Debug.Log("."); }
        public void HideOpenBracket() { this.gameObject.SetActive(false); Debug.Log("["); }
        public void HideApplyingUpdate() { this.gameObject.SetActive(false); Debug.Log("Applying update "); }
        public void HideUpdate() { this.gameObject.SetActive(false); Debug.Log("Update"); }
        public void HideDownloadFailed() { this.gameObject.SetActive(false); Debug.Log("Download Failed"); }
        public void ShowDebugModeEnabled() { this.gameObject.SetActive(true); Debug.Log("===> Debug Mode: ENABLED <==="); }
        public void HideCleaningUpOldFiles() { this.gameObject.SetActive(false); Debug.Log("Cleaning up old files for "); }
        /// <summary>
        /// ShowProcessStart, ShowProcessStartAgain and HideProcessStart all log exactly the same
        /// text, so the console alone cannot tell which of them ran; only the resulting active
        /// state differs.
        /// </summary>
        public void ShowProcessStart() { this.gameObject.SetActive(true); Debug.Log("===> ["); }
        /// <summary>
        /// Logs a bare line break, which appears as an entry with no visible text on its first
        /// line.
        /// </summary>
        public void ShowNewLine() { this.gameObject.SetActive(true); Debug.Log("\n"); }
        public void ShowRunAs() { this.gameObject.SetActive(true); Debug.Log("runas"); }
        public void ShowHandleDecompressedSafeModeArchive() { this.gameObject.SetActive(true); Debug.Log("HandleDecompressedSafeModeArchive"); }
        /// <summary>
        /// Only prints the message: no hash is computed or compared here, so a call says nothing
        /// about any real file.
        /// </summary>
        public void HidePatchVerificationFailed() { this.gameObject.SetActive(false); Debug.Log("Verification of the patched file failed. The SHA1 hash of the patch result file, and the file that was used as input for the delta, do not match. This can happen if the basis file changed since the signatures were calculated."); }
        public void ShowLauncherUpdaterPath() { this.gameObject.SetActive(true); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs"); }
        public void HideProcessFailed() { this.gameObject.SetActive(false); Debug.Log("] process FAILED! <=== - "); }
        public void HideExecutableToRun() { this.gameObject.SetActive(false); Debug.Log("ExecutableToRun"); }
        public void HideUpdatingContextPath() { this.gameObject.SetActive(false); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"); }
        public void ShowProcessStartAgain() { this.gameObject.SetActive(true); Debug.Log("===> ["); }
        public void HideProcessStart() { this.gameObject.SetActive(false); Debug.Log("===> ["); }
        public void HideLauncherPath() { this.gameObject.SetActive(false); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"); }
        public void HideStartGame() { this.gameObject.SetActive(false); Debug.Log("StartGame"); }
        /// <summary>
        /// The leading \n puts the text after a line break within the same console entry.
        /// </summary>
        public void ShowRemoteUrl() { this.gameObject.SetActive(true); Debug.Log("\nRemote URL => "); }
        public void HideCannotCreateRequest() { this.gameObject.SetActive(false); Debug.Log("Cannot create the request: the RemoteUrl ("); }
        public void HideChunkedDownloaderPath() { this.gameObject.SetActive(false); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs"); }
        public void HideOpened() { this.gameObject.SetActive(false); Debug.Log("Opened"); }
        public void ShowEmpty() { this.gameObject.SetActive(true); Debug.Log(""); }
        public void HideDebugReportHeader() { this.gameObject.SetActive(false); Debug.Log("===================== START DEBUG REPORT =====================\n"); }
        public void HideEmpty() { this.gameObject.SetActive(false); Debug.Log(""); }
        public void HideClosed() { this.gameObject.SetActive(false); Debug.Log("Closed"); }
        public void HideLauncherPathAgain() { this.gameObject.SetActive(false); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"); }
        /// <summary>
        /// The \r\n inside the literal is logged as a line break, so this single call produces a
        /// multi-line console entry.
        /// </summary>
        public void HideExeNameAssignment() { this.gameObject.SetActive(false); Debug.Log("'\r\n            EXE_NAME='"); }
        public void ShowBuildingDelta() { this.gameObject.SetActive(true); Debug.Log("Building delta"); }
        public void HideQuote() { this.gameObject.SetActive(false); Debug.Log("\""); }
        public void HideZero() { this.gameObject.SetActive(false); Debug.Log("0"); }
        public void ShowGeneratedException() { this.gameObject.SetActive(true); Debug.Log(" generated an exception."); }
        /// <summary>
        /// With no argument supplied, the console shows Downloading {0} verbatim.
        /// </summary>
        public void ShowDownloading() { this.gameObject.SetActive(true); Debug.Log("Downloading {0}"); }
        public void ShowProcessCompleted() { this.gameObject.SetActive(true); Debug.Log("] process COMPLETED! <==="); }
        public void ShowLauncherPath() { this.gameObject.SetActive(true); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs"); }
        public void ShowRemotePatchesIndexUrl() { this.gameObject.SetActive(true); Debug.Log("\nGetRemotePatchesIndexUrl() => "); }
        public void HideProcessJob() { this.gameObject.SetActive(false); Debug.Log("ProcessJob"); }
        public void ShowDownload() { this.gameObject.SetActive(true); Debug.Log("Download"); }
        public void ShowGamePath() { this.gameObject.SetActive(true); Debug.Log("\nGetGamePath() => "); }
        public void HideRelativePath() { this.gameObject.SetActive(false); Debug.Log("RelativePath"); }
        public void ShowEmptyAgain() { this.gameObject.SetActive(true); Debug.Log(""); }
        public void HideBuildingSignatures() { this.gameObject.SetActive(false); Debug.Log("Building signatures"); }
        public void ShowOpened() { this.gameObject.SetActive(true); Debug.Log("Opened"); }
        public void ShowStartCheckingForLauncherUpdates() { this.gameObject.SetActive(true); Debug.Log("StartCheckingForLauncherUpdates"); }
        public void HideIconFile() { this.gameObject.SetActive(false); Debug.Log("IconFile="); }
        public void HideFrom() { this.gameObject.SetActive(false); Debug.Log("From"); }
        public void ShowLauncherUpdateCompleted() { this.gameObject.SetActive(true); Debug.Log("Launcher update completed."); }
        public void HideFromAgain() { this.gameObject.SetActive(false); Debug.Log("From"); }
        public void HideDownloadPatch() { this.gameObject.SetActive(false); Debug.Log("DownloadPatch"); }
        public void ShowHandleBundleUpdate() { this.gameObject.SetActive(true); Debug.Log("HandleBundleUpdate"); }
        public void ShowRemoteUpdaterSafeModeIndexUrl() { this.gameObject.SetActive(true); Debug.Log("\nGetRemoteUpdaterSafeModeIndexUrl() => "); }
        /// <summary>
        /// The sentence ends after its colon with nothing appended, because no reference value is
        /// passed in.
        /// </summary>
        public void HideNoUpdaterDefinition() { this.gameObject.SetActive(false); Debug.Log("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: "); }
        /// <summary>
        /// Empty constructor. Unity creates this component when it is added to an object or loaded
        /// with a scene, and no setup is done here; the methods need no initialization beyond
        /// having a gameObject.
        /// </summary>
        public OptionsScreen() { }
        public void ShowTo() { this.gameObject.SetActive(true); Debug.Log("To"); }
        /// <summary>
        /// Worked example: a call logs exactly File {0}/{1}. Showing something like File 3/10 would
        /// need the two numbers formatted into the string before it reaches Debug.Log.
        /// </summary>
        public void ShowFileProgress() { this.gameObject.SetActive(true); Debug.Log("File {0}/{1}"); }
        public void ShowStartGame() { this.gameObject.SetActive(true); Debug.Log("StartGame"); }
        public void ShowSafeModeArchiveDownloadFailed() { this.gameObject.SetActive(true); Debug.Log("Cannot download the updater safe mode ARCHIVE. Falling back on normal self-update process."); }
        /// <summary>
        /// The whole shell text is only written to the console; Debug.Log does not execute it. Its
        /// embedded \r\n sequences and escaped quotes show up as line breaks and quote marks in one
        /// long entry.
        /// </summary>
        public void ShowUpdateHelperScript() { this.gameObject.SetActive(true); Debug.Log("'\r\n\r\n            log() {\r\n                echo \"$(date): $1\" >> \"$LOG_PATH\"\r\n            }\r\n\r\n            log \"Starting launcher update helper script...\"\r\n\r\n            log \"Waiting for original app to quit...\"\r\n            attempts=0\r\n            while lsof -Fn \"$OLD_APP_PATH\" | grep -q \"$APP_NAME\"; do\r\n                sleep 1\r\n                ((attempts++))\r\n                if [ \"$attempts\" -ge 10 ]; then\r\n                    log \"ERROR: Timed out waiting for original app to quit.\"\r\n                    exit 1\r\n                fi\r\n            done\r\n            log \"Original app has quit.\"\r\n\r\n            log \"Moving old application to ${TRASHED_APP}\"\r\n            if ! mv \"$OLD_APP_PATH\" \"$TRASHED_APP\"; then\r\n                log \"ERROR: Failed to move old application to trash. Aborting.\"\r\n                exit 1\r\n            fi\r\n\r\n            # Use osascript to move the new app and relaunch.\r\n            log \"Requesting administrator privileges to move new application.\"\r\n            osascript -e 'do shell script \"mv \\\""); }
        public void HideUpdatingContextPathAgain() { this.gameObject.SetActive(false); Debug.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"); }
        public void HideArchiveName() { this.gameObject.SetActive(false); Debug.Log("ArchiveName"); }
        public void HideSetCurrentVersion() { this.gameObject.SetActive(false); Debug.Log("SetCurrentVersion"); }
        /// <summary>
        /// Logs the word only; no hash algorithm is created or used here.
        /// </summary>
        public void ShowSha1() { this.gameObject.SetActive(true); Debug.Log("SHA1"); }
        public void ShowZeroSpeed() { this.gameObject.SetActive(true); Debug.Log("0B/s"); }
        public void ShowEquals() { this.gameObject.SetActive(true); Debug.Log("="); }
        /// <summary>
        /// Only logs the suffix text; no file is renamed, created or deleted by this call.
        /// </summary>
        public void ShowTempDeleteSuffix() { this.gameObject.SetActive(true); Debug.Log(".temp.delete_me"); }
        public void HideTo() { this.gameObject.SetActive(false); Debug.Log("To"); }
        /// <summary>
        /// Like every Hide method, calling it when the object is already inactive leaves it
        /// inactive and still logs the message.
        /// </summary>
        public void HideSize() { this.gameObject.SetActive(false); Debug.Log("Size"); }
    }
}
