internal sealed partial class DeltaBuilder
{
	/// <summary>
	/// Null until SetProgressReporter or ReplaceProgressReporter runs; both simply overwrite it,
	/// and GetProgressReporter returns it unchanged.
	/// </summary>
	private IProgressReporter progressReporter;

	/// <summary>
	/// 4 MiB (4,194,304 bytes) per read; each later buffer re-reads about one block from the
	/// previous one, so a larger buffer means fewer bytes are read twice.
	/// </summary>
	internal const int ReadBufferSize = 4 * 1024 * 1024;

	[System.Runtime.CompilerServices.SpecialName]
	public void SetProgressReporter(IProgressReporter reporter)
	{
		progressReporter = reporter;
	}

	/// <summary>
	/// Sorts in place and returns the same instance, so the signature's own Chunks list is
	/// reordered too; the scan's inner loop depends on chunks with equal RollingChecksum sitting
	/// next to each other in this order.
	/// </summary>
	private static System.Collections.Generic.List<ChunkSignature> SortBlocks(System.Collections.Generic.List<ChunkSignature> blocks)
	{
		blocks.Sort(new RecordKeyComparer());
		return blocks;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IProgressReporter GetProgressReporter()
	{
		return progressReporter;
	}

	/// <summary>
	/// The stream must be seekable, because it is read twice: first for the whole-file hash and
	/// then for the block scan. Commands go out in new-file order, with literal data for unmatched
	/// bytes and copy commands for matched chunks, and Finish comes last.
	/// </summary>
	public void BuildDelta(System.IO.Stream newFileStream, SignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		System.Collections.Generic.List<ChunkSignature> blocks = signature.Chunks;
		// Hashing reads the stream to its end, so the seek back to 0 is needed before scanning;
		// metadata is written first so that it precedes every command.
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, System.IO.SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		// The map below is built from the sorted list, and its indices are used against that same
		// order in the inner loop.
		blocks = SortBlocks(blocks);
		int shortBlockLength, blockLength;
		// Maps each rolling checksum to a list index from which equal-checksum chunks are scanned,
		// and returns the full window length and the short length used near a buffer's end.
		System.Collections.Generic.Dictionary<uint, int> checksumIndex = CreateChunkMap(blocks, out blockLength, out shortBlockLength);
		byte[] buffer = new byte[ReadBufferSize];
		// Exclusive end, in new-file bytes, of the last region already covered by a command; every
		// byte before it has been emitted.
		long lastMatchEnd = 0L;
		long totalLength = newFileStream.Length;
		Progress.ReportProgress("*/*", 0L, totalLength);
		while (true)
		{
			// Absolute file offset of buffer[0], used to turn buffer offsets into file positions.
			long bufferStart = newFileStream.Position;
			int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
			if (bytesRead < 0)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			// Placeholder only; offset 0 always computes the checksum afresh.
			uint checksum = 1u;
			int windowLength = blockLength;
			// Only offsets with at least shortBlockLength bytes left are tried; a buffer shorter
			// than that runs no windows, and its bytes become literal data after the loop.
			for (int offset = 0; offset < bytesRead - shortBlockLength + 1; offset++)
			{
				long position = bufferStart + offset;
				int remaining = bytesRead - offset;
				// Once fewer than blockLength bytes remain, the window shrinks to shortBlockLength
				// for the rest of the buffer, since remaining only decreases.
				if (remaining < blockLength)
				{
					windowLength = shortBlockLength;
				}
				// A full recompute is needed at the first offset and for short windows, because
				// Rotate assumes the previous checksum covered a same-length window one byte
				// earlier.
				if (offset == 0 || remaining < blockLength)
				{
					checksum = rollingChecksum.Calculate(buffer, offset, windowLength);
				}
				else
				{
					// Drops the first byte of the previous window and adds the new last byte.
					// Example: with blockLength 2048, offset 5 drops buffer[4] and adds
					// buffer[2052].
					byte removedByte = buffer[offset - 1];
					byte addedByte = buffer[offset + windowLength - 1];
					checksum = rollingChecksum.Rotate(checksum, removedByte, addedByte, windowLength);
				}
				// Reported at every byte offset, not once per block.
				Progress.ReportProgress("Update", position, totalLength);
				// The left side reduces to position >= lastMatchEnd, so windows overlapping the
				// last match are skipped. Example: with lastMatchEnd 4096 and window 2048,
				// position 4095 gives 2047 and is skipped, while 4096 gives 2048 and is checked.
				if (position - (lastMatchEnd - windowLength) >= windowLength && checksumIndex.ContainsKey(checksum))
				{
					// Walks every chunk sharing this checksum from the mapped index onward; the
					// strong hash settles collisions, and the first hash match wins.
					for (int index = checksumIndex[checksum]; index < blocks.Count && blocks[index].RollingChecksum == checksum; index++)
					{
						ChunkSignature block = blocks[index];
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, offset, windowLength), blocks[index].Hash))
						{
							// position becomes the window's end. Example: with lastMatchEnd 0 and
							// a 2048-byte match at 100, position is 2148 and gap is 2148, so 100
							// literal bytes from offset 0 precede the copy and lastMatchEnd
							// becomes 2148.
							position += windowLength;
							long gap = position - lastMatchEnd;
							if (gap > windowLength)
							{
								// The writer is given the live scanning stream and must leave its
								// Position unchanged, since the next buffer's start is computed
								// from it.
								deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, gap - windowLength);
							}
							// Names the matched chunk's own range in the old file, using the
							// chunk's Length rather than windowLength.
							deltaWriter.WriteCopyCommand(new DataRange(block.StartOffset, block.Length));
							lastMatchEnd = position;
							break;
						}
					}
				}
			}
			// A short read marks the end of the stream; a zero-byte read also ends the loop here.
			if (bytesRead < buffer.Length)
			{
				break;
			}
			// The next read starts at the first offset whose window lacked a full block (bytesRead
			// - blockLength + 1), so those starts are retried with full windows. Example: after a
			// full first buffer with blockLength 2048, the next read begins at 4,192,257.
			newFileStream.Position = newFileStream.Position - blockLength + 1L;
		}
		// Bytes after the last match, or the whole file if nothing matched, go out as one data
		// command; an empty file gets only the metadata and Finish.
		if (newFileStream.Length != lastMatchEnd)
		{
			deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, newFileStream.Length - lastMatchEnd);
		}
		deltaWriter.Finish();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void ReplaceProgressReporter(IProgressReporter reporter)
	{
		progressReporter = reporter;
	}

	/// <summary>
	/// Runs the same scan as BuildDelta; it differs only in the end-of-stream check, the progress
	/// labels and where each later buffer starts.
	/// </summary>
	public void BuildDelta6(System.IO.Stream newFileStream, SignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		System.Collections.Generic.List<ChunkSignature> blocks = signature.Chunks;
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, System.IO.SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		blocks = SortBlocksByChecksum(blocks);
		int shortBlockLength, blockLength;
		System.Collections.Generic.Dictionary<uint, int> checksumIndex = CreateChunkMap(blocks, out blockLength, out shortBlockLength);
		byte[] buffer = new byte[ReadBufferSize];
		long lastMatchEnd = 0L;
		long totalLength = newFileStream.Length;
		Progress.ReportProgress("UpdaterSafeMode", 0L, totalLength);
		while (true)
		{
			long bufferStart = newFileStream.Position;
			int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
			// A read of zero bytes ends the loop before any window is tried.
			if (bytesRead < 1)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			uint checksum = 1u;
			int windowLength = blockLength;
			for (int offset = 0; offset < bytesRead - shortBlockLength + 1; offset++)
			{
				long position = bufferStart + offset;
				int remaining = bytesRead - offset;
				if (remaining < blockLength)
				{
					windowLength = shortBlockLength;
				}
				if (offset == 0 || remaining < blockLength)
				{
					checksum = rollingChecksum.Calculate(buffer, offset, windowLength);
				}
				else
				{
					byte removedByte = buffer[offset - 1];
					byte addedByte = buffer[offset + windowLength - 1];
					checksum = rollingChecksum.Rotate(checksum, removedByte, addedByte, windowLength);
				}
				Progress.ReportProgress(" generated an exception.", position, totalLength);
				if (position - (lastMatchEnd - windowLength) >= windowLength && checksumIndex.ContainsKey(checksum))
				{
					for (int index = checksumIndex[checksum]; index < blocks.Count && blocks[index].RollingChecksum == checksum; index++)
					{
						ChunkSignature block = blocks[index];
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, offset, windowLength), blocks[index].Hash))
						{
							position += windowLength;
							long gap = position - lastMatchEnd;
							if (gap > windowLength)
							{
								deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, gap - windowLength);
							}
							deltaWriter.WriteCopyCommand(new DataRange(block.StartOffset, block.Length));
							lastMatchEnd = position;
							break;
						}
					}
				}
			}
			if (bytesRead < buffer.Length)
			{
				break;
			}
			// Steps back a full blockLength, so the next buffer starts at the last offset whose
			// full window still fit in this one. Example: 4,194,304 - 2048 = 4,192,256.
			newFileStream.Position = newFileStream.Position - blockLength;
		}
		if (newFileStream.Length != lastMatchEnd)
		{
			deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, newFileStream.Length - lastMatchEnd);
		}
		deltaWriter.Finish();
	}

	/// <summary>
	/// Uses the same comparer as SortBlocks and reorders the caller's list in place.
	/// </summary>
	private static System.Collections.Generic.List<ChunkSignature> SortBlocksByChecksum(System.Collections.Generic.List<ChunkSignature> blocks)
	{
		blocks.Sort(new RecordKeyComparer());
		return blocks;
	}

	/// <summary>
	/// Follows BuildDelta step for step, including the blockLength - 1 overlap between buffers;
	/// only the progress labels and the initial progress value differ.
	/// </summary>
	public void CreateDelta(System.IO.Stream newFileStream, SignatureReader signatureReader, IDeltaWriter deltaWriter)
	{
		Signature signature = signatureReader.ReadSignature();
		System.Collections.Generic.List<ChunkSignature> blocks = signature.Chunks;
		byte[] fileHash = signature.HashAlgorithm.ComputeHash(newFileStream);
		newFileStream.Seek(0L, System.IO.SeekOrigin.Begin);
		deltaWriter.WriteMetadata(signature.HashAlgorithm, fileHash);
		blocks = SortBlocks(blocks);
		int shortBlockLength, blockLength;
		System.Collections.Generic.Dictionary<uint, int> checksumIndex = CreateChunkMap(blocks, out blockLength, out shortBlockLength);
		byte[] buffer = new byte[ReadBufferSize];
		long lastMatchEnd = 0L;
		long totalLength = newFileStream.Length;
		// The initial progress is reported as 1, not 0.
		Progress.ReportProgress("ExecutableToRun", 1L, totalLength);
		while (true)
		{
			long bufferStart = newFileStream.Position;
			int bytesRead = newFileStream.Read(buffer, 0, buffer.Length);
			if (bytesRead < 0)
			{
				break;
			}
			IRollingChecksum rollingChecksum = signature.RollingChecksumAlgorithm;
			uint checksum = 1u;
			int windowLength = blockLength;
			for (int offset = 0; offset < bytesRead - shortBlockLength + 1; offset++)
			{
				long position = bufferStart + offset;
				int remaining = bytesRead - offset;
				if (remaining < blockLength)
				{
					windowLength = shortBlockLength;
				}
				if (offset == 0 || remaining < blockLength)
				{
					checksum = rollingChecksum.Calculate(buffer, offset, windowLength);
				}
				else
				{
					byte removedByte = buffer[offset - 1];
					byte addedByte = buffer[offset + windowLength - 1];
					checksum = rollingChecksum.Rotate(checksum, removedByte, addedByte, windowLength);
				}
				Progress.ReportProgress("===> [", position, totalLength);
				if (position - (lastMatchEnd - windowLength) >= windowLength && checksumIndex.ContainsKey(checksum))
				{
					for (int index = checksumIndex[checksum]; index < blocks.Count && blocks[index].RollingChecksum == checksum; index++)
					{
						ChunkSignature block = blocks[index];
						if (BinaryComparer.Matches(signature.HashAlgorithm.ComputeHash(buffer, offset, windowLength), blocks[index].Hash))
						{
							position += windowLength;
							long gap = position - lastMatchEnd;
							if (gap > windowLength)
							{
								deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, gap - windowLength);
							}
							deltaWriter.WriteCopyCommand(new DataRange(block.StartOffset, block.Length));
							lastMatchEnd = position;
							break;
						}
					}
				}
			}
			if (bytesRead < buffer.Length)
			{
				break;
			}
			newFileStream.Position = newFileStream.Position - blockLength + 1L;
		}
		if (newFileStream.Length != lastMatchEnd)
		{
			deltaWriter.WriteDataCommand(newFileStream, lastMatchEnd, newFileStream.Length - lastMatchEnd);
		}
		deltaWriter.Finish();
	}

	private static System.Collections.Generic.List<ChunkSignature> SortBlockList(System.Collections.Generic.List<ChunkSignature> blocks)
	{
		blocks.Sort(new RecordKeyComparer());
		return blocks;
	}
}
