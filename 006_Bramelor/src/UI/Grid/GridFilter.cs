/*
 * Popup filter panel for a grid's BindingSource, meant to sit inside a ToolStripDropDown.
 * GenerateField reads the columns of the DataView behind CurrentBindingSouce into typed fields and
 * seeds the filter group. The Add*Filter methods and the Apply button build an expression in
 * filterItemGroup1. ApplyFilter turns that expression into a filter string, raises NeedFilter so
 * handlers can change it, and assigns the result to the BindingSource. After each apply or clear
 * the group's item data is saved, and Cancel rebuilds the group from that snapshot.
 * CurrentBindingSouce must be set before GenerateField or any filtering call.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.UI.Grid
{
	internal sealed class GridFilter : UserControl
	{
		/// <summary>
		/// The property setter ignores negative values, but the constructor writes 0.1 straight to
		/// this field.
		/// </summary>
		private float _DistinctDisplayLevel;
		private List<FilterItemField> _Fields;
		private ExpandPanel.ActiveFormNativeWindow _oActiveFormNativeWindow;
		private Form _oParentForm;
		private bool _UseDistinctDisplayLevel;

		/// <summary>
		/// Snapshot of the group's item data, taken after the last apply or clear. It is null until
		/// one of those runs, and Cancel restores from it.
		/// </summary>
		private FilterItemData itemData;

		public BindingSource CurrentBindingSouce
		{
			get
			{
				return _CurrentBindingSouce;
			}
			set
			{
				_CurrentBindingSouce = value;
			}
		}

		private float DistinctDisplayLevel
		{
			get
			{
				return _DistinctDisplayLevel;
			}
			set
			{
				if (value >= 0)
				{
					_DistinctDisplayLevel = value;
				}
			}
		}

		private List<FilterItemField> Fields
		{
			get
			{
				return _Fields;
			}
			set
			{
				_Fields = value;
			}
		}

		private bool UseDistinctDisplayLevel
		{
			get
			{
				return _UseDistinctDisplayLevel;
			}
			set
			{
				_UseDistinctDisplayLevel = value;
			}
		}

		public event EventHandler<NeedFilterEventArgs> NeedFilter;
		public void GenerateField()
		{
			// Fields goes to the group before the first item is built from it. If the source holds
			// no DataView, it is null.
			Fields = GenerateList();
			filterItemGroup1.Fields = Fields;
			filterItemGroup1.AddFilterItem(new FilterItem(FilterItem.FieldTypes.StringExpression, Fields));
		}

		public void AddColumnEqualFilter(string columnName, string expressionValue)
		{
			AddNewFilterItemIfNeeded();
			// The item edited is whatever control is last in the group after
			// AddNewFilterItemIfNeeded. The cast expects that control to be a FilterItem.
			var filterItem = (FilterItem) this.filterItemGroup1.FilterItems.Controls[this.filterItemGroup1.FilterItems.Controls.Count-1];
			filterItem.AlwaysSetCurrentColumn(columnName);
			filterItem.SelectEqualOperation();
			filterItem.ExpressionValue = expressionValue;
			ApplyFilter();
		}

		public void AddNonBlunkColumnFilter(string columnName)
		{
			AddNewFilterItemIfNeeded();
			var filterItem = (FilterItem)this.filterItemGroup1.FilterItems.Controls[this.filterItemGroup1.FilterItems.Controls.Count - 1];
			filterItem.AlwaysSetCurrentColumn(columnName);
			filterItem.SelectNonBlunkOperation();
			ApplyFilter();
		}

		public void AddBlunkColumnFilter(string columnName)
		{
			AddNewFilterItemIfNeeded();
			var filterItem = (FilterItem)this.filterItemGroup1.FilterItems.Controls[this.filterItemGroup1.FilterItems.Controls.Count - 1];
			filterItem.AlwaysSetCurrentColumn(columnName);
			filterItem.SelectBlunkOperation();
			ApplyFilter();
		}

		public void SetCurrentColumn(string columnName)
		{
			filterItemGroup1.SetCurrentColumn(columnName);
		}

		public List<FilterItemField> GenerateList()
		{
			// Accepts the binding source's resolved list when it is a DataView, otherwise either a
			// DataView directly or a list source whose list is a DataView; any
			// other data source yields null, so no fields are built.
			DataView DataView = CurrentBindingSouce.List as DataView ?? (CurrentBindingSouce.DataSource is DataView ? CurrentBindingSouce.DataSource as DataView : CurrentBindingSouce.DataSource is IListSource ? ((IListSource) CurrentBindingSouce.DataSource).GetList() as DataView : null);
			if (DataView == null )
				return null;
			List<FilterItemField> oFields = new List<FilterItemField>();
			DataTable oTable = DataView.Table;
			if (oTable != null)
			{
				foreach (DataColumn oItem in oTable.Columns)
					oFields.Add(GenerateField(oItem.ColumnName, oItem, oTable));
			}
			return oFields;
		}
		private void ApplyFilter()
		{
			// Order matters: the readable text is refreshed first, then the group's filter string
			// goes through NeedFilter. Only after that is the snapshot taken, so Cancel returns to
			// this applied state.
			filterItemGroup1.SetReadableFilter();
			SetFilter(filterItemGroup1.Filter);
			itemData = filterItemGroup1.ItemData;
		}
		private void OnNeedFilter(NeedFilterEventArgs e)
		{
			if (NeedFilter != null)
				NeedFilter(this, e);
		}
		public void RemoveFilters()
		{
			// Even the empty filter passes through NeedFilter, so handlers can still supply their
			// own filter when clearing.
			SetFilter(string.Empty);
			filterItemGroup1.ClearFilterItems();
			itemData = filterItemGroup1.ItemData;
		}
		private void SetFilter(string filter)
		{
			var oNeedFilterEventArgs = new NeedFilterEventArgs(filter);
			OnNeedFilter(oNeedFilterEventArgs);
			// The BindingSource gets whatever Filter the event args hold after all handlers ran,
			// not necessarily the string passed in.
			CurrentBindingSouce.Filter = oNeedFilterEventArgs.Filter;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Each paint builds a new image sized to the whole control, copies only the clip
			// rectangle from it, and disposes it. Filter_SizeChanged invalidates on width changes
			// so the frame keeps matching the size.
			using (Image mypic = ((Image)Properties.Resources.ExpandPanel_Frame).Resize(this.Size,8, 8, 8, 8))
				e.Graphics.DrawImage(mypic, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Runs once the control is created, and takes whatever form is active at that moment
			// as the owner form.
			Initialize();
		}

		private void AddNewFilterItemIfNeeded()
		{
			// With an empty group nothing happens. Otherwise the last item switches to AND only if
			// it already has a value or needs none. A last item still waiting for a value is left
			// unchanged, and the Add* methods then edit that same item.
			if (filterItemGroup1.FilterItems.Controls.Count > 0)
			{
				var ctrl = filterItemGroup1.FilterItems.Controls[filterItemGroup1.FilterItems.Controls.Count-1];
				if (ctrl is FilterItem)
				{
					var oItem = (FilterItem)ctrl;
					if (oItem.ExpressionValue != string.Empty || !oItem.IsValueNeeded)
						oItem.SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
				}
				else if (ctrl is FilterItemGroup)
				{
					var oGroup = (FilterItemGroup)ctrl;
					oGroup.SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
				}
			}
		}
		private FilterItemField GenerateField(string display, DataColumn column, DataTable table)
		{
			List<string> oDistinctedValue = new List<string>();
			Type oColumnType = column.DataType;
			if (UseDistinctDisplayLevel)
			{
				oDistinctedValue = SharedComboEditFunctions.CountDistinct(table, column.ColumnName);
			}
			// DateTime maps to a date expression; int, float, double and decimal map to numbers.
			// Every other type, such as long or bool, falls through to a string expression.
			if (column.DataType.Equals(typeof(DateTime)))
			{
				return new FilterItemField(column.ColumnName, display, FilterItem.FieldTypes.DateExpression);
			}
			else if (oColumnType.Equals(typeof(int)) | oColumnType.Equals(typeof(float)) | oColumnType.Equals(typeof(double)) | oColumnType.Equals(typeof(decimal)))
			{
				return new FilterItemField(column.ColumnName, display, FilterItem.FieldTypes.NumberExpression);
			}
			return new FilterItemField(column.ColumnName, display, FilterItem.FieldTypes.StringExpression);
		}

		private void Initialize()
		{
			//insider tool strip control
			_oParentForm = Form.ActiveForm;
			_oActiveFormNativeWindow = new ExpandPanel.ActiveFormNativeWindow(Parent as ToolStripDropDown);
			_oActiveFormNativeWindow.AssignHandle(_oParentForm.Handle);
			var pr = new ExpandPanel.ToolStripDropDownNativeWindow(Parent as ToolStripDropDown);
			pr.AssignHandle();
		}
		public GridFilter()
		{
			//dobule buffering
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			//This call is required by the designer.
			InitializeComponent();
			_DistinctDisplayLevel = 0.1f;
		}

		private void applyButton_Click(object sender, EventArgs e)
		{
			ApplyFilter();
			Close();
		}

		private void Close()
		{
			if (Parent is ToolStripDropDown)
				((ToolStripDropDown) Parent).Close();
		}

		private void ClearButton_Click(object sender, EventArgs e)
		{
			RemoveFilters();
		}

		private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
		{
			// The control takes the auto-sized panel's size.
			Size = flowLayoutPanel1.Size;
		}

		private void FilterFormBase_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (_oActiveFormNativeWindow != null)
			{
				_oActiveFormNativeWindow.ReleaseHandle();
				_oActiveFormNativeWindow = null;
				_oParentForm.Deactivate -= ActiveForm_Deactivate;
			}
		}
		private void ActiveForm_Deactivate(object sender, EventArgs e)
		{
			// Closes the popup when no form is active, or when a form other than the saved owner
			// became active.
			if (Form.ActiveForm == null || !ReferenceEquals(_oParentForm, Form.ActiveForm))
				((ToolStripDropDown)Parent).Close();
		}
		private void cancelLinkLabel_Click(object sender, EventArgs e)
		{
			// Rebuilds only when the group differs from the last snapshot. The new group goes back
			// in at the old index so it stays above the button row. It also gets the PrimaryGroup
			// flag and 10-pixel margin the designer gives the original.
			if (itemData != null && !itemData.Equals(filterItemGroup1.ItemData))
			{
				Control oItemGroup = SharedComboEditFunctions.CreateControls(itemData, filterItemGroup1.Fields);
				int index = flowLayoutPanel1.Controls.IndexOf(filterItemGroup1);
				flowLayoutPanel1.Controls.Remove(filterItemGroup1);
				flowLayoutPanel1.Controls.Add(oItemGroup);
				flowLayoutPanel1.Controls.SetChildIndex(oItemGroup, index);

				filterItemGroup1 = (FilterItemGroup)oItemGroup;
				filterItemGroup1.PrimaryGroup = true;
				filterItemGroup1.Margin = new Padding(10, 10, 10, 10);
			}
			// With no snapshot, the group is just emptied. Count > 1 holds while the panel
			// contains both the group and the button row.
			if (itemData == null && flowLayoutPanel1.Controls.Count > 1)
				filterItemGroup1.ClearFilterItems();
			Close();
		}

	    private int _oldWidh = -1;
		/// <summary>
		/// The first size change only records the width, with no repaint.
		/// </summary>
		private void Filter_SizeChanged(object sender, EventArgs e)
		{
			// for resizing purpose
			if (_oldWidh != -1 && _oldWidh != Width)
				Invalidate();
			_oldWidh = Width;
		}
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private FilterItemGroup filterItemGroup1;
		private FlowLayoutPanel flowLayoutPanel1;
		private SplitContainer splitContainer1;
		private CButton cButton2;
		private CLinkLabel cancelLinkLabel;
		private CButton cButton1;
		private CButton clearButton;
		/// <summary>
		/// filterItemGroup1 is added to the top-down panel before splitContainer1, so it sits above
		/// the buttons, and cancelLinkLabel_Click keeps that order. Both clearButton and the hidden
		/// cButton2 are wired to ClearButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.cButton2 = new CButton();
			this.cancelLinkLabel = new CLinkLabel();
			this.cButton1 = new CButton();
			this.clearButton = new CButton();
			this.filterItemGroup1 = new global::RawDataManager.FilterForm.FilterControls.FilterItemGroup();
			this.flowLayoutPanel1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.filterItemGroup1);
			this.flowLayoutPanel1.Controls.Add(this.splitContainer1);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(506, 131);
			this.flowLayoutPanel1.TabIndex = 6;
			this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.flowLayoutPanel1_SizeChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(10, 75);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(10);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.cButton2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.cancelLinkLabel);
			this.splitContainer1.Panel2.Controls.Add(this.cButton1);
			this.splitContainer1.Panel2.Controls.Add(this.clearButton);
			this.splitContainer1.Size = new System.Drawing.Size(486, 42);
			this.splitContainer1.SplitterDistance = 161;
			this.splitContainer1.TabIndex = 6;
			// 
			// cButton2
			// 
			this.cButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cButton2.Location = new System.Drawing.Point(3, 14);
			this.cButton2.Name = "cButton2";
			this.cButton2.Size = new System.Drawing.Size(75, 25);
			this.cButton2.TabIndex = 2;
			this.cButton2.Text = "Clear filter";
			this.cButton2.UseVisualStyleBackColor = true;
			this.cButton2.Visible = false;
			this.cButton2.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// cancelLinkLabel
			// 
			this.cancelLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelLinkLabel.AutoSize = true;
			this.cancelLinkLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cancelLinkLabel.Location = new System.Drawing.Point(104, 18);
			this.cancelLinkLabel.Name = "cancelLinkLabel";
			this.cancelLinkLabel.Size = new System.Drawing.Size(58, 17);
			this.cancelLinkLabel.TabIndex = 5;
			this.cancelLinkLabel.TabStop = true;
			this.cancelLinkLabel.Text = "Cancel";
			this.cancelLinkLabel.Click += new System.EventHandler(this.cancelLinkLabel_Click);
			// 
			// cButton1
			// 
			this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cButton1.Location = new System.Drawing.Point(166, 14);
			this.cButton1.Name = "cButton1";
			this.cButton1.Size = new System.Drawing.Size(75, 25);
			this.cButton1.TabIndex = 1;
			this.cButton1.Text = "Apply filter";
			this.cButton1.UseVisualStyleBackColor = true;
			this.cButton1.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// clearButton
			// 
			this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.clearButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.clearButton.Location = new System.Drawing.Point(243, 14);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(75, 25);
			this.clearButton.TabIndex = 4;
			this.clearButton.Text = "Clear filter";
			this.clearButton.UseVisualStyleBackColor = true;
			this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// filterItemGroup1
			// 
			this.filterItemGroup1.AutoSize = true;
			this.filterItemGroup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.filterItemGroup1.Fields = null;
			this.filterItemGroup1.Location = new System.Drawing.Point(10, 10);
			this.filterItemGroup1.Margin = new System.Windows.Forms.Padding(10);
			this.filterItemGroup1.Name = "filterItemGroup1";
			this.filterItemGroup1.PrimaryGroup = true;
			this.filterItemGroup1.SelectedMenuItem = global::RawDataManager.FilterForm.FilterControls.FilterItemMenuButton.Items.AndItem;
			this.filterItemGroup1.Size = new System.Drawing.Size(486, 45);
			this.filterItemGroup1.TabIndex = 5;
			this.filterItemGroup1.Title = "Main Group";
			// 
			// GridFilter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(237, 237, 237);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "Filter";
			this.Size = new System.Drawing.Size(512, 137);
			this.SizeChanged += new System.EventHandler(this.Filter_SizeChanged);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private BindingSource _CurrentBindingSouce;
	}
}
