/*
 * Feature install modes numbered 0 to 2, where zero is the None member.
 */
namespace Bramelor.Excel.Interop
{
    public enum MsoFeatureInstall
    {
        msoFeatureInstallNone = 0,
        msoFeatureInstallOnDemand = 1,
        msoFeatureInstallOnDemandWithUI = 2,
    }
}
