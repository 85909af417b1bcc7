/*
 * Error type for the launcher that carries only a message.
 */
using System;

internal sealed class LauncherException : Exception
{
    public LauncherException(string message)
        : base(message)
    {
    }
}
