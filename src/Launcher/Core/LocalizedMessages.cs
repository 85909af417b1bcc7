/*
 * The messages the launcher shows in its log label.
 */
namespace Launcher.Core
{
    public class LocalizedMessages
    {
        public string UpdateProcessCompleted = "Update completed.";
        public string UpdateRestartNeeded = "Update applied: the launcher restarts.";
        public string UpdateProcessFailed = "Update failed.";
    }
}
