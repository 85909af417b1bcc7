using System.Collections.Generic;
using System.IO;

public class PackageStreams
{
	public PackageInfo Package { get; private set; }

	public byte[] Data { get; private set; }

	public Dictionary<DataFileKind, Stream> Streams { get; private set; }

	public PackageStreams(PackageInfo package, byte[] data)
	{
		Package = package;
		Data = data;
		Streams = new Dictionary<DataFileKind, Stream>();
	}

	public void CloseAll()
	{
		foreach (KeyValuePair<DataFileKind, Stream> item in Streams)
		{
			Stream value = item.Value;
			value.Flush();
			value.Dispose();
		}
	}

	public Stream GetStream(DataFileSpec spec, FileSystem fileSystem)
	{
		OpenStream(spec, fileSystem);
		return Streams[spec.Kind];
	}

	private void OpenStream(DataFileSpec spec, FileSystem fileSystem)
	{
		if (Streams.ContainsKey(spec.Kind))
		{
			return;
		}
		DataPath path = DataPath.ForFile(spec.Kind.FileName);
		fileSystem.CreateDirectory(fileSystem.GetDirectoryName(path));
		Stream stream = fileSystem.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		if (stream.Length != spec.Kind.Layout.Size)
		{
			stream.SetLength(spec.Kind.Layout.Size);
		}
		Streams.Add(spec.Kind, stream);
	}
}
