/*
 * Holds two boolean flags and writes them to, or reads them from, a JSON object whose key names
 * match the property names.
 */
namespace Launcher.Core.Client
{
    [System.Serializable]
    public class SettingsOverride : IJsonSerializable
    {
        private bool debugMode;

        private bool patcherUpdaterSafeMode;

        public bool DebugMode
        {
            get
            {
                return this.debugMode;
            }

            set
            {
                this.debugMode = value;
            }
        }

        public bool PatcherUpdaterSafeMode
        {
            get
            {
                return this.patcherUpdaterSafeMode;
            }

            set
            {
                this.patcherUpdaterSafeMode = value;
            }
        }

        public JSONNode ToJsonObject()
        {
            // The key strings here must stay identical to those checked in FromJsonObject, or a
            // written object will not read back.
            JSONObject json = new JSONObject();
            json.Add("DebugMode", new JSONBool(this.DebugMode));
            json.Add("PatcherUpdaterSafeMode", new JSONBool(this.PatcherUpdaterSafeMode));
            return json;
        }

        /// <summary>
        /// A key missing from the input leaves that flag at its current value, so a partial object
        /// overrides only the flags it contains.
        /// </summary>
        public void FromJsonObject(JSONNode json)
        {
            if (json.HasKey("DebugMode"))
            {
                this.DebugMode = json["DebugMode"].AsBool;
            }

            if (json.HasKey("PatcherUpdaterSafeMode"))
            {
                this.PatcherUpdaterSafeMode = json["PatcherUpdaterSafeMode"].AsBool;
            }
        }
    }
}
