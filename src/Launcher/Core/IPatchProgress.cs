/*
 * Declares patch progress reporting: a patch begins a step, raises typed event arguments and
 * reports elapsed time.
 */
using System;

namespace Launcher.Core
{
    public interface IPatchProgress
    {
        event EventHandler<PatchEventArgs> ProgressChanged;

        event EventHandler<PatchEventArgs> StateChanged;

        void Begin(PatchStep step);

        void Raise<T>(T args) where T : PatchEventArgs;

        long GetElapsedMilliseconds();
    }

    public class PatchEventArgs : EventArgs
    {
    }

    public enum PatchStep
    {
    }
}
