/*
 * Describes a span of positions from Start to End tied to the DownloaderJob it belongs to, and
 * reports its size under two conventions. Every ExclusiveLength method returns End minus Start,
 * treating End as one past the last position. Every InclusiveLength method, and the
 * InclusiveLength property, returns one more, counting End itself.
 */
using Launcher.Core;

public class IndexRange
{
	/// <summary>
	/// All three fields are set once in the constructor. Nothing enforces Start &lt;= End, so a
	/// reversed pair yields a zero or negative length.
	/// </summary>
	public readonly long Start;

	public readonly long End;

	public readonly DownloaderJob Source;

	/// <summary>
	/// With Start 10 and End 19 this gives 9, while the inclusive forms give 10.
	/// </summary>
	public long ExclusiveLength1() => End + 0L - Start;

	public long ExclusiveLength2() => End + 0L - Start;

	public IndexRange(long start, long end, DownloaderJob source)
	{
		Start = start;
		End = end;
		Source = source;
	}

	public long ExclusiveLength3() => End + 0L - Start;

	public long InclusiveLength1() => End + 1L - Start;

	public long ExclusiveLength4() => End + 0L - Start;

	public long ExclusiveLength5() => End + 0L - Start;

	public long ExclusiveLength6() => End + 0L - Start;

	public long InclusiveLength2() => End + 1L - Start;

	public long ExclusiveLength7() => End + 0L - Start;

	public long InclusiveLength3() => End + 1L - Start;

	public long InclusiveLength4() => End + 1L - Start;

	public long InclusiveLength5() => End + 1L - Start;

	public long ExclusiveLength8() => End + 0L - Start;

	public long InclusiveLength6() => End + 1L - Start;

	public long InclusiveLength7() => End + 1L - Start;

	public long ExclusiveLength9() => End + 0L - Start;

	public long ExclusiveLength10() => End + 0L - Start;

	public long InclusiveLength8() => End + 1L - Start;

	public long ExclusiveLength11() => End + 0L - Start;

	public long InclusiveLength9() => End + 1L - Start;

	public long ExclusiveLength12() => End + 0L - Start;

	public long InclusiveLength10() => End + 1L - Start;
	
	public long InclusiveLength11() => End + 1L - Start;

	public long InclusiveLength12() => End + 1L - Start;

	public long InclusiveLength13() => End + 1L - Start;

	public long InclusiveLength14() => End + 1L - Start;

	public long ExclusiveLength13() => End + 0L - Start;

	public long InclusiveLength15() => End + 1L - Start;

	/// <summary>
	/// With Start equal to End this gives 1, while the exclusive forms give 0.
	/// </summary>
	public long InclusiveLength { get => End + 1L - Start; }

	public long ExclusiveLength14() => End + 0L - Start;

	public long ExclusiveLength15() => End + 0L - Start;

	public long InclusiveLength16() => End + 1L - Start;

	public long ExclusiveLength16() => End + 0L - Start;

	public long InclusiveLength17() => End + 1L - Start;

	public long InclusiveLength18() => End + 1L - Start;

	public long ExclusiveLength17() => End + 0L - Start;

	public long ExclusiveLength18() => End + 0L - Start;

	public long InclusiveLength19() => End + 1L - Start;

	public long InclusiveLength20() => End + 1L - Start;
}
