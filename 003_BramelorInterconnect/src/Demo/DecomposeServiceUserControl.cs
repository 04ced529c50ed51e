using System;
using System.Collections.Generic;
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
	/// The Merge Sheets service: the rates get the codes of their descriptions from a sheet of
	/// descriptions and codes (ExcelRatesService.DecomposePriceCodeFromDescriptions).
	/// </summary>
	public class DecomposeServiceUserControl : UserControl, IPreprocessingServiceControl
	{
		Workbook _workbook;
		PreProcessingServicesUserControl _host;
		ComboEdit _priceRange = new ComboEdit();
		ComboEdit _descrColumn = new ComboEdit();
		ComboEdit _descrAndCodeRange = new ComboEdit();
		ComboEdit _dictionaryDescrColumn = new ComboEdit();
		CCheckBox _checkAZntegrity = new CCheckBox();
		CCheckBox _commentVisible = new CCheckBox();
		CCheckBox _includeNonRatedData = new CCheckBox();

		public DecomposeServiceUserControl()
		{
			int y = 10;
			ExpandCodesServiceUserControl.AddField(this, "Rates", _priceRange, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Description column", _descrColumn, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Descriptions and codes", _descrAndCodeRange, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Their description column", _dictionaryDescrColumn, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Check A-Z integrity", _checkAZntegrity, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Show comments", _commentVisible, ref y);
			ExpandCodesServiceUserControl.AddField(this, "Include non-rated data", _includeNonRatedData, ref y);
		}

		public void Initialize(Workbook workbook, PreProcessingServicesUserControl host)
		{
			_workbook = workbook;
			_host = host;
			var refEdit = (host.ParentForm as ExcelServiceForm).DefaultRefeditBehavior;
			foreach (var range in new[] { _priceRange, _descrAndCodeRange })
			{
				range.Behavior = refEdit;
				range.RequiredField = true;
			}
			foreach (var column in new[] { _descrColumn, _dictionaryDescrColumn })
			{
				column.Behavior = new NumericBehavior { TypeCode = TypeCode.Int32 };
				column.Value = 1;
				column.RequiredField = true;
			}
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
			object priceRange, descrColumn, descrAndCodeRange, dictionaryDescrColumn;
			_priceRange.TryGetValue(out priceRange);
			_descrColumn.TryGetValue(out descrColumn);
			_descrAndCodeRange.TryGetValue(out descrAndCodeRange);
			_dictionaryDescrColumn.TryGetValue(out dictionaryDescrColumn);
			bool checkAZntegrity = _checkAZntegrity.Checked, commentVisible = _commentVisible.Checked,
				includeNonRatedData = _includeNonRatedData.Checked, runDBManager = form.RunDataManager;
			return new ServiceProcessCommand(adapter, (out List<MessageItem> messageList) =>
				ExcelRatesService.DecomposePriceCodeFromDescriptions(adapter, (Range)priceRange, (int)descrColumn, (Range)descrAndCodeRange,
					(int)dictionaryDescrColumn, checkAZntegrity, commentVisible, includeNonRatedData, runDBManager, out messageList));
		}
	}
}
