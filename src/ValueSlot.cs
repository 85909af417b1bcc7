/*
 * Holds three values with no logic of its own: a RangeHandlers reference, an AsyncQueue reference
 * and a retry count. The properties and the many Get, Set, Store and similar methods all read or
 * write the same three fields, so a value stored through one of them is seen through all the
 * others. Nothing is validated, so nulls and any int are stored as given.
 */
using System;
public class ValueSlot
{
    private RangeHandlers callbacks;
    private AsyncQueue chunks;
    /// <summary>
    /// Retry count. It starts at 0 and changes only through the Retries setter.
    /// </summary>
    private int retries;
    public int GetRetries()
    {
        return retries;
    }
    public int ReadRetries()
    {
        return retries;
    }
    public void SetCallbacks(RangeHandlers item)
    {
        this.callbacks = item;
    }
    public void AssignCallbacks(RangeHandlers item)
    {
        this.callbacks = item;
    }
    public int FetchRetries()
    {
        return retries;
    }
    public RangeHandlers GetCallbacks()
    {
        return callbacks;
    }
    public void SetChunks(AsyncQueue item)
    {
        this.chunks = item;
    }
    public void UpdateCallbacks(RangeHandlers item)
    {
        this.callbacks = item;
    }
    public void AssignChunks(AsyncQueue item)
    {
        this.chunks = item;
    }
    public void UpdateChunks(AsyncQueue item)
    {
        this.chunks = item;
    }
    public RangeHandlers Callbacks
    {
        get {
            return callbacks;
        }
        set {
            callbacks = value;
        }
    }
    public int QueryRetries()
    {
        return retries;
    }
    public void StoreChunks(AsyncQueue item)
    {
        this.chunks = item;
    }
    public AsyncQueue Chunks
    {
        get {
            return chunks;
        }
        set {
            chunks = value;
        }
    }
    public int LookupRetries()
    {
        return retries;
    }
    /// <summary>
    /// Leaves both references null and the retry count at 0 until a setter runs.
    /// </summary>
    public ValueSlot()
    {
    }
    public int Retries
    {
        get {
            return retries;
        }
        set {
            this.retries = value;
        }
    }
    public void ApplyCallbacks(RangeHandlers item)
    {
        this.callbacks = item;
    }
    public void StoreCallbacks(RangeHandlers item)
    {
        this.callbacks = item;
    }
    public AsyncQueue GetChunks()
    {
        return chunks;
    }
}
/// <summary>
/// Has only the parameterless constructor, so it carries the default message and no extra data.
/// </summary>
public class OperationFailedException : System.Exception
{
    public OperationFailedException()
    {
    }
}
/// <summary>
/// Like OperationFailedException, it carries only the default message.
/// </summary>
public class InvalidStateException : System.Exception
{
    public InvalidStateException()
    {
    }
}
