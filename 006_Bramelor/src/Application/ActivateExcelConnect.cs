/*
 * Excel connect activation command: gives the task base the Excel connect tree type and its
 * caption.
 */
namespace Bramelor.Application
{
    public class ActivateExcelConnect : ActivateTaskBase
    {
        public ActivateExcelConnect(ITypedServiceProvider receiver) :
            base(receiver)
        {
            _treeType = typeof(ExcelConnectTree);
            Caption = "Excel Connect";
        }
    }
}
