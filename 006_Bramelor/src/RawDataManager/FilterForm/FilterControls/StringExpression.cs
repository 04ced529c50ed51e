/*
 * A GenericExpression editor for text columns that turns an operator and a typed value into a
 * filter string in DataColumn expression syntax. The operator comes from the inherited
 * OperandsComboEdit and the value from textEdit, and a change to either re-runs SetValues.
 * SetValues writes _Filter, ReadableOperand and ReadableCriteria, which FilterItem reads as Filter
 * and ReadableFilter, and then raises FilterChanged. Columns are compared through Convert to
 * System.String, so Like and = apply whatever the column type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace RawDataManager.FilterForm.FilterControls
{
    public class StringExpression : GenericExpression
    {

        /// <summary>
        /// Values are cast from the selected list index, so their order must match the labels in
        /// InitOperations: index 6 ("is blank") is IsEmpty and 7 is IsNotEmpty.
        /// </summary>
        private enum Operands
        {
            Contains,
            DoesNotContain,
            BeginsWith,
            EndsWith,
            Matches,
            DoesNotMatch,
            IsEmpty,
            IsNotEmpty
        }

        private ComboEdit textEdit;

        public StringExpression()
        {
            InitializeComponent();
            InitOperations();
            OperandsComboEdit.GetTextBox().ReadOnly = true;
        }

        /// <summary>
        /// These labels are also matched by text in the Select...Operation overrides, so renaming
        /// one here breaks that lookup.
        /// </summary>
        private void InitOperations()
        {
            SharedComboEditFunctions.FillComboEdit(OperandsComboEdit, new object[] { "contains", "does not contain", "begins with",
                "ends with", "matches", "does not match", "is blank", "is non-blank" });
        }

        /// <summary>
        /// Wraps the column name in brackets, e.g. Order Date becomes [Order Date], so names with
        /// spaces or symbols are valid inside the filter string.
        /// </summary>
        public StringExpression(string field)
        {
            InitializeComponent();
            this.@field = "[" + field + "]";
            InitOperations();
            SharedComboEditFunctions.MakeComboEditReadOnly(OperandsComboEdit);
            textEdit.GetTextBox().Multiline = false;
        }

        /// <summary>
        /// Wires the inherited operandsComboEdit and the text box so both re-run SetValues, and
        /// brings both controls to the front of the child order.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit = new ComboEdit();
            this.SuspendLayout();
            // 
            // operandsComboEdit
            // 
            this.operandsComboEdit.ValueChanged += new EventHandler(this.comboEdit1_ValueChanged);
            // 
            // textEdit
            // 
            this.textEdit.BackColor = SystemColors.Window;
            this.textEdit.BehaviorStyle = ComboEditBehaviorStyle.TextBox;
            this.textEdit.Location = new Point(133, 4);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new Size(118, 19);
            this.textEdit.TabIndex = 1;
            this.textEdit.TextChanged += new EventHandler(this.textEdit_TextChanged);
            // 
            // StringExpression
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.textEdit);
            this.Name = "StringExpression";
            this.Size = new Size(258, 28);
            this.Controls.SetChildIndex(this.OperandsComboEdit, 0);
            this.Controls.SetChildIndex(this.textEdit, 0);
            this.ResumeLayout(false);
        }

        public void OperandsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetValues();
        }

        /// <summary>
        /// For example, [Price] gives " Convert([Price], 'System.String') ", so the string
        /// operators compare numeric or date columns by their text form.
        /// </summary>
        private string ConvertToStringExpression(string value)
        {
            return string.Format(" Convert({0}, 'System.String') ", value);
        }

        /// <summary>
        /// Rebuilds the filter after any operator or text change. While the operator drop-down
        /// flags an error it returns early and the previous filter stays.
        /// </summary>
        private void SetValues()
        {
            if (OperandsComboEdit.ErrorField)
            {
                return;
            }
            Operands index = (Operands)SharedComboEditFunctions.GetSelectedComboEditIndexValue(OperandsComboEdit);
            // Blank and non-blank need no value, so the text box is disabled and emptied for them.
            textEdit.Enabled = (index != Operands.IsNotEmpty && index != Operands.IsEmpty);
            if (!textEdit.Enabled)
                textEdit.Text = "";
            // A value-needing operator with no text yields an empty filter and empty criteria, so
            // FilterItem.ReadableFilter returns an empty string for this row.
            if (textEdit.Text.Length == 0 && (index != Operands.IsNotEmpty && index != Operands.IsEmpty))
            {
                _Filter = "";
                ReadableOperand = OperandsComboEdit.Value.ToString();
                ReadableCriteria = "";
                RaiseFilterChanged();
                return;
            }
            else
            {
                switch (index)
                {
                    case Operands.Contains:
                        // Pattern by operator for text ab (after cleaning): Contains gives '*ab*',
                        // BeginsWith gives 'ab*' and EndsWith gives '*ab'; Matches and
                        // DoesNotMatch compare with = and <>.
                        _Filter = ConvertToStringExpression(field) + " Like '*" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "*'";
                        break;
                    case Operands.DoesNotContain:
                        // Not negates the whole Like comparison.
                        _Filter = "Not " + ConvertToStringExpression(field) + " Like '*" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "*'";
                        break;
                    case Operands.BeginsWith:
                        _Filter = ConvertToStringExpression(field) + " Like '" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "*'";
                        break;
                    case Operands.EndsWith:
                        _Filter = ConvertToStringExpression(field) + " Like '*" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "'";
                        break;
                    case Operands.Matches:
                        _Filter = ConvertToStringExpression(field) + " = '" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "'";
                        break;
                    case Operands.DoesNotMatch:
                        _Filter = ConvertToStringExpression(field) + " <> '" + TextCleaning.CleanCriteriaForFilter(textEdit.Text) + "'";
                        break;
                    case Operands.IsEmpty:
                        // ISNULL turns a null into '' and TRIM strips surrounding spaces, so null,
                        // '' and '   ' all have length 0 and count as blank.
                        _Filter = " LEN(TRIM(ISNULL(Convert(" + field + ", 'System.String') ,''))) = 0 ";
                        break;
                    case Operands.IsNotEmpty:
                        _Filter = " LEN(TRIM(ISNULL(Convert(" + field + ", 'System.String') ,''))) <> 0 ";
                        break;
                }
                ReadableOperand = OperandsComboEdit.Value.ToString();
                if (textEdit.Text.Length > 0 && (index != Operands.IsNotEmpty && index != Operands.IsEmpty))
                {
                    // Shows the raw text in quotes, not the cleaned text used in _Filter.
                    ReadableCriteria = "'" + textEdit.Text + "'";
                }
                else
                {
                    if (index == Operands.IsNotEmpty)
                    {
                        // Rephrased so FilterItem shows, for example, "Name is non-blank" and not
                        // the list label.
                        ReadableOperand = "is";
                        ReadableCriteria = "non-blank";
                    }
                    else
                    {
                        if (index == Operands.IsEmpty)
                        {
                            ReadableOperand = "is";
                            ReadableCriteria = "blank";
                        }
                        else
                        {
                            ReadableCriteria = "";
                        }
                    }
                }
                RaiseFilterChanged();
                return;
            }
        }

        /// <summary>
        /// This handler, textEdit_TextChanged and comboEdit1_ValueChanged all re-run SetValues; the
        /// last two are the ones wired in InitializeComponent.
        /// </summary>
        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            SetValues();
        }

        private void textEdit_TextChanged(object sender, EventArgs e)
        {
            SetValues();
        }

        private void comboEdit1_ValueChanged(object sender, EventArgs e)
        {
            SetValues();
        }

        /// <summary>
        /// The raw text of the value box, which FilterItem.ItemData saves and restores.
        /// </summary>
        public override string ExpressionValue
        {
            get
            {
                return textEdit.Text;
            }
            set
            {
                textEdit.Text = value;
            }
        }

        /// <summary>
        /// Each override calls the base method and then picks the operator by its display label
        /// from InitOperations.
        /// </summary>
        public override void SelectEqualOperation()
        {
            base.SelectEqualOperation();
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "matches");
        }

        public override void SelectNonBlunkOperation()
        {
            base.SelectNonBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "is non-blank");
        }

        public override void SelectBlunkOperation()
        {
            base.SelectBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "is blank");
        }

        /// <summary>
        /// False after SetValues has chosen blank or non-blank, the only operators for which it
        /// disables the text box.
        /// </summary>
        public override bool IsValueNeeded
        {
            get
            {
                return textEdit.Enabled;
            }
        }
    }
}
