using System;

namespace Launcher.Core
{
    /// <summary>One file of a build: its path in the build, its size and its hash.</summary>
    [Serializable]
    public class BuildDefinitionEntry
    {
        public string RelativePath;
        public long Size;
        public string Hash;
    }
}
