internal sealed partial class DeltaWriter : IDeltaWriter {
	/// <summary>
	/// Writes a one-byte tag, the length, then length bytes read from stream starting at offset.
	/// The stream's position is saved and restored in finally, even if a read or write throws,
	/// because the builder computes its next read from that position.
	/// </summary>
	public void WriteDataCommand6(System.IO.Stream stream, long offset, long length)
	{
		// The unchecked cast wraps the negative constant into the byte range (-76 becomes 180).
		writer.Write(unchecked((byte)(-76)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			// The buffer is capped at 1 MiB but never exceeds length, so a short range allocates
			// only what it needs; with zero length the buffer is empty and the first read returns
			// 0.
			byte[] buffer = new byte[(int)System.Math.Min(length, 1048576)];
			int read;
			long total = 0;
			// Each request is limited to the bytes still owed, so the loop stops after length
			// bytes; if the stream ends first, fewer bytes follow the length already written.
			while ((read = stream.Read(buffer, 0, (int)System.Math.Min(length - total, buffer.Length))) > 0) {
				total += read;
				writer.Write(buffer, 0, read);
			}
		} finally {
			stream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	/// <summary>
	/// Writes the tag, then the range's start offset and length as DataRange holds them.
	/// </summary>
	public void WriteCopyCommand8(DataRange range) {
		writer.Write(unchecked((byte)(-14)));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteDataCommand7(System.IO.Stream stream, long offset, long length)
	{
		writer.Write((byte)133);
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			// With a 25-byte cap, a 100-byte range takes four reads when each read fills its
			// request.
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
	/// <summary>
	/// These methods buffer nothing of their own, so there is nothing to flush.
	/// </summary>
	public void Finish9() {
	}
	/// <summary>
	/// Layout: delta header, version byte, hash algorithm name, hash length, hash bytes,
	/// end-of-metadata marker; a reader has to take them in this order.
	/// </summary>
	public void WriteMetadata6(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteCopyCommand9(DataRange range) {
		writer.Write((byte)33);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteDataCommand8(System.IO.Stream stream, long offset, long length)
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
	public void Finish10() {
	}
	public void WriteMetadata7(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		// The version slot holds 0 here, not BinaryFormat.Version.
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteMetadata8(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void Finish11() {
	}
	public void WriteDataCommand9(System.IO.Stream stream, long offset, long length)
	{
		writer.Write(unchecked((byte)(-85)));
		writer.Write(length);
		long savedPosition = stream.Position;
		try {
			stream.Seek(offset, System.IO.SeekOrigin.Begin);
			// Same 1 MiB cap as WriteDataCommand6, bounded by length.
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
	public void WriteDataCommand10(System.IO.Stream stream, long offset, long length)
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
	public void Finish12() {
	}
	public void Finish13() {
	}
	public void WriteMetadata9(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		// The version slot holds 0, as in WriteMetadata7.
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteMetadata10(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void Finish14() {
	}
	public void WriteMetadata11(IHashAlgorithm hashAlgorithm, byte[] hash) {
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write(BinaryFormat.Version);
		writer.Write(hashAlgorithm.Name);
		writer.Write(hash.Length);
		writer.Write(hash);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteDataCommand11(System.IO.Stream stream, long offset, long length)
	{
		// Under the unchecked cast, -136 wraps to 120.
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
