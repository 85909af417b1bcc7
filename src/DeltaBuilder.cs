using System.Collections.Generic;
using System.IO;

internal sealed partial class DeltaBuilder
{
	/// <summary>
	/// Builds a delta of the new file against the old file's signature. It slides a window over
	/// buffered reads of the new stream and looks up each window's rolling checksum among the
	/// signature's chunks. Windows confirmed by the strong hash become copy commands, and the gaps
	/// between them become data commands taken from the new stream.
	/// </summary>
	public void BuildDelta(Stream newFileStream, ISignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		List<ChunkSignature> chunks = signature.Chunks;
		// Hashing the whole stream leaves its position at the end, so the seek that follows is
		// required before the scan can start at offset 0.
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		chunks = OrderChunks(chunks);
		int minChunkSize;
		int maxChunkSize;
		// The inner lookup starts at the mapped index and walks forward while checksums stay
		// equal, so it relies on chunks with the same rolling checksum sitting next to each other
		// in the ordered list.
		Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
		byte[] buffer = new byte[ReadBufferSize];
		long lastMatchPosition = 0L;
		long fileSize = newFileStream.Length;
		Progress.ReportProgress(" in ", 0L, fileSize);
		while (true)
		{
			long startPosition = newFileStream.Position;
			int read = newFileStream.Read(buffer, 0, buffer.Length);
			if (read < 0)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			uint checksum = 0u;
			int chunkSize = maxChunkSize;
			// Each i is one window start inside the buffer, and the loop stops once fewer than
			// minChunkSize bytes remain. With read = 100 and minChunkSize = 10, i runs from 0 to
			// 90.
			for (int i = 0; i < read - minChunkSize + 1; i++)
			{
				long readSoFar = startPosition + i;
				int remainingBytes = read - i;
				// Near the buffer's end a full-size window no longer fits, so it drops to
				// minChunkSize. It stays there for the rest of this buffer because remainingBytes
				// only shrinks.
				if (remainingBytes < maxChunkSize)
				{
					chunkSize = minChunkSize;
				}
				// A full Calculate runs at the first position and at every position in the shrunk
				// tail, where the window size changed. Elsewhere the checksum is rolled forward
				// one byte.
				if (i == 0 || remainingBytes < maxChunkSize)
				{
					checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
				}
				else
				{
					// The byte leaving on the left and the byte entering on the right are exactly
					// what Rotate needs to move the window by one.
					byte removed = buffer[i - 1];
					byte added = buffer[i + chunkSize - 1];
					checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
				}
				Progress.ReportProgress("", readSoFar, fileSize);
				// This simplifies to readSoFar >= lastMatchPosition, so a window starting inside
				// the last matched range is skipped. With lastMatchPosition = 4096 and chunkSize =
				// 2048, 4095 gives 2047 and is skipped, while 4096 gives 2048 and is allowed.
				if (readSoFar - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum))
				{
					for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++)
					{
						ChunkSignature chunk = chunks[j];
						// The rolling checksum only picks candidates, and the strong hash of the
						// same window decides a real match.
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash))
						{
							// After this, readSoFar is the window's end. With lastMatchPosition =
							// 0, a window at 100 and chunkSize = 2048, missing is 2148. The 100
							// unmatched bytes from 0 are written as data before the copy.
							readSoFar += chunkSize;
							long missing = readSoFar - lastMatchPosition;
							if (missing > chunkSize)
							{
								deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
							}
							deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
							lastMatchPosition = readSoFar;
							// Only the first chunk whose hash matches is used for this window.
							break;
						}
					}
				}
			}
			// A short read means the stream's end was reached inside this buffer.
			if (read < buffer.Length)
			{
				break;
			}
			// Stepping back maxChunkSize bytes makes the next read overlap this one, so a chunk
			// that crosses the buffer boundary can still be found.
			newFileStream.Position = newFileStream.Position - maxChunkSize;
		}
		// Bytes after the last match, or the whole file if nothing matched, go out as one final
		// data command.
		if (newFileStream.Length != lastMatchPosition)
		{
			deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
		}
		// Finish is called only after every metadata, data and copy command has been written.
		deltaWriter.Finish();
	}

	/// <summary>
	/// Follows the same scan as BuildDelta, with three differences: chunks are ordered by
	/// SortChunks, a read of zero bytes stops the loop, and each pass rewinds one byte less.
	/// </summary>
	public void BuildDelta2(Stream newFileStream, ISignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		List<ChunkSignature> chunks = signature.Chunks;
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		chunks = SortChunks(chunks);
		int minChunkSize;
		int maxChunkSize;
		Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
		byte[] buffer = new byte[ReadBufferSize];
		long lastMatchPosition = 0L;
		long fileSize = newFileStream.Length;
		Progress.ReportProgress("DownloadEx", 1L, fileSize);
		while (true)
		{
			long startPosition = newFileStream.Position;
			int read = newFileStream.Read(buffer, 0, buffer.Length);
			if (read < 1)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			uint checksum = 0u;
			int chunkSize = maxChunkSize;
			for (int i = 0; i < read - minChunkSize + 1; i++)
			{
				long readSoFar = startPosition + i;
				int remainingBytes = read - i;
				if (remainingBytes < maxChunkSize)
				{
					chunkSize = minChunkSize;
				}
				if (i == 0 || remainingBytes < maxChunkSize)
				{
					checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
				}
				else
				{
					byte removed = buffer[i - 1];
					byte added = buffer[i + chunkSize - 1];
					checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
				}
				Progress.ReportProgress("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", readSoFar, fileSize);
				if (readSoFar - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum))
				{
					for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++)
					{
						ChunkSignature chunk = chunks[j];
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash))
						{
							readSoFar += chunkSize;
							long missing = readSoFar - lastMatchPosition;
							if (missing > chunkSize)
							{
								deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
							}
							deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
							lastMatchPosition = readSoFar;
							break;
						}
					}
				}
			}
			if (read < buffer.Length)
			{
				break;
			}
			// The overlap between reads here is maxChunkSize - 1 bytes. With a position of 65536
			// after a full read and maxChunkSize = 2048, the next read starts at 63489.
			newFileStream.Position = newFileStream.Position - maxChunkSize + 1L;
		}
		if (newFileStream.Length != lastMatchPosition)
		{
			// Any unmatched tail is emitted here before the delta is finished.
			deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
		}
		deltaWriter.Finish();
	}

	/// <summary>
	/// Matches BuildDelta2's chunk ordering and progress start, but rewinds the full maxChunkSize
	/// between reads like BuildDelta.
	/// </summary>
	public void BuildDelta3(Stream newFileStream, ISignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		List<ChunkSignature> chunks = signature.Chunks;
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		chunks = SortChunks(chunks);
		int minChunkSize;
		int maxChunkSize;
		Dictionary<uint, int> chunkMap = CreateChunkMap(chunks, out maxChunkSize, out minChunkSize);
		byte[] buffer = new byte[ReadBufferSize];
		long lastMatchPosition = 0L;
		long fileSize = newFileStream.Length;
		Progress.ReportProgress("===> [", 1L, fileSize);
		while (true)
		{
			long startPosition = newFileStream.Position;
			int read = newFileStream.Read(buffer, 0, buffer.Length);
			if (read < 0)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			// The starting value is never used, because position 0 always runs Calculate.
			uint checksum = 1u;
			int chunkSize = maxChunkSize;
			for (int i = 0; i < read - minChunkSize + 1; i++)
			{
				long readSoFar = startPosition + i;
				int remainingBytes = read - i;
				if (remainingBytes < maxChunkSize)
				{
					chunkSize = minChunkSize;
				}
				if (i == 0 || remainingBytes < maxChunkSize)
				{
					checksum = rollingChecksum.Calculate(buffer, i, chunkSize);
				}
				else
				{
					byte removed = buffer[i - 1];
					byte added = buffer[i + chunkSize - 1];
					checksum = rollingChecksum.Rotate(checksum, removed, added, chunkSize);
				}
				Progress.ReportProgress("", readSoFar, fileSize);
				if (readSoFar - (lastMatchPosition - chunkSize) >= chunkSize && chunkMap.ContainsKey(checksum))
				{
					for (int j = chunkMap[checksum]; j < chunks.Count && chunks[j].RollingChecksum == checksum; j++)
					{
						ChunkSignature chunk = chunks[j];
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, i, chunkSize), chunks[j].Hash))
						{
							readSoFar += chunkSize;
							long missing = readSoFar - lastMatchPosition;
							if (missing > chunkSize)
							{
								deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, missing - chunkSize);
							}
							deltaWriter.WriteCopyCommand(new DataRange(chunk.StartOffset, chunk.Length));
							lastMatchPosition = readSoFar;
							break;
						}
					}
				}
			}
			if (read < buffer.Length)
			{
				break;
			}
			// The next read overlaps this one by maxChunkSize bytes.
			newFileStream.Position = newFileStream.Position - maxChunkSize;
		}
		if (newFileStream.Length != lastMatchPosition)
		{
			deltaWriter.WriteDataCommand(newFileStream, lastMatchPosition, newFileStream.Length - lastMatchPosition);
		}
		deltaWriter.Finish();
	}
}
