/// <summary>
/// Marks a class that goes to and from JSON text (its own JSON methods, or the serializer's
/// field writer). The model partials also list it as JsonSerializable, JSONSerializable,
/// IJSONSerializable, SerializableObject, IPatchOperationEntry and IArgumentsSerializable.
/// </summary>
public interface IJsonSerializable
{
}
