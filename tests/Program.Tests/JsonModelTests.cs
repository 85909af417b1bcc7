/*
 * Checks that the JSON models survive a trip to text and back through SimpleJSON, and how each one
 * reads partial input: which fields a missing key leaves untouched and which it resets. Most tests
 * write an object, turn the node into text, parse it again with Reparse, then load a fresh object
 * and compare field by field. The last tests cover JSONNode behaviour for missing keys and
 * enumeration, and Version parsing, comparison and increments, directly and through
 * VersionFactory.
 */
using Launcher.Core;
using Launcher.Core.Client;
using SimpleJSON;
using Xunit;
using Version = Launcher.Core.Versioning.Version;

namespace Program.Tests
{
    public class JsonModelTests
    {
        /// <summary>
        /// Going through text means the reader sees only what was actually written, not the same
        /// in-memory node.
        /// </summary>
        private static JSONNode Reparse(JSONNode node) => JSON.Parse(node.ToString());

        /// <summary>
        /// Hash is built from the path, so each entry differs and a swapped order would show.
        /// </summary>
        private static UpdaterDefinitionEntry UpdaterEntry(string path, long size) => new UpdaterDefinitionEntry
        {
            Operation = PatchOperation.Updated, RelativePath = path, Attributes = FileAttributes.Archive,
            LastWriting = new DateTime(2024, 5, 1, 10, 0, 0), Size = size, Hash = "h-" + path,
        };

        [Fact]
        public void SettingsOverrideGoesToTextAndBack()
        {
            var written = new SettingsOverride { DebugMode = true, PatcherUpdaterSafeMode = false };
            // read starts with the opposite safe-mode value, so the assertion proves the written
            // false replaced it.
            var read = new SettingsOverride { PatcherUpdaterSafeMode = true };
            read.FromJsonObject(Reparse(written.ToJsonObject()));
            Assert.True(read.DebugMode);
            Assert.False(read.PatcherUpdaterSafeMode);

            // Input holding only DebugMode must still update that field on an already loaded
            // object.
            read.FromJsonObject(JSON.Parse("{\"DebugMode\":false}"));
            Assert.False(read.DebugMode);
        }

        [Fact]
        public void UpdaterDefinitionWithEntriesGoesToTextAndBack()
        {
            // The second size, 5000000000, is above the largest 32-bit integer, so it checks that
            // sizes keep their full long value.
            var written = new UpdaterDefinition { Version = "1.4.0", Entries = new[] { UpdaterEntry("a.exe", 10), UpdaterEntry("data/b.bin", 5000000000) } };
            string text = new JsonObjectSerializer().Serialize(written);

            var read = new UpdaterDefinition();
            read.FromJson(JSON.Parse(text));
            Assert.Equal("1.4.0", read.Version);
            Assert.Equal(2, read.Entries.Length);
            foreach (var (expected, actual) in written.Entries.Zip(read.Entries))
            {
                Assert.Equal((expected.Operation, expected.RelativePath, expected.Attributes, expected.LastWriting, expected.Size, expected.Hash),
                    (actual.Operation, actual.RelativePath, actual.Attributes, actual.LastWriting, actual.Size, actual.Hash));
            }

            var entry = UpdaterEntry("keep.txt", 7);
            // A partial object updates only the keys it has: the entry keeps its path and takes
            // the new size.
            entry.FromJson(JSON.Parse("{\"Size\":8}"));
            Assert.Equal(("keep.txt", 8L), (entry.RelativePath, entry.Size));

            // The definition behaves differently: on an empty object it resets Version to an empty
            // string and Entries to an empty array.
            read.FromJson(JSON.Parse("{}"));
            Assert.Equal((string.Empty, 0), (read.Version, read.Entries.Length));
        }

        [Fact]
        public void BuildsIndexGoesToTextAndBack()
        {
            // 1.10.2 sits between 1.0.0 and 2.0.1, and the order written must be the order read
            // back.
            var written = new BuildsIndex { AvailableBuilds = new List<IVersion> { new Version(1, 0, 0), new Version(1, 10, 2), new Version(2, 0, 1) } };
            var read = new BuildsIndex();
            read.Load(Reparse(written.Serialize()));
            Assert.Equal(new[] { "1.0.0", "1.10.2", "2.0.1" }, read.AvailableBuilds.Select(v => v.ToString()));

            // Only entries that parse as a full three-part version are kept. A number, an
            // unparsable string, null and a two-part string are all skipped.
            read.Load(JSON.Parse("{\"AvailableBuilds\":[\"1.2.3\",4,\"bad\",null,\"1.2\"]}"));
            Assert.Equal(new[] { "1.2.3" }, read.AvailableBuilds.Select(v => v.ToString()));
            // A missing AvailableBuilds key yields an empty list rather than null.
            read.Load(JSON.Parse("{}"));
            Assert.Empty(read.AvailableBuilds);
        }

