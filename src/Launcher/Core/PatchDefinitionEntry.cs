/*
 * Holds one file's patch record and converts it to and from a JSON object. Enums are stored as
 * integers and the timestamp as an invariant round-trip string, so FromJsonObject can read back
 * what ToJsonObject wrote.
 */
using System;
using System.Globalization;
using System.IO;

namespace Launcher.Core
{
    [Serializable]
    public class PatchDefinitionEntry : IJsonSerializable
    {
        public PatchOperation Operation;
        public string RelativePath;
        public FileAttributes Attributes;
        public DateTime LastWriting;
        public long Size;

        public JSONNode ToJsonObject()
        {
            var json = new JSONObject();
            json.Add("Operation", new JSONNumber((int)Operation));
            json.Add("RelativePath", new JSONString(RelativePath));
            json.Add("Attributes", new JSONNumber((int)Attributes));
            // The "o" format keeps full precision and the time kind, e.g. a UTC time ends in "Z",
            // so parsing with RoundtripKind restores the same Kind.
            json.Add("LastWriting", new JSONString(LastWriting.ToString("o", CultureInfo.InvariantCulture)));
            json.Add("Size", new JSONNumber(Size));
            return json;
        }

        /// <summary>
        /// A missing key leaves its field at its current value, so a partial object only overwrites
        /// the fields it names.
        /// </summary>
        public void FromJsonObject(JSONNode json)
        {
            if (json.HasKey("Operation"))
                Operation = (PatchOperation)json["Operation"].AsInt;
            if (json.HasKey("RelativePath"))
                RelativePath = json["RelativePath"].Value;
            if (json.HasKey("Attributes"))
                Attributes = (FileAttributes)json["Attributes"].AsInt;
            if (json.HasKey("LastWriting"))
                LastWriting = DateTime.Parse(json["LastWriting"].Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (json.HasKey("Size"))
                Size = json["Size"].AsLong;
        }
    }
}
