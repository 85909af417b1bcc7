/*
 * Keeps one read/write file stream per download job, opened lazily on the first chunk and sized to
 * the entry's length. CloseAll flushes and disposes each stream but leaves the dictionary entries
 * in place.
 */
using System.Collections.Generic;
using System.IO;
using CalviTor.Patch.Core.IO;
using Launcher.Core;

public class PackageStreams
{
	public ValueSlot Session { get; private set; }

	public byte[] Buffer { get; private set; }

	public Dictionary<DownloaderJob, Stream> Streams { get; private set; }

	public PackageStreams(ValueSlot session, byte[] buffer)
	{
		Session = session;
		Buffer = buffer;
		Streams = new Dictionary<DownloaderJob, Stream>();
	}

	public void CloseAll()
	{
		foreach (KeyValuePair<DownloaderJob, Stream> item in Streams)
		{
			Stream stream = item.Value;
			stream.Flush();
			stream.Dispose();
		}
	}

	public Stream GetStream(IndexRange chunk, IFileSystem fileSystem)
	{
		OpenStream(chunk, fileSystem);
		return Streams[chunk.Source];
	}

	private void OpenStream(IndexRange chunk, IFileSystem fileSystem)
	{
		// Later chunks of the same job reuse the stream that is already open.
		if (Streams.ContainsKey(chunk.Source))
		{
			return;
		}
		FilePath path = FilePath.From(chunk.Source.DestinationPath);
		fileSystem.CreateDirectory(fileSystem.GetDirectoryPath(path));
		Stream stream = fileSystem.OpenFile(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		// An existing file of a different length is truncated or extended to the entry size.
		if (stream.Length != chunk.Source.Entry.Size)
		{
			stream.SetLength(chunk.Source.Entry.Size);
		}
		Streams.Add(chunk.Source, stream);
	}
}
