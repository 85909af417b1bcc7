/*
 * The downloaders' speed meter: the bytes counted since the last Tick give the rate in bytes per
 * second. WorkerRateEffect adds the number of running workers to its text.
 */
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Launcher.Core;

public class DownloadMetrics : IDownloadMetrics
{
    private long _bytes;
    private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

    public double Rate { get; private set; }

    public long DownloadSpeed => (long)Rate;

    public string FormattedDownloadSpeed => Description;

    public virtual string Description => NumberFormatter.FormatRounded(Rate, 2) + "/s";

    public void AddDownloadedBytes(long bytes)
    {
        Interlocked.Add(ref _bytes, bytes);
    }

    public void Tick()
    {
        double seconds = _stopwatch.Elapsed.TotalSeconds;
        _stopwatch.Restart();
        Rate = Interlocked.Exchange(ref _bytes, 0) / seconds;
    }

    public void Reset()
    {
        Interlocked.Exchange(ref _bytes, 0);
        Rate = 0;
        _stopwatch.Restart();
    }
}

public static class NumberFormatter
{
    public static string FormatRounded(double value, int decimals)
    {
        return System.Math.Round(value, decimals).ToString(CultureInfo.InvariantCulture);
    }
}
