namespace Bramelor.Excel.ExcelDataReader.Core.Utility
{
    /// <summary>Messages of the compound-file readers.</summary>
    internal static class ErrorMessage
    {
        public const string CFH_INVALID_BYTE_ORDER = "Not a little-endian compound file header.";

        // Found values first, then the expected ones.
        public const string CFH_SIGNATURE_MATCH_FAILED = "The compound file signature {0:X8} {1:X8} does not match {2:X8} {3:X8}.";
    }

    /// <summary>File signatures, as the two Int32 halves read from the first eight bytes.</summary>
    internal static class Signature
    {
        internal static class Header
        {
            // D0 CF 11 E0 A1 B1 1A E1, the compound file signature, read little-endian.
            public const int Int0 = unchecked((int)0xE011CFD0);
            public const int Int1 = unchecked((int)0xE11AB1A1);
        }
    }
}
