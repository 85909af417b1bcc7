/// <summary>
/// Marks a class that goes to and from JSON text (its own JSON methods, or the serializer's
/// field writer).
/// </summary>
public interface IJsonSerializable
{
}
