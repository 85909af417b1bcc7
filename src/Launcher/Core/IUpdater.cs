/*
 * One step of an update run, registered with the context's UpdateRunner: it tells how many
 * operations it has pending and performs them.
 */
namespace Launcher.Core
{
    public interface IUpdater
    {
        long GetOperationsCount();

        void Update();
    }

    /// <summary>
    /// Base of the UpdateRunner. StopRequested ends a run after the step that set it (a context
    /// marked dirty needs a restart before any other step runs).
    /// </summary>
    public abstract class UpdateRunnerBase
    {
        public static volatile bool StopRequested;
    }
}
