using System.Collections.Generic;
using System.IO;
using CalviTor.Patch.Core.IO;
using Launcher.Core;

public class PackageStreams
{
	public ValueSlot Package { get; private set; }

	public byte[] Data { get; private set; }

	public Dictionary<DownloaderJob, Stream> Streams { get; private set; }

	public PackageStreams(ValueSlot package, byte[] data)
	{
		Package = package;
		Data = data;
		Streams = new Dictionary<DownloaderJob, Stream>();
	}

	public void CloseAll()
	{
		foreach (KeyValuePair<DownloaderJob, Stream> item in Streams)
		{
			Stream value = item.Value;
			value.Flush();
			value.Dispose();
		}
	}

	public Stream GetStream(IndexRange spec, IFileSystem fileSystem)
	{
		OpenStream(spec, fileSystem);
		return Streams[spec.Source];
	}

	private void OpenStream(IndexRange spec, IFileSystem fileSystem)
	{
		if (Streams.ContainsKey(spec.Source))
		{
			return;
		}
		FilePath path = FilePath.From(spec.Source.DestinationPath);
		fileSystem.CreateDirectory(fileSystem.GetDirectoryPath(path));
		Stream stream = fileSystem.OpenFile(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		if (stream.Length != spec.Source.Entry.Size)
		{
			stream.SetLength(spec.Source.Entry.Size);
		}
		Streams.Add(spec.Source, stream);
	}
}
