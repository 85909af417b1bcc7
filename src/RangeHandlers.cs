/*
 * Bundles three callbacks for a download range: two take a DownloaderJob and an int when a file
 * starts and completes, and one takes a long per downloaded chunk.
 */
using System;
using Launcher.Core;

public readonly struct RangeHandlers
{
	public readonly Action<DownloaderJob, int> OnFileStarted;

	public readonly Action<DownloaderJob, int> OnFileCompleted;

	public readonly Action<long> OnChunkDownloaded;

	public RangeHandlers(Action<DownloaderJob, int> onFileStarted, Action<DownloaderJob, int> onFileCompleted, Action<long> onChunkDownloaded)
	{
		OnChunkDownloaded = onChunkDownloaded;
		OnFileCompleted = onFileCompleted;
		OnFileStarted = onFileStarted;
	}
}
