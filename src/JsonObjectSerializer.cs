public class JsonObjectSerializer : ObjectSerializerBase {
    public string Serialize<TObject>(TObject obj) where TObject : SerializableObject {
        return JsonHelper.ToJson<TObject>(obj);
    }
    public TObject Populate<TObject>(TObject obj, string json) where TObject : SerializableObject {
        JsonHelper.FromJsonOverwrite<TObject>(obj, json);
        return obj;
    }
    public JsonObjectSerializer() {
    }
    public TObject Deserialize<TObject>(string json) where TObject : SerializableObject {
        TObject e = System.Activator.CreateInstance<TObject>();
        JsonHelper.FromJsonOverwrite<TObject>(e, json);
        return e;
    }
}
