/*
 * Lets the user edit a grid's column settings in a modal form, and changes that grid only when OK
 * is clicked. The constructor turns each named column into a ColumnsPropertiesItem row. It keeps
 * two dictionaries, one from item to column and one from column to format, and selects the rows of
 * visible columns. Row order, sort direction and sort priority are kept on the items. Format edits
 * go to the format dictionary whenever the current row, the format combo or the decimal count
 * changes. The OK handler writes each column's display index, sort context, visibility (taken from
 * row selection) and stored format, then sets freezing and sorts the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Bramelor.UI.Editors;
using Bramelor.Properties;
using System.Data.Common;
namespace Bramelor.UI.Grid
{
    internal sealed partial class GridPropertiesDialog : Form
    {
        #region ColumnsPropertiesItemComparer

        /// <summary>
        /// Orders rows by DisplayIndex, so the list starts in the grid's on-screen column order;
        /// the int is boxed and compared through IComparable.
        /// </summary>
        private class ColumnsPropertiesItemComparer : IComparer<ColumnsPropertiesItem>
        {
            #region IComparer Members

            public int Compare(ColumnsPropertiesItem x, ColumnsPropertiesItem y)
            {
                return((IComparable)x.DisplayIndex).CompareTo(y.DisplayIndex);
            }
            #endregion
        }
        #endregion

        #region ColumnsPropertiesItem

        /// <summary>
        /// One row of the properties grid: a column's header text, position, sort direction and
        /// sort priority. Priorities live in a static five-slot list shared by every item, so an
        /// item's priority is simply its index in that list.
        /// </summary>
        private class ColumnsPropertiesItem
        {
            #region DisplayedSortNames enum
            /// <summary>
            /// Values 0 and 1 match ListSortDirection.Ascending and Descending, which the casts in
            /// SetSortContext and the constructor rely on; None is never cast to a direction.
            /// </summary>
            public enum DisplayedSortNames
            {
                AZ,
                ZA,
                None
            }
            #endregion

            #region Fields

            /// <summary>
            /// Each slot index is a sort priority and holds the item that owns it, or null. Because
            /// it is static, every item shares it, including items of other dialog instances.
            /// </summary>
            private static readonly List<ColumnsPropertiesItem> _sortOrderMapping;
            #endregion
            #region Private Methods

            /// <summary>
            /// Maps "AZ" and "ZA" to their values and any other string, null included, to None.
            /// </summary>
            private static DisplayedSortNames ConvertToDisplayedSortNames(string name)
            {
                return ((name == DisplayedSortNames.AZ.ToString()) ? DisplayedSortNames.AZ : ((name == DisplayedSortNames.ZA.ToString()) ? DisplayedSortNames.ZA : DisplayedSortNames.None));
            }

            /// <summary>
            /// Rebuilds the sort context after direction or priority changes. With no direction the
            /// context is dropped; with a priority slot above 0 the old context is dropped and a new
            /// one built from the current slot, so the stored order follows the mapping.
            /// </summary>
            private void SetSortContext()
            {
                // -1 when the item holds no priority slot.
                var currentIndexInSortOrderMapping = _sortOrderMapping.IndexOf(this);

                if (_sortDirection == DisplayedSortNames.None || currentIndexInSortOrderMapping > 0)
                    _sortContext = null;

                // Example: an item in slot 2 set to ZA loses its context and gets a new one built
                // from 2 and Descending. An item without a slot switched from AZ to ZA gets a new
                // context with -1 as its order. With an unchanged direction and slot -1 or 0, the
                // existing context is kept as is.
                if (_sortDirection != DisplayedSortNames.None && (_sortContext == null || (int) _sortContext.Value.SortDirection != (int) _sortDirection))
                    _sortContext = new ColumnSortContext(currentIndexInSortOrderMapping,
                                                         (ListSortDirection) _sortDirection);
            }
            #endregion

            #region Properties

            /// <summary>
            /// Null means the column is not sorted; the OK handler copies this value to the column.
            /// </summary>
            ColumnSortContext? _sortContext;

            public ColumnSortContext? SortContext
            {
                get { return _sortContext; }
            }
            DisplayedSortNames _sortDirection;



            /// <summary>
            /// Holds a row's selection while MoveRow rebinds the grid.
            /// </summary>
            public bool Selected { get; set; }

            /// <summary>
            /// Bound to the sort drop-down, whose entries are the enum names; setting it rebuilds
            /// the sort context.
            /// </summary>
            public string SortDirection
            {
                get
                {
                    return _sortDirection.ToString();
                }
                set
                {
                    _sortDirection = ConvertToDisplayedSortNames(value);
                    SetSortContext();
                }
            }

            /// <summary>
            /// Bound to the order drop-down and reads back the slot index as text, or DefaultOrder
            /// when there is none. The value given to the setter must be DefaultOrder or a number
            /// from 0 to 4 to fit the list.
            /// </summary>
            public string SortOrder
            {
                get
                {
                    var index = _sortOrderMapping.IndexOf(this);
                    return index != -1 ? index.ToString() : DefaultOrder;
                }
                set
                {
                    int oldIndex;
                    // The old slot is freed before the new one is claimed. Claiming a slot another
                    // item holds overwrites it, so that item then reads DefaultOrder.
                    if((oldIndex=_sortOrderMapping.IndexOf(this))!=-1)
                    {
                        _sortOrderMapping[oldIndex] = null;
                    }

                    if(value!=DefaultOrder)
                        _sortOrderMapping[Convert.ToInt32(value)] = this;

                    SetSortContext();
                }
            }

            public string ColumnName { get; set; }

            /// <summary>
            /// Same text as DisplayedSortNames.None, so both drop-downs show "None" for an unset
            /// value.
            /// </summary>
            public static string DefaultOrder
            {
                get
                {
                    return "None";
                }
            }

            public int DisplayIndex { get; set; }
            #endregion

            #region Constructors

            /// <summary>
            /// Fills five null slots so the SortOrder setter can assign by index without growing
            /// the list.
            /// </summary>
            static ColumnsPropertiesItem()
            {
                _sortOrderMapping = new List<ColumnsPropertiesItem>(5);
                for (var i = 0; i < 5; i++)
                    _sortOrderMapping.Add(null);
            }

            /// <summary>
            /// An incoming context sets the direction by cast and, through the SortOrder setter,
            /// claims its priority slot, which runs SetSortContext. For a context with order 2 and
            /// Descending, the item takes slot 2 and its context is rebuilt with the same order and
            /// direction.
            /// </summary>
            public ColumnsPropertiesItem(string columnName, ColumnSortContext? sortContext, int displayIndex)
            {
                ColumnName = columnName;
                DisplayIndex = displayIndex;
                _sortContext = sortContext;
                if (_sortContext == null)
                    _sortDirection = DisplayedSortNames.None;
                else
                {
                    _sortDirection = (DisplayedSortNames) sortContext.Value.SortDirection;
                    SortOrder = Convert.ToString(sortContext.Value.SortOrder);
                }
            }
            #endregion
        }
        #endregion

        #region Constructors

        public GridPropertiesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value-changed handlers are attached before the rows are loaded. As a result, the
        /// format assignments at the end already run SetFormat and store a format for the current
        /// row.
        /// </summary>
        public GridPropertiesDialog(BramelorGrid grid)
            : this()
        {
            _grid = grid;

            // The properties grid reads its rows from this controller, which
            // PopulatePropertiesList fills.
            columsPropertiesGrid.SourceController=columnsPropertiesController;

            var behavior = new DropDownListBehavior();
            behavior.SourceDictionary.Add(ColumnsPropertiesItem.DisplayedSortNames.None.ToString(), ColumnsPropertiesItem.DisplayedSortNames.None.ToString());
            behavior.SourceDictionary.Add(ColumnsPropertiesItem.DisplayedSortNames.AZ.ToString(), ColumnsPropertiesItem.DisplayedSortNames.AZ.ToString());
            behavior.SourceDictionary.Add(ColumnsPropertiesItem.DisplayedSortNames.ZA.ToString(), ColumnsPropertiesItem.DisplayedSortNames.ZA.ToString());
            sortColumn.Behavior= behavior;

            behavior = new DropDownListBehavior();
            behavior.SourceDictionary.Add(ColumnsPropertiesItem.DefaultOrder, ColumnsPropertiesItem.DefaultOrder);
            behavior.SourceDictionary.Add("1", "1");
            behavior.SourceDictionary.Add("2", "2");
            behavior.SourceDictionary.Add("3", "3");
            behavior.SourceDictionary.Add("4", "4");
            orderColumn.Behavior = behavior;

            // Each data-format entry is added with a numeric format letter (F, E or N) as its
            // second argument; General uses its own name for both.
            behavior = new DropDownListBehavior();
            behavior.SourceDictionary.Add(generalFormatName, generalFormatName);
            behavior.SourceDictionary.Add("Decimal(1000)", "F");
            behavior.SourceDictionary.Add("Scientific (1E3)", "E");
            behavior.SourceDictionary.Add("Engineering (1k)", "N");
            dataFormatComboEdit.Behavior = behavior;

            dataFormatComboEdit.ValueChanged += dataFormatComboEdit_ValueChanged;
            decimalPlacesNumericUpDown.ValueChanged += decimalParseNumericUpDown_ValueChanged;
            PopulatePropertiesList(grid.Columns);
            SelectRows();
            columsPropertiesGrid.CellContentClick += columsPropertiesGrid_CellContentClick;
            // At most all but one column can be frozen.
            freezeNumericUpDown.Maximum = _grid.Columns.Count - 1;
            // Assigns the frozen count to the spin box, and ticks the box only when at least one
            // column is frozen.
            freezeFirstCheckBox.Checked=(freezeNumericUpDown.Value = _grid.FrozenColumnsCount) > 0;
            freezeTotalcheckBox.Checked = _grid.FrozenTotals;

            columnsPropertiesController.CurrentRowChanged += columnsPropertiesController_CurrentRowChanged;

            int decimalPlaces;

            // For a column with no known format, GetFormat returns "General" and 0. The SetFormat
            // call these assignments can trigger then stores "General0", which the OK handler
            // skips through its Contains check.
            dataFormatComboEdit.Value = GetFormat(columnsPropertiesMapping[columnsPropertiesController.CurrentRow], out decimalPlaces);
            decimalPlacesNumericUpDown.Value = decimalPlaces;
        }

        #endregion 

        #region Private Methods

        /// <summary>
        /// Copies each item's saved Selected flag back onto its row after a rebind; it stops at the
        /// first row that holds no item.
        /// </summary>
        private void ReSelectRows()
        {
            foreach (var row in columnsPropertiesController.Rows)
            {
                var info = row.RowValue as ColumnsPropertiesItem;
                if (info == null)
                    return;

                row.Selected = info.Selected;
            }
        }

        /// <summary>
        /// Selects the rows of visible columns; a row's index is its item's position in the source
        /// list, which matches the bound row order.
        /// </summary>
        void SelectRows()
        {
            foreach (var column in columnsPropertiesMapping)
                if (column.Value.Visible)
                    columsPropertiesGrid.SourceController.SelectRow(columsPropertiesGrid.SourceController.Rows[columnsPropertiesSource.IndexOf(column.Key)]);
        }

        /// <summary>
        /// Saves each row's selection into its item before MoveRow rebinds; like ReSelectRows, it
        /// stops at the first row that holds no item.
        /// </summary>
        void StoreSelection()
        {
            foreach (var row in columnsPropertiesController.Rows)
            {
                var info = row.RowValue as ColumnsPropertiesItem;
                if (info == null)
                    return;

                info.Selected = row.Selected;
            }
        }

        /// <summary>
        /// Moves a row one step up (steps -1) or down (steps 1) and swaps display indexes with the
        /// neighbour it passes.
        /// </summary>
        void MoveRow(RowContext row, int steps)
        {
            StoreSelection();
            var info = (ColumnsPropertiesItem)row.RowValue;

            var index = columnsPropertiesSource.IndexOf(info);
            // The first row cannot move up and the last row cannot move down.
            if (index == 0 && steps < 0 || (index == columsPropertiesGrid.Rows.Count - 1 && steps > 0))
                return;

            columnsPropertiesSource.RemoveAt(index);
            columnsPropertiesSource.Insert(index + steps, info);
            // The list is detached and reattached so the grid binds the new order; this rebind is
            // why selection is stored first and reapplied last.
            columsPropertiesGrid.SourceController.DataSource = null;
            columsPropertiesGrid.SourceController.DataSource = columnsPropertiesSource;
            var newDisplayIndex = info.DisplayIndex + steps;
            // The row moves in the list either way, but display indexes swap only if the new index
            // stays at or above minDisplayIndex. Example: an item with DisplayIndex 5 moving up
            // takes 4, and the neighbour now at the item's old position takes 5. With
            // minDisplayIndex 3, an item at 3 moving up keeps 3.
            if (newDisplayIndex >= minDisplayIndex)
            {
                columnsPropertiesSource[index].DisplayIndex = info.DisplayIndex;
                info.DisplayIndex = newDisplayIndex;
            }

            columsPropertiesGrid.SourceController.CurrentRowIndex = index + steps;

            // Shifts the mouse pointer by one row height in the direction of the move, so it stays
            // over the arrow button of the row that moved.
            Cursor.Position =
                new Point(
                    Cursor.Position.X,
                    Cursor.Position.Y +
                    steps * columsPropertiesGrid.Grid.GetRowDisplayRectangle(index + steps, false).Height);

            ReSelectRows();
        }

        /// <summary>
        /// Builds one item per named column, sorted by display index, and seeds the format store
        /// with each column's current format.
        /// </summary>
        private void PopulatePropertiesList(BramelorGridViewColumnCollection columns)
        {
            columnsPropertiesSource= new List<ColumnsPropertiesItem>();
            foreach (BramelorGridColumnBase column in columns)
            {
                if (string.IsNullOrEmpty(column.Name))
                {
                    continue;
                }
                // With frozen columns the floor is the frozen count, which keeps swaps out of the
                // frozen positions. Otherwise it is the smallest display index seen, with -1
                // meaning none seen yet. Display indexes 3, 1 and 4 with nothing frozen give 1.
                minDisplayIndex = _grid.FrozenColumnsCount > 0 ? _grid.FrozenColumnsCount : minDisplayIndex == -1 ? column.DisplayIndex : Math.Min(minDisplayIndex, column.DisplayIndex);

                // The row shows the header text, not the column name.
                var item = new ColumnsPropertiesItem(column.HeaderText, column.SortContext, column.DisplayIndex);
                columnsPropertiesSource.Add(item);
                columnsPropertiesMapping.Add(item, column);
                columnsFormatesStorage.Add(column, column.Format);
            }
            columnsPropertiesSource.Sort(new ColumnsPropertiesItemComparer());
            columnsPropertiesController.DataSource = columnsPropertiesSource;
        }

        /// <summary>
        /// Writes the combined format from the two controls into the store for the current row's
        /// column, then refreshes the sample.
        /// </summary>
        private void SetFormat()
        {
            if (columsPropertiesGrid.SourceController.CurrentRow == null)
                return;

            // The letter and count are joined directly: F and 2 give F2, and General with 0 gives
            // General0.
            var format = columnsFormatesStorage[columnsPropertiesMapping[(ColumnsPropertiesItem)columsPropertiesGrid.SourceController.CurrentRow.RowValue]] = dataFormatComboEdit.Value.ToString() + decimalPlacesNumericUpDown.Value;
            if (dataFormatComboEdit.Value.ToString() == generalFormatName)
            {
                exampleLabel.Text = "General format has no properties";
                decimalPlacesNumericUpDown.Enabled = false;
            }
            else
            {
                decimalPlacesNumericUpDown.Enabled = true;
                // Formats a fixed sample with en-US rules: F2 gives 1234.46, N2 gives 1,234.46 and
                // E2 gives 1.23E+003.
                exampleLabel.Text = string.Format(CultureInfo.GetCultureInfo("en-US"), "{0:" + format + "}", 1234.456);
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Only the up and down button columns react here; clicks on other cells are ignored.
        /// </summary>
        private void columsPropertiesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (columsPropertiesGrid.Columns[e.ColumnIndex] == upColumn)
                MoveRow(columsPropertiesGrid.SourceController.CurrentRow, -1);

            if (columsPropertiesGrid.Columns[e.ColumnIndex] == downColumn)
                MoveRow(columsPropertiesGrid.SourceController.CurrentRow, 1);
        }

        /// <summary>
        /// Loads the newly current row's format into the two controls; a negative index means no
        /// row is current.
        /// </summary>
        void columnsPropertiesController_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            if (e.NewRowIndex < 0)
                return;
            int decimalPlaces;
            var format =
                GetFormat(
                    columnsPropertiesMapping[
                        (ColumnsPropertiesItem)columnsPropertiesController.Rows[e.NewRowIndex].RowValue],
                    out decimalPlaces);
            // Each assignment can raise ValueChanged and run SetFormat, which rewrites the current
            // row's stored format from both controls.
            dataFormatComboEdit.Value = Regex.Replace(format, "[0-9]", string.Empty);
            decimalPlacesNumericUpDown.Value = decimalPlaces;
        }

        /// <summary>
        /// Returns a column's format letter with digits stripped, plus its decimal count. The
        /// stored format comes first and the column's own format is the fallback; anything empty or
        /// not a key of the data-format list becomes General.
        /// </summary>
        private string GetFormat(BramelorGridColumnBase column, out int decimalPlaces)
        {
            var format = columnsFormatesStorage[column];
            if (string.IsNullOrEmpty(format))
            {
                format = column.Format;
                format = string.IsNullOrEmpty(format)
                             ? generalFormatName
                             : ((DropDownListBehavior)dataFormatComboEdit.CurrentBehavior).SourceDictionary.ContainsKey(format) ? format : generalFormatName;
            }

            // The pattern matches a single digit, so F2 yields 2 and a format without digits
            // yields 0.
            var decimalPlaceCount = Regex.Match(format, "[0-9]").Value;

            decimalPlaces = string.IsNullOrEmpty(decimalPlaceCount) ? 0 : Convert.ToInt32(decimalPlaceCount);

            return Regex.Replace(format, "[0-9]", string.Empty);
        }


        void dataFormatComboEdit_ValueChanged(object sender, EventArgs e)
        {
            SetFormat();
        }

        void decimalParseNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            SetFormat();
        }
        #endregion

        #region Methods

        private void okButton_Click(object sender, EventArgs e)
        {
            // Starts from all grid columns, unnamed ones included, and drops one for each hidden
            // column; the result caps the frozen count.
            int columnsToLeave=_grid.Columns.Count;
            var columnsForSort = new List<KeyValuePair<int, SortDescription>>(4);
            foreach (var columnMapping in columnsPropertiesMapping)
            {
                columnMapping.Value.DisplayIndex = columnMapping.Key.DisplayIndex;
                columnMapping.Value.SortContext = columnMapping.Key.SortContext;
                // A selected row means a visible column.
                columnMapping.Value.Visible =
                    columsPropertiesGrid.SourceController.Rows[columnsPropertiesSource.IndexOf(columnMapping.Key)].
                        Selected;
                if (!columnMapping.Value.Visible)
                    columnsToLeave--;
                var format = columnsFormatesStorage[columnMapping.Value];
                // Empty formats and any General choice, stored as text such as General0, leave the
                // column's format unchanged.
                if (!string.IsNullOrEmpty(format) && !format.Contains(generalFormatName))
                    columnMapping.Value.Format = format;

                if (columnMapping.Value.SortContext == null)
                    continue;
                // Sorting is handed to the grid by the SortOrder priority; a direction without a
                // priority (-1) comes after the numbered levels.
                int sortOrder = columnMapping.Value.SortContext.Value.SortOrder;
                var columnSortDescription = new SortDescription(columnMapping.Value.SortContext.Value.SortDirection,
                                                                columnMapping.Value.DataPropertyName);
                columnsForSort.Add(new KeyValuePair<int, SortDescription>(sortOrder < 0 ? int.MaxValue : sortOrder, columnSortDescription));
            }
            // Example: 8 columns with 3 hidden and 6 requested freeze 5 columns; an unticked box
            // freezes none.
            _grid.FrozenColumnsCount=freezeFirstCheckBox.Checked?Math.Min((int)freezeNumericUpDown.Value,columnsToLeave):0;
            _grid.FrozenTotals = freezeTotalcheckBox.Checked;
            // OrderBy is stable, so columns sharing a key, such as those mapped to int.MaxValue,
            // keep the order this loop added them in.
            _grid.Sort(columnsForSort.OrderBy(x => x.Key).Select(x => x.Value).ToList());
        }
        #endregion

        #region Fields
        /// <summary>
        /// Both the label and the value of the General entry; stored formats built from it contain
        /// this text.
        /// </summary>
        private const string generalFormatName = "General";
        /// <summary>
        /// Rows in on-screen order; an item's index here is its row index in the properties grid.
        /// </summary>
        List<ColumnsPropertiesItem> columnsPropertiesSource;
        readonly BramelorGrid _grid;
        /// <summary>
        /// Links each row item to the grid column it edits.
        /// </summary>
        readonly Dictionary<ColumnsPropertiesItem, BramelorGridColumnBase> columnsPropertiesMapping=new Dictionary<ColumnsPropertiesItem, BramelorGridColumnBase>();

        /// <summary>
        /// Pending format for each column, seeded from the column and applied on OK; empty means
        /// none was chosen.
        /// </summary>
        readonly Dictionary<BramelorGridColumnBase, string> columnsFormatesStorage=new Dictionary<BramelorGridColumnBase, string>();
        readonly ListController<ColumnsPropertiesItem> columnsPropertiesController= new ListController<ColumnsPropertiesItem>();
        /// <summary>
        /// Lowest display index a move may assign; -1 until PopulatePropertiesList sets it.
        /// </summary>
        int minDisplayIndex = -1;
        #endregion
    }
}
