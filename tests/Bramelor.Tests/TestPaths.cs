using System.IO;

namespace Bramelor.Tests
{
    internal static class TestPaths
    {
        // The repository's bin/ folder, where every part is built.
        public static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestPaths).Assembly.Location), "..", "..", "..", "bin"));
    }
}
