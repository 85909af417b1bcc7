/// <summary>
/// Holds one int and one long in private fields. Each is reachable through a property and through
/// numbered get and set methods that all read or write that same field directly, with no checks or
/// conversion. A value stored by any setter of a type is what every getter of that type returns
/// next, so SetIntValue3 followed by GetIntValue0 or IntValue yields the same number. The two
/// fields are independent: writing one never changes the other.
/// </summary>
internal sealed class ValueHolder
{
    /// <summary>
    /// Backing store for IntValue and every GetIntValueN and SetIntValueN; starts at 0.
    /// </summary>
    private int intValue;
    /// <summary>
    /// Backing store for LongValue and every long accessor; starts at 0 and is never derived from
    /// intValue.
    /// </summary>
    private long longValue;

    public int GetIntValue0()
    {
        return intValue;
    }

    public int GetIntValue1()
    {
        return intValue;
    }

    public void SetLongValue0(long value)
    {
        longValue = value;
    }

    public void SetIntValue0(int value)
    {
        intValue = value;
    }

    /// <summary>
    /// Assigns nothing, so both fields keep their default of 0 until a setter runs.
    /// </summary>
    public ValueHolder()
    {
    }

    public int GetIntValue2()
    {
        return intValue;
    }

    public int GetIntValue3()
    {
        return intValue;
    }

    public int GetIntValue4()
    {
        return intValue;
    }

    public void SetLongValue1(long value)
    {
        longValue = value;
    }

    public void SetIntValue1(int value)
    {
        intValue = value;
    }

    public long GetLongValue0()
    {
        return longValue;
    }

    public int GetIntValue5()
    {
        return intValue;
    }

    public int GetIntValue6()
    {
        return intValue;
    }

    public int GetIntValue7()
    {
        return intValue;
    }

    public int GetIntValue8()
    {
        return intValue;
    }

    public int GetIntValue9()
    {
        return intValue;
    }

    public void SetIntValue2(int value)
    {
        intValue = value;
    }

    public void SetLongValue2(long value)
    {
        longValue = value;
    }

    public long GetLongValue1()
    {
        return longValue;
    }

    public void SetIntValue3(int value)
    {
        intValue = value;
    }

    /// <summary>
    /// Shares intValue with the numbered int methods; setting 7 here makes each GetIntValueN return
    /// 7.
    /// </summary>
    public int IntValue
    {
        get
        {
            return intValue;
        }
        set
        {
            intValue = value;
        }
    }

    /// <summary>
    /// Shares longValue with the numbered long methods, so the full 64-bit range passes through
    /// unchanged.
    /// </summary>
    public long LongValue
    {
        get
        {
            return longValue;
        }
        set
        {
            longValue = value;
        }
    }

    public long GetLongValue2()
    {
        return longValue;
    }

    public void SetLongValue3(long value)
    {
        longValue = value;
    }

    public long GetLongValue3()
    {
        return longValue;
    }

    public long GetLongValue4()
    {
        return longValue;
    }

    public void SetLongValue4(long value)
    {
        longValue = value;
    }

    public void SetIntValue4(int value)
    {
        intValue = value;
    }

    public void SetLongValue5(long value)
    {
        longValue = value;
    }

    public void SetIntValue5(int value)
    {
        intValue = value;
    }

    public long GetLongValue5()
    {
        return longValue;
    }
}
