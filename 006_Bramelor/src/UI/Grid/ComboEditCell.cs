/*
 * Implements a grid cell for a combo-edit column. When painting, it first lets an expand
 * controller draw an image on the column chosen as the expand column, then draws the value's
 * display text in the space that remains. Reads and writes of the value go through the column's
 * get and set events unless the cell has no column. While editing, it hosts a
 * ComboEditEditingControl that takes the row's behavior, and it reads the edited value straight
 * back from that control. One flag bit makes a cell entered by a mouse click ignore that click, so
 * only a later left click on the current cell starts editing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.UI.Grid
{
    public class ComboEditCell : DataGridViewCell, IExpandableCell
    {
        #region Private variables

        /// <summary>
        /// Type used by the current edit: the row behavior's ValueType, else the runtime type of
        /// Value, or object when Value is null; it is set in InitializeEditingControl.
        /// </summary>
        System.Type _editedCellType;
        /// <summary>
        /// OnEnter sets this bit, while OnLeave and the first qualifying click in OnMouseClick
        /// clear it; masking with 0xFE clears bit 0 and keeps the other bits.
        /// </summary>
        byte _flagsState; // Bit 0: cell entered through a mouse click; the click that follows does not start editing

        #endregion

        #region Graphics rendering of the cell

        protected override void Paint(
            System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds,
            System.Drawing.Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            System.Windows.Forms.DataGridViewCellStyle cellStyle,
            System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle,
            System.Windows.Forms.DataGridViewPaintParts paintParts)
        {
            BramelorGrigComboEditColumn column = (BramelorGrigComboEditColumn)DataGridView.Columns[ColumnIndex];
            int localLeft = cellBounds.Left;
            // Only the owner's expand column draws the expand image, and DrawImage returns the x
            // coordinate where the text may start.
            if (column.Owner.ExpandColumn == column)
                localLeft = _expandController.DrawImage(column.Owner.Owner.SourceController, graphics, cellBounds, rowIndex);
            // If the image used the whole width, no text is drawn.
            if (localLeft >= cellBounds.Right)
                return;
            // With cellBounds Left 100, Right 200 and DrawImage returning 118, the text area
            // starts at x 118 and is 82 pixels wide.
            Rectangle textRectangle = new System.Drawing.Rectangle(new Point(localLeft, cellBounds.Y), new Size(cellBounds.Right - localLeft, cellBounds.Height));

            BehaviorBase bh = column.GetBehaviorForRow(rowIndex);
            System.Windows.Forms.HorizontalAlignment halign = bh == null ? System.Windows.Forms.HorizontalAlignment.Left : bh.TextAlign;
            StringFormat format = new StringFormat();
            switch(halign) 
            {
                case System.Windows.Forms.HorizontalAlignment.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Left:
                    format.Alignment = StringAlignment.Near;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;

            // The text comes from the column's GetTextFromValue for this row, and Convert.ToString
            // turns a null result into an empty string; the format flags are computed from
            // cellStyle.Alignment.
            TextRenderer.DrawText(graphics, Convert.ToString(column.GetTextFromValue(value, rowIndex)),
                                cellStyle.Font, textRectangle, cellStyle.ForeColor, BramelorGridColumnBase.ComputeTextFormatFlagsForCellStyleAlignment(false,
                               cellStyle.Alignment, DataGridViewTriState.False));
        }
        #endregion

        #region Value get/set

        protected override object GetValue(int rowIndex)
        {
            // A ColumnIndex of -1 means the cell has no column, so the column cast below cannot be
            // made.
            if(ColumnIndex == -1) {
                // Manual grid mode
                return base.GetValue(rowIndex);
            }
            BramelorGrigComboEditColumn column = (BramelorGrigComboEditColumn)DataGridView.Columns[ColumnIndex];
            bool evHandled = column.UseValueGet;
            // The args carry the grid owner, the row and the stored value, and whatever Value the
            // handler leaves in them is returned.
            ComboEditColumnValueEventArgs args = new ComboEditColumnValueEventArgs(column.Owner.Owner, rowIndex, base.GetValue(rowIndex));
            column.OnGetValue(args);
            return args.Value;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if(ColumnIndex == -1) {
                // Manual grid mode
                return base.SetValue(rowIndex, value);
            }
            BramelorGrigComboEditColumn column = (BramelorGrigComboEditColumn)DataGridView.Columns[ColumnIndex];
            // With UseValueSet, the handler's Result is returned as the outcome and base storage
            // is not written.
            if(column.UseValueSet) {
                ComboEditColumnValueEventArgs args = new ComboEditColumnValueEventArgs(column.Owner.Owner, rowIndex, value);
                column.OnSetValue(args);
                return args.Result;
            }
            return base.SetValue(rowIndex, value);
        }
        #endregion

        #region Types

        public override System.Type EditType { get { return typeof(ComboEditEditingControl); } }
        public override System.Type FormattedValueType { get { return typeof(string); } }
        /// <summary>
        /// Uses the column-level Behavior, not the per-row behavior used for painting and editing;
        /// with no behavior the value type is object.
        /// </summary>
        public override System.Type ValueType {
            get {
                BramelorGrigComboEditColumn column = (BramelorGrigComboEditColumn)OwningColumn;
                if(column.Behavior == null)
                    return typeof(object);
                return column.Behavior.ValueType;
            }
        }
        #endregion

        protected override System.Drawing.Rectangle GetContentBounds(System.Drawing.Graphics graphics, System.Windows.Forms.DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return base.GetContentBounds(graphics, cellStyle, rowIndex);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// This method directly provides the formatted value from the combo
        /// without attempting to change the type or validating the format.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The formatted value and converters are ignored, so this call is only valid while an
            // editing control is active and castable to ComboEdit; otherwise the cast throws.
            ComboEdit cbe = (ComboEdit)DataGridView.EditingControl;
            return cbe.GetValueSilent();
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call comes first so that DataGridView.EditingControl is prepared before it
            // is configured here.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboEditEditingControl control = DataGridView.EditingControl as ComboEditEditingControl;
            BramelorGrigComboEditColumn column = (BramelorGrigComboEditColumn)DataGridView.Columns[ColumnIndex];
            BehaviorBase bh = column.GetBehaviorForRow(rowIndex);
            // The row's behavior is assigned to the control before its Value is set.
            control.Behavior = bh;
            if(bh == null)
                _editedCellType = Value == null ? typeof(object) : Value.GetType();
            else
                _editedCellType = bh.ValueType;
            control.Value = Value;
        }
        /// <summary>
        /// Controller shared with Paint, which asks it to draw the expand image, and exposed
        /// through Controller.
        /// </summary>
        private ExpandableCellController _expandController = new ExpandableCellController();

        public ExpandableCellController Controller
        {
            get { return _expandController; }
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            // Only entry through a mouse click is recorded; keyboard entry leaves the bit clear.
            if(DataGridView != null && throughMouseClick) {
                _flagsState |= 0x1;
            }
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            // Leaving clears the bit whichever way the cell was left.
            if(DataGridView != null) {
                _flagsState &= 0xFE;
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if(DataGridView != null) {
                Point currentCell = DataGridView.CurrentCellAddress;
                // Only a left click on the cell that is already current is considered.
                if(currentCell.X == e.ColumnIndex && currentCell.Y == e.RowIndex &&
                   e.Button == System.Windows.Forms.MouseButtons.Left) {
                    // Trace: the first click on a new cell sets the bit in OnEnter, and the same
                    // click reaches this method and only clears it; a second click finds the bit
                    // clear and calls BeginEdit(true), which selects the whole text.
                    if((_flagsState & 0x1) != 0) {
                        _flagsState &= 0xFE;
                    }
                    else {
                        // In EditProgrammatically mode clicks never start editing, and code must
                        // call BeginEdit itself.
                        if(DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically)
                            DataGridView.BeginEdit(true);
                    }
                }
            }
        }
    }
}
