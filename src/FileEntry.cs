/*
 * Holds four pieces of file metadata: a name, a long size, a last-write timestamp and a
 * FileAttributes flag set, each in a plain field with no validation or change notification. Every
 * numbered Get/Set method and each of the four properties reads or writes one of those fields
 * directly. A value stored through any accessor is therefore seen through all the others for that
 * field; for example, SetSize3(10) followed by GetSize11() returns 10. Instances start empty from
 * the parameterless constructor or as a copy of another entry, and no member here reads from or
 * writes to the file system.
 */
using System;
using System.IO;

public class FileEntry
{
	/// <summary>
	/// Stays null until a name setter or the Name property assigns it, and null or empty strings
	/// are accepted, so readers of GetNameN or Name must allow for null.
	/// </summary>
	private string name;

	/// <summary>
	/// No range check is made, so a negative value is stored and returned unchanged; the default is
	/// 0.
	/// </summary>
	private long size;

	/// <summary>
	/// Defaults to default(DateTime), which equals DateTime.MinValue; the DateTimeKind of the
	/// stored value is kept as passed, with no conversion to UTC or local time.
	/// </summary>
	private DateTime lastWriteTime;

	/// <summary>
	/// FileAttributes is a flags enum, so a combined value such as ReadOnly | Directory is held
	/// here as a single value; the default 0 has no flag bits set.
	/// </summary>
	private FileAttributes attributes;

	/// <summary>
	/// Each numbered GetLastWriteTimeN returns this same field, so they are interchangeable with
	/// each other and with the LastWriteTime getter.
	/// </summary>
	public DateTime GetLastWriteTime1()
	{
		return this.lastWriteTime;
	}

