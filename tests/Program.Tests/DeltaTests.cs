/*
 * Tests the delta tool mainly through its command-line entry point: the tests invoke it with verbs
 * such as signature, delta and zip, then read the files it wrote back byte by byte. Each test gets
 * its own temp folder and the same 300,000 pseudo-random old bytes from seed 4. Apply rebuilds a
 * file from a delta plus those old bytes, so the delta tests check the round trip and count the
 * copy and data commands. Further tests cover refused signatures, argument errors, the rolling
 * checksum and copy merging.
 */
using System.IO.Compression;
using Xunit;

namespace Program.Tests
{
    public class DeltaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes into a fresh folder,
        /// which Dispose deletes.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory("delta").FullName;
        private readonly byte[] old = new byte[300_000];

        public DeltaTests() => new Random(4).NextBytes(old);

        public void Dispose() => Directory.Delete(dir, true);

        private string Path(string name) => System.IO.Path.Combine(dir, name);

        /// <summary>
        /// Calls the assembly's Main with the arguments and reads back its int exit code. An
        /// exception thrown inside Main arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static int Run(params string[] args) =>
            (int)typeof(DeltaBuilder).Assembly.EntryPoint!.Invoke(null, new object[] { args })!;

        private string SignOld()
        {
            File.WriteAllBytes(Path("old.bin"), old);
            Assert.Equal(0, Run("signature", Path("old.bin"), Path("old.sig")));
            return Path("old.sig");
        }

