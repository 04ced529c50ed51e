/*
 * Dialog that edits one RangeDataTable row that belongs to an XlsPriceDocument parameter.
 * Initialize must run before the dialog is shown. It connects the bottom range editor to the row's
 * parameter, loads the current value and builds a label-and-editor pair for each column except
 * [UpdateVba] in the scrolling panel. Each cell holds an object array whose first element is the
 * value. Changes in the bottom editor are written back to [Type] and [Value], with range values
 * stored as a quoted formula.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Interconnect.Rates;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.UI {
	public class ParametersRangeDataTableRowEditForm : Form {
		RangeDataTable.RangeDataRow _row = null;
		XlsPriceDocument _document = null;

		public ParametersRangeDataTableRowEditForm() {
			InitializeComponent();
		}

		public void Initialize(XlsPriceDocument document, RangeDataTable.RangeDataRow row) {
			_document = document;
			_row = row;
			XlsPriceDocumentRefEditBehavior behavior = new XlsPriceDocumentRefEditBehavior();
			behavior.Document = _document;
			// Cells are arrays, so element 0 is the actual value.
			behavior.ParameterName = (string)_row["[Name]"][0];
			// Data binding keeps the external editor's caption in step with the row's [Label].
			behavior.DataBindings.Add("CustomCaptionForExternalEditor", _row, "[Label]");
			valueRangeEditorControl1.RefEditBehavior = behavior;
			valueRangeEditorControl1.ValueBehavior = new DateTimeBehavior();

			// The text "Range" puts the editor in range mode; any other text means value mode.
			valueRangeEditorControl1.EditAsRange = (string)_row["[Type]"][0] == "Range";
			valueRangeEditorControl1.ComboEdit.ValueChanged += new EventHandler(ComboEdit_ValueChanged);
			if (valueRangeEditorControl1.EditAsRange) {
				// A stored range such as ="A1:B2" is shown to the user as A1:B2.
				valueRangeEditorControl1.ComboEdit.Value = UnwrapRangeFormula(_row["[Value]"][0]);
			}
			else {
				// A plain value is loaded only when its runtime type matches the editor behavior's
				// value type; otherwise the editor starts empty.
				if (_row["[Value]"][0] != null && valueRangeEditorControl1.ComboEdit.Behavior.ValueType == _row["[Value]"][0].GetType())
					valueRangeEditorControl1.ComboEdit.Value = _row["[Value]"][0];
			}

			int offsetY = 0;
			int index = 0;
			// offsetY walks every column, while index counts only the columns shown, so skipping
			// [UpdateVba] leaves no gap in the layout.
			while (offsetY < _row.Table.Columns.Count) {
				DataColumn c = _row.Table.Columns[offsetY];
				if (c.ColumnName == "[UpdateVba]") {
					offsetY++;
					continue;
				}
				CLabel label = new CLabel();
				label.Text = c.ColumnName;
				// Rows sit at 10 + index * (label height + 4); with a 20-pixel label, the third
				// shown column lands at y = 58.
				label.Location = new Point(cLabel4.Location.X, 10 + (index * (label.Height + 4)));
				panel1.Controls.Add(label);
				ComboEdit edit = new ComboEdit();
				// These are shown read-only here because [Type] and [Value] are written by the
				// bottom range editor.
				if (c.ColumnName == "[Type]" || c.ColumnName == "[Value]" || c.ColumnName == "[Parent]")
					edit.ReadOnly = true;
				edit.Location = new Point(valueRangeEditorControl1.Location.X, 10 + (index * (label.Height + 4)));
				edit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				edit.Width = valueRangeEditorControl1.Width;
				panel1.Controls.Add(edit);
				// The label stretches up to the editor's left edge so all rows line up.
				label.Width = edit.Location.X - label.Location.X;
				// Binding Text to the column writes typed edits straight into the row.
				edit.DataBindings.Add("Text", _row, c.ColumnName);
				index++;
				offsetY++;
			}
		}

		private static object UnwrapRangeFormula(object value) {
			string s = value as string;
			// The length check rules out the lone string =", where one quote matches both the
			// start and the end test and Substring would get a length of -1. Example: ="A1:B2" has
			// length 8, so Substring(2, 5) returns A1:B2.
			if (s != null && s.Length >= 3 && s.StartsWith("=\"", StringComparison.Ordinal) && s.EndsWith("\"", StringComparison.Ordinal))
				return s.Substring(2, s.Length - 3);
			return value;
		}

		void ComboEdit_ValueChanged(object sender, EventArgs e) {
			if (valueRangeEditorControl1.EditAsRange)
				_row["[Type]"] = new object[] { "Range" };
			else
				_row["[Type]"] = new object[] { "Value" };

			// This reverses UnwrapRangeFormula: A1:B2 is stored as ="A1:B2".
			if (valueRangeEditorControl1.EditAsRange)
				_row["[Value]"] = new object[] { string.Format("=\"{0}\"", valueRangeEditorControl1.ComboEdit.Value) };
			else
				_row["[Value]"] = new object[] { valueRangeEditorControl1.ComboEdit.Value };
		}

		private void cButton2_Click(object sender, EventArgs e) {
			// Close is the only visible button, and it returns OK; the OK button is hidden.
			DialogResult = DialogResult.OK;
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ParametersRangeDataTableRowEditForm));
			this.valueRangeEditorControl1 = new ValueRangeEditorControl();
			this.cButton1 = new CButton();
			this.cButton2 = new CButton();
			this.cLabel4 = new CLabel();
			this.cSeparator1 = new CSeparator();
			this.panel1 = new Panel();
			this.SuspendLayout();
			// 
			// valueRangeEditorControl1
			// 
			this.valueRangeEditorControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.valueRangeEditorControl1.Location = new Point(93, 190);
			this.valueRangeEditorControl1.Name = "valueRangeEditorControl1";
			this.valueRangeEditorControl1.RefEditBehavior = null;
			this.valueRangeEditorControl1.Size = new Size(147, 25);
			this.valueRangeEditorControl1.TabIndex = 0;
			this.valueRangeEditorControl1.ValueBehavior = null;
			// 
			// cButton1
			// 
			this.cButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.cButton1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.cButton1.ForeColor = Color.FromArgb(70, 70, 70);
			this.cButton1.Location = new Point(12, 215);
			this.cButton1.Name = "cButton1";
			this.cButton1.Size = new Size(75, 25);
			this.cButton1.TabIndex = 1;
			this.cButton1.Text = "OK";
			this.cButton1.UseVisualStyleBackColor = true;
			this.cButton1.Visible = false;
			// 
			// cButton2
			// 
			this.cButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cButton2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.cButton2.ForeColor = Color.FromArgb(70, 70, 70);
			this.cButton2.Location = new Point(168, 215);
			this.cButton2.Name = "cButton2";
			this.cButton2.Size = new Size(75, 25);
			this.cButton2.TabIndex = 2;
			this.cButton2.Text = "Close";
			this.cButton2.UseVisualStyleBackColor = true;
			this.cButton2.Click += new EventHandler(this.cButton2_Click);
			// 
			// cLabel4
			// 
			this.cLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.cLabel4.AutoSize = true;
			this.cLabel4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.cLabel4.ForeColor = Color.FromArgb(70, 70, 70);
			this.cLabel4.Location = new Point(12, 190);
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.Size = new Size(73, 15);
			this.cLabel4.TabIndex = 3;
			this.cLabel4.Text = "[Type/Value]";
			// 
			// cSeparator1
			// 
			this.cSeparator1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cSeparator1.Location = new Point(0, 181);
			this.cSeparator1.Name = "cSeparator1";
			this.cSeparator1.Size = new Size(255, 3);
			this.cSeparator1.TabIndex = 5;
			this.cSeparator1.Text = "cSeparator1";
			// 
			// panel1
			// 
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(255, 175);
			this.panel1.TabIndex = 6;
			// 
			// ParametersRangeDataTableRowEditForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(237, 237, 237);
			this.ClientSize = new Size(255, 250);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cSeparator1);
			this.Controls.Add(this.cLabel4);
			this.Controls.Add(this.cButton2);
			this.Controls.Add(this.cButton1);
			this.Controls.Add(this.valueRangeEditorControl1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(197, 126);
			this.Name = "ParametersRangeDataTableRowEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit row (external)";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ValueRangeEditorControl valueRangeEditorControl1;
		private CButton cButton1;
		private CButton cButton2;
		private CLabel cLabel4;
		private CSeparator cSeparator1;
		private Panel panel1;
	}
}