        [Fact]
        public void BuildDefinitionGoesToTextAndBackThroughTheSerializer()
        {
            ISerializer serializer = new JsonObjectSerializer();
            var written = new BuildDefinition { Entries = new[] {
                new BuildDefinitionEntry { RelativePath = "Game.exe", Size = 1024, Hash = "abc" },
                new BuildDefinitionEntry { RelativePath = "Data/level\"1\".bin", Size = 3000000000, Hash = "def" } } };
            var read = serializer.Deserialize<BuildDefinition>(serializer.Serialize(written));
            Assert.Equal(written.Entries.Select(e => (e.RelativePath, e.Size, e.Hash)), read.Entries.Select(e => (e.RelativePath, e.Size, e.Hash)));

            // Populate with an empty object leaves the existing Entries array in place, as the
            // same reference.
            var populated = serializer.Populate(new BuildDefinition { Entries = written.Entries }, "{}");
            Assert.Same(written.Entries, populated.Entries);
            // The extension methods give the same round trip without an ISerializer.
            var viaExtensions = SerializableObjectExtensions.Deserialize(new BuildDefinition(), SerializableObjectExtensions.Serialize(written));
            Assert.Equal("Data/level\"1\".bin", viaExtensions.Entries[1].RelativePath);
        }

        [Fact]
        public void PatchDefinitionWithEntriesGoesToTextAndBack()
        {
            var written = new PatchDefinition
            {
                From = new Version(1, 0, 0), To = new Version(1, 1, 0), Hash = "9f2c", TotalSize = 52428800,
                Entries = new List<PatchDefinitionEntry>
                {
                    new PatchDefinitionEntry { Operation = PatchOperation.Added, RelativePath = "new.dll", Attributes = FileAttributes.ReadOnly, LastWriting = new DateTime(2024, 5, 1, 10, 0, 0, 250), Size = 12 },
                    new PatchDefinitionEntry { Operation = PatchOperation.Deleted, RelativePath = "old.dll", Attributes = FileAttributes.Archive, LastWriting = new DateTime(2023, 1, 2, 3, 4, 5), Size = 0 },
                },
            };
            var read = new PatchDefinition();
            read.FromJsonObject(Reparse(written.ToJson()));
            Assert.Equal(("1.0.0", "1.1.0", "9f2c", 52428800L), (read.From.ToString(), read.To.ToString(), read.Hash, read.TotalSize));
            // The first entry's time carries 250 milliseconds, so this equality shows times keep
            // sub-second precision.
            Assert.Equal(written.Entries.Select(e => (e.Operation, e.RelativePath, e.Attributes, e.LastWriting, e.Size)),
                read.Entries.Select(e => (e.Operation, e.RelativePath, e.Attributes, e.LastWriting, e.Size)));

            // Reading partial input keeps To, replaces Hash, and clears Entries because that key
            // is absent.
            read.FromJsonObject(JSON.Parse("{\"Hash\":\"other\"}"));
            Assert.Equal(("1.1.0", "other"), (read.To.ToString(), read.Hash));
            Assert.Empty(read.Entries);
            var entry = written.Entries[0];
            // The entry, unlike the list, keeps its path and takes only the new size.
            entry.FromJsonObject(JSON.Parse("{\"Size\":99}"));
            Assert.Equal(("new.dll", 99L), (entry.RelativePath, entry.Size));
        }

