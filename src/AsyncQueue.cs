using System.Collections.Concurrent;
using System.Collections.Generic;

/// <summary>
/// A work queue which can enqueue and dequeue streams to process.
/// </summary>
/// <remarks>This holds a reference to all items pending processing.</remarks>
public class AsyncQueue
{
	private readonly ConcurrentQueue<ResultBuffer> _outputQueue = new ConcurrentQueue<ResultBuffer>();

	/// <summary>
	/// Dictionary of the number of remaining buffers for a given object.
	/// </summary>
	private readonly Dictionary<QueueObject, int> _processing = new Dictionary<QueueObject, int>();
	private readonly HashSet<QueueObject> _writing = new HashSet<QueueObject>();

	/// <summary>
	/// Get the number of buffers contained in the queue.
	/// </summary>
	public int Count => _outputQueue.Count;

	/// <summary>
	/// Whether or not there are any buffers queued to be processed.
	/// </summary>
	public bool IsEmpty => _outputQueue.IsEmpty;

	/// <summary>
	/// Create a AsyncQueue from a set of objects and a method to calculate the ResultBuffers.
	/// </summary>
	/// <param name="objects">The collection to process.</param>
	/// <param name="getResultBuffers">The method to process it.</param>
	/// <returns>A new queue.</returns>
	public static AsyncQueue Create(List<QueueObject> objects, ProcessQueueObject getResultBuffers)
	{
		AsyncQueue queue = new AsyncQueue();
		foreach (var o in objects)
		{
			long size = o.Entry.Size;
			long buffer = size / Constants.BufferSize;
			buffer = System.Math.Max(buffer, Constants.MinBuffer);
			buffer = System.Math.Min(buffer, Constants.MaxBuffer);
			for (long start = 0; start < size; start += buffer)
			{
				long end = start + buffer - 1;
				end = System.Math.Min(size - 1, end);
				ResultBuffer resultBuffer = new ResultBuffer(start, end, o);
				queue.Enqueue(resultBuffer);
			}
		}
		return queue;
	}

	/// <summary>
	/// Enqueue <paramref name="buffer"/> to the queue.
	/// </summary>
	/// <param name="buffer">The buffer to queue.</param>
	public void Enqueue(ResultBuffer buffer)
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
	/// Dequeue a ResultBuffer.
	/// </summary>
	/// <param name="result">The ResultBuffer to dequeue, with whether it is the first of its source and whether more buffers of its source remain.</param>
	/// <returns>true if a buffer was dequeued. False otherwise.</returns>
	public bool Dequeue(out BufferStatus result)
	{
		if (_outputQueue.TryDequeue(out var buffer))
		{
			var writeStatus = true;
			var readStatus = true;
			lock (_writing)
			{
				if (_writing.Contains(buffer.Source))
				{
					writeStatus = false;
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
						readStatus = false;
				}
				else
				{
					readStatus = false;
				}
			}
			result = new BufferStatus(buffer, writeStatus, readStatus);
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
	public ResultBuffer[] ToArray()
	{
		return _outputQueue.ToArray();
	}

	/// <summary>
	/// A dequeued buffer together with its status.
	/// </summary>
	public readonly struct BufferStatus
	{
		public readonly ResultBuffer Buffer;
		/// <summary>
		/// Whether this is the first buffer dequeued for its source.
		/// </summary>
		public readonly bool WriteStatus;
		/// <summary>
		/// Whether more buffers of its source remain queued.
		/// </summary>
		public readonly bool ReadStatus;

		public BufferStatus(ResultBuffer buffer, bool writeStatus, bool readStatus)
		{
			Buffer = buffer;
			ReadStatus = readStatus;
			WriteStatus = writeStatus;
		}
	}
}
