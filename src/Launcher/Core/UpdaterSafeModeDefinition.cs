/*
 * The server's safe-mode definition for the launcher: the archive that holds a replacement
 * updater, and the program in it to run once the archive is extracted into the root folder.
 */
using System;

namespace Launcher.Core
{
    [Serializable]
    public class UpdaterSafeModeDefinition : IJsonSerializable
    {
        public string ExecutableToRun;
        public string ArchiveName;
    }
}
