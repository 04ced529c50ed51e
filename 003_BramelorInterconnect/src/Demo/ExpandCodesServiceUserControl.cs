using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Application.Tests;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Bramelor.Interconnect.Rates;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// The Expand Codes service: each code expression in the code column(s) of the rates becomes
	/// one row per code (ExcelRatesService.CodeParserPreProcess).
	/// </summary>
	public class ExpandCodesServiceUserControl : UserControl, IPreprocessingServiceControl
	{
		Workbook _workbook;
		PreProcessingServicesUserControl _host;
		ComboEdit _ratesRange = new ComboEdit();
		ComboEdit _codeRange = new ComboEdit();
		CCheckBox _onlyParser = new CCheckBox();
		CCheckBox _addLinks = new CCheckBox();

		public ExpandCodesServiceUserControl()
		{
			int y = 10;
			AddField(this, "Rates", _ratesRange, ref y);
			AddField(this, "Code column(s)", _codeRange, ref y);
			AddField(this, "Parse codes only", _onlyParser, ref y);
			AddField(this, "Add links to source rows", _addLinks, ref y);
		}

		/// <summary>
		/// Puts a caption and its editor on the next line of a service page.
		/// </summary>
		internal static void AddField(Control page, string caption, Control editor, ref int y)
		{
			if (editor is CheckBox)
			{
				editor.Text = caption;
				editor.Location = new Point(10, y);
				editor.Width = 300;
			}
			else
			{
				page.Controls.Add(new CLabel { Text = caption, Location = new Point(10, y + 2), Width = 150 });
				editor.Location = new Point(165, y);
				editor.Width = 280;
				editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				if (editor is ComboEdit)
					editor.Tag = caption;
			}
			page.Controls.Add(editor);
			y += 26;
		}

		public void Initialize(Workbook workbook, PreProcessingServicesUserControl host)
		{
			_workbook = workbook;
			_host = host;
			var refEdit = (host.ParentForm as ExcelServiceForm).DefaultRefeditBehavior;
			_ratesRange.Behavior = refEdit;
			_ratesRange.RequiredField = true;
			_codeRange.Behavior = refEdit;
			_codeRange.RequiredField = true;
		}

		public bool UIEnabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		public IAsyncCommand GetCommand()
		{
			var form = _host.ParentForm as ExcelServiceForm;
			var adapter = form.ServiceProvider.GetService<IExcelAdapter>() as ExcelAdapter;
			object fullRange, codeRange;
			_ratesRange.TryGetValue(out fullRange);
			_codeRange.TryGetValue(out codeRange);
			bool onlyParser = _onlyParser.Checked, addLinks = _addLinks.Checked, runDBManager = form.RunDataManager;
			return new ServiceProcessCommand(adapter, (out List<MessageItem> messageList) =>
				ExcelRatesService.CodeParserPreProcess(adapter, (Range)fullRange, (Range)codeRange, onlyParser, addLinks, runDBManager, out messageList));
		}
	}
}
