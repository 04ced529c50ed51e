/*
 * Provides two grid column pieces: a cell that paints an edit button, and a combo-edit column that
 * converts between cell values and text through a private ComboEdit. The cell asks the owning grid
 * whether the row is valid, draws the row's edit background, then overlays an icon chosen by the
 * column's EditInForm flag and the cursor position. The combo column lets UseBehavior handlers
 * replace its default Behavior for each row. It uses that behavior, or else the shared ComboEdit,
 * to turn values into display and tooltip text. During cell validation it runs the editing
 * ComboEdit's Behavior and cancels the edit when the control reports an error field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using BLToolkit.Data;
using Bramelor.UI.Editors;
using System.Drawing.Imaging;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Represents a cell that holds an EditColumn entry.
    /// </summary>
    public class EditColumnCell : DataGridViewCell {

        /// <summary>
        /// Gets a type object for the host control cell editor.
        /// </summary>
        public override Type EditType {
            // A null EditType means the grid hosts no editing control for this cell, so the cell
            // is only painted and clicked.
            get {
                return null;
            }
        }

        /// <summary>
        /// Returns the type of the value that the cell contains.
        /// </summary>
        public override Type FormattedValueType {
            get {
                return typeof(object);
            }
        }

        /// <summary>
        /// Passes the click to the base cell.
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e) {
            base.OnClick(e);
        }

        /// <summary>
        /// These bitmaps are loaded once per type and shared by every cell, and Paint draws them
        /// directly.
        /// </summary>
        private static Bitmap _editHovered = Bramelor.Properties.Resources.EditHovered;
        private static Bitmap _editIdle = Bramelor.Properties.Resources.EditIdle;
        private static Bitmap _editFrame = Bramelor.Properties.Resources.GridEditFrame;
        private static Bitmap _editFrameHovered = Bramelor.Properties.Resources.EditHoveredBackground;
        private static Bitmap _editFormHovered = Bramelor.Properties.Resources.EditWindowHovered;
        private static Bitmap _editFormIdle = Bramelor.Properties.Resources.EditWindowIdle;

        /// <summary>
        /// Here is drawn the visual representation of the cell.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, 
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, 
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {
            // The cast here and the one below require the owning column to be a
            // BramelorGridEditColumn, and any other column type throws InvalidCastException.
            BramelorGridColumnBase column = (BramelorGridColumnBase)this.OwningColumn;
            BramelorGrid tg = column.Owner.Owner;
            // Hover is computed at paint time from the screen cursor converted to grid client
            // coordinates, so the icon changes only when the cell is repainted.
            bool hovered = cellBounds.Contains(this.DataGridView.PointToClient(Cursor.Position));

            // For a row the grid rejects, the idle icon is stretched over the whole cell and no
            // row context is read.
            if (!tg.AssertRow(rowIndex)) {
                graphics.DrawImage((Image)_editIdle, cellBounds);
                return;
            }

            // The row's own background is stretched to fill the cell first, so the icon drawn next
            // sits on top of it.
            RowContext ctrlController = tg.SourceController[rowIndex];
            graphics.DrawImage((Image)ctrlController.EditBackImage, cellBounds);

            BramelorGridEditColumn editCol = (BramelorGridEditColumn)this.OwningColumn;
            // When the cursor is over the cell, the hovered bitmap (form or inline variant, chosen
            // by EditInForm) is drawn, and otherwise the idle one, unscaled at the cell's top-left
            // corner.
            Bitmap idleImage = editCol.EditInForm ? _editFormHovered : _editHovered;
            Bitmap hoveredImage = editCol.EditInForm ? _editFormIdle : _editIdle;
            if (hovered)
                graphics.DrawImageUnscaled((Image)idleImage, cellBounds.X, cellBounds.Y);
            else
                graphics.DrawImageUnscaled((Image)hoveredImage, cellBounds.X, cellBounds.Y);
       }
    }


    public class BramelorGrigComboEditColumn : BramelorGridColumnBase
    {
        /// <summary>
        /// This control is never shown; it serves as the value/text converter and as storage for
        /// Behavior and BehaviorStyle.
        /// </summary>
        private ComboEdit _ce = null;

        public BramelorGrigComboEditColumn() : base(new ComboEditCell())
        {
            this._ce = new ComboEdit();       
            this._ce.BehaviorStyle = ComboEditBehaviorStyle.TextLine;
         }

        public override object Clone()
        {
            // The clone's constructor gives it its own ComboEdit, while Behavior is copied by
            // reference. The event delegates are copied too, so handlers attached to the original
            // also fire for the clone.
            BramelorGrigComboEditColumn result = (BramelorGrigComboEditColumn)base.Clone();
            result.Behavior = this.Behavior;
            result.BehaviorStyle = this.BehaviorStyle;
            result.ValueGet = ValueGet;
            result.ValueSet = ValueSet;
            result.UseBehavior = UseBehavior;
            return result;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

        public BehaviorBase Behavior
        {
            get
            {
                return this._ce.Behavior;
            }
            set
            {
                this._ce.Behavior = value;
            }
        }

        public ComboEditBehaviorStyle BehaviorStyle
        {
            get
            {
                return this._ce.BehaviorStyle;
            }
            set
            {
                this._ce.BehaviorStyle = value;
            }
        }

        public override string GetToolTipText(object value, int rowIndex)
        {
            // Tooltip text is the same text the column produces for the value in that row.
            return GetTextFromValue(value, rowIndex);
        }

        public string GetTextFromValue(object value, int rowIndex)
        {
            // A per-row behavior takes precedence, and the shared ComboEdit is used only when it
            // resolves to null.
            var block = this.GetBehaviorForRow(rowIndex);
    
            if (block == null)
            {
                // Assigning Value changes the shared ComboEdit, so the text reflects its current
                // Behavior and BehaviorStyle and that state stays changed afterwards.
                _ce.Value = value;
                return _ce.Text;
            }

            return block.DefaultStringForValue(value);

           
        }

        public object GetObjectFromText(string text)
        {
            // Text is parsed through the column's ComboEdit, not through any per-row behavior from
            // GetBehaviorForRow.
            this._ce.SetText(text, true);
            object value = null;
            bool ok = _ce.TryGetValue(out value);
            return value;
        }

        

        protected internal override void OnCellValidating(Control editingControl, DataGridViewCellValidatingEventArgs cea)
        {
            // Only a ComboEdit editor that has a Behavior is checked, and any other editor goes
            // straight to base validation.
            if (editingControl  !=null &&  editingControl as ComboEdit != null)
            {
                var ce = editingControl as ComboEdit;

                if (ce.Behavior != null)
                {
                    // A fresh CancelEventArgs is passed, and its Cancel flag is not read
                    // afterwards; the outcome comes from ErrorField.
                    var cea2 = new System.ComponentModel.CancelEventArgs();
                    
                    //Проведем валидацию значения, если есть Behavior
                    ce.Behavior.OnValidating(ce, cea2);
                    
                    if (ce.ErrorField)
                    {
                        /*В случае неудачи валидации необходимо убрать пометку, что поле страдает модификацией
                        Информация об имзенении  сохраняется в RowModelView, и применяется к датагриду при обновлении(одна из причин "прыгающей" ячейки)*/
                        ce.Modified = false;
                        // Cancelling keeps focus in the cell until the value passes validation.
                        cea.Cancel = true;
                    }
                }
            }
            // Base validation runs in every case, including after a cancel.
            base.OnCellValidating(editingControl, cea);
        }


        /// <summary>
        /// The event is raised only when a handler is attached, and UseValueGet lets callers check
        /// for a handler before building the args.
        /// </summary>
        protected internal virtual void OnGetValue(ComboEditColumnValueEventArgs e)
        {
            if(ValueGet != null)
                this.ValueGet(this, e);
        }

        protected internal virtual void OnSetValue(ComboEditColumnValueEventArgs e)
        {
            if (ValueSet != null)
                this.ValueSet(this, e);
        }

        protected virtual void OnUseBehavior(ComboEditColumnBehaviorEventArgs e)
        {
            if (UseBehavior != null)
                UseBehavior(this, e);
        }

        public BehaviorBase GetBehaviorForRow(int rowIndex)
        {
            // The args start with the column's default Behavior, so with no handler, or a handler
            // that leaves it unchanged, the default is returned. A handler that sets it to null
            // sends GetTextFromValue down the ComboEdit path.
            ComboEditColumnBehaviorEventArgs e = new ComboEditColumnBehaviorEventArgs(this.Owner.Owner, rowIndex);
            e.Behavior = this._ce.Behavior;
            this.OnUseBehavior(e);
            return e.Behavior;
        }

        /// <summary>
        /// Возвращает true, когда событие ValueGet присоединено.
        /// </summary>
        public bool UseValueGet
        {
            get
            {
                return (this.ValueGet != null);
            }
        }

        /// <summary>
        /// Возвращает true, когда событие ValueSet присоединено.
        /// </summary>
        public bool UseValueSet
        {
            get
            {
                return (this.ValueSet != null);
            }
        }

        /// <summary>
        /// Происходит, когда требуется установить значение для связанного объекта.
        /// </summary>
        public event EventHandler<ComboEditColumnValueEventArgs> ValueGet;

        /// <summary>
        /// Происходит, когда требуется получить значение от связанного объекта.
        /// </summary>
        public event EventHandler<ComboEditColumnValueEventArgs> ValueSet;

        /// <summary>
        /// Происходит, когда требуется установить поведение.
        /// </summary>
        public event EventHandler<ComboEditColumnBehaviorEventArgs> UseBehavior;     
    }
}
