using System;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Interconnect.Rates;
using Bramelor.UI;

namespace Bramelor.Interconnect.UI
{
	/// <summary>
	/// Developer tool: opens a price list as an XlsPriceDocument, steps it through its states
	/// (marking, verification, pre-build, parse) and edits its marking parameters.
	/// </summary>
	public class PrepareXlsPriceDocumentWindow : ApplicationWindow
	{
		private readonly ListBox _parameters = new ListBox();
		private readonly CLabel _state = new CLabel();
		private readonly OpenFileDialog _openFileDialog = new OpenFileDialog();
		private XlsPriceDocument _document;

		public PrepareXlsPriceDocumentWindow()
		{
			_openFileDialog.Filter = "Excel books (*.xls)|*.xls|All files (*.*)|*.*";
			_parameters.Dock = DockStyle.Fill;
			_parameters.Format += (sender, e) =>
			{
				var row = e.ListItem as RangeDataTable.RangeDataRow;
				if (row != null)
					e.Value = string.Format("{0} ({1}): {2}", row["[Name]"][0], row["[Type]"][0], row["[Value]"][0]);
			};
			_parameters.DoubleClick += (sender, e) => EditParameter();
			_state.Dock = DockStyle.Top;
			BasePanel.Controls.Add(_parameters);
			BasePanel.Controls.Add(_state);
		}

		protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			infrastructure.CommandBarVisible = true;
			AddButton("Open file", "Open a price list (*.xls) in a new Excel.", OpenDocument, false);
			AddButton("Next step", "Go on to the next state of the document.", () => _document.ToNextState(), true);
			AddButton("Reset", "Start the document over from the opened state.", () => _document.ResetStates(), true);
		}

		private void AddButton(string text, string balloonText, Action action, bool needsDocument)
		{
			var button = new CToolStripButton();
			button.Target.Text = text;
			button.Target.BalloonText = balloonText;
			button.Target.Click += (sender, e) =>
			{
				if (needsDocument && _document == null)
					return;
				action();
				ShowDocument();
			};
			ToolStripItems.Add(button);
		}

		private void OpenDocument()
		{
			if (_openFileDialog.ShowDialog() != DialogResult.OK)
				return;
			if (_document != null)
				_document.Dispose();
			_document = null;
			_document = new XlsPriceDocument(_openFileDialog.FileName);
			_document.ServiceProvider = Infrastructure.Tree.ServiceProvider;
		}

		private void ShowDocument()
		{
			_state.Text = _document == null ? string.Empty : _document.CurrentState.ToString();
			_parameters.Items.Clear();
			if (_document != null)
				_parameters.Items.AddRange(_document.ParamsRangeDataTable.Rows.Cast<object>().ToArray());
		}

		private void EditParameter()
		{
			var row = _parameters.SelectedItem as RangeDataTable.RangeDataRow;
			if (row == null)
				return;
			using (var form = new ParametersRangeDataTableRowEditForm())
			{
				form.Initialize(_document, row);
				form.ShowDialog(this);
			}
			ShowDocument();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _document != null)
			{
				_document.Dispose();
				_document = null;
			}
			base.Dispose(disposing);
		}
	}
}
