using System;
public class ValueSlot
{
    private RangeHandlers primary;
    private AsyncQueue secondary;
    private int value;
    public int GetValue()
    {
        return value;
    }
    public int ReadValue()
    {
        return value;
    }
    public void SetPrimary(RangeHandlers item)
    {
        this.primary = item;
    }
    public void AssignPrimary(RangeHandlers item)
    {
        this.primary = item;
    }
    public int FetchValue()
    {
        return value;
    }
    public RangeHandlers GetPrimary()
    {
        return primary;
    }
    public void SetSecondary(AsyncQueue item)
    {
        this.secondary = item;
    }
    public void UpdatePrimary(RangeHandlers item)
    {
        this.primary = item;
    }
    public void AssignSecondary(AsyncQueue item)
    {
        this.secondary = item;
    }
    public void UpdateSecondary(AsyncQueue item)
    {
        this.secondary = item;
    }
    public RangeHandlers Callbacks
    {
        get {
            return primary;
        }
        set {
            primary = value;
        }
    }
    public int QueryValue()
    {
        return value;
    }
    public void StoreSecondary(AsyncQueue item)
    {
        this.secondary = item;
    }
    public AsyncQueue Chunks
    {
        get {
            return secondary;
        }
        set {
            secondary = value;
        }
    }
    public int LookupValue()
    {
        return value;
    }
    public ValueSlot()
    {
    }
    public int Retries
    {
        get {
            return value;
        }
        set {
            this.value = value;
        }
    }
    public void ApplyPrimary(RangeHandlers item)
    {
        this.primary = item;
    }
    public void StorePrimary(RangeHandlers item)
    {
        this.primary = item;
    }
    public AsyncQueue GetSecondary()
    {
        return secondary;
    }
}
public class OperationFailedException : System.Exception
{
    public OperationFailedException()
    {
    }
}
public class InvalidStateException : System.Exception
{
    public InvalidStateException()
    {
    }
}
