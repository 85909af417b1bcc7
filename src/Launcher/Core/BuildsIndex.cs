/*
 * Holds an ordered list of build versions and moves it to and from SimpleJSON. Each loader method
 * replaces AvailableBuilds with a new list. It fills that list from the string entries of the
 * array under one fixed key, and silently drops entries that are not strings or that the Version
 * constructor rejects. Each Serialize-style method does the reverse: it writes every build's
 * ToString under one fixed key in a new single-key object, and the string methods pair one of
 * those serializers with a SimpleJSON text layout. The accessors and checks read the list by
 * position and by Equals and never compare versions, so the order left by the last loader decides
 * which build counts as first or last.
 */
using System.Linq;
using System.Text;
using System;
using System.Collections.Generic;
using Launcher.Core.Versioning;
using Version = Launcher.Core.Versioning.Version;

namespace Launcher.Core
{
    /// <summary>
    /// No constructor is declared, so AvailableBuilds starts null. Run a loader or assign the field
    /// before serializing or calling the version checks, because those dereference it without a
    /// null test; only the first and last accessors guard against null.
    /// </summary>
    [Serializable]
    public class BuildsIndex : IJsonSerializable
    {
        /// <summary>
        /// Kept in the order the JSON array listed the builds, and nothing in this class sorts it.
        /// Every loader assigns a brand-new list instead of clearing this one, so a reference taken
        /// before a reload still holds the old contents.
        /// </summary>
        public List<IVersion> AvailableBuilds;

