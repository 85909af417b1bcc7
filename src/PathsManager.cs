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
        string combined = string.Empty;
        if (parts != null && parts.Length != 0) {
            char[] separators = new char[] { '\\', '/' };
            combined = (parts[0] ?? string.Empty).TrimEnd(separators);
            for (int i = 1; i < parts.Length; i++) {
                combined = string.Format("{0}/{1}", combined.TrimEnd(separators), (parts[i] ?? string.Empty).TrimStart(separators));
            }
        }
        return combined;
    }

    // Get a special folder path (wrapper for Environment.GetFolderPath).
    public static string GetSpecialFolderPath(System.Environment.SpecialFolder folder) {
        return System.Environment.GetFolderPath(folder);
    }
}
