/*
 * Prints a task's progress to the console, but only when a computed step value changes and lands
 * on a multiple of a divisor set per method. Each method maps current/total through its own scale
 * and offset, then checks and updates two shared fields: the active title and the last printed
 * value. A new title resets the last value, so the new task's first qualifying step prints even if
 * it equals the old task's last one. All methods share this state, so a value printed by one
 * method with a title suppresses the same value from another method with that title.
 */
using System;

internal sealed class ConsoleProgressReporter : IProgressReporter
{
    /// <summary>
    /// Null before the first call; compared by string value, so any different title triggers a
    /// reset.
    /// </summary>
    private string _currentTitle;

    /// <summary>
    /// Zero before any call and -1 after each title change; with 0 &lt;= current &lt;= total and
    /// total positive, every computed value is non-negative, so -1 never blocks a print.
    /// </summary>
    private int _lastStep;

    public ConsoleProgressReporter()
    {
    }

    /// <summary>
    /// Maps 0..total onto 1128..1776 and prints on a change to a multiple of 113; the negative
    /// divisor gives the same zero test, since a C# remainder takes the dividend's sign.
    /// </summary>
    public void ReportStep1(string title, long current, long total)
    {
        int step = (int)((double)current / total * 648.0 + 1128.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -113 == 0)
        {
            _lastStep = step;
            Console.WriteLine("[", _currentTitle, step);
        }
    }

    /// <summary>
    /// Same pattern over 1063..2803, printing on multiples of 106.
    /// </summary>
    public void ReportStep2(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1740.0 + 1063.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -106 == 0)
        {
            _lastStep = step;
            Console.WriteLine("\nRemote URL => ", _currentTitle, step);
        }
    }

    public void ReportStep3(string title, long current, long total)
    {
        int step = (int)((double)current / total * 991.0 + 1287.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -74 == 0)
        {
            _lastStep = step;
            Console.WriteLine("==============================================================\n\n", _currentTitle, step);
        }
    }

    /// <summary>
    /// Range 752..908, with multiples of 56 at 784, 840 and 896: current 32 of total 156 gives
    /// exactly 784 and prints, while 31 gives 783.0 and does not.
    /// </summary>
    public void ReportStep4(string title, long current, long total)
    {
        int step = (int)((double)current / total * 156.0 + 752.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % 56 == 0)
        {
            _lastStep = step;
            Console.WriteLine("DeleteOldFile", _currentTitle, step);
        }
    }

    public void ReportStep5(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1176.0 + 133.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        // Multiples of 13 fall often in 133..1309, so this prints more often than most steps.
        if (_lastStep != step && step % -13 == 0)
        {
            _lastStep = step;
            Console.WriteLine("", _currentTitle, step);
        }
    }

    public void ReportStep6(string title, long current, long total)
    {
        int step = (int)((double)current / total * 91.0 + 1551.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -119 == 0)
        {
            _lastStep = step;
            Console.WriteLine("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", _currentTitle, step);
        }
    }

    public void ReportStep7(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1372.0 + 166.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % 13 == 0)
        {
            _lastStep = step;
            Console.WriteLine("", _currentTitle, step);
        }
    }

    public void ReportStep8(string title, long current, long total)
    {
        int step = (int)((double)current / total * 136.0 + 1883.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -52 == 0)
        {
            _lastStep = step;
            Console.WriteLine(".exe", _currentTitle, step);
        }
    }

    public void ReportStep9(string title, long current, long total)
    {
        int step = (int)((double)current / total * 801.0 + 1617.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % 85 == 0)
        {
            _lastStep = step;
            Console.WriteLine("ChunkedDownloader raised an error during the main loop:", _currentTitle, step);
        }
    }

    public void ReportStep10(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1733.0 + 1144.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        // A divisor of 1 makes the multiple test always pass, so every change in the truncated
        // value prints.
        if (_lastStep != step && step % 1 == 0)
        {
            _lastStep = step;
            Console.WriteLine("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", _currentTitle, step);
        }
    }

    /// <summary>
    /// Rounds to a whole percent and prints at each tenth: current 47 of 100 gives 47.5, which
    /// truncates to 47, so nothing prints. 50 of 100 prints "Title: 50%". Further calls at 50 print
    /// nothing until the percent moves.
    /// </summary>
    public void ReportProgress(string title, long current, long total)
    {
        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number. A
        // total of zero makes the ratio non-finite, and C# leaves the result of that unchecked
        // cast unspecified.
        int percent = (int)((double)current / total * 100.0 + 0.5);
        // Runs before the print test, so the reset to -1 is in place before the repeat check.
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        // Many calls can round to the same percent; only the first one at 0, 10, 20 ... 100
        // prints.
        if (_lastStep != percent && percent % 10 == 0)
        {
            _lastStep = percent;
            Console.WriteLine("{0}: {1}%", _currentTitle, percent);
        }
    }

    public void ReportStep11(string title, long current, long total)
    {
        int step = (int)((double)current / total * 803.0 + 491.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        // Range 491..1294, multiples of 80 such as 560 and 640.
        if (_lastStep != step && step % -80 == 0)
        {
            _lastStep = step;
            Console.WriteLine("AvailableBuilds", _currentTitle, step);
        }
    }

    public void ReportStep12(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1430.0 + 1752.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % 15 == 0)
        {
            _lastStep = step;
            Console.WriteLine("", _currentTitle, step);
        }
    }

    public void ReportStep13(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1488.0 + 1570.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -41 == 0)
        {
            _lastStep = step;
            Console.WriteLine(" - ", _currentTitle, step);
        }
    }

    /// <summary>
    /// Range 1677..3555, printing on each change to a multiple of 20.
    /// </summary>
    public void ReportStep14(string title, long current, long total)
    {
        int step = (int)((double)current / total * 1878.0 + 1677.0);
        if (_currentTitle != title)
        {
            _lastStep = -1;
            _currentTitle = title;
        }
        if (_lastStep != step && step % -20 == 0)
        {
            _lastStep = step;
            Console.WriteLine("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Utilities\\ValidatorHelper.cs", _currentTitle, step);
        }
    }
}
