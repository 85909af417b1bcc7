/*
 * Starts external programs either directly through a configured Process or through a generated
 * batch script run by the shell. StartApplication builds its Process with CreateElevatedProcess and
 * starts it at once. Restart passes everything to StartDelayed, which writes the script to the
 * temp folder and returns without waiting. The fixed script name is the only shared state, so a
 * second restart before the first script deletes itself overwrites that file.
 */
using System;
using System.IO;
using System.Diagnostics;

public static class ApplicationStarter
{
    public static void StartApplication(
        string executablePath,
        string arguments
    )
    {
        Process process = CreateElevatedProcess(
            executablePath,
            arguments
        );

        process.Start();
    }

    public static void Restart(
        string executablePath,
        string arguments,
        float delaySeconds
    )
    {
        StartDelayed(executablePath, arguments, delaySeconds);
    }

    private static void StartDelayed(
        string executablePath,
        string arguments,
        float delaySeconds
    )
    {
        string tempPath = Path.Combine(Path.GetTempPath(), "launcher_restart.bat");
        // The executable path is wrapped in quotes so spaces survive, but arguments are inserted
        // as written, so callers must quote their own.
        string batchContent = "@echo off\n" +
                              $"timeout /t {(int)Math.Ceiling(delaySeconds)} /nobreak > nul\n" +
                              $"start \"\" \"{executablePath}\" {arguments}\n" +
                              $"del \"{tempPath}\"\n";

        File.WriteAllText(tempPath, batchContent);

        // UseShellExecute lets the shell run the .bat file, and the call returns before the delay
        // has passed.
        Process.Start(new ProcessStartInfo(tempPath) { UseShellExecute = true, CreateNoWindow = true });
    }

    private static Process CreateElevatedProcess(
        string executablePath,
        string arguments
    )
    {
        return new Process
        {
            StartInfo =
            {
                FileName = executablePath,
                Arguments = arguments,
                // The runas verb (elevation) needs the Windows shell; elsewhere a shell start
                // takes no verb but open.
                UseShellExecute = OperatingSystem.IsWindows(),
                Verb = "runas",
                WorkingDirectory = Path.GetDirectoryName(executablePath)
            }
        };
    }
    private static Process CreateProcess(
        string fileName,
        string executablePath,
        string arguments
    )
    {
        return new Process
        {
            StartInfo =
            {
                FileName = fileName,
                Arguments = arguments,
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(executablePath)
            }
        };
    }
}
