// The JSON library's names for the files that use them without a using, and the other spelling
// of its types (UpdaterDefinition.cs).
global using SimpleJSON;
global using JsonNode = SimpleJSON.JSONNode;
global using JsonObject = SimpleJSON.JSONObject;
global using JsonArray = SimpleJSON.JSONArray;
global using JsonTextMode = SimpleJSON.JSONTextMode;
