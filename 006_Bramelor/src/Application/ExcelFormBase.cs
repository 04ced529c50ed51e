using System.Windows.Forms;
using Bramelor.Excel.Interop;

namespace Bramelor.Application
{
    /// <summary>
    /// A dialog that works on one Excel workbook, shown over the window that opened it.
    /// </summary>
    public class ExcelFormBase : Form
    {
        public ExcelFormBase()
        {
        }

        public ExcelFormBase(Workbook workbook, Form owner)
        {
            Workbook = workbook;
            Owner = owner;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public Workbook Workbook { get; private set; }
    }
}
