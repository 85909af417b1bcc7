/*
 * Declares the settings a patch run reads: server, manifest, version, changelog, mirror and backup
 * URLs, the install and download folders, and file names. Patch, patch info and patch hash
 * locations take a from and to IVersion pair, while installer and full package locations take a
 * single version. ResolveUrl and ResolvePath turn relative values into full ones.
 */
namespace Launcher.Core
{
    public interface IPatchSettings : ISettings
    {
        int RetryCount { get; set; }

        string GetServerUrl();

        string GetManifestUrl();

        string GetVersionUrl();

        FilePath GetInstallDirectory();

        string GetPatchFileName(IVersion from, IVersion to);

        string GetPatchUrl(IVersion from, IVersion to);

        string GetLauncherUrl();

        string GetExecutableName();

        FilePath GetDownloadDirectory();

        string ProductName { get; set; }

        string GetVersionFileName();

        string GetInstallerUrl(IVersion version);

        string GetInstallerFileName(IVersion version);

        string GetFullPackageUrl(IVersion version);

        string GetChangelogUrl();

        string GetPatchInfoUrl(IVersion from, IVersion to);

        string GetPatchHashUrl(IVersion from, IVersion to);

        string GetMirrorUrl();

        string GetBackupUrl();

        string ResolveUrl(string relativeUrl);

        string ResolvePath(string relativePath);

        bool UseCompression { get; set; }

        bool VerboseLogging { get; set; }
    }
}
