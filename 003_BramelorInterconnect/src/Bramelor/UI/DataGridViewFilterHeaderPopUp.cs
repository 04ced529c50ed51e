/*
 * Builds a drop-down list of filter choices for one grid column and passes the picked choice back
 * to the grid. InitializeValueList reads the column's property from every row of a binding list.
 * It counts blank and non-blank values and how often each distinct value occurs, then fills two
 * parallel lists: the display rows and the values they stand for. The ListView runs in virtual
 * mode, so it pulls rows from that list on demand. A click closes the hosting drop-down and calls
 * the parent FilteredDataGridView, either to open its filter dialog or to add a filter for the
 * chosen row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Must be hosted through a PopUpManager whose ParentControl is a FilteredDataGridView, because
    /// the click handler closes that manager's drop-down and casts its parent to that type.
    /// </summary>
    public class DataGridViewFilterHeaderPopUp : UserControl
    {
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// _listItems and _valList are kept in step: entry i of _valList is the filter value for
        /// row i of _listItems, and the special rows hold null there. Both lists only grow, so a
        /// second InitializeValueList call appends a second set of rows.
        /// </summary>
        List<ListViewItem> _listItems = new List<ListViewItem>();
        List<object> _valList = new List<object>();

        PopUpManager<DataGridViewFilterHeaderPopUp> ts;

        internal PopUpManager<DataGridViewFilterHeaderPopUp> PopUpManager
        {
            get { return ts; }
            set { ts = value; }
        }

        public DataGridViewFilterHeaderPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// dataPropertyName is matched against property names without regard to case. Rows are
        /// added in this order: (All), (Custom...), then (Blanks) and (NonBlanks) when they have a
        /// nonzero count, then the distinct non-blank values by descending count.
        /// </summary>
        internal void InitializeValueList(IBindingList dataList, string dataPropertyName)
        {
            PropertyDescriptor pd = null;

            List<object> resList = new List<object>();
            List<string> resStrings = new List<string>();
            foreach (var item in dataList)
            {
                // The descriptor is taken only from the first non-null item that has the property,
                // so every row is assumed to share that item's property set. If no item qualifies,
                // pd stays null and the queries below fail when they are enumerated.
                if (pd == null)       // на первом проходе получаем дескриптор нужного свойства
                {
                    if (item != null)
                    {
                        ICustomTypeDescriptor ctd = item as ICustomTypeDescriptor;
                        PropertyDescriptorCollection pds = ctd != null ? ctd.GetProperties() : TypeDescriptor.GetProperties(item);
                        if (pds != null)
                        {
                            foreach (PropertyDescriptor p in pds)
                            {
                                if (String.Compare(dataPropertyName, p.Name, true, CultureInfo.InvariantCulture) == 0)
                                {
                                    pd = p;
                                    break;
                                }
                            }
                        }
                    }
                }
                resList.Add(item);      // плохо, так как расходует память - для каждого свойства дублируем набор объектов, но хоть с этим и проще работать
            }

            // получаем специальные элементы
            var blanks = resList.Where(o => BlankValue(pd.GetValue(o)))
                .Select(o => new ValueGroup<object>(pd.GetValue(o)));

            // blanks, nonBlanks and ords are deferred LINQ queries. Each Count() or foreach below
            // walks resList again and calls pd.GetValue afresh.
            var nonBlanks = resList.Where(o => !BlankValue(pd.GetValue(o)))
                .Select(o => new ValueGroup<object>(pd.GetValue(o)));

            // получаем элементы списка
            var all = resList.Select(o => new ValueGroup<object>(pd.GetValue(o)));

            // получаем частоту значений
            var freq = all.GroupBy(v => v.PropertyValue)
                    .Select(g => new Cell<object, int>(g.Key, g.Count()));

            // Example: values A, B, A, C group into A:2, B:1, C:1. OrderByDescending is stable, so
            // B stays before C, in order of first appearance.
            var ords = freq.OrderByDescending(s => s.Count);

            System.Data.DataView dataView = dataList as System.Data.DataView;
            if (dataView == null)
            {
                BindingSource bsource = dataList as BindingSource;
                if (bsource != null)
                {
                    // For a BindingSource over a DataSet with a DataMember, a new view of that
                    // table is built and given the source's Filter string. A BindingSource whose
                    // DataSource is already a DataView uses that view with its own RowFilter.
                    if (bsource.DataSource is DataSet && !string.IsNullOrEmpty(bsource.DataMember))
                    {
                        dataView = new System.Data.DataView(((DataSet)bsource.DataSource).Tables[bsource.DataMember]);
                        dataView.RowFilter = bsource.Filter;
                    }
                    else if (bsource.DataSource as System.Data.DataView != null)
                        dataView = bsource.DataSource as System.Data.DataView;
                }
            }

            if (dataView != null)
            {
                // (All) shows every row of the underlying table regardless of the filter, while
                // (Custom...) shows dataView.Count, the rows that pass the view's RowFilter.
                ListViewItem it = new ListViewItem("(All)");
                it.Tag = FilterItemType.All;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", dataView.Table.Rows.Count));
                _listItems.Add(it);
                _valList.Add(null);
                it = new ListViewItem("(Custom...)");
                it.Tag = FilterItemType.Custom;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", dataView.Count));
                _listItems.Add(it);
                _valList.Add(null);
            }
            else
            {
                // Without a DataView, both special rows show the binding list's own count.
                ListViewItem it = new ListViewItem("(All)");
                it.Tag = FilterItemType.All;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", dataList.Count));
                _listItems.Add(it);
                _valList.Add(null);
                it = new ListViewItem("(Custom...)");
                it.Tag = FilterItemType.Custom;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", dataList.Count));
                _listItems.Add(it);
                _valList.Add(null);
            }

            // Counts follow BlankValue, so a column holding null, DBNull and "  " in three rows
            // gives (Blanks) a count of 3.
            int countBlanks = blanks.Count();
            int countNonBlanks = nonBlanks.Count();

            if (countBlanks > 0)
            {
                ListViewItem it = new ListViewItem("(Blanks)");
                it.Tag = FilterItemType.Blanks;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", countBlanks));
                _listItems.Add(it);
                _valList.Add(null);
            }
            if (countNonBlanks > 0)
            {
                ListViewItem it = new ListViewItem("(NonBlanks)");
                it.Tag = FilterItemType.NonBlanks;
                it.Font = new Font(it.Font, FontStyle.Bold);
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", countNonBlanks));
                _listItems.Add(it);
                _valList.Add(null);
            }

            bool isReduceToDays = false;
            // One WeekDaysTimeTable is reused for every value, and TryParse refills it before its
            // text is read.
            WeekDaysTimeTable resultTable = new WeekDaysTimeTable();
            resultTable.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

            foreach (var item in ords)
            {
                // пустые значения уже учтены в (Blanks)
                if (BlankValue(item.Key))
                    continue;

                // The "Timeframes" check is case-sensitive, unlike the property lookup above.
                // Reformatting changes only the displayed text; _valList still receives the raw
                // value used for filtering.
                var itemWithDetails = item.Key.ToString(); // default string representation

                // reduce all timeframes representation
                if (dataPropertyName == "Timeframes" && WeekDaysTimeTable.TryParse(item.Key.ToString(), resultTable))
                {
                    itemWithDetails = ((object)resultTable).ToString()
                        .Replace(Environment.NewLine, resultTable.CurrentCulture.TextInfo.ListSeparator + " "); // convert from multi to single line concat
                }

                ListViewItem it = new ListViewItem(itemWithDetails);
                it.Tag = FilterItemType.Item;
                it.SubItems.Add(string.Format("{0:# ### ### ##0}", item.Count));
                _listItems.Add(it);
                _valList.Add(item.Key);
            }
            // VirtualListSize tells the ListView how many rows to request through
            // RetrieveVirtualItem, so it is set only after both lists are complete.
            listView1.VirtualListSize = _listItems.Count;
            listView1.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.Focus();

            // convert height
            if (_listItems.Count < 12)
            {
                // With fewer than 12 rows the control shrinks to fit, allowing the font height
                // plus 13 for each row. With a 13-pixel font and 5 rows that is 130, below the
                // designer height of 223. The control never grows here.
                int height = 0;
                for (int i = 0; i < _listItems.Count; i++)
                {
                    height += _listItems[i].Font.Height + 13;
                }
                if (height < this.Height)
                    this.Height = height;
            }
        }

        /// <summary>
        /// Blank means null, DBNull, or text that is empty after trimming. A value of 0 or false is
        /// not blank, because its text is not empty.
        /// </summary>
        private bool BlankValue(object item)
        {
            if (item == null)
                return true;
            else if (item == DBNull.Value)
                return true;
            return string.IsNullOrEmpty(item.ToString().Trim());
        }

        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The index is range-checked against _listItems, which VirtualListSize was set from.
            if (e.ItemIndex >= 0 && e.ItemIndex < _listItems.Count)
            {
                e.Item = _listItems[e.ItemIndex];
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            ListViewItem it = null;
            // The selection is read before the drop-down closes, then the parent grid is called.
            if (listView1.SelectedIndices.Count > 0)
                it = _listItems[listView1.SelectedIndices[0]];

            this.PopUpManager.ToolStripDropDown.Close();
            if (it != null)
            {
                FilterItemType ft = (FilterItemType)it.Tag;
                // Custom opens the grid's filter dialog. Every other row type sends its
                // FilterItemType together with the value at the same index in _valList, which is
                // null for All, Blanks and NonBlanks.
                if (ft == FilterItemType.Custom)
                {
                    ((FilteredDataGridView)(object)this.PopUpManager.ParentControl).OnShowFilterDialog();
                }
                else
                {
                    ((FilteredDataGridView)(object)this.PopUpManager.ParentControl).OnAddFilterItem(new CallFilterEventArgs(ft, _valList[it.Index]));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ListView to virtual mode with single, full-row selection and wires
        /// RetrieveVirtualItem and Click, so rows come only from _listItems.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.Data = new System.Windows.Forms.ColumnHeader();
            this.Count = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Data,
            this.Count});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(206, 223);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.VirtualMode = true;
            this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // Data
            // 
            this.Data.Text = "Data";
            this.Data.Width = 110;
            // 
            // Count
            // 
            this.Count.Text = "Count";
            this.Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Count.Width = 90;
            // 
            // DataGridViewFilterHeaderPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "DataGridViewFilterHeaderPopUp";
            this.Size = new System.Drawing.Size(206, 223);
            this.ResumeLayout(false);

        }

        private ColumnHeader Data;
        private ColumnHeader Count;
        private System.ComponentModel.IContainer components = null;
    }
}
