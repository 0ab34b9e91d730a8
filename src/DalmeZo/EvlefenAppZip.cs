/*
 * Public static entry points for zipping and unzipping with an optional password. Each call passes
 * its arguments unchanged to ZipArchiveWorker and returns its string result: "ok" on success,
 * otherwise an exception message.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Runtime.InteropServices;

namespace DalmeZo
{
    public sealed class EvlefenAppZip : IEvlefenAppZipClass
    {
        public static String CryptZip([In] String sourceDirectoryPath, [In] String subDirectoryPath, [In] String zipFilePath, [In] String password)
        {
            return ZipArchiveWorker.CryptZip(sourceDirectoryPath, subDirectoryPath, zipFilePath, password);
        }

        public static String CryptUnzip([In] String zipFilePath, [In] String extractDirectoryPath, [In] String password)
        {
            return ZipArchiveWorker.CryptUnzip(zipFilePath, extractDirectoryPath, password);
        }
    }
}
