namespace Bramelor.Common
{
    public enum OracleErrorNumbers
    {
        /// <summary>
        /// The value equals the Oracle error number, so it compares directly with a reported error
        /// code.
        /// </summary>
        ORA_00054 = 54 //resource busy and acquire with nowait specified or timeout expired
    }
}
