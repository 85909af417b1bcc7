/*
 * Writes the entries that LogForwarder passes on through the project's logger, each tagged with
 * its category and context. Level 0 is information, 1 a warning and 2 or more an error; an entry
 * the filter refuses is dropped. Nothing is written while no Logger is set.
 */
using System;
using CalviTor.Patch.Core.Logging;

public static class LogService
{
    public static ILogger Logger;

    public static void Write(string category, string context, string message, int level, Func<string, bool> filter)
    {
        if (Logger == null || (filter != null && !filter(message)))
        {
            return;
        }

        string entry = string.Format("[{0}] [{1}] {2}", category, context, message);
        if (level >= 2)
        {
            Logger.Error(null, entry);
        }
        else if (level == 1)
        {
            Logger.Warning(entry);
        }
        else
        {
            Logger.Info(entry);
        }
    }

    public static void Record(string category, string context, string message)
    {
        Write(category, context, message, 0, null);
    }
}
