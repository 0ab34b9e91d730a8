/*
 * Chooses zip or unzip from the first argument and the argument count; an optional last argument
 * becomes the password, passed as null when absent, and any other input prints the usage line.
 */
using System;

namespace DalmeZo.Example
{
    // Does a calling app's part: hands the command line to EvlefenAppZip and prints its answer.
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // The count check comes first so args[1] to args[3] exist before they are read.
            if (args.Length >= 4 && args[0] == "zip")
            {
                Console.WriteLine(EvlefenAppZip.CryptZip(args[1], args[2], args[3], args.Length > 4 ? args[4] : null));
            }
            else if (args.Length >= 3 && args[0] == "unzip")
            {
                Console.WriteLine(EvlefenAppZip.CryptUnzip(args[1], args[2], args.Length > 3 ? args[3] : null));
            }
            else
            {
                Console.WriteLine("usage: zip <folder> <subfolder> <zipfile> [password] | unzip <zipfile> <folder> [password]");
            }
        }
    }
}
