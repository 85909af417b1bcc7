/*
 * Error type for the patcher that carries only a message.
 */
using System;

internal sealed class PatcherException : Exception
{
    public PatcherException(string message)
        : base(message)
    {
    }
}