        [Fact]
        public void PatchIndexWithEntriesGoesToTextAndBack()
        {
            var written = new PatchIndex { Patches = new List<PatchIndexEntry> {
                new PatchIndexEntry { From = new Version(1, 0, 0), To = new Version(1, 0, 1) },
                new PatchIndexEntry { From = new Version(1, 0, 1), To = new Version(1, 1, 0) } } };
            var read = new PatchIndex();
            read.Deserialize(Reparse(written.Serialize()));
            Assert.Equal(new[] { "1.0.0>1.0.1", "1.0.1>1.1.0" }, read.Patches.Select(p => p.From + ">" + p.To));

            var entry = read.Patches[0];
            // A patch entry given only To updates it and keeps From.
            entry.Deserialize(JSON.Parse("{\"To\":\"2.0.0\"}"));
            Assert.Equal("1.0.0>2.0.0", entry.From + ">" + entry.To);
            read.Deserialize(JSON.Parse("{}"));
            Assert.Empty(read.Patches);
        }

        [Fact]
        public void MissingKeysReadAsNullAndNodesEnumerateThroughTheirEnumerators()
        {
            JSONNode node = JSON.Parse("{\"b\":[1,\"two\",true],\"a\":{}}");
            // A missing key compares equal to null yet still returns a usable node: an empty
            // array, an empty Value, and 0 for AsLong. An index past the end of an array behaves
            // the same way.
            Assert.True(node["missing"] == null);
            Assert.Equal(0, node["missing"].AsArray.Count);
            Assert.Equal((string.Empty, 0L), (node["missing"].Value, node["b"][7].AsLong));
            var keys = new List<string>();
            // Keys come in the order they appear in the text, not sorted.
            foreach (string key in node.Keys) keys.Add(key);
            Assert.Equal(new[] { "b", "a" }, keys);
            // Children of an array yield each element, and a boolean's Value is the text true.
            Assert.Equal(new[] { "1", "two", "true" }, node["b"].Children.Select(n => n.Value));
            Assert.Equal(new[] { "b", "a" }, node.Linq.Select(p => p.Key));
            Assert.Empty(node["a"].Children);
        }

        [Fact]
        public void VersionParsesComparesIncrementsAndPrints()
        {
            var version = new Version("1.2.3");
            // Parts compare as numbers, so 2 is below 10 and 1.2.3 is below 1.10.0, even though
            // the text would sort the other way.
            Assert.True(version < new Version("1.10.0"));
            Assert.Equal(new Version(1, 2, 3), version);
            // Each increment resets the lower parts: patch 3 becomes 4, then the minor step gives
            // 1.3.0 and the major step 2.0.0.
            version.IncrementPatch();
            Assert.Equal("1.2.4", version.ToString());
            version.IncrementMinor();
            Assert.Equal("1.3.0", version.ToString());
            version.IncrementMajor();
            Assert.Equal("2.0.0", version.ToString());
            // The constructor throws a different exception for each bad input: too few parts, a
            // part that is not a number, and a blank string.
            Assert.Throws<IndexOutOfRangeException>(() => new Version("1.2"));
            Assert.Throws<FormatException>(() => new Version("1.2.x"));
            Assert.Throws<ArgumentNullException>(() => new Version(" "));
        }

        [Fact]
        public void VersionFactoryCreatesAndParsesThroughEachFamily()
        {
            var factory = new VersionFactory();
            // With no arguments, Create gives 0.1.0.
            Assert.Equal("0.1.0", factory.Create().ToString());
            Assert.Equal("3.4.5", factory.Create(3, 4, 5).ToString());
            Assert.Equal("3.4.5", factory.CopyOf01(factory.FromString01("3.4.5")).ToString());
            Assert.Equal("1.2.3", factory.Parse("1.2.3").ToString());
            // The parse families differ. Loose trims spaces and fills a missing patch with 0 but
            // rejects four parts. Strict needs exactly three plain numbers, semantic drops the
            // pre-release and build suffix, and legacy accepts a leading v.
            Assert.Equal("1.2.0", factory.ParseLooseVersion01(" 1.2 ").ToString());
            Assert.Equal("1.2.3", factory.ParseStrictVersion01("1.2.3").ToString());
            Assert.Equal("1.2.3", factory.ParseSemanticVersion01("1.2.3-beta+7").ToString());
            Assert.Equal("1.2.3", factory.ParseLegacyVersion01("v1.2.3").ToString());
            Assert.Throws<FormatException>(() => factory.ParseStrictVersion01("1.2"));
            Assert.Throws<FormatException>(() => factory.ParseStrictVersion01("1.+2.3"));
            Assert.Throws<FormatException>(() => factory.ParseLooseVersion01("1.2.3.4"));
            Assert.True(factory.Parse("1.2.3").LessThan(factory.Parse("1.3.0")));
        }
    }
}
