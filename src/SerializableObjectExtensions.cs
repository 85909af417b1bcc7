/// <summary>
/// Static helpers that round-trip IJsonSerializable objects through strings, parsing with
/// DataSerializer and applying results onto a given instance.
/// </summary>
public static class SerializableObjectExtensions {
    public static TObject Deserialize<TObject>(TObject target, string data) where TObject : IJsonSerializable {
        // Returns the caller's own target after ApplyData runs on it, rather than constructing a
        // new object.
        target.ApplyData(DataSerializer.Deserialize(data));
        return target;
    }

    public static string Serialize<TObject>(TObject target) where TObject : IJsonSerializable {
        return target.Serialize();
    }
}
