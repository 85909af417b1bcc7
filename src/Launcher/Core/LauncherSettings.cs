/*
 * The launcher's settings: the root folder, the patch server's address, the debug and safe modes,
 * and the local files and remote addresses built from them.
 */
using CalviTor.Patch.Core.Utilities;

namespace Launcher.Core
{
    /// <summary>
    /// Holds the launcher's root folder, server address and mode flags. From them it derives local
    /// paths under RootPath through PathsManager.Combine, and remote addresses by appending fixed
    /// segments to RemoteUrl.
    /// </summary>
    public class LauncherSettings
    {
        public string RootPath;
        public string RemoteUrl;
        public bool DebugMode;
        public bool PatcherUpdaterSafeMode;

        public string GetSettingsOverrideFilePath()
        {
            return PathsManager.Combine(RootPath, "settings_override.json");
        }

        public string GetLogsFilePath()
        {
            return PathsManager.Combine(RootPath, "launcher.log");
        }

        public string GetGamePath()
        {
            return PathsManager.Combine(RootPath, "Game");
        }

        public string GetVersionFilePath()
        {
            // Built on GetGamePath, so the version file sits inside the Game folder under
            // RootPath.
            return PathsManager.Combine(GetGamePath(), "version");
        }

        public string GetRemoteUpdaterIndexUrl()
        {
            // RemoteUrl is joined by plain concatenation, so a value that ends in a slash gives a
            // doubled slash before "updater".
            return RemoteUrl + "/updater/index.json";
        }

        public string GetRemoteUpdaterSafeModeIndexUrl()
        {
            return RemoteUrl + "/updater/index_safemode.json";
        }

        public string GetRemoteUpdaterFileUrl(string relativePath)
        {
            // The relativePath is appended exactly as given, without escaping.
            return RemoteUrl + "/updater/files/" + relativePath;
        }

        public string GetRemoteBuildsIndexUrl()
        {
            return RemoteUrl + "/builds/index.json";
        }

        public string GetRemoteBuildDefinitionUrl(IVersion version)
        {
            // The version's ToString text becomes the folder name between "builds" and
            // "definition.json".
            return RemoteUrl + "/builds/" + version + "/definition.json";
        }

        public string GetRemotePatchesIndexUrl()
        {
            return RemoteUrl + "/patches/index.json";
        }
    }
}
