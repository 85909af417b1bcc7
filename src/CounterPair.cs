/// <summary>
/// Mutable value type holding two long counters, set together by its constructor.
/// </summary>
internal struct CounterPair
{
    public long First;

    public long Second;

    public CounterPair(long first, long second)
    {
        First = first;
        Second = second;
    }
}
