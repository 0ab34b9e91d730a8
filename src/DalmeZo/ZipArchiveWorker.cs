/*
 * Builds and extracts zip archives with SharpZipLib's FastZip. Before zipping, CryptZip moves
 * every top-level file of the source directory into a new subdirectory, then zips the whole tree,
 * AES-256 encrypting file entries when a password is given. CryptUnzip extracts using the same
 * password. Both catch exceptions and return either "ok" or the exception's message, so callers
 * must compare the returned string.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace DalmeZo
{
    internal sealed class ZipArchiveWorker : IEvlefenAppZipClass
    {

        public static string CryptZip([In]String sourceDirectoryPath, [In] String subDirectoryPath, [In] String zipFilePath, [In] String password)
        {

            try
            {
                bool recurse = true;

                FastZip fast = new FastZip();
                fast.CreateEmptyDirectories = true;
                // Zip64 extensions are chosen per entry as sizes require, rather than always or
                // never.
                fast.UseZip64 = UseZip64.Dynamic;
                if (!string.IsNullOrEmpty(password))
                {
                    fast.Password = password;
                    fast.EntryFactory = new AesEntryFactory();
                }

                // create top directory with subDirectoryPath
                // move sourceDirectoryPath's file to top direcotry's file
                MkSubDir(sourceDirectoryPath, subDirectoryPath);

                // Because the files were moved first, the archive holds the new subdirectory and
                // any existing subdirectories; the null filters exclude nothing.
                fast.CreateZip(zipFilePath, sourceDirectoryPath, recurse, null, null);

                return "ok";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }   
        }
        private static void MkSubDir(string sourceDirectoryPath, string subDirectoryPath)
        {
            // With source "src" and sub "s", src/x.txt moves to src/s/x.txt; only top-level files
            // are listed, so files already in subdirectories stay where they are.
            string baseTarget = Path.DirectorySeparatorChar + subDirectoryPath + Path.DirectorySeparatorChar;

            string PreFixDir = sourceDirectoryPath + baseTarget;
            Directory.CreateDirectory(PreFixDir);

            string[] files = Directory.GetFiles(sourceDirectoryPath);
            foreach (string filePath in files)
            {
                string fileName = Path.GetFileName(filePath);
                File.Move(filePath, PreFixDir + fileName);
            }
        }
        public static string CryptUnzip([In] String zipFilePath, [In] String extractDirectoryPath, [In] String password)
        {
            try
            {
                // An empty filter places no name restriction, so every entry is extracted.
                string fileFilter = "";
                FastZip fast = new FastZip();
                fast.RestoreAttributesOnExtract = true;
                fast.RestoreDateTimeOnExtract = true;
                fast.CreateEmptyDirectories = true;
                if (!string.IsNullOrEmpty(password))
                {
                    fast.Password = password;
                }

                fast.ExtractZip(zipFilePath, extractDirectoryPath, fileFilter);

                return "ok";
            }
            catch (Exception ex)
            {

                return ex.Message;

            }
        }

        // makes each file entry AES-256 encrypted instead of the weak legacy zip encryption
        private sealed class AesEntryFactory : ZipEntryFactory, IEntryFactory
        {
            /// <summary>
            /// Explicit implementation, so FastZip's calls through IEntryFactory get AES file
            /// entries while directory entries keep the defaults.
            /// </summary>
            ZipEntry IEntryFactory.MakeFileEntry(string fileName)
            {
                ZipEntry entry = base.MakeFileEntry(fileName);
                entry.AESKeySize = 256;
                return entry;
            }
        }
    }
}
