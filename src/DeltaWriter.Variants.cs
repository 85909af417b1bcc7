internal sealed partial class DeltaWriter : IDeltaWriter {
	public void VVWWWWWWWWWWVVWWWVVWVVVVWWVWWWWWVVVWWVWWVVWVVWW(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-76)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WWVWWVVWVVWWWWVVWVWWWWWVVWWWVWVWVWVVVVWVVVVVWWV(DataRange entry) {
		writer.Write(unchecked((byte)(-14)));
		writer.Write(entry.StartOffset);
		writer.Write(entry.Length);
	}
	public void WVWWVVVVWVWWWVVWVWVVWVWVWWVWWWWWWWVVWVVVWWVWVVV(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)133);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 25)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WWWWWWVVVVWWWWWVVVWVVWWWWWWWWWWWWVVVVWWVWVWVWWV() {
	}
	public void WWVVVWWWVVWVWVVWWWVVWVVVWVVVVVVWVVWVVWVWWVWWWVV(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VVWWVWVVWWVVVVVVVWWVVVWWWWWWWVVWWVWVVVWWWVVVVWW(DataRange entry) {
		writer.Write((byte)33);
		writer.Write(entry.StartOffset);
		writer.Write(entry.Length);
	}
	public void WWVWWWVVWWWVVVWVVWWVVWVVVVWVWWVVWWVWVVVVWVWVVVV(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)129);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 56)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WVVVWWWWVWWWVVVVWVVWVWWWVVVWVVVWWVVWWWVVVVWVWWV() {
	}
	public void WVWVVVVWVWWVWVVWVWVVVVWWVWWWVVWWVWWWWWVVWWVWVVW(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WVWWVVWWVWVVVVVVVWVVWVVVWWVVVWVWVVVWVVVVVVWWVWV(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WWWWVWWVWWWWVWWWWVWWWVVWWVVVVVVWWWWWWVWVWVVWVVV() {
	}
	public void WWWVVWWWWVVWWVVWVWWWVWVVVWVWWVWVWVVWWVWVVVWVVVV(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-85)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WVVWVVWWWVWWVWVVVWVVVWVVWWVWVWVWVWWWVWVWVWVWVVV(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)99);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 86)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void VWVVWWVVVVWVVVVWVWWWVVVVVVWWVWVWVVVVVWVVVVWVVVV() {
	}
	public void WVVVWVWWWWWWWVVWWVVVVVWVVWVWWVWVWWWWVWWVWVWVVVV() {
	}
	public void WWWVWVWVVVWVVWVVVWVWVVWVWVVVVVWVWWWVWWWVWVWWWVW(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WVVVWVVWVVWVVVWWVWVVWWVVWVWWVWWVVWVWVVWWWVVWVWV(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VVVVVVVVVWVVWVWVVWVWVWWWVVWWVVVVWWVWVWWWWWWVVWW() {
	}
	public void VVVWWVWWWVWVWWVVVWWWVVWVVVWWVWWWVWWWWWWWVVWWWVW(IHashAlgorithm item, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)1);
		writer.Write(item.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VVWVWVWWWVWVVVWWWWWWVWVWVVWWWVVVVVWWVWWVWVWVVVW(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-136)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, (long)buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
}