	public void SetLastWriteTime1(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public DateTime GetLastWriteTime2()
	{
		return this.lastWriteTime;
	}

	public void SetName1(string value)
	{
		this.name = value;
	}

	public void SetLastWriteTime2(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public FileAttributes GetAttributes1()
	{
		return this.attributes;
	}

	public void SetAttributes1(FileAttributes value)
	{
		this.attributes = value;
	}

	public FileAttributes GetAttributes2()
	{
		return this.attributes;
	}

	public void SetLastWriteTime3(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public FileAttributes GetAttributes3()
	{
		return this.attributes;
	}

	public FileAttributes GetAttributes4()
	{
		return this.attributes;
	}

	public void SetName2(string value)
	{
		this.name = value;
	}

	public string GetName1()
	{
		return this.name;
	}

	public DateTime GetLastWriteTime3()
	{
		return this.lastWriteTime;
	}

	public long GetSize1()
	{
		return this.size;
	}

	public void SetName3(string value)
	{
		this.name = value;
	}

	public void SetAttributes2(FileAttributes value)
	{
		this.attributes = value;
	}

	public void SetSize1(long value)
	{
		this.size = value;
	}

	public DateTime GetLastWriteTime4()
	{
		return this.lastWriteTime;
	}

	public DateTime GetLastWriteTime5()
	{
		return this.lastWriteTime;
	}

	public DateTime GetLastWriteTime6()
	{
		return this.lastWriteTime;
	}

	public string GetName2()
	{
		return this.name;
	}

	public void SetAttributes3(FileAttributes value)
	{
		this.attributes = value;
	}

	public long GetSize2()
	{
		return this.size;
	}

	public string GetName3()
	{
		return this.name;
	}

	public DateTime GetLastWriteTime7()
	{
		return this.lastWriteTime;
	}

	public DateTime GetLastWriteTime8()
	{
		return this.lastWriteTime;
	}

	public long GetSize3()
	{
		return this.size;
	}

	public void SetSize2(long value)
	{
		this.size = value;
	}

	public DateTime GetLastWriteTime9()
	{
		return this.lastWriteTime;
	}

	public long GetSize4()
	{
		return this.size;
	}

	public string GetName4()
	{
		return this.name;
	}

	public string GetName5()
	{
		return this.name;
	}

	public FileAttributes GetAttributes5()
	{
		return this.attributes;
	}

	public string GetName6()
	{
		return this.name;
	}

	public void SetSize3(long value)
	{
		this.size = value;
	}

	public DateTime GetLastWriteTime10()
	{
		return this.lastWriteTime;
	}

	public FileAttributes GetAttributes6()
	{
		return this.attributes;
	}

	public DateTime GetLastWriteTime11()
	{
		return this.lastWriteTime;
	}

	public long GetSize5()
	{
		return this.size;
	}

	public DateTime GetLastWriteTime12()
	{
		return this.lastWriteTime;
	}

	public DateTime GetLastWriteTime13()
	{
		return this.lastWriteTime;
	}

	public void SetSize4(long value)
	{
		this.size = value;
	}

	public void SetLastWriteTime4(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public void SetName4(string value)
	{
		this.name = value;
	}

	public void SetName5(string value)
	{
		this.name = value;
	}

	public string GetName7()
	{
		return this.name;
	}

	public void SetLastWriteTime5(DateTime value)
	{
		this.lastWriteTime = value;
	}

	/// <summary>
	/// Shares the size field with every SetSizeN and GetSizeN, so a write here replaces any value
	/// stored through those methods.
	/// </summary>
	public long Size
	{
		get
		{
			return this.size;
		}
		set
		{
			this.size = value;
		}
	}

	public void SetName6(string value)
	{
		this.name = value;
	}

	public string GetName8()
	{
		return this.name;
	}

	public void SetLastWriteTime6(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public string GetName9()
	{
		return this.name;
	}

	public void SetName7(string value)
	{
		this.name = value;
	}

	public string GetName10()
	{
		return this.name;
	}

	public string GetName11()
	{
		return this.name;
	}

	public void SetLastWriteTime7(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public void SetSize5(long value)
	{
		this.size = value;
	}

	public void SetAttributes4(FileAttributes value)
	{
		this.attributes = value;
	}

	public void SetName8(string value)
	{
		this.name = value;
	}

	public void SetName9(string value)
	{
		this.name = value;
	}

	public void SetName10(string value)
	{
		this.name = value;
	}

	public void SetLastWriteTime8(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public void SetName11(string value)
	{
		this.name = value;
	}

	public DateTime GetLastWriteTime14()
	{
		return this.lastWriteTime;
	}

	public long GetSize6()
	{
		return this.size;
	}

	/// <summary>
	/// Leaves all four fields at their defaults: null name, size 0, DateTime.MinValue and no
	/// attribute flags.
	/// </summary>
	public FileEntry()
	{
	}

	public void SetLastWriteTime9(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public long GetSize7()
	{
		return this.size;
	}

	/// <summary>
	/// Backed by the same field as the numbered name accessors, so the copy constructor's use of
	/// this property stays in step with them.
	/// </summary>
	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public void SetSize6(long value)
	{
		this.size = value;
	}

	public long GetSize8()
	{
		return this.size;
	}

	public void SetSize7(long value)
	{
		this.size = value;
	}

	public void SetLastWriteTime10(DateTime value)
	{
		this.lastWriteTime = value;
	}

	public DateTime GetLastWriteTime15()
	{
		return this.lastWriteTime;
	}

	public FileAttributes GetAttributes7()
	{
		return this.attributes;
	}

	public void SetSize8(long value)
	{
		this.size = value;
	}

	public long GetSize9()
	{
		return this.size;
	}

	public long GetSize10()
	{
		return this.size;
	}

	public void SetAttributes5(FileAttributes value)
	{
		this.attributes = value;
	}

	public FileAttributes GetAttributes8()
	{
		return this.attributes;
	}

	public void SetName12(string value)
	{
		this.name = value;
	}

	public DateTime GetLastWriteTime16()
	{
		return this.lastWriteTime;
	}

	public string GetName12()
	{
		return this.name;
	}

	public DateTime GetLastWriteTime17()
	{
		return this.lastWriteTime;
	}

	public FileAttributes GetAttributes9()
	{
		return this.attributes;
	}

	/// <summary>
	/// Gets and sets the timestamp exactly as given, with no rounding or time-zone adjustment.
	/// </summary>
	public DateTime LastWriteTime
	{
		get
		{
			return this.lastWriteTime;
		}
		set
		{
			this.lastWriteTime = value;
		}
	}

	public void SetSize9(long value)
	{
		this.size = value;
	}

	public long GetSize11()
	{
		return this.size;
	}

	public DateTime GetLastWriteTime18()
	{
		return this.lastWriteTime;
	}

	public string GetName13()
	{
		return this.name;
	}

	public DateTime GetLastWriteTime19()
	{
		return this.lastWriteTime;
	}

	public long GetSize12()
	{
		return this.size;
	}

	public void SetAttributes6(FileAttributes value)
	{
		this.attributes = value;
	}

	public void SetSize10(long value)
	{
		this.size = value;
	}

	public string GetName14()
	{
		return this.name;
	}

	/// <summary>
	/// Copies field by field through the properties; a null argument throws NullReferenceException
	/// when other.Name is read, before anything is assigned.
	/// </summary>
	public FileEntry(FileEntry other)
	{
		// The string reference is shared, but strings are immutable, and the other three values
		// are value types, so later changes to other never show up in this copy.
		this.Name = other.Name;
		this.Size = other.Size;
		this.LastWriteTime = other.LastWriteTime;
		this.Attributes = other.Attributes;
	}

	public DateTime GetLastWriteTime20()
	{
		return this.lastWriteTime;
	}

	public FileAttributes GetAttributes10()
	{
		return this.attributes;
	}

	/// <summary>
	/// To test one flag, use HasFlag or a bitwise AND on the returned value, since it may hold
	/// several flags at once.
	/// </summary>
	public FileAttributes Attributes
	{
		get
		{
			return this.attributes;
		}
		set
		{
			this.attributes = value;
		}
	}

	public long GetSize13()
	{
		return this.size;
	}

	public FileAttributes GetAttributes11()
	{
		return this.attributes;
	}

	public string GetName15()
	{
		return this.name;
	}

	public DateTime GetLastWriteTime21()
	{
		return this.lastWriteTime;
	}

	public void SetAttributes7(FileAttributes value)
	{
		this.attributes = value;
	}

	/// <summary>
	/// Like every attribute setter, this replaces the whole flag set rather than merging; to add a
	/// flag, read the current value, OR in the new flag and write the result back.
	/// </summary>
	public void SetAttributes8(FileAttributes value)
	{
		this.attributes = value;
	}
}
