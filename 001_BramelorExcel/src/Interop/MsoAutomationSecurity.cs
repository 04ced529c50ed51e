/*
 * Three automation security levels, with explicit values starting at 1.
 */
namespace Bramelor.Excel.Interop
{
    public enum MsoAutomationSecurity
    {
        msoAutomationSecurityLow = 1,
        msoAutomationSecurityByUI = 2,
        msoAutomationSecurityForceDisable = 3,
    }
}