        // Reads the delta's commands back over the old file: 0x60 copies a range of it, 0x80 carries bytes.
        private (byte[] rebuilt, int copies, int datas) Apply(string deltaFile)
        {
            // Skips the metadata: header, version byte, the hash algorithm name as a
            // length-prefixed string, then the hash bytes, whose length comes from the Int32 read
            // just before them.
            using var r = new BinaryReader(File.OpenRead(deltaFile));
            Assert.Equal(BinaryFormat.DeltaHeader, r.ReadBytes(BinaryFormat.DeltaHeader.Length));
            Assert.Equal(BinaryFormat.Version, r.ReadByte());
            Assert.Equal("SHA1", r.ReadString());
            r.ReadBytes(r.ReadInt32());
            Assert.Equal(BinaryFormat.EndOfMetadata, r.ReadBytes(BinaryFormat.EndOfMetadata.Length));
            var output = new MemoryStream();
            int copies = 0, datas = 0;
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                var command = r.ReadByte();
                // A copy command holds an Int64 start and an Int64 length into the old file; a
                // data command holds an Int64 length followed by that many literal bytes.
                if (command == 0x60) { copies++; long start = r.ReadInt64(); output.Write(old, (int)start, (int)r.ReadInt64()); }
                else { Assert.Equal(0x80, command); datas++; output.Write(r.ReadBytes((int)r.ReadInt64())); }
            }
            return (output.ToArray(), copies, datas);
        }

        [Fact]
        public void SignatureFileHoldsHeaderAlgorithmNamesAndOneRecordPerChunk()
        {
            using var r = new BinaryReader(File.OpenRead(SignOld()));
            Assert.Equal(BinaryFormat.SignatureHeader, r.ReadBytes(BinaryFormat.SignatureHeader.Length));
            Assert.Equal(BinaryFormat.Version, r.ReadByte());
            Assert.Equal("SHA1", r.ReadString());
            Assert.Equal("Adler32", r.ReadString());
            Assert.Equal(BinaryFormat.EndOfMetadata, r.ReadBytes(BinaryFormat.EndOfMetadata.Length));
            var lengths = new List<short>();
            // Each record is an Int16 chunk length, a UInt32 Adler32 value and a 20-byte SHA1
            // digest.
            while (r.BaseStream.Position < r.BaseStream.Length) { lengths.Add(r.ReadInt16()); r.ReadUInt32(); r.ReadBytes(20); }
            // Example: 300,000 bytes gives (300,000 + 2,047) / 2,048 = 147 records, 146 full
            // chunks of 2,048 and a last one of 300,000 - 299,008 = 992.
            Assert.Equal((old.Length + 2047) / 2048, lengths.Count);
            Assert.All(lengths.SkipLast(1), l => Assert.Equal(2048, l));
            Assert.Equal(old.Length % 2048, lengths[^1]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeltaOfChangedFileRebuildsItFromCopiesAndData(bool addAndRemove)
        {
            var changed = old.ToList();
            // The RemoveRange position counts in the list already shifted by the 777 inserted zero
            // bytes. The other case flips bytes 150,000 to 150,099, all inside chunk 73 (149,504
            // to 151,551), so copies come before and after data for that chunk.
            if (addAndRemove) { changed.InsertRange(100_000, new byte[777]); changed.RemoveRange(200_000, 1500); }
            else for (int i = 150_000; i < 150_100; i++) changed[i] ^= 0xFF;
            File.WriteAllBytes(Path("new.bin"), changed.ToArray());
            Assert.Equal(0, Run("delta", SignOld(), Path("new.bin"), Path("new.delta")));

            var (rebuilt, copies, datas) = Apply(Path("new.delta"));
            Assert.Equal(changed.ToArray(), rebuilt);
            // Staying under 20,000 bytes shows that most of the roughly 300,000 bytes travel as
            // copy commands, not data.
            Assert.True(copies >= 2 && datas >= 1 && new FileInfo(Path("new.delta")).Length < 20_000);
        }

        [Fact]
        public void DeltaOfUnchangedFileIsCopiesOnly()
        {
            Assert.Equal(0, Run("delta", SignOld(), Path("old.bin"), Path("same.delta")));
            var (rebuilt, copies, datas) = Apply(Path("same.delta"));
            Assert.Equal(old, rebuilt);
            // All 147 chunk matches are adjacent, so merging is expected to leave a single copy of
            // 0+300,000.
            Assert.Equal((1, 0), (copies, datas));
        }

        [Fact]
        public void SignatureCutShortOrWithWrongHeaderIsRefused()
        {
            var signature = File.ReadAllBytes(SignOld());
            // The cut file loses its last 5 bytes, ending inside a record; the bad file has its
            // first header byte flipped. ReadSignature must throw CorruptFileFormatException for
            // both.
            File.WriteAllBytes(Path("cut.sig"), signature[..^5]);
            signature[0] ^= 0xFF;
            File.WriteAllBytes(Path("bad.sig"), signature);
            foreach (var file in new[] { "cut.sig", "bad.sig" })
                Assert.Throws<CorruptFileFormatException>(() => new SignatureReader(Path(file), new NullProgressReporter()).ReadSignature());
        }

        [Fact]
        public void ZipWritesTheFolderFilesWithRelativePaths()
        {
            Directory.CreateDirectory(Path("folder/sub/deeper"));
            File.WriteAllText(Path("folder/a.txt"), "a");
            File.WriteAllText(Path("folder/sub/deeper/b.txt"), "b");
            Assert.Equal(0, Run("zip", Path("folder"), Path("out.zip")));
            using var zip = ZipFile.OpenRead(Path("out.zip"));
            // Only the two files appear, with forward-slash paths relative to folder; the folders
            // themselves get no entries.
            Assert.Equal(new[] { "a.txt", "sub/deeper/b.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
            using var reader = new StreamReader(zip.GetEntry("sub/deeper/b.txt")!.Open());
            Assert.Equal("b", reader.ReadToEnd());
        }

        [Fact]
        public void WrongOrMissingArgumentsExitNonZero()
        {
            Assert.Equal(1, Run());
            // No arguments at all, and a delta verb with too few paths, both exit with code 1.
            Assert.Equal(1, Run("delta", "only-one"));
        }

        [Fact]
        public void RollingChecksumRollsToTheFreshChecksumOfTheShiftedWindow()
        {
            IRollingChecksum adler = new UpdaterChecksum();
            uint rolled = adler.Calculate(old, 0, 2048);
            for (int i = 1; i <= 500; i++)
                rolled = adler.Rotate(rolled, old[i - 1], old[i + 2047], 2048);
            Assert.Equal(adler.Calculate(old, 500, 2048), rolled);
        }

        /// <summary>
        /// Records each command as text so that the order and the merged ranges can be compared in
        /// a single assertion.
        /// </summary>
        private sealed class Recorder : IDeltaWriter
        {
            public readonly List<string> Commands = new();
            public void WriteMetadata(Launcher.Core.IHashAlgorithm hashAlgorithm, byte[] data) { }
            public void WriteCopyCommand(DataRange block) => Commands.Add($"copy {block.StartOffset}+{block.Length}");
            public void WriteDataCommand(Stream stream, long offset, long length) => Commands.Add($"data {offset}+{length}");
            public void Finish() => Commands.Add("finish");
        }

        [Fact]
        public void CopyMergingJoinsAdjacentRangesOnly()
        {
            var recorder = new Recorder();
            var writer = new MergingDeltaWriter(recorder);
            writer.WriteCopyCommand(new DataRange(0, 10));
            writer.WriteCopyCommand(new DataRange(10, 1));
            writer.WriteCopyCommand(new DataRange(20, 5));
            writer.WriteDataCommand(Stream.Null, 0, 3);
            writer.WriteCopyCommand(new DataRange(25, 5));
            writer.Finish();
            // 0+10 and 10+1 touch, so they merge into 0+11; 20+5 leaves a gap and stays apart. The
            // data command makes the pending copy come out first, and 25+5 is not joined to 20+5
            // because the data command lies between them.
            Assert.Equal(new[] { "copy 0+11", "copy 20+5", "data 0+3", "copy 25+5", "finish" }, recorder.Commands);
        }
    }
}
