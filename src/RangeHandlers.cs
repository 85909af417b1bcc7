using System;

public readonly struct RangeHandlers
{
	public readonly Action<VWVVWVVVWWVWWVVWWWVWWVWVWVWWVWWVVVVVVWVWVWVVWWW, int> PrimaryHandler;

	public readonly Action<VWVVWVVVWWVWWVVWWWVWWVWVWVWWVWWVVVVVVWVWVWVVWWW, int> SecondaryHandler;

	public readonly Action<long> ValueHandler;

	public RangeHandlers(Action<VWVVWVVVWWVWWVVWWWVWWVWVWVWWVWWVVVVVVWVWVWVVWWW, int> primaryHandler, Action<VWVVWVVVWWVWWVVWWWVWWVWVWVWWVWWVVVVVVWVWVWVVWWW, int> secondaryHandler, Action<long> valueHandler)
	{
		ValueHandler = valueHandler;
		SecondaryHandler = secondaryHandler;
		PrimaryHandler = primaryHandler;
	}
}
