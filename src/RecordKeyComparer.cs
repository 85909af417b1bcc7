/*
 * Orders chunk signatures by their rolling checksum alone.
 */
using System.Collections.Generic;

internal sealed class RecordKeyComparer : IComparer<ChunkSignature>
{
    public int Compare(ChunkSignature left, ChunkSignature right)
    {
        // Equal checksums compare as ties, whatever the other fields hold.
        return left.RollingChecksum.CompareTo(right.RollingChecksum);
    }
}
