using System;
using Launcher.Core;

public readonly struct RangeHandlers
{
	public readonly Action<DownloaderJob, int> PrimaryHandler;

	public readonly Action<DownloaderJob, int> SecondaryHandler;

	public readonly Action<long> ValueHandler;

	public RangeHandlers(Action<DownloaderJob, int> primaryHandler, Action<DownloaderJob, int> secondaryHandler, Action<long> valueHandler)
	{
		ValueHandler = valueHandler;
		SecondaryHandler = secondaryHandler;
		PrimaryHandler = primaryHandler;
	}
}
