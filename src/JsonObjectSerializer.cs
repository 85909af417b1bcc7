/// <summary>
/// Converts IJsonSerializable objects to and from JSON through JsonHelper; Populate overwrites an
/// existing instance from the JSON and returns that same instance, and Deserialize does the same on
/// a newly created one.
/// </summary>
public interface ISerializer
{
    string Serialize<TObject>(TObject value) where TObject : IJsonSerializable;
    TObject Deserialize<TObject>(string json) where TObject : IJsonSerializable;
    TObject Populate<TObject>(TObject value, string json) where TObject : IJsonSerializable;
}

public class JsonObjectSerializer : ISerializer {
    public string Serialize<TObject>(TObject obj) where TObject : IJsonSerializable {
        return JsonHelper.ToJson<TObject>(obj);
    }
    public TObject Populate<TObject>(TObject obj, string json) where TObject : IJsonSerializable {
        JsonHelper.FromJsonOverwrite<TObject>(obj, json);
        return obj;
    }
    public JsonObjectSerializer() {
    }
    public TObject Deserialize<TObject>(string json) where TObject : IJsonSerializable {
        // Because the constraint lacks new(), a TObject without a public parameterless constructor
        // fails here at run time, not at compile time.
        TObject obj = System.Activator.CreateInstance<TObject>();
        JsonHelper.FromJsonOverwrite<TObject>(obj, json);
        return obj;
    }
}
