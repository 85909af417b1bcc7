/*
 * Builds a binary delta that describes a new file as copy commands for chunks of an older file
 * plus literal data for everything else. Each BuildDelta variant reads the old file's signature,
 * hashes the whole new file for the delta metadata, sorts the chunks, and indexes them by rolling
 * checksum through LoadIndexTable. It then slides a window over buffered reads of the new file. A
 * cheap rolling checksum picks candidate chunks, and the signature's strong hash confirms each one
 * before a copy command is written. All progress goes through the single progressReporter field,
 * which any of the three reporter properties can replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Debug = UnityEngine.Debug;
using System.Security.Cryptography;
using UnityEngine;
using Application = UnityEngine.Application;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using TMPro;
using Object = UnityEngine.Object;

internal sealed partial class UpdateHandler {
    /// <summary>
    /// Shared by all three reporter properties. LoadIndexTable and both BuildDelta variants call it
    /// with no null check, so a reporter must be set before either runs.
    /// </summary>
    private IProgressReporter progressReporter;

    public IProgressReporter ProgressReporter {
        get { return progressReporter; }
        set { progressReporter = value; }
    }

    /// <summary>
    /// Writes the same field as ProgressReporter and StreamProgressReporter, so whichever setter
    /// runs last wins.
    /// </summary>
    public IProgressReporter PatchProgressReporter {
        set { progressReporter = value; }
    }

    public IProgressReporter StreamProgressReporter {
        set { progressReporter = value; }
    }

    // For binary patching
    private Dictionary<uint, int> LoadIndexTable(IList<ChunkSignature> OldChunks, out int MaxChunkLength, out int MinChunkLength) {
        // Maps each rolling checksum to the index of its first chunk and finds the longest and
        // shortest chunk lengths. Because the list is sorted beforehand, chunks with equal
        // checksums sit right after that index, which the lookup loop in BuildDelta depends on.
        ProgressReporter.ReportProgress("\r\n", 0, OldChunks.Count);

        // Seeds are 1 and int.MaxValue so that any real length replaces them. With an empty chunk
        // list, MinChunkLength stays int.MaxValue.
        MaxChunkLength = 1;
        MinChunkLength = int.MaxValue;

        Dictionary<uint, int> ChunkIndexTable = new Dictionary<uint, int>();

        for (int i = 0; i < OldChunks.Count; i++) {
            ChunkSignature record = OldChunks[i];
            if (record.Length > MaxChunkLength) {
                MaxChunkLength = record.Length;
            }
            if (record.Length < MinChunkLength) {
                MinChunkLength = record.Length;
            }
            // Only the first index of a repeated checksum is kept. Later duplicates are reached by
            // walking forward from it.
            if (!ChunkIndexTable.ContainsKey(record.RollingChecksum)) {
                ChunkIndexTable[record.RollingChecksum] = i;
            }

            ProgressReporter.ReportProgress("-", i, OldChunks.Count);
        }

        return ChunkIndexTable;
    }

    public void BuildDelta(Stream NewFile, ISignatureReader SignatureSource, IDeltaWriter DeltaOutput) {
        Signature BasisSignature = SignatureSource.ReadSignature();
        List<ChunkSignature> OldChunks = BasisSignature.Chunks;
        // ComputeHash reads the stream to its end, so the seek below must come before chunking
        // starts.
        byte[] ExpectedHash = BasisSignature.HashAlgorithm.ComputeHash(NewFile);

        NewFile.Seek(0, SeekOrigin.Begin);
        DeltaOutput.WriteMetadata(BasisSignature.HashAlgorithm, ExpectedHash);

        // Sorts the list in place rather than making a copy.
        OldChunks = SortByChecksum(OldChunks);
        int MinChunkLength, MaxChunkLength;
        Dictionary<uint, int> ChunkIndexTable = LoadIndexTable(OldChunks, out MaxChunkLength, out MinChunkLength);
        byte[] buffer = new byte[DeltaBuilder.ReadBufferSize];

        long CurrBytesCopied = 0;
        long TotalUpdateSize = NewFile.Length;

        ProgressReporter.ReportProgress("\n", 0, TotalUpdateSize);

        // Each pass reads one buffer. After a full buffer, the position is moved back
        // MaxChunkLength - 1 bytes, so windows that cross a buffer boundary are still tested.
        while (true) {
            long currStartOffset = NewFile.Position;
            int read = NewFile.Read(buffer, 0, buffer.Length);
            if (read < 1) {
                break;
            }

            IRollingChecksum RollingChecksum = BasisSignature.RollingChecksumAlgorithm;

            uint CurrChecksum = 0;
            int WindowLength = MaxChunkLength;
            // Slides the window one byte at a time and stops once fewer than MinChunkLength bytes
            // remain. WindowLength is MaxChunkLength until the buffer's tail, then MinChunkLength
            // for the rest of this buffer.
            for (int WindowOffset = 0; WindowOffset < read - MinChunkLength + 1; WindowOffset++) {
                // Kind of a rolling hash
                long CurrWindowBeginOffset = currStartOffset + WindowOffset;
                int BytesLeftInBuffer = read - WindowOffset;
                if (BytesLeftInBuffer < MaxChunkLength) {
                    WindowLength = MinChunkLength;
                }
                // A fresh checksum is needed at the buffer start and throughout the tail, where
                // the window size has changed. Elsewhere, Rotate drops the byte just before the
                // window and adds the byte at its new end.
                if (WindowOffset == 0 || BytesLeftInBuffer < MaxChunkLength) {
                    CurrChecksum = RollingChecksum.Calculate(buffer, WindowOffset, WindowLength);
                } else {
                    byte prevOctet = buffer[WindowOffset - 1];
                    byte tailOctet = buffer[WindowOffset + WindowLength - 1];
                    CurrChecksum = RollingChecksum.Rotate(CurrChecksum, prevOctet, tailOctet, WindowLength);
                }
                ProgressReporter.ReportProgress("\nRemote URL => ", CurrWindowBeginOffset, TotalUpdateSize);

                // This reduces to CurrWindowBeginOffset >= CurrBytesCopied, so windows overlapping
                // output already emitted are skipped. Example: with 4096 bytes copied and a
                // 2048-byte window, offset 4096 gives 4096 - 2048 = 2048 >= 2048 and is tested,
                // while 4095 is not.
                if (CurrWindowBeginOffset - (CurrBytesCopied - WindowLength) >= WindowLength && ChunkIndexTable.ContainsKey(CurrChecksum)) {
                    // Walks every chunk that shares this rolling checksum. The strong hash decides
                    // which one, if any, really matches.
                    for (int j = ChunkIndexTable[CurrChecksum]; j < OldChunks.Count && OldChunks[j].RollingChecksum == CurrChecksum; j++) {
                        ChunkSignature MatchedRecord = OldChunks[j];

                        bool UnmodifiedBlockFound = BinaryComparer.Matches(BasisSignature.HashAlgorithm.ComputeHash(buffer, WindowOffset, WindowLength), OldChunks[j].Hash);
                        if (!UnmodifiedBlockFound) {
                            continue;
                        }

                        // Moves to the window's end. Literal data is written only when the window
                        // starts after CurrBytesCopied. Example: 1000 bytes copied and a 2048-byte
                        // window at 1500 give an end of 3548, and 3548 - 1000 > 2048, so the 500
                        // bytes from offset 1000 are written as data.
                        CurrWindowBeginOffset += WindowLength;
                        if (CurrWindowBeginOffset - CurrBytesCopied > WindowLength) {
                            DeltaOutput.WriteDataCommand(NewFile, CurrBytesCopied, CurrWindowBeginOffset - WindowLength - CurrBytesCopied);
                        }

                        DeltaOutput.WriteCopyCommand(new DataRange(MatchedRecord.StartOffset, MatchedRecord.Length));
                        // Later windows must start at or after this point to be matched.
                        CurrBytesCopied = CurrWindowBeginOffset;
                        break;
                    }
                }
            }

            // A short read means the stream has ended, so no further buffer is read.
            if (read < buffer.Length) {
                break;
            }
            NewFile.Position = NewFile.Position - MaxChunkLength + 1;
        }
        // Bytes after the last match go out as one final data command. When nothing matched, that
        // is the whole file.
        if (NewFile.Length != CurrBytesCopied) {
            DeltaOutput.WriteDataCommand(NewFile, CurrBytesCopied, NewFile.Length - CurrBytesCopied);
        }

        DeltaOutput.Finish();
    }

    // Secondary variant of binary patching
    public void BuildDelta2(Stream NewFile, ISignatureReader SignatureSource, IDeltaWriter DeltaOutput) {
        // Follows the same steps as BuildDelta and differs only in progress messages and an
        // initial progress value of 1. Both produce the same commands, so a change to the matching
        // logic has to be made in each.
        Signature BasisSignature = SignatureSource.ReadSignature();
        List<ChunkSignature> OldChunks = BasisSignature.Chunks;
        byte[] ExpectedHash = BasisSignature.HashAlgorithm.ComputeHash(NewFile);

        NewFile.Seek(0, SeekOrigin.Begin);
        DeltaOutput.WriteMetadata(BasisSignature.HashAlgorithm, ExpectedHash);

        OldChunks = SortByChecksum(OldChunks);
        int MinChunkLength, MaxChunkLength;
        Dictionary<uint, int> ChunkIndexTable = LoadIndexTable(OldChunks, out MaxChunkLength, out MinChunkLength);
        byte[] buffer = new byte[DeltaBuilder.ReadBufferSize];

        long CurrBytesCopied = 0;
        long TotalUpdateSize = NewFile.Length;
        ProgressReporter.ReportProgress("Applying update ", 1, TotalUpdateSize);

        while (true) {
            long currStartOffset = NewFile.Position;
            int read = NewFile.Read(buffer, 0, buffer.Length);
            if (read < 1) {
                break;
            }

            IRollingChecksum RollingChecksum = BasisSignature.RollingChecksumAlgorithm;

            uint CurrChecksum = 0;
            int WindowLength = MaxChunkLength;
            for (int i = 0; i < read - MinChunkLength + 1; i++) {
                long CurrStreamOffset = currStartOffset + i;
                int BytesLeftInBuffer = read - i;
                if (BytesLeftInBuffer < MaxChunkLength) {
                    WindowLength = MinChunkLength;
                }
                if (i == 0 || BytesLeftInBuffer < MaxChunkLength) {
                    CurrChecksum = RollingChecksum.Calculate(buffer, i, WindowLength);
                } else {
                    byte prevOctet = buffer[i - 1];
                    byte tailOctet = buffer[i + WindowLength - 1];
                    CurrChecksum = RollingChecksum.Rotate(CurrChecksum, prevOctet, tailOctet, WindowLength);
                }
                ProgressReporter.ReportProgress("Cannot write to the logs file.  The Launcher probably does not have sufficient privileges. Continue anyway?", CurrStreamOffset, TotalUpdateSize);

                // Same overlap test as in BuildDelta: the window must start at or after
                // CurrBytesCopied.
                if (CurrStreamOffset - (CurrBytesCopied - WindowLength) >= WindowLength && ChunkIndexTable.ContainsKey(CurrChecksum)) {
                    for (int j = ChunkIndexTable[CurrChecksum]; j < OldChunks.Count && OldChunks[j].RollingChecksum == CurrChecksum; j++) {
                        ChunkSignature record = OldChunks[j];

                        // Check octets
                        bool MatchesOctets = BinaryComparer.Matches(BasisSignature.HashAlgorithm.ComputeHash(buffer, i, WindowLength), OldChunks[j].Hash);
                        if (!MatchesOctets) {
                            continue;
                        }

                        // Moves to the window's end. Any gap between CurrBytesCopied and the
                        // window start is written as literal data first.
                        CurrStreamOffset = CurrStreamOffset + WindowLength;
                        if (CurrStreamOffset - CurrBytesCopied > WindowLength) {
                            DeltaOutput.WriteDataCommand(NewFile, CurrBytesCopied, CurrStreamOffset - WindowLength - CurrBytesCopied);
                        }

                        DeltaOutput.WriteCopyCommand(new DataRange(record.StartOffset, record.Length));
                        CurrBytesCopied = CurrStreamOffset;
                        break;
                    }
                }
            }

            if (read < buffer.Length) {
                break;
            }
            // Overlaps the next read by MaxChunkLength - 1 bytes, as in BuildDelta.
            NewFile.Position = (NewFile.Position - MaxChunkLength) + 1;
        }
        if (NewFile.Length != CurrBytesCopied) {
            DeltaOutput.WriteDataCommand(NewFile, CurrBytesCopied, NewFile.Length - CurrBytesCopied);
        }

        DeltaOutput.Finish();
    }

    /// <summary>
    /// Sorts in place with RecordKeyComparer and returns the same list object. The checksum lookup
    /// needs equal rolling checksums to end up adjacent.
    /// </summary>
    private static List<ChunkSignature> SortByChecksum(List<ChunkSignature> Chunks) {
        Chunks.Sort(new RecordKeyComparer());
        return Chunks;
    }

    /// <summary>
    /// Same in-place sort as SortByChecksum.
    /// </summary>
    private static List<ChunkSignature> SortByChecksum2(List<ChunkSignature> Chunks) {
        Chunks.Sort(new RecordKeyComparer());
        return Chunks;
    }

    /// <summary>
    /// Same in-place sort as SortByChecksum.
    /// </summary>
    private static List<ChunkSignature> SortByChecksum3(List<ChunkSignature> Chunks) {
        Chunks.Sort(new RecordKeyComparer());
        return Chunks;
    }
}
