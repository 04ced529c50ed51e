/*
 * A drop-down filter editor that builds filter fields from the columns of the table bound to
 * CurrentBindingSouce and writes the filter text of filterItemGroup1 into that BindingSource's
 * Filter. CurrentBindingSouce must be set, and GenerateField called, before any filter is added.
 * Applying or clearing stores the group's ItemData, and Cancel rebuilds the group from that stored
 * state. The control expects a ToolStripDropDown as its parent, which it closes after Apply or
 * Cancel, or when another form becomes active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RawDataManager.FilterForm.FilterControls;
using System.Data;
using Bramelor.UI.ExpandPanel;
using System.Windows.Forms.Design;
using Bramelor.UI.ExpandPanel;
using Bramelor.UI;

namespace RawDataManager.FilterForm
{
    public class Filter : UserControl
    {
        /// <summary>
        /// State of the group as of the last Apply or Clear; it is null until one of those runs,
        /// and Cancel restores the group from it.
        /// </summary>
        private FilterItemData itemData = null;

        private DataGridView _DataGrid;
        private float _DistinctDisplayLevel;
        private List<FilterItemField> _Fields;
        private bool _UseDistinctDisplayLevel;

        private CButton cButton2;
        private CButton cButton1;
        private CButton clearButton;
        private FilterItemGroup filterItemGroup1;
        private FlowLayoutPanel flowLayoutPanel1;
        private SplitContainer splitContainer1;
        private CLinkLabel cancelLinkLabel;
        private System.ComponentModel.IContainer components = null;

        public Filter()
        {
            // Painting happens entirely in OnPaint, so the separate background erase is skipped.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            _DistinctDisplayLevel = .1f;
        }

        private DataGridView DataGrid
        {
            get
            {
                return _DataGrid;
            }
            set
            {
                _DataGrid = value;
            }
        }

        private BindingSource _currentBindingSource;
        public BindingSource CurrentBindingSouce
        {
            get { return _currentBindingSource; }
            set { _currentBindingSource = value; }
        }



        private void FilterForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the field list and starts the group with one string-expression item;
        /// GenerateList needs CurrentBindingSouce to be set.
        /// </summary>
        public void GenerateField()
        {
            Fields = GenerateList();
            filterItemGroup1.Fields = Fields;

            filterItemGroup1.AddFilterItem(new FilterItem(FilterItem.FieldTypes.StringExpression,
                                                          Fields));
        }

        /// <summary>
        /// Sets the last entry's menu choice to And when that entry is a nested group, or a filter
        /// item that has a value or needs none. An item still waiting for a value is left as it is.
        /// </summary>
        private void AddNewFilterItemIfNeeded()
        {
            if (filterItemGroup1.FilterItems.Controls.Count > 0)
            {
                Control control = filterItemGroup1.FilterItems.Controls[filterItemGroup1.FilterItems.Controls.Count - 1];
                if (control is FilterItem)
                {
                    FilterItem fi = ((FilterItem)control);
                    if (fi.ExpressionValue != string.Empty || !fi.IsValueNeeded)
                        fi.SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
                }
                else if (control is FilterItemGroup)
                {
                    ((FilterItemGroup)control).SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
                }

            }
        }

        public void AddColumnEqualFilter(string columnName, string expressionValue)
        {
            AddNewFilterItemIfNeeded();

            // The last control in the group must be a FilterItem; an empty group or a nested group
            // in that position makes this line throw.
            FilterItem item = (FilterItem)filterItemGroup1.FilterItems.Controls[filterItemGroup1.FilterItems.Controls.Count - 1];
            item.AlwaysSetCurrentColumn(columnName);
            item.SelectEqualOperation();
            item.ExpressionValue = expressionValue;
            // Applies the filter at once and closes the drop-down.
            applyButton_Click(null, null);
        }

        public void AddNonBlunkColumnFilter(string columnName)
        {
            AddNewFilterItemIfNeeded();

            FilterItem item = (FilterItem)filterItemGroup1.FilterItems.Controls[filterItemGroup1.FilterItems.Controls.Count - 1];
            item.AlwaysSetCurrentColumn(columnName);
            item.SelectNonBlunkOperation();

            applyButton_Click(null, null);
        }

        public void AddBlunkColumnFilter(string columnName)
        {
            AddNewFilterItemIfNeeded();

            FilterItem item = (FilterItem)filterItemGroup1.FilterItems.Controls[filterItemGroup1.FilterItems.Controls.Count - 1];
            item.AlwaysSetCurrentColumn(columnName);
            item.SelectBlunkOperation();

            applyButton_Click(null, null);
        }

        public void SetCurrentColumn(string columnName)
        {
            filterItemGroup1.SetCurrentColumn(columnName);
        }

        private float DistinctDisplayLevel
        {
            get { return _DistinctDisplayLevel; }
            set
            {
                // Negative values are ignored, so the level stays at 0.1 or its last non-negative
                // value.
                if (value >= 0f)
                {
                    _DistinctDisplayLevel = value;
                }
            }
        }

        private List<FilterItemField> Fields
        {
            get { return _Fields; }
            set { _Fields = value; }
        }

        /// <summary>
        /// Maps the column's type to an expression kind: DateTime gives a date expression; int,
        /// float, double and decimal give a number expression; any other type, such as long or
        /// string, falls back to a string expression. Distinct values are counted only when
        /// UseDistinctDisplayLevel is set, which is false by default.
        /// </summary>
        private FilterItemField GenerateField(string display, DataColumn column, DataTable table)
        {
            List<string> values = new List<string>();
            Type type = column.DataType;

            if (UseDistinctDisplayLevel)
            {
                values = SharedComboEditFunctions.CountDistinct(table, column.ColumnName);
            }

            if (column.DataType.Equals(typeof(DateTime)))
            {
                return new FilterItemField(column.ColumnName,
                                           display,
                                           FilterItem.FieldTypes.DateExpression);
            }
            else if (type.Equals(typeof(int)) | type.Equals(typeof(float)) | type.Equals(typeof(double)) |
                             type.Equals(typeof(decimal)))
            {
                return new FilterItemField(column.ColumnName,
                                                display,
                                                FilterItem.FieldTypes.NumberExpression);
            }
            return new FilterItemField(column.ColumnName,
                                            display,
                                            FilterItem.FieldTypes.StringExpression);
        }

        public List<FilterItemField> GenerateList()
        {
            List<FilterItemField> fields = new List<FilterItemField>();

            // DataSource must be a DataSet, or the cast throws. When no table matches DataMember,
            // the name lookup returns null and the list comes back empty.
            DataSet dataSet = (DataSet)CurrentBindingSouce.DataSource;
            DataTable gridTable = dataSet.Tables[CurrentBindingSouce.DataMember];

            if (gridTable != null)
            {
                foreach (DataColumn column in gridTable.Columns)
                    fields.Add(GenerateField(column.ColumnName, column, gridTable));
            }

            return fields;
        }

        private bool UseDistinctDisplayLevel
        {
            get { return _UseDistinctDisplayLevel; }
            set { _UseDistinctDisplayLevel = value; }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // The readable filter is set before Filter is read, and ItemData is captured after, so
            // Cancel has this applied state to return to.
            filterItemGroup1.SetReadableFilter();

            CurrentBindingSouce.Filter = filterItemGroup1.Filter;
            itemData = filterItemGroup1.ItemData;
            Close();
        }


        public void clearButton_Click(object sender, EventArgs e)
        {
            // An empty filter shows every row; unlike Apply, clearing leaves the drop-down open.
            CurrentBindingSouce.Filter = "";
            filterItemGroup1.ClearFilterItems();
            itemData = filterItemGroup1.ItemData;
        }

        /// <summary>
        /// Parent must be a ToolStripDropDown; any other parent makes this call throw.
        /// </summary>
        private void Close()
        {
            (this.Parent as ToolStripDropDown).Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A new frame image sized to the control is made and disposed on each paint, and only
            // the clipped area is copied. The base OnPaint is not called, so Paint event handlers
            // do not run.
            using (Image background = Bramelor.Properties.Resources.ExpandPanel_Frame.Resize(Size, 8, 8, 8, 8))
            {
                e.Graphics.DrawImage(background, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            CurrentBindingSouce.Filter = "";

            filterItemGroup1.ClearFilterItems();
            itemData = filterItemGroup1.ItemData;
        }


        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the control the same size as the panel it hosts.
            Size = flowLayoutPanel1.Size;
        }

        private Form _oParentForm = null;
        private ActiveFormNativeWindow _oActiveFormNativeWindow = null;
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Initialize();
        }

        private void Initialize()
        {
            // Hooks the form that is active when this control is created; if no form is active,
            // Handle is read from null and throws.
            _oParentForm = Form.ActiveForm;
            _oActiveFormNativeWindow = new ActiveFormNativeWindow(this.Parent as ToolStripDropDown);
            _oActiveFormNativeWindow.AssignHandle(_oParentForm.Handle);

            ToolStripDropDownNativeWindow opInnerNativeWindow = new ToolStripDropDownNativeWindow(this.Parent as ToolStripDropDown);
            opInnerNativeWindow.AssignHandle();

        }

        private void FilterFormBase_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The null check makes a second close event do nothing.
            if (_oActiveFormNativeWindow != null)
            {
                _oActiveFormNativeWindow.ReleaseHandle();
                _oActiveFormNativeWindow = null;
                _oParentForm.Deactivate -= ActiveForm_Deactivate;
            }
        }

        private void ActiveForm_Deactivate(object sender, EventArgs e)
        {
            // Closes the drop-down when focus leaves the form that owned it, including when no
            // form of the application is active.
            if (Form.ActiveForm == null || this._oParentForm != Form.ActiveForm)
            {
                (this.Parent as ToolStripDropDown).Close();
            }
        }

        private void cancelLinkLabel_Click(object sender, EventArgs e)
        {
            // Only when the stored state differs from the current one is the group rebuilt from
            // it. The new group takes the old one's index so the button row stays below it, and it
            // gets back the primary flag and the 10-pixel margin that the designer set.
            if (itemData != null && !itemData.Equals(filterItemGroup1.ItemData))
            {
                Control newgroup = SharedComboEditFunctions.CreateControls(itemData, filterItemGroup1.Fields);

                int index = flowLayoutPanel1.Controls.IndexOf(filterItemGroup1);
                flowLayoutPanel1.Controls.Remove(filterItemGroup1);
                flowLayoutPanel1.Controls.Add(newgroup);
                flowLayoutPanel1.Controls.SetChildIndex(newgroup, index);

                filterItemGroup1 = ((FilterItemGroup)newgroup);
                filterItemGroup1.PrimaryGroup = true;
                filterItemGroup1.Margin = new Padding(10, 10, 10, 10);
            }
            // With no stored state, unapplied items are dropped. The designer puts two controls in
            // the panel, the group and the button row, so this check passes in that layout.
            if (itemData == null && flowLayoutPanel1.Controls.Count > 1)
                filterItemGroup1.ClearFilterItems();

            Close();
        }

        private int _oldWidh = -1;
        private void Filter_SizeChanged(object sender, EventArgs e)
        {
            // A width of -1 means no width has been seen yet. After that, a width change repaints
            // the whole control, because the background image is stretched to the full size.
            if (_oldWidh != -1 && _oldWidh != this.Width)
                this.Invalidate();
            _oldWidh = this.Width;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// flowLayoutPanel1 lays out the group first and the button row second, and Cancel depends
        /// on that order. Apply, Clear and Cancel are wired here, while cButton2 starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.splitContainer1 = new SplitContainer();
            this.filterItemGroup1 = new FilterItemGroup();
            this.cButton2 = new CButton();
            this.cancelLinkLabel = new CLinkLabel();
            this.cButton1 = new CButton();
            this.clearButton = new CButton();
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
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(506, 131);
            this.flowLayoutPanel1.TabIndex = 6;
            this.flowLayoutPanel1.SizeChanged += new EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Bottom;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(10, 75);
            this.splitContainer1.Margin = new Padding(10);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.cButton2);
            this.splitContainer1.Panel2.Controls.Add(this.cancelLinkLabel);
            this.splitContainer1.Panel2.Controls.Add(this.cButton1);
            this.splitContainer1.Panel2.Controls.Add(this.clearButton);
            this.splitContainer1.Size = new Size(486, 42);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 6;
            // 
            // filterItemGroup1
            // 
            this.filterItemGroup1.AutoSize = true;
            this.filterItemGroup1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.filterItemGroup1.Fields = null;
            this.filterItemGroup1.Location = new Point(10, 10);
            this.filterItemGroup1.Margin = new Padding(10);
            this.filterItemGroup1.Name = "filterItemGroup1";
            this.filterItemGroup1.PrimaryGroup = true;
            this.filterItemGroup1.SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
            this.filterItemGroup1.Size = new Size(486, 45);
            this.filterItemGroup1.TabIndex = 5;
            this.filterItemGroup1.Title = "Main Group";
            // 
            // cButton2
            // 
            this.cButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cButton2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = Color.FromArgb(70, 70, 70);
            this.cButton2.Location = new Point(3, 14);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new Size(75, 25);
            this.cButton2.TabIndex = 2;
            this.cButton2.Text = "Clear filter";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Visible = false;
            this.cButton2.Click += new EventHandler(this.ClearButton_Click);
            // 
            // cancelLinkLabel
            // 
            this.cancelLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelLinkLabel.AutoSize = true;
            this.cancelLinkLabel.ImageAlign = ContentAlignment.TopLeft;
            this.cancelLinkLabel.Location = new Point(104, 18);
            this.cancelLinkLabel.Name = "cancelLinkLabel";
            this.cancelLinkLabel.Size = new Size(58, 17);
            this.cancelLinkLabel.TabIndex = 5;
            ((Label)this.cancelLinkLabel).TabStop = true;
            this.cancelLinkLabel.Text = "Cancel";
            this.cancelLinkLabel.Click += new EventHandler(this.cancelLinkLabel_Click);
            // 
            // cButton1
            // 
            this.cButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cButton1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = Color.FromArgb(70, 70, 70);
            this.cButton1.Location = new Point(166, 14);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new Size(75, 25);
            this.cButton1.TabIndex = 1;
            this.cButton1.Text = "Apply filter";
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new EventHandler(this.applyButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.clearButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.clearButton.ForeColor = Color.FromArgb(70, 70, 70);
            this.clearButton.Location = new Point(243, 14);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(75, 25);
            this.clearButton.TabIndex = 4;
            this.clearButton.Text = "Clear filter";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new EventHandler(this.clearButton_Click);
            // 
            // Filter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(237, 237, 237);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "Filter";
            this.Size = new Size(512, 137);
            this.Load += new EventHandler(this.FilterForm_Load);
            this.SizeChanged += new EventHandler(this.Filter_SizeChanged);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
