/*
 * Reads a whole embedded manifest resource of an assembly into a byte array sized from the
 * stream's length.
 */
namespace Bramelor.Excel
{
    using System;
    using System.IO;
    using System.Reflection;

    public static class ExtentionMetods
    {
        public static Byte[] GetResource(this Assembly assembly, String resName)
        {
            Stream stream = assembly.GetManifestResourceStream(resName);
            BinaryReader br = new BinaryReader(stream);
            return br.ReadBytes((Int32)br.BaseStream.Length);
        }
    }
}
