/*
 * Wraps System.IO directory calls for creating, testing, copying and deleting folder trees.
 * CopyDirectory walks every file under the source and recreates its relative path under the
 * target. Delete empties a folder through ClearDirectory, which removes top-level files itself and
 * hands each subfolder to DeleteDirectoryRecursive, and then removes the now-empty folder.
 */
using System;
using System.IO;

namespace CalviTor.Patch.Core.Utilities;

public static class DirectoriesManager
{
    public static void Create( string path )
    { 
      Directory.CreateDirectory(path);
    }

    public static bool Exists(string path)
    {
        return Directory.Exists(path);
    }

    public static string GetCurrentDirectory ()
    {
       return Directory.GetCurrentDirectory() ;
    }

    /// <summary>
    /// Throws DirectoryNotFoundException for a missing path; otherwise returns true only when the
    /// folder has neither files nor subfolders.
    /// </summary>
    public static bool IsDirectoryEmpty(string path)
    {
        if (!Directory.Exists(path))
        {
            throw new DirectoryNotFoundException();
        }
        string[] directories = Directory.GetDirectories(path);
        string[] files = Directory.GetFiles(path);
        if (directories.Length == 0 && files.Length == 0)
        {
            return true ;
        }
        return false ;
    }

    public static void CopyDirectory ( string sourcePath, string targetPath  )
    {
        Create( targetPath ) ;
        // Only files are enumerated, so empty subfolders of the source are not recreated in the
        // target. File.Copy is called without overwrite, so an existing target file makes it
        // throw.
        foreach (string sourceFile in Directory.GetFiles(sourcePath, "*", SearchOption.AllDirectories))
        {
            string targetFile = System.IO.Path.Combine(targetPath, System.IO.Path.GetRelativePath(sourcePath, sourceFile));
            Create(System.IO.Path.GetDirectoryName(targetFile));
            File.Copy(sourceFile, targetFile);
        }
    }

    public static bool Delete(string path)
    {
        try
        {            
            ClearDirectory(path);
            // Directory.Delete without the recursive flag succeeds only on an empty folder, which
            // is why ClearDirectory must run first.
            Directory.Delete(path);            
            return true;
        }
        catch (Exception exception)
        {
            throw exception;
        }
    }

    public static void ClearDirectory(string path)
    {       
        try
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            DirectoryInfo directory = new DirectoryInfo(path);
            foreach (FileInfo file in directory.GetFiles())
            {
                // Clears the read-only bit first so that the delete does not fail on read-only
                // files.
                file.Attributes = file.Attributes & ~FileAttributes.ReadOnly;
                file.Delete();
            }
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {                
                DeleteDirectoryRecursive(subDirectory.FullName);
            }            
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        catch (Exception exception)
        {
            throw exception;
        }
    }

    static void DeleteDirectoryRecursive( string path)
    {
        // Remove the contents
        foreach (var subDirectory in Directory.GetDirectories(path))
        {
            // Children go first, so each folder is already empty by the time Directory.Delete runs
            // on it.
            DeleteDirectoryRecursive(subDirectory);
        }
        foreach (var file in Directory.GetFiles(path))
        {
            FileInfo fileInfo = new FileInfo(file);
            File.SetAttributes(fileInfo.FullName ,FileAttributes.Normal);
            File.Delete(fileInfo.FullName );
        }
        // Remove the folder
        Directory.Delete(path);
        
    }
}