        /// <summary>
        /// Reads the array under the key "UpdaterSafeMode". For example, ["1.0.0", 7, "1.1.0"]
        /// leaves two builds in that order, provided the Version constructor accepts both strings,
        /// because the number 7 is not a string and is passed over.
        /// </summary>
        public void LoadSafe(SimpleJSON.JSONNode json)
        {
            // The reset comes before the lookup, so a missing key or a non-array value leaves an
            // empty list rather than whatever builds were loaded before.
            AvailableBuilds = new List<IVersion>();
            // The json argument itself is not checked, so passing null throws
            // NullReferenceException at this indexer.
            SimpleJSON.JSONNode buildsJsonArray = json["UpdaterSafeMode"];

            // Because of the IsArray test, a single string or an object stored under the key
            // yields no builds at all, not one build.
            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    // Numbers, booleans, objects and nested arrays inside the array are skipped
                    // without error, so the list can end up shorter than the JSON array.
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        // The empty catch swallows any exception from parsing, so one bad string
                        // drops only that entry and the remaining elements are still read.
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            // Entries are appended in array order, and FirstBuild, LastBuild and
                            // their variants later rely on that order.
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the "AvailableBuilds" key, which is the same key Serialize writes. Load therefore
        /// rebuilds the list from Serialize output, as long as Version accepts the text its own
        /// ToString produces.
        /// </summary>
        public void Load(SimpleJSON.JSONNode json)
        {
            // As in LoadSafe, the list is replaced before the lookup, so calling Load on data that
            // lacks the key empties the index instead of keeping the old builds.
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["AvailableBuilds"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same parsing steps as LoadSafe and differs only in its key, the literal " - "
        /// with a space on each side. The lookup is an exact string match, so a bare "-" would not
        /// be found.
        /// </summary>
        public void LoadBundleBuild(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json[" - "];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies no update itself; it only replaces AvailableBuilds with the string entries of
        /// the array stored under "HandleBundleUpdate".
        /// </summary>
        public void LoadHandleBundleUpdate(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["HandleBundleUpdate"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the list from the array whose key is the whole sentence "A restart is needed!",
        /// exclamation mark included, and matched exactly.
        /// </summary>
        public void LoadRestartNeeded(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["A restart is needed!"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key includes its trailing colon. Filtering and exception swallowing work the same as
        /// in LoadSafe.
        /// </summary>
        public void LoadChunkedDownloaderError(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["ChunkedDownloader raised an error during the main loop:"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key must match "Failed to download all files correctly" character for character,
        /// with no trailing period.
        /// </summary>
        public void LoadDownloadFailed(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["Failed to download all files correctly"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key contains literal quote characters and the text {0}, and nothing is formatted
        /// into it. The JSON must therefore use exactly that text, with its quotes escaped, as the
        /// property name.
        /// </summary>
        public void LoadUrlParseError(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["Could not parse the URL \"{0}\" - it's either malformed or is an unknown protocol."];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the array stored under the one-character key "/".
        /// </summary>
        public void LoadSlash(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["/"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key is a single newline character, which appears in JSON text as the escape \n
        /// inside the property name.
        /// </summary>
        public void LoadNewLine(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["\n"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lookup is case-sensitive, so only a lowercase "url" property is read.
        /// </summary>
        public void LoadUrl(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["url"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the fixed file-path key that both SerializePatcherUpdaterPath and
        /// SerializePatcherUpdaterSource write, so the output of either one loads back through this
        /// method.
        /// </summary>
        public void LoadPatcherUpdaterPath(SimpleJSON.JSONNode json)
        {
            AvailableBuilds = new List<IVersion>();
            SimpleJSON.JSONNode buildsJsonArray = json["D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"];

            if (buildsJsonArray != null && buildsJsonArray.IsArray)
            {
                foreach (SimpleJSON.JSONNode jsonNode in buildsJsonArray.AsArray.Children)
                {
                    if (jsonNode != null && jsonNode.IsString)
                    {
                        try
                        {
                            Version version = new Version(jsonNode.Value);
                            AvailableBuilds.Add(version);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        public IVersion MaxAvailable()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// Returns null for a null or empty list rather than letting First throw. Otherwise it
        /// returns the entry at index 0, whatever version that is.
        /// </summary>
        public IVersion MinAvailable()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        /// <summary>
        /// Scans the list in a straight line and asks each stored build's Equals, so what counts as
        /// a match is decided by that entry's Equals. It stops at the first hit, so duplicate
        /// entries change nothing. An empty list gives false, and a null list throws at Count.
        /// </summary>
        public bool ContainsVersion(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ListsVersion(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the SerializeLauncherUpdaterPath object as one line. In Compact mode SimpleJSON
        /// adds neither line breaks nor indentation, so the two numbers passed here do not change
        /// the text.
        /// </summary>
        public string LauncherUpdaterPathJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializeLauncherUpdaterPath();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 2, 4, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Produces compact single-line text of SerializeDownloadingPatch; its indent numbers are
        /// unused in this mode.
        /// </summary>
        public string DownloadingPatchJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializeDownloadingPatch();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 5, 2, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Produces compact text of Serialize. Parsed back into a node, this is the shape Load
        /// reads.
        /// </summary>
        public string ToJson()
        {
            SimpleJSON.JSONNode jsonNode = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 2, 2, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Produces Indent layout starting at column 0 with 8 spaces per level. The opening brace
        /// has no leading spaces, the "true" key line starts with 8 spaces, each version string
        /// sits on its own line at 16, the closing bracket is at 8 and the closing brace at 0.
        /// </summary>
        public string TrueJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializeTrue();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 0, 8, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Compact mode, so the text is identical to that of TrueJson's compact siblings such as
        /// TrueJsonDeep, whatever the indent numbers are.
        /// </summary>
        public string TrueJsonShifted()
        {
            SimpleJSON.JSONNode jsonNode = SerializeTrue();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 7, 3, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes SerializePatcherUpdaterPath as a single line. Backslashes in its path key appear
        /// doubled, because JSON escapes each one.
        /// </summary>
        public string PatcherUpdaterPathJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializePatcherUpdaterPath();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 4, 5, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Indent layout with base 4 and step 5. The key line starts with 9 spaces, the version
        /// strings with 14, the closing bracket sits at 9 and the closing brace at 4, while the
        /// opening brace itself has no leading spaces.
        /// </summary>
        public string ToIndentedJson()
        {
            SimpleJSON.JSONNode jsonNode = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 4, 5, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Produces compact text of SerializeMhz, so the numbers 5 and 8 have no effect on the
        /// result.
        /// </summary>
        public string MhzJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializeMhz();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 5, 8, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Indent layout from column 0 with 3 spaces per level, giving the "PatcherUpdaterSafeMode"
        /// key at 3 spaces and each version string at 6.
        /// </summary>
        public string PatcherUpdaterSafeModeJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializePatcherUpdaterSafeMode();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 0, 3, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Uses the same object as DownloadingPatchJson, written with line breaks. Base 6 and step
        /// 4 put the key at 10 spaces, the versions at 14, the closing bracket at 10 and the
        /// closing brace at 6.
        /// </summary>
        public string DownloadingPatchIndentedJson()
        {
            SimpleJSON.JSONNode jsonNode = SerializeDownloadingPatch();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 6, 4, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Compact again, so its output matches TrueJsonShifted exactly.
        /// </summary>
        public string TrueJsonDeep()
        {
            SimpleJSON.JSONNode jsonNode = SerializeTrue();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 8, 5, SimpleJSON.JSONTextMode.Compact);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Base 4 and step 6 place the "AvailableBuilds" key at 10 spaces, each version at 16, the
        /// closing bracket at 10 and the closing brace at 4.
        /// </summary>
        public string ToWideIndentedJson()
        {
            SimpleJSON.JSONNode jsonNode = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 4, 6, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Base 8 and step 3 place the key at 11 spaces, each version at 14, the closing bracket at
        /// 11 and the closing brace at 8.
        /// </summary>
        public string ToDeepIndentedJson()
        {
            SimpleJSON.JSONNode jsonNode = Serialize();
            StringBuilder stringBuilder = new StringBuilder();
            jsonNode.WriteToStringBuilder(stringBuilder, 8, 3, SimpleJSON.JSONTextMode.Indent);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds a fresh object on every call, so the returned node holds copies of the version
        /// strings and later changes to AvailableBuilds do not reach it. An empty list still writes
        /// the key with an empty array. A null list throws in the foreach, and a null entry throws
        /// at ToString.
        /// </summary>
        public SimpleJSON.JSONNode Serialize()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                // Each build becomes a plain JSON string of its ToString rather than a nested
                // object, which is the only element shape the loaders accept.
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("AvailableBuilds", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Writes the same array as Serialize under the key "MHz (", trailing space and open
        /// parenthesis included.
        /// </summary>
        public SimpleJSON.JSONNode SerializeMhz()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("MHz (", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// The C# literal "\\\\" is two backslash characters, so the key is two backslashes. In the
        /// written JSON text each one is escaped, which gives four.
        /// </summary>
        public SimpleJSON.JSONNode SerializeBackslashes()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("\\\\", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Writes the same array under a fixed file-path key. Every backslash in that key is
        /// doubled when the node is turned into text.
        /// </summary>
        public SimpleJSON.JSONNode SerializeDownloaderInterfacePath()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Its key is the one LoadPatcherUpdaterPath reads, so that loader restores the builds
        /// written here.
        /// </summary>
        public SimpleJSON.JSONNode SerializePatcherUpdaterPath()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Writes the same array under "PatcherUpdaterSafeMode". PatcherUpdaterSafeModeJson turns
        /// this object into text.
        /// </summary>
        public SimpleJSON.JSONNode SerializePatcherUpdaterSafeMode()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("PatcherUpdaterSafeMode", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// The {0} and {1} in the key are literal characters; nothing here formats values into
        /// them. Both DownloadingPatch text methods use this object.
        /// </summary>
        public SimpleJSON.JSONNode SerializeDownloadingPatch()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("Downloading patch {0} to {1}...", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// The key is the text "true", which is a property name string and not a JSON boolean.
        /// Three text methods share this object.
        /// </summary>
        public SimpleJSON.JSONNode SerializeTrue()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("true", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// The key keeps its trailing three dots and must match exactly if it is ever read back.
        /// </summary>
        public SimpleJSON.JSONNode SerializeDecompressingLauncher()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("Decompressing new launcher application...", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Produces the same object as SerializePatcherUpdaterPath, key included, so the two
        /// methods are interchangeable for callers.
        /// </summary>
        public SimpleJSON.JSONNode SerializePatcherUpdaterSource()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Writes the same array under a second fixed file-path key, which differs from the one
        /// SerializeDownloaderInterfacePath uses.
        /// </summary>
        public SimpleJSON.JSONNode SerializeChunkedDownloaderPath()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.cs", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Supplies LauncherUpdaterPathJson. The array content is the same as in every other
        /// serializer; only the key differs.
        /// </summary>
        public SimpleJSON.JSONNode SerializeLauncherUpdaterPath()
        {
            SimpleJSON.JSONObject jsonObject = new SimpleJSON.JSONObject();
            SimpleJSON.JSONArray buildsJsonArray = new SimpleJSON.JSONArray();

            foreach (IVersion build in AvailableBuilds)
            {
                buildsJsonArray.Add(new SimpleJSON.JSONString(build.ToString()));
            }

            jsonObject.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", buildsJsonArray);
            return jsonObject;
        }

        /// <summary>
        /// Returns position 0 in the list, not the smallest version. After loading ["1.2.0",
        /// "1.0.0"] it returns the build parsed from "1.2.0". It returns null when the list is null
        /// or empty, so callers must test the result.
        /// </summary>
        public IVersion FirstBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        /// <summary>
        /// Behaves exactly like FirstBuild: null for a missing or empty list, otherwise the entry
        /// at index 0 with no version comparison.
        /// </summary>
        public IVersion EarliestBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion OldestBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        /// <summary>
        /// Also returns the entry at index 0. Reloading from different JSON can change which build
        /// this returns.
        /// </summary>
        public IVersion InitialBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion BaseBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion LeadingBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion HeadBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion FrontBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        /// <summary>
        /// Index 0 again, the same result and the same null case as FirstBuild.
        /// </summary>
        public IVersion PrimaryBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        public IVersion StartingBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.First();
        }

        /// <summary>
        /// Returns the entry at index Count - 1. For example, ["1.0.0", "1.2.0", "1.1.0"] gives the
        /// build from "1.1.0", because nothing sorts the list. With a single build it returns the
        /// same object as FirstBuild.
        /// </summary>
        public IVersion LastBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// Same as LastBuild: the final list position, or null when there are no builds.
        /// </summary>
        public IVersion LatestBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion NewestBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion FinalBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion TailBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion TopBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion EndBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion RecentBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// Returns the last entry rather than searching for the greatest version, so the result is
        /// highest only if the JSON array was ordered that way.
        /// </summary>
        public IVersion HighestBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion TrailingBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion ClosingBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// Returns the last listed entry and has no link to any version the running program reports
        /// about itself.
        /// </summary>
        public IVersion CurrentBuild()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// Also the final list entry, with the same null result for a null or empty list.
        /// </summary>
        public IVersion LatestAvailable()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion NewestAvailable()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        public IVersion LastAvailable()
        {
            if (AvailableBuilds == null || AvailableBuilds.Count == 0)
            {
                return null;
            }

            return AvailableBuilds.Last();
        }

        /// <summary>
        /// The scan starts at index 1, so this is true only when version equals some entry after
        /// the first. For a list [A, B], passing A gives false and passing B gives true. A list of
        /// zero or one builds always gives false.
        /// </summary>
        public bool HasLaterVersion(IVersion version)
        {
            for (int i = 1; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool AcceptsVersion(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works as the inverse of ContainsVersion: false at the first equal entry and true when
        /// none match, which includes an empty list. A null list throws at Count.
        /// </summary>
        public bool LacksVersion(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the same scan from index 1 as HasLaterVersion, so the first listed build never
        /// counts as a match.
        /// </summary>
        public bool HasVersionAfterFirst(IVersion version)
        {
            for (int i = 1; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsRejected(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsAllowed(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsSupported(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsCompatible(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsBlocked(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives the same result as LacksVersion for every input: true unless some entry at any
        /// index equals version.
        /// </summary>
        public bool IsMissing(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsDeprecated(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsObsolete(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when version equals no listed entry, so an empty list makes every version new. The
        /// scan starts at index 0, so a match with the first build also counts.
        /// </summary>
        public bool IsNewVersion(IVersion version)
        {
            for (int i = 0; i < AvailableBuilds.Count; ++i)
            {
                if (AvailableBuilds[i].Equals(version))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
