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
    private IProgressReporter ey;

    public IProgressReporter Context {
        get { return ey; }
        set { ey = value; }
    }

    public IProgressReporter PatchContext {
        set { ey = value; }
    }

    public IProgressReporter StreamContext {
        set { ey = value; }
    }

    // For binary patching
    private Dictionary<uint, int> LoadIndexTable(IList<ChunkSignature> OldGrid, out int MaxSeedChain, out int AverageSeedChain) {
        Context.ReportProgress("\r\n", 0, OldGrid.Count);

        MaxSeedChain = 1;
        AverageSeedChain = int.MaxValue;

        Dictionary<uint, int> PatchIndexTableDictionary = new Dictionary<uint, int>();

        for (int i = 0; i < OldGrid.Count; i++) {
            ChunkSignature record = OldGrid[i];
            if (record.Length > MaxSeedChain) {
                MaxSeedChain = record.Length;
            }
            if (record.Length < AverageSeedChain) {
                AverageSeedChain = record.Length;
            }
            if (!PatchIndexTableDictionary.ContainsKey(record.RollingChecksum)) {
                PatchIndexTableDictionary[record.RollingChecksum] = i;
            }

            Context.ReportProgress("-", i, OldGrid.Count);
        }

        return PatchIndexTableDictionary;
    }

    public void ApplyPatch(Stream PatchFile, ISignatureReader Patch, IDeltaWriter LogFile) {
        int BufferSize = DeltaBuilder.ReadBufferSize;

        Signature Hasher = Patch.ReadSignature();
        List<ChunkSignature> OldGrid = Hasher.Chunks;
        byte[] ExpectedHash = Hasher.HashAlgorithm.ComputeHash(PatchFile);

        PatchFile.Seek(0, SeekOrigin.Begin);
        LogFile.WriteMetadata(Hasher.HashAlgorithm, ExpectedHash);

        OldGrid = SortByLocalBlockOrder(OldGrid);
        int MaxSeedChain, AverageSeedChain;
        Dictionary<uint, int> PatchIndexTable = LoadIndexTable(OldGrid, out AverageSeedChain, out MaxSeedChain);
        byte[] buffer = new byte[BufferSize];

        long CurrBytesCopied = 0;
        long TotalUpdateSize = PatchFile.Length;

        Context.ReportProgress("\n", 0, TotalUpdateSize);

        while (true) {
            long currStartOffset = PatchFile.Position;
            int read = PatchFile.Read(buffer, 0, buffer.Length);
            if (read < 1) {
                break;
            }

            IRollingChecksum NewHasher = Hasher.RollingChecksumAlgorithm;

            uint CurrGridKey = 0;
            int tableIdxChainModifier = AverageSeedChain;
            for (int MinWindowLen = 0; MinWindowLen < read - MaxSeedChain + 1; MinWindowLen++) {
                // Kind of a rolling hash
                long CurrWindowBeginOffset = currStartOffset + MinWindowLen;
                int BytesLeftInBuffer = read - MinWindowLen;
                if (BytesLeftInBuffer < AverageSeedChain) {
                    tableIdxChainModifier = MaxSeedChain;
                }
                if (MinWindowLen == 0 || BytesLeftInBuffer < AverageSeedChain) {
                    CurrGridKey = NewHasher.Calculate(buffer, MinWindowLen, tableIdxChainModifier);
                } else {
                    byte prevOctet = buffer[MinWindowLen - 1];
                    byte tailOctet = buffer[MinWindowLen + tableIdxChainModifier - 1];
                    CurrGridKey = NewHasher.Rotate(CurrGridKey, prevOctet, tailOctet, tableIdxChainModifier);
                }
                Context.ReportProgress("\nRemote URL => ", CurrWindowBeginOffset, TotalUpdateSize);

                if (CurrWindowBeginOffset - (CurrBytesCopied - tableIdxChainModifier) >= tableIdxChainModifier && PatchIndexTable.ContainsKey(CurrGridKey)) {
                    for (int j = PatchIndexTable[CurrGridKey]; j < OldGrid.Count && OldGrid[j].RollingChecksum == CurrGridKey; j++) {
                        ChunkSignature MatchedRecord = OldGrid[j];

                        bool UnmodifiedBlockFound = BinaryComparer.Matches(Hasher.HashAlgorithm.ComputeHash(buffer, MinWindowLen, tableIdxChainModifier), OldGrid[j].Hash);
                        if (!UnmodifiedBlockFound) {
                            continue;
                        }

                        CurrWindowBeginOffset += tableIdxChainModifier;
                        if (CurrWindowBeginOffset - CurrBytesCopied > tableIdxChainModifier) {
                            LogFile.WriteDataCommand(PatchFile, CurrBytesCopied, CurrWindowBeginOffset - tableIdxChainModifier - CurrBytesCopied);
                        }

                        LogFile.WriteCopyCommand(new DataRange(MatchedRecord.StartOffset, MatchedRecord.Length));
                        CurrBytesCopied = CurrWindowBeginOffset;
                        break;
                    }
                }
            }

            if (read < buffer.Length) {
                break;
            }
            PatchFile.Position = PatchFile.Position - AverageSeedChain + 1;
        }
        if (PatchFile.Length != CurrBytesCopied) {
            LogFile.WriteDataCommand(PatchFile, CurrBytesCopied, PatchFile.Length - CurrBytesCopied);
        }

        LogFile.Finish();
    }

    // Secondary variant of binary patching
    public void StreamApplyPatch(Stream PatchFile, ISignatureReader Patch, IDeltaWriter LogFile) {
        Signature Hasher = Patch.ReadSignature();
        List<ChunkSignature> OldGrid = Hasher.Chunks;
        byte[] ExpectedHash = Hasher.HashAlgorithm.ComputeHash(PatchFile);

        PatchFile.Seek(0, SeekOrigin.Begin);
        LogFile.WriteMetadata(Hasher.HashAlgorithm, ExpectedHash);

        OldGrid = SortByLocalBlockOrder(OldGrid);
        int MaxSeedChain, AverageSeedChain;
        Dictionary<uint, int> PatchIndexTable = LoadIndexTable(OldGrid, out AverageSeedChain, out MaxSeedChain);
        byte[] buffer = new byte[DeltaBuilder.ReadBufferSize];

        long CurrBytesCopied = 0;
        long TotalUpdateSize = PatchFile.Length;
        Context.ReportProgress("Applying update ", 1, TotalUpdateSize);

        while (true) {
            long currStartOffset = PatchFile.Position;
            int read = PatchFile.Read(buffer, 0, buffer.Length);
            if (read < 1) {
                break;
            }

            IRollingChecksum NewHasher = Hasher.RollingChecksumAlgorithm;

            uint CurrGridKey = 0;
            int tableIdxChockMod = AverageSeedChain;
            for (int i = 0; i < read - MaxSeedChain + 1; i++) {
                long CurrStreamOffset = currStartOffset + i;
                int BytesLeftMod = read - i;
                if (BytesLeftMod < AverageSeedChain) {
                    tableIdxChockMod = MaxSeedChain;
                }
                if (i == 0 || BytesLeftMod < AverageSeedChain) {
                    CurrGridKey = NewHasher.Calculate(buffer, i, tableIdxChockMod);
                } else {
                    byte prevOctet = buffer[i - 1];
                    byte tailOctet = buffer[i + tableIdxChockMod - 1];
                    CurrGridKey = NewHasher.Rotate(CurrGridKey, prevOctet, tailOctet, tableIdxChockMod);
                }
                Context.ReportProgress("Cannot write to the logs file.  The Launcher probably does not have sufficient privileges. Continue anyway?", CurrStreamOffset, TotalUpdateSize);

                if (CurrStreamOffset - (CurrBytesCopied - tableIdxChockMod) >= tableIdxChockMod && PatchIndexTable.ContainsKey(CurrGridKey)) {
                    for (int j = PatchIndexTable[CurrGridKey]; j < OldGrid.Count && OldGrid[j].RollingChecksum == CurrGridKey; j++) {
                        ChunkSignature record = OldGrid[j];

                        // Check octets
                        bool MatchesOctets = BinaryComparer.Matches(Hasher.HashAlgorithm.ComputeHash(buffer, i, tableIdxChockMod), OldGrid[j].Hash);
                        if (!MatchesOctets) {
                            continue;
                        }

                        CurrStreamOffset = CurrStreamOffset + tableIdxChockMod;
                        if (CurrStreamOffset - CurrBytesCopied > tableIdxChockMod) {
                            LogFile.WriteDataCommand(PatchFile, CurrBytesCopied, CurrStreamOffset - tableIdxChockMod - CurrBytesCopied);
                        }

                        LogFile.WriteCopyCommand(new DataRange(record.StartOffset, record.Length));
                        CurrBytesCopied = CurrStreamOffset;
                        break;
                    }
                }
            }

            if (read < buffer.Length) {
                break;
            }
            PatchFile.Position = (PatchFile.Position - AverageSeedChain) + 1;
        }
        if (PatchFile.Length != CurrBytesCopied) {
            LogFile.WriteDataCommand(PatchFile, CurrBytesCopied, PatchFile.Length - CurrBytesCopied);
        }

        LogFile.Finish();
    }

    private static List<ChunkSignature> SortByLocalBlockOrder(List<ChunkSignature> PatchTable) {
        PatchTable.Sort(new RecordKeyComparer());
        return PatchTable;
    }

    private static List<ChunkSignature> SortByRemoteBlockOrder(List<ChunkSignature> PatchTable) {
        PatchTable.Sort(new RecordKeyComparer());
        return PatchTable;
    }

    private static List<ChunkSignature> SortByBlockOrder(List<ChunkSignature> PatchTable) {
        PatchTable.Sort(new RecordKeyComparer());
        return PatchTable;
    }
}
