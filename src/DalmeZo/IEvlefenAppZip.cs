/*
 * Declares an empty marker interface shared by both zip classes. Also declares a Windows Runtime
 * static interface, restricted to EvlefenAppZip by ExclusiveTo, whose two methods match that
 * class's public static signatures.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Runtime.InteropServices;

namespace DalmeZo
{
    internal interface IEvlefenAppZipClass
    {
    }

    [Windows.Foundation.Metadata.ExclusiveTo(typeof(EvlefenAppZip))]
    [Windows.Foundation.Metadata.Guid(2940192117, 26955, 23884, 104, 201, 107, 188, 52, 217, 12, 112)]
    internal interface IEvlefenAppZipStatic
    {
        String CryptZip([In] String sourceDirectoryPath, [In] String subDirectoryPath, [In] String zipFilePath, [In] String password);

        String CryptUnzip([In] String zipFilePath, [In] String extractDirectoryPath, [In] String password);
    }
}
