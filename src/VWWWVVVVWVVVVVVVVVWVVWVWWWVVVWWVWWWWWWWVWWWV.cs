using System;
public class ValueSlot
{
    private PrimaryItem primary;
    private SecondaryItem secondary;
    private int value;
    public int GetValue()
    {
        return value;
    }
    public int ReadValue()
    {
        return value;
    }
    public void SetPrimary(PrimaryItem item)
    {
        this.primary = item;
    }
    public void AssignPrimary(PrimaryItem item)
    {
        this.primary = item;
    }
    public int FetchValue()
    {
        return value;
    }
    public PrimaryItem GetPrimary()
    {
        return primary;
    }
    public void SetSecondary(SecondaryItem item)
    {
        this.secondary = item;
    }
    public void UpdatePrimary(PrimaryItem item)
    {
        this.primary = item;
    }
    public void AssignSecondary(SecondaryItem item)
    {
        this.secondary = item;
    }
    public void UpdateSecondary(SecondaryItem item)
    {
        this.secondary = item;
    }
    public PrimaryItem Primary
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
    public void StoreSecondary(SecondaryItem item)
    {
        this.secondary = item;
    }
    public SecondaryItem Secondary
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
    public int Value
    {
        get {
            return value;
        }
        set {
            this.value = value;
        }
    }
    public void ApplyPrimary(PrimaryItem item)
    {
        this.primary = item;
    }
    public void StorePrimary(PrimaryItem item)
    {
        this.primary = item;
    }
    public SecondaryItem GetSecondary()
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
