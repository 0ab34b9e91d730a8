/*
 * Each test runs in its own temporary directory, removed in Dispose. ZipSource archives a tree
 * holding one top-level file and one nested file, using subfolder "top" and password "pw". The
 * tests then read that archive through SharpZipLib, extract it with CryptUnzip, or feed bad input
 * to check the returned message.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DalmeZo.Tests
{
    public sealed class EvlefenAppZipTests : IDisposable
    {
        private readonly string root = Directory.CreateTempSubdirectory("dalmezo").FullName;

        public void Dispose()
        {
            // The recursive delete also clears the archive and any extracted files.
            Directory.Delete(root, true);
        }

        private string ZipSource()
        {
            string source = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(source, "inner"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "top file");
            File.WriteAllText(Path.Combine(source, "inner", "b.txt"), "nested file");
            string zip = Path.Combine(root, "out.zip");
            Assert.Equal("ok", EvlefenAppZip.CryptZip(source, "top", zip, "pw"));
            return zip;
        }

        [Fact]
        public void CryptZipMovesTopFilesIntoSubfolderAndEncrypts()
        {
            using (ZipFile archive = new ZipFile(ZipSource()))
            {
                // Directory entries are dropped so that only file paths are compared.
                ZipEntry[] files = archive.Cast<ZipEntry>().Where(entry => entry.IsFile).ToArray();
                // Sorting removes any dependence on entry order; only a.txt moves under top/,
                // while inner/b.txt keeps its path.
                Assert.Equal(new[] { "inner/b.txt", "top/a.txt" }, files.Select(entry => entry.Name).OrderBy(name => name));
                Assert.All(files, entry => Assert.True(entry.IsCrypted && entry.AESKeySize == 256));
            }
        }

        [Fact]
        public void CryptUnzipGivesBackWhatCryptZipArchived()
        {
            string target = Path.Combine(root, "back");

            Assert.Equal("ok", EvlefenAppZip.CryptUnzip(ZipSource(), target, "pw"));
            Assert.Equal("top file", File.ReadAllText(Path.Combine(target, "top", "a.txt")));
            Assert.Equal("nested file", File.ReadAllText(Path.Combine(target, "inner", "b.txt")));
        }

        [Fact]
        public void CryptUnzipAnswersTheErrorsMessage()
        {
            // Only the "ok" answer is ruled out; the wrong-password message itself is not checked.
            Assert.NotEqual("ok", EvlefenAppZip.CryptUnzip(ZipSource(), Path.Combine(root, "back"), "wrong"));
            // The message for an archive that does not exist must name that file.
            Assert.Contains("missing.zip", EvlefenAppZip.CryptUnzip(Path.Combine(root, "missing.zip"), root, "pw"));
        }
    }
}
