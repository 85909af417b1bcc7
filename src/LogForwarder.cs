/*
 * Passes messages on to LogService, moving the message argument from first place to after category
 * and context.
 */
using System;
using UnityEngine;

public static class LogForwarder
{
    /// <summary>
    /// The filter defaults to null and is passed along unchanged.
    /// </summary>
    public static void Write(string message, string category, string context, int level, Func<string, bool> filter = null) { LogService.Write(category, context, message, level, filter); }
    public static void Record(string message, string category, string context) { LogService.Record(category, context, message); }
}
