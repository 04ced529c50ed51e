using System.Drawing;
using System.Windows.Forms;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Application
{
    /// <summary>
    /// The sample form Excel Connect opens on a workbook: a range field that takes the address of
    /// the cells selected in the workbook.
    /// </summary>
    public class SampleExcelForm : ExcelFormBase
    {
        private readonly ComboEdit _range = new ComboEdit();
        private readonly RefEditBehavior _refEdit = new RefEditBehavior();

        public SampleExcelForm(Workbook workbook, Form owner)
            : base(workbook, owner)
        {
            Text = workbook.Name;
            ClientSize = new Size(360, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            _refEdit.Workbook = workbook;
            _refEdit.ExcelApplication = workbook.Application;
            Controls.Add(new CLabel { Text = "Range", Location = new Point(12, 14), Width = 60 });
            _range.Location = new Point(76, 12);
            _range.Width = 272;
            _range.Tag = workbook.Name;
            _range.Behavior = _refEdit;
            Controls.Add(_range);
            var close = new CButton { Text = "Close", Location = new Point(258, 42), Size = new Size(90, 25), DialogResult = DialogResult.OK };
            Controls.Add(close);
            AcceptButton = close;
        }

        /// <summary>
        /// The address picked, as 'Sheet'!$A$1.
        /// </summary>
        public string RangeAddress
        {
            get { return _range.Value as string; }
        }
    }
}
