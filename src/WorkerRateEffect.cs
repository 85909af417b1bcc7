/*
 * Builds a download metric's description from its formatted rate and the running count of the task
 * monitor passed to the constructor.
 */
using Launcher.Core;

public class WorkerRateEffect : DownloadMetrics {
    private readonly ITaskMonitor workerGroup;
    public override string Description {
        get {
            // The running count is read on each access, so the text can change between reads.
            return NumberFormatter.FormatRounded(Rate, 2) + string.Format("/s on {0} workers", workerGroup.RunningCount);
        }
    }
    public WorkerRateEffect(ITaskMonitor workerGroup) {
        this.workerGroup = workerGroup;
    }
}
