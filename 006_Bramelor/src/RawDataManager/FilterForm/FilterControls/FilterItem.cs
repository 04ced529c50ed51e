/*
 * A WinForms user control that edits one filter condition through three parts: a read-only
 * drop-down of fields, a panel holding a type-specific expression editor, and a menu button that
 * picks a conjunction or a row command. Choosing a field runs through comboEdit1_ValueChanged and
 * SetField into the FieldType setter. That setter swaps in a NumberExpression, DateExpression or
 * StringExpression for the field's type and raises FilterChanged. Later edits inside the
 * expression are passed on by Expression_FilterChanged, with this item as sender. Menu choices
 * become the SelectedAndOr, SelectedEnd, SelectedDelete, SelectedInsert and SelectedMakeSubgroup
 * events for a containing control to handle, and ItemData saves or restores the row's state as
 * indices and text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace RawDataManager.FilterForm.FilterControls
{
    public class FilterItem : System.Windows.Forms.UserControl, IFilterItem, IFilterItemData
    {

        #region Событia

        /// <summary>
        /// Raised from FilterMenu_SelectionChanged when menu index 0 or 1 is chosen; SelectedEnd is
        /// raised for index 8.
        /// </summary>
        public event SelectedAndOrEventHandler SelectedAndOr;

        /// <summary>
        /// Delete, insert and make-subgroup are raised from FilterMenu_SelectionChanging (indices
        /// 3, 4 and 6), with the change already marked cancelled.
        /// </summary>
        public event SelectedDeleteEventHandler SelectedDelete;

        public event SelectedEndEventHandler SelectedEnd;

        public event SelectedInsertEventHandler SelectedInsert;

        public event SelectedMakeSubgroupEventHandler SelectedMakeSubgroup;

        /// <summary>
        /// Raised after the expression editor is replaced and whenever the current expression
        /// reports a change, with this item as sender.
        /// </summary>
        public event FilterChangedEventHandler FilterChanged;

        /// <summary>
        /// Detaches every subscriber of the six events, so afterwards this item calls back into
        /// none of its former listeners.
        /// </summary>
        public void ClearAllEvents()
        {
            SelectedAndOr = null;
            SelectedEnd = null;
            SelectedDelete = null;
            SelectedInsert = null;
            SelectedMakeSubgroup = null;
            FilterChanged = null;
        }

        #endregion

        #region Типы

        /// <summary>
        /// Selects which expression editor the FieldType setter creates.
        /// </summary>
        public enum FieldTypes
        {
            NumberExpression,
            DateExpression,
            StringExpression
        }

        public delegate void FilterChangedEventHandler(object sender, EventArgs e);
        public delegate void SelectedAndOrEventHandler(object sender, MenuButton.MenuButtonSelectionChangedEventArgs e);
        public delegate void SelectedDeleteEventHandler(object sender, MenuButton.MenuButtonSelectionChangingEventArgs e);
        public delegate void SelectedEndEventHandler(object sender, MenuButton.MenuButtonSelectionChangedEventArgs e);
        public delegate void SelectedInsertEventHandler(object sender, MenuButton.MenuButtonSelectionChangingEventArgs e);
        public delegate void SelectedMakeSubgroupEventHandler(object sender, MenuButton.MenuButtonSelectionChangingEventArgs e);

        #endregion

        #region Переменные

        /// <summary>
        /// The current type-specific editor. It stays null until FieldType finds a selected field,
        /// and the forwarding members below use it without a null check.
        /// </summary>
        private GenericExpression expression;

        /// <summary>
        /// Holds at most the current expression editor, because the FieldType setter clears it
        /// before adding the new one.
        /// </summary>
        private System.Windows.Forms.Panel expressionPanel;

        private ComboEdit fieldsComboEdit;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Leaves the field list empty, so no expression exists until Fields is assigned and a
        /// field value is selected.
        /// </summary>
        public FilterItem()
        {
            InitializeComponent();
            SharedComboEditFunctions.MakeComboEditReadOnly(fieldsComboEdit);
            SelectedMenuItem = FilterItemMenuButton.Items.EndItem;
        }

        public FilterItem(FieldTypes type, List<FilterItemField> fields)
        {
            InitializeComponent();
            // FieldType runs before Fields fills the drop-down. If the drop-down has no value yet,
            // the setter returns early and the expression is built later, when a field is
            // selected.
            FieldType = type;
            Fields = fields;
            SelectedMenuItem = FilterItemMenuButton.Items.EndItem;
            SharedComboEditFunctions.MakeComboEditReadOnly(fieldsComboEdit);
        }

        #region Свойства

        /// <summary>
        /// Moves to the named column only while the current expression yields an empty filter, so a
        /// criterion already entered is not shifted to another column. AlwaysSetCurrentColumn skips
        /// that check.
        /// </summary>
        public void SetCurrentColumn(string columnName)
        {
            if (this.Filter == "")
                ComboEditManager.SelectValueByShowingValue(fieldsComboEdit, columnName);
        }

        public void AlwaysSetCurrentColumn(string columnName)
        {
            ComboEditManager.SelectValueByShowingValue(fieldsComboEdit, columnName);
        }

        /// <summary>
        /// Each get builds a new list from the drop-down's source values, so changing the returned
        /// list leaves the drop-down as it is. Set replaces the items, and a null list throws.
        /// </summary>
        public List<FilterItemField> Fields
        {
            get
            {
                List<FilterItemField> res = new List<FilterItemField>();
                foreach (object x in ((DropDownListBehavior)fieldsComboEdit.Behavior).SourceDictionary.Values)
                    res.Add((FilterItemField)x);
                return res;
            }
            set
            {
                SharedComboEditFunctions.FillComboEdit(fieldsComboEdit, value.ToArray());
            }
        }

        public FieldTypes FieldType
        {
            // Rebuilds the editor for the selected field and does nothing when no field is
            // selected. The old editor is unsubscribed and removed from the panel, so it can no
            // longer raise this item's FilterChanged.
            set
            {
                FilterItemField field = (FilterItemField)this.fieldsComboEdit.Value;
                if (field == null)
                    return;
                if (expression != null)
                {
                    expression.FilterChanged -= Expression_FilterChanged;
                }
                switch (value)
                {
                    case FieldTypes.NumberExpression:
                        // Each editor receives the field's Value as a string; for example,
                        // StringExpression wraps it in brackets for its filter text.
                        expression = new NumberExpression(field.Value.ToString());
                        break;
                    case FieldTypes.DateExpression:
                        expression = new DateExpression(field.Value.ToString());
                        break;
                    case FieldTypes.StringExpression:
                        expression = new StringExpression(field.Value.ToString());
                        break;
                }
                expressionPanel.Controls.Clear();
                expression.FilterChanged += Expression_FilterChanged;
                expressionPanel.Controls.Add(expression);
                if (FilterChanged != null)
                    FilterChanged.Invoke(this, new EventArgs());
            }
        }

        public string ExpressionValue
        {
            get
            {
                return expression.ExpressionValue;
            }
            set
            {
                expression.ExpressionValue = value;
            }
        }

        /// <summary>
        /// Filter text of the current expression. For a StringExpression it is empty while a needed
        /// value is missing, which SetCurrentColumn treats as an untouched row.
        /// </summary>
        public string Filter
        {
            get
            {
                return expression.Filter;
            }
        }

        /// <summary>
        /// Keyword for the menu choice: AndItem gives "AND", OrItem gives "OR", and any other item,
        /// such as EndItem, gives an empty string.
        /// </summary>
        public string Conjunction
        {
            get
            {
                if (SelectedMenuItem == FilterItemMenuButton.Items.AndItem)
                {
                    return "AND";
                }
                else if (SelectedMenuItem == FilterItemMenuButton.Items.OrItem)
                {
                    return "OR";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Built as field text, operand and criteria; for example Name, "contains" and "'ab'" give
        /// "Name contains 'ab'". Both parts must be non-empty, and the single &amp; evaluates both
        /// sides. Any exception, such as one from a null expression, is written to debug output and
        /// yields an empty string.
        /// </summary>
        public string ReadableFilter
        {
            get
            {
                try
                {
                    if (expression.ReadableCriteria.Length > 0 & expression.ReadableOperand.Length > 0)
                    {
                        return fieldsComboEdit.Text +
                        " " + expression.ReadableOperand + " " + expression.ReadableCriteria;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
                return "";
            }
        }

        /// <summary>
        /// Stored in the menu button itself, so reads and writes always reflect the button's
        /// current item.
        /// </summary>
        public FilterItemMenuButton.Items SelectedMenuItem
        {
            get { return FilterMenu.Item; }
            set { FilterMenu.Item = value; }
        }

        #endregion

        #region Обработчики

        /// <summary>
        /// Switches the editor to the selected field's type. It is skipped while the drop-down
        /// flags an error. Any exception, for example field.Type throwing on a null value, is
        /// swallowed and the current editor stays in place.
        /// </summary>
        private void SetField()
        {
            if (fieldsComboEdit.ErrorField)
            {
                return;
            }
            else
                try
                {
                    FilterItemField field = (FilterItemField)this.fieldsComboEdit.Value;
                    this.FieldType = field.Type;
                }
                catch
                {
                }
        }

        /// <summary>
        /// Wired to fieldsComboEdit.ValueChanged in InitializeComponent; this is the path by which
        /// a new field choice rebuilds the expression.
        /// </summary>
        private void comboEdit1_ValueChanged(object sender, EventArgs e)
        {
            SetField();
        }

        #endregion

        private FilterItemMenuButton filterItemMenuButton1;

        public FilterItemMenuButton FilterMenu
        {
            get { return filterItemMenuButton1; }
            set { filterItemMenuButton1 = value; }
        }

        /// <summary>
        /// These three forward to the current expression, which picks its own operator label; they
        /// throw if no expression exists yet.
        /// </summary>
        public void SelectEqualOperation()
        {
            expression.SelectEqualOperation();
        }

        public void SelectNonBlunkOperation()
        {
            expression.SelectNonBlunkOperation();
        }

        public void SelectBlunkOperation()
        {
            expression.SelectBlunkOperation();
        }

        /// <summary>
        /// True when the chosen operator needs a typed value; StringExpression reports false for
        /// blank and non-blank.
        /// </summary>
        public bool IsValueNeeded
        {
            get
            {
                return expression.IsValueNeeded;
            }
        }

        /// <summary>
        /// Raises the expression's change again with this item as sender, so listeners see the row
        /// and not the inner editor.
        /// </summary>
        private void Expression_FilterChanged(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

        /// <summary>
        /// Same switch as SetField but reads a ComboBox sender. A SelectedIndex of -1 makes the
        /// Items indexer throw, and that exception is swallowed.
        /// </summary>
        private void fieldsList_TextChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            try
            {
                FilterItemField field = (FilterItemField)cb.Items[cb.SelectedIndex];
                this.FieldType = field.Type;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after the menu selection has changed: indices 0 and 1 raise SelectedAndOr, 8 raises
        /// SelectedEnd, and other indices raise nothing.
        /// </summary>
        private void FilterMenu_SelectionChanged(object sender, MenuButton.MenuButtonSelectionChangedEventArgs e)
        {
            switch (e.NewSelectedIndex)
            {
                case 0:
                case 1:
                    if (SelectedAndOr != null)
                        SelectedAndOr(this, e);
                    break;
                case 8:
                    if (SelectedEnd != null)
                        SelectedEnd(this, e);
                    break;
            }
        }

        /// <summary>
        /// Runs before the menu selection changes. Indices 3, 4 and 6 set Cancel and forward the
        /// event as delete, insert or make-subgroup, so subscribers receive it with Cancel already
        /// true.
        /// </summary>
        private void FilterMenu_SelectionChanging(object sender, MenuButton.MenuButtonSelectionChangingEventArgs e)
        {
            switch (e.NewSelectedIndex)
            {
                case 3:
                    e.Cancel = true;
                    if (SelectedDelete != null)
                        SelectedDelete(this, e);
                    break;
                case 4:
                    e.Cancel = true;
                    if (SelectedInsert != null)
                        SelectedInsert(this, e);
                    break;
                case 6:
                    e.Cancel = true;
                    if (SelectedMakeSubgroup != null)
                        SelectedMakeSubgroup(this, e);
                    break;
            }
        }

        /// <summary>
        /// Snapshot of the row for saving, hidden from designer serialization; it is read from the
        /// child controls on each get.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterItemData ItemData
        {
            get
            {
                // IsGroup is always false for a single condition; MenuIndex stores the enum's
                // integer value.
                return new FilterItemData()
                {
                    FieldIndex = SharedComboEditFunctions.GetSelectedComboEditIndexValue(fieldsComboEdit),
                    OperaionIndex = SharedComboEditFunctions.GetSelectedComboEditIndexValue(expression.OperandsComboEdit),
                    Value = expression.ExpressionValue,
                    MenuIndex = (int)this.SelectedMenuItem,
                    IsGroup = false
                };
            }
            // Restore order matters. The field is set first because a field change can rebuild the
            // expression through ValueChanged, which would discard an operation or value applied
            // earlier. FieldIndex must lie within the current Fields list, or the list indexer
            // throws.
            set
            {
                fieldsComboEdit.Value = Fields[value.FieldIndex];
                SharedComboEditFunctions.SelectedComboEditValue(expression.OperandsComboEdit, value.OperaionIndex);
                expression.ExpressionValue = value.Value;
                SelectedMenuItem = (FilterItemMenuButton.Items)value.MenuIndex;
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
        /// Layout places the field drop-down on the left, the expression panel from x=130 and the
        /// menu button at x=385. It also wires the field ValueChanged handler and the menu's
        /// SelectionChanged and SelectionChanging handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.expressionPanel = new System.Windows.Forms.Panel();
            this.fieldsComboEdit = new ComboEdit();
            this.filterItemMenuButton1 = new FilterItemMenuButton();
            this.SuspendLayout();
            // 
            // expressionPanel
            // 
            this.expressionPanel.Location = new Point(130, 0);
            this.expressionPanel.Name = "expressionPanel";
            this.expressionPanel.Size = new Size(258, 24);
            this.expressionPanel.TabIndex = 1;
            // 
            // fieldsComboEdit
            // 
            this.fieldsComboEdit.BackColor = SystemColors.Window;
            this.fieldsComboEdit.BehaviorStyle = ComboEditBehaviorStyle.DropDownList;
            this.fieldsComboEdit.Location = new Point(5, 4);
            this.fieldsComboEdit.Name = "fieldsComboEdit";
            this.fieldsComboEdit.Size = new Size(118, 19);
            this.fieldsComboEdit.TabIndex = 3;
            this.fieldsComboEdit.ValueChanged += new EventHandler(this.comboEdit1_ValueChanged);
            // 
            // filterItemMenuButton1
            // 
            this.filterItemMenuButton1.Item = FilterItemMenuButton.Items.EndItem;
            this.filterItemMenuButton1.Location = new Point(385, -3);
            this.filterItemMenuButton1.Name = "filterItemMenuButton1";
            this.filterItemMenuButton1.Size = new Size(87, 34);
            this.filterItemMenuButton1.TabIndex = 2;
            this.filterItemMenuButton1.SelectionChanged += new MenuButton.SelectionChangedEventHandler(this.FilterMenu_SelectionChanged);
            this.filterItemMenuButton1.SelectionChanging += new MenuButton.SelectionChangingEventHandler(this.FilterMenu_SelectionChanging);
            // 
            // FilterItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.fieldsComboEdit);
            this.Controls.Add(this.filterItemMenuButton1);
            this.Controls.Add(this.expressionPanel);
            this.Name = "FilterItem";
            this.Size = new Size(468, 27);
            this.ResumeLayout(false);
        }
    }
}
