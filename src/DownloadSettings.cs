/*
 * Holds download tuning values as plain properties with defaults set in the constructor; no setter
 * validates or clamps, so zero, negative or inconsistent values are kept as given.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

public class DownloadSettings
{
	private long chunkSize;
	private long maxBufferSize;
	private int maxConcurrentDownloads;
	private int retryCount;
	private int retryDelayMilliseconds;

	public DownloadSettings()
	{
		ChunkSize = 1048576L;
		
		// Derived from the chunk size set just above, so the default is 8 × 1048576 = 8388608;
		// later changes to ChunkSize do not update it.
		MaxBufferSize = 8L * ChunkSize;
	    
	    // Never below 32; with 12 processors this is max(32, 48) = 48.
	    MaxConcurrentDownloads = Math.Max(32, Environment.ProcessorCount * 4) ;
	    
	    RetryCount = 10 ;
	    RetryDelayMilliseconds = 50 ;
	}

	public long ChunkSize
	{
		get
		{
			return chunkSize;
		}
		set
		{
			chunkSize = value;
		}
	}

	public long MaxBufferSize
	{
		get
		{
			return maxBufferSize;
		}
		set
		{
			maxBufferSize = value;
		}
	}

	public int MaxConcurrentDownloads
	{
		get
		{
			return maxConcurrentDownloads;
		}
		set
		{
			maxConcurrentDownloads = value;
		}
	}

	public int RetryCount
	{
		get
		{
			return retryCount;
		}
		set
		{
			retryCount = value;
		}
	}

	public int RetryDelayMilliseconds
	{
		get
		{
			return retryDelayMilliseconds;
		}
		set
		{
			retryDelayMilliseconds = value;
		}
	}
}
