public class WorkerRateEffect : ProductionEffect {
    private readonly WorkerGroup workerGroup;
    public override string Description {
        get {
            return NumberFormatter.FormatRounded(Rate, 2) + string.Format("/s on {0} workers", workerGroup.WorkerCount);
        }
    }
    public WorkerRateEffect(WorkerGroup workerGroup) {
        this.workerGroup = workerGroup;
    }
}
