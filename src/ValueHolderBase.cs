/// <summary>
/// Base of the value holders such as IntValueHolder; it declares no members of its own.
/// </summary>
public abstract class ValueHolderBase
{
}
