internal sealed partial class DeltaWriter : IDeltaWriter {
	public void WriteStreamRange12(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-76)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteReference10(DataRange range) {
		writer.Write(unchecked((byte)(-14)));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteStreamRange13(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)133);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 25)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void NoOp17() {
	}
	public void WriteFlaggedEntry7(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteReference11(DataRange range) {
		writer.Write((byte)33);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteStreamRange14(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)129);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 56)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void NoOp18() {
	}
	public void WritePlainEntry4(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteFlaggedEntry8(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void NoOp19() {
	}
	public void WriteStreamRange15(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-85)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteStreamRange16(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)99);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 86)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void NoOp20() {
	}
	public void NoOp21() {
	}
	public void WritePlainEntry5(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteFlaggedEntry9(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void NoOp22() {
	}
	public void WriteFlaggedEntry10(IHashAlgorithm hashAlgorithm, byte[] data) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteStreamRange17(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-136)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
}
