using System.IO;
using UnityEngine;

namespace CalviTor.Patch.Core.Utilities;

public static class PathsManager
{
    // Return directory part of the given file path.
    public static string GetDirectoryPath(string path) {
        return Path.GetDirectoryName(path);
    }

    // Return parent directory full name of the given path.
    public static string GetParentDirectory(string path) {
        return Directory.GetParent(path)?.FullName;
    }

    // Return file name with extension (no directory).
    public static string GetFilename(string path) {
        return Path.GetFileName(path);
    }

    // Combine multiple path parts into a single path.
    public static string Combine(params string[] parts) {
        return Path.Combine(parts);
    }

    // Combine two path parts into a single path.
    public static string Combine(string first, string second) {
        return Path.Combine(first, second);
    }

    // Join an array of path parts into a single forward-slashed path.
    public static string CombinePaths(params string[] parts) {
        string e = string.Empty;
        if (parts != null && parts.Length != 0) {
            char[] f = new char[] { '\\', '/' };
            e = (parts[0] ?? string.Empty).TrimEnd(f);
            for (int k = 1; k < parts.Length; k++) {
                e = string.Format("{0}/{1}", e.TrimEnd(f), (parts[k] ?? string.Empty).TrimStart(f));
            }
        }
        return e;
    }

    // Get a special folder path (wrapper for Environment.GetFolderPath).
    public static string GetSpecialFolderPath(System.Environment.SpecialFolder folder) {
        return System.Environment.GetFolderPath(folder);
    }
}
