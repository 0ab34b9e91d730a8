using ICSharpCode.SharpZipLib.Zip;

namespace DalmeZo
{
    public sealed class EvlefenAppZip : IEvlefenAppZipClass
    {
    }
}
