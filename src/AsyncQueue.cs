using System.Collections.Concurrent;
using System.Collections.Generic;
using Launcher.Core;

/// <summary>
/// A work queue which can enqueue and dequeue streams to process.
/// </summary>
/// <remarks>This holds a reference to all items pending processing.</remarks>
public class AsyncQueue
{
	private readonly ConcurrentQueue<IndexRange> _outputQueue = new ConcurrentQueue<IndexRange>();

	/// <summary>
	/// Dictionary of the number of remaining buffers for a given object.
	/// </summary>
	private readonly Dictionary<DownloaderJob, int> _processing = new Dictionary<DownloaderJob, int>();
	private readonly HashSet<DownloaderJob> _writing = new HashSet<DownloaderJob>();

	/// <summary>
	/// Get the number of buffers contained in the queue.
	/// </summary>
	public int Count => _outputQueue.Count;

	/// <summary>
	/// Whether or not there are any buffers queued to be processed.
	/// </summary>
	public bool IsEmpty => _outputQueue.IsEmpty;

	/// <summary>
	/// Create a AsyncQueue from a set of objects, split into ranges by the settings.
	/// </summary>
	/// <param name="objects">The collection to process.</param>
	/// <param name="settings">The sizes of the ranges.</param>
	/// <returns>A new queue.</returns>
	public static AsyncQueue Create(List<DownloaderJob> objects, DownloadSettings settings)
	{
		AsyncQueue queue = new AsyncQueue();
		foreach (var o in objects)
		{
			long size = o.Entry.Size;
			long bufferSize = size / settings.MaxConcurrentDownloads;
			bufferSize = System.Math.Max(bufferSize, settings.ChunkSize);
			bufferSize = System.Math.Min(bufferSize, settings.MaxBufferSize);
			for (long start = 0; start < size; start += bufferSize)
			{
				long end = start + bufferSize - 1;
				end = System.Math.Min(size - 1, end);
				queue.Enqueue(new IndexRange(start, end, o));
			}
		}
		return queue;
	}

	/// <summary>
	/// Enqueue <paramref name="buffer"/> to the queue.
	/// </summary>
	/// <param name="buffer">The buffer to queue.</param>
	public void Enqueue(IndexRange buffer)
	{
		lock (_processing)
		{
			if (_processing.TryGetValue(buffer.Source, out var processCount))
				_processing[buffer.Source] = processCount + 1;
			else
				_processing.Add(buffer.Source, 1);
		}
		_outputQueue.Enqueue(buffer);
	}

	/// <summary>
	/// Dequeue a IndexRange.
	/// </summary>
	/// <param name="result">The IndexRange to dequeue, with whether it is the first of its source and whether more buffers of its source remain.</param>
	/// <returns>true if a buffer was dequeued. False otherwise.</returns>
	public bool Dequeue(out BufferStatus result)
	{
		if (_outputQueue.TryDequeue(out var buffer))
		{
			var isFirstBuffer = true;
			var moreBuffersRemain = true;
			lock (_writing)
			{
				if (_writing.Contains(buffer.Source))
				{
					isFirstBuffer = false;
				}
				_writing.Add(buffer.Source);
			}
			lock (_processing)
			{
				if (_processing.ContainsKey(buffer.Source))
				{
					var remainingCount = _processing[buffer.Source];
					_processing[buffer.Source] = remainingCount - 1;
					if (remainingCount <= 1)
						moreBuffersRemain = false;
				}
				else
				{
					moreBuffersRemain = false;
				}
			}
			result = new BufferStatus(buffer, isFirstBuffer, moreBuffersRemain);
			return true;
		}

		result = default;
		return false;
	}

	/// <summary>
	/// Get the buffers currently enqueued to the queue.
	/// </summary>
	/// <returns>An array of the currently enqueued buffers.</returns>
	/// <remarks>This method is made available for informational purposes and may not be useful during processing.</remarks>
	public IndexRange[] ToArray()
	{
		return _outputQueue.ToArray();
	}

	/// <summary>
	/// A dequeued buffer together with its status.
	/// </summary>
	public readonly struct BufferStatus
	{
		public readonly IndexRange Buffer;
		/// <summary>
		/// Whether this is the first buffer dequeued for its source.
		/// </summary>
		public readonly bool IsFirstBuffer;
		/// <summary>
		/// Whether more buffers of its source remain queued.
		/// </summary>
		public readonly bool MoreBuffersRemain;

		public BufferStatus(IndexRange buffer, bool isFirstBuffer, bool moreBuffersRemain)
		{
			Buffer = buffer;
			MoreBuffersRemain = moreBuffersRemain;
			IsFirstBuffer = isFirstBuffer;
		}
	}
}
