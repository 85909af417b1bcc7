/*
 * Runs the same checks over five zip helper pairs passed as delegates: a password-protected round
 * trip that honours a file filter, and extraction of entries whose names climb out of the target
 * folder. Compress takes (zip path, password, source folder, level, filter) and Extract takes (zip
 * path, password, target folder). Each test instance works in its own temporary folder, which
 * Dispose deletes.
 */
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using Compress = System.Action<string, string, string, int, System.Func<string, bool>>;
using Extract = System.Action<string, string, string>;

namespace Program.Tests
{
    public class ZipTests : IDisposable
    {
        private readonly string root = Directory.CreateTempSubdirectory("zip").FullName;

        public void Dispose() => Directory.Delete(root, true);

        /// <summary>
        /// Maps each file's relative path to the hex of its bytes, so comparing two trees checks
        /// names and exact content together.
        /// </summary>
        private static Dictionary<string, string> Tree(string folder) =>
            Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .ToDictionary(f => Path.GetRelativePath(folder, f), f => Convert.ToHexString(File.ReadAllBytes(f)));

        /// <summary>
        /// Pairs each compressor with the extractor from the same class.
        /// </summary>
        public static TheoryData<Compress, Extract> RoundTrips => new()
        {
            { ZipUtility.CompressFolder, ZipUtility.ExtractZip },
            { ZipHelper.CompressDirectory, ZipHelper.ExtractArchive },
            { ZipHelper.CreateZip, ZipHelper.ExtractZipA },
            { ZipArchiveHelper.CompressDirectory, ZipArchiveHelper.ExtractZip },
            { ZipArchiver.CompressFolder7, ZipArchiver.ExtractZip },
        };

        [Theory]
        [MemberData(nameof(RoundTrips))]
        public void CompressedFolderExtractsToTheSameFilesKeepingFilterAndPassword(Compress compress, Extract extract)
        {
            string source = Path.Combine(root, "source"), zip = Path.Combine(root, "a.zip"), target = Path.Combine(root, "target");
            Directory.CreateDirectory(Path.Combine(source, "sub", "deeper"));
            File.WriteAllText(Path.Combine(source, "top.txt"), "top");
            // 10,000 bytes of i*7 (wrapping at 256) give non-trivial content; empty.txt covers
            // zero-length files; skipped.log is for the filter to drop.
            File.WriteAllBytes(Path.Combine(source, "sub", "data.bin"), Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray());
            File.WriteAllBytes(Path.Combine(source, "sub", "deeper", "empty.txt"), new byte[0]);
            File.WriteAllText(Path.Combine(source, "sub", "deeper", "skipped.log"), "not zipped");

            // The source is given with a trailing separator, level 6, and a filter that keeps
            // everything except .log files.
            compress(zip, "secret", source + Path.DirectorySeparatorChar, 6, file => !file.EndsWith(".log"));
            // Extracting without the password must throw.
            Assert.ThrowsAny<Exception>(() => extract(zip, null, Path.Combine(root, "no-password")));
            extract(zip, "secret", target);

            var expected = Tree(source);
            expected.Remove(Path.Combine("sub", "deeper", "skipped.log"));
            Assert.Equal(expected, Tree(target));
            // Opening the zip with FileShare.None succeeds only if neither helper left a handle
            // open on it.
            File.Open(zip, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        /// <summary>
        /// The flag says whether the extractor throws on an escaping entry (true) or skips it
        /// without an error (false).
        /// </summary>
        public static TheoryData<Extract, bool> Extractors => new()
        {
            { ZipUtility.ExtractZip, true },
            { ZipHelper.ExtractArchive, false },
            { ZipHelper.ExtractZipA, false },
            { ZipArchiveHelper.ExtractZip, true },
            { ZipArchiver.ExtractZip, false },
        };

        [Theory]
        [MemberData(nameof(Extractors))]
        public void EntryOutsideTheOutputFolderIsRefusedOrSkippedAndNothingIsWrittenOutside(Extract extract, bool refuses)
        {
            string zip = Path.Combine(root, "slip.zip"), target = Path.Combine(root, "out");
            // Entries "../out-sibling/y" and "../x" resolve outside target; each entry holds one
            // byte.
            using (var zipStream = new ZipOutputStream(File.Create(zip)))
            {
                foreach (string name in new[] { "ok.txt", "../out-sibling/y", "../x" })
                {
                    zipStream.PutNextEntry(new ZipEntry(name));
                    zipStream.Write(new byte[] { 65 }, 0, 1);
                }
            }

            Assert.Equal(refuses, Record.Exception(() => extract(zip, null, target)) != null);
            // With either behaviour, ok.txt is the only file written anywhere under the temporary
            // root besides the zip itself.
            Assert.Equal(new[] { "ok.txt" }, Tree(root).Keys.Select(Path.GetFileName).Where(name => name != "slip.zip"));
        }
    }
}
