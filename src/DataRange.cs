/// <summary>
/// Mutable value type holding a range's start offset and length, set together by its constructor.
/// </summary>
internal struct DataRange
{
    public long StartOffset;

    public long Length;

    public DataRange(long startOffset, long length)
    {
        StartOffset = startOffset;
        Length = length;
    }
}
