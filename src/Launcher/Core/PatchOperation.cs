/*
 * Lists the serializable actions a patch can apply to one file. Unchanged is 0, the default value.
 */
using System;

namespace Launcher.Core
{
    /// <summary>
    /// Represents an operation to be performed on a file during a software patch.
    /// </summary>
    [Serializable]
    public enum PatchOperation
    {
        Unchanged,
        Deleted,
        Updated,
        ChangedAttributes,
        Added
    }
}
