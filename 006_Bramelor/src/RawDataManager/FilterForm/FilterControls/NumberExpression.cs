/*
 * Builds a numeric filter condition for one column. The user picks a comparison in the operand
 * combo and types a number in textEdit. SetValues turns that pair into the filter text, a readable
 * operand and readable criteria, then raises FilterChanged. It runs when either editor changes its
 * value and when ExpressionValue is set. The selected combo index is cast straight to Operands, so
 * the enum order has to match the item order in InitOperations.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;
namespace RawDataManager.FilterForm.FilterControls
{
    public partial class NumberExpression : GenericExpression
    {
        private NumericBehavior _numericBehavior = new NumericBehavior();

        /// <summary>
        /// The order mirrors the combo items, from index 0 Equal To through 7 Is Non Blank;
        /// inserting an entry in only one of the two places shifts every comparison.
        /// </summary>
        private enum Operands
        {
            EqualTo, 
            NotEqualTo,
            LessThan,
            LessThanOrEqualTo,
            GreaterThan,
            GreaterThanOrEqualTo,
            IsBlank,
            IsNonBlank
        }

        /// <summary>
        /// Sets up only the operand list; the column name and the numeric editor behavior are set
        /// by the constructor that takes a field.
        /// </summary>
        public NumberExpression()
        {
            InitializeComponent();
            InitOperations();
            this.OperandsComboEdit.GetTextBox().ReadOnly = true;
        }

        public NumberExpression(string field)
        {
            InitializeComponent();
            InitOperations();
            this.OperandsComboEdit.GetTextBox().ReadOnly = true;
            // Brackets the column name for the filter text, e.g. Unit Price becomes [Unit Price].
            this.field = "["+field+"]";
            _numericBehavior.ConvertValueTypeTo(typeof(decimal));
            _numericBehavior.TextFormat = "";
            textEdit.Behavior = _numericBehavior;
            textEdit.GetTextBox().Multiline = false;
        }

        private void InitOperations()
        {
            SharedComboEditFunctions.FillComboEdit(this.OperandsComboEdit, new object[] { "Equal To", "Not Equal To",
                                                                              "Less Than", "Less Than or Equal To", "Greater Than", "Greater Than or Equal To",
                                                                              "Is Blank", "Is Non Blank" 
                                                                            });
        }

        /// <summary>
        /// This text is substituted for null by ISNULL in the Is Blank and Is Non Blank expressions
        /// and then compared against, so a null field equals it.
        /// </summary>
        private string MidDoubleValue 
        {
            get{
                ulong val = 9999999999999999999;
                return val.ToString();       
            }
        }

        private void SetValues()
        {
            // Nothing is rebuilt while the operand combo reports an error.
            if (this.OperandsComboEdit.ErrorField)
                return;

            Operands value = (Operands)SharedComboEditFunctions.GetSelectedComboEditIndexValue(this.OperandsComboEdit);

            // Blank tests need no number, so the editor is disabled and emptied for them;
            // IsValueNeeded reads this same Enabled flag.
            textEdit.Enabled = !(value == Operands.IsNonBlank || value == Operands.IsBlank);

            if (!textEdit.Enabled)
                textEdit.Text = "";

            // With text but no parsed value a comparison cannot be built, so the current filter
            // is kept unchanged; an empty editor clears it below.
            if (textEdit.Value == null && textEdit.Text.Length > 0 && value != Operands.IsNonBlank && value != Operands.IsBlank)
                return;


            // An empty editor under a comparison operator clears the filter instead of building a
            // comparison with no right-hand side.
            if (textEdit.Text.Length == 0 && (value != Operands.IsNonBlank && value != Operands.IsBlank))
            {
                _Filter = "";

                ReadableOperand = this.OperandsComboEdit.Value.ToString();
                this.ReadableCriteria = "";

                RaiseFilterChanged();
                return;
            }
           
            // The comma is replaced by a point so a culture-formatted decimal fits the expression;
            // e.g. Greater Than with 3,5 on [Price] gives [Price] > 3.5. The blank tests wrap the
            // field in ISNULL and Convert and compare with = for Is Blank and with <> for Is Non
            // Blank.
            switch(SharedComboEditFunctions.GetSelectedComboEditIndexValue(this.OperandsComboEdit)){
                    case 0:
                        this._Filter = field + " = " + textEdit.Value.ToString().Replace(',','.');
                    break;
                    case 1:
                        this._Filter = field + " <> " + textEdit.Value.ToString().Replace(',','.');
                    break;
                    case 2:
                        this._Filter = field + " < " + textEdit.Value.ToString().Replace(',','.');
                    break;
                    case 3:
                        this._Filter = field + " <= " + textEdit.Value.ToString().Replace(',','.');
                    break;
                    case 4:
                        this._Filter = field + " > " + textEdit.Value.ToString().Replace(',','.');
                    break;
                    case 5:
                        this._Filter = field + " >= " + textEdit.Value.ToString().Replace(',','.');
                        break;
                    case 6:
                        this._Filter = " ISNULL(Convert(" + field + ", 'System.Double') , " + MidDoubleValue + ") = " + MidDoubleValue;
                        break;
                    case 7:
                        this._Filter = " ISNULL(Convert(" + field + ", 'System.Double') , " + MidDoubleValue + ") <> " + MidDoubleValue;
                        break;

            }
            ReadableOperand = this.OperandsComboEdit.Value.ToString();
            // The readable criteria quotes the raw editor text, e.g. '3,5', not the normalized
            // value; blank tests read as "is blank" or "is non-blank".
            if (textEdit.Text.Length > 0 && value != Operands.IsNonBlank && value != Operands.IsBlank)
            {
                this.ReadableCriteria = "'" + textEdit.Text + "'";
            }
            else if (value == Operands.IsNonBlank)
            {

                ReadableOperand = "is";
                this.ReadableCriteria = "non-blank";
            }
            else if(value == Operands.IsBlank)
            {
                ReadableOperand = "is";
                this.ReadableCriteria = "blank";
            }
            else
                this.ReadableCriteria = "";

            RaiseFilterChanged();
        }

        private void textEdit_TextChanged(object sender, EventArgs e)
        {
        }

        private void operandsComboEdit_ValueChanged(object sender, EventArgs e)
        {
            SetValues();
        }

        /// <summary>
        /// The getter returns the text as typed. The setter uses decimal.Parse under the current
        /// culture, which throws on text that is not a number, and then rebuilds the filter.
        /// </summary>
        public override string ExpressionValue
        {
            get
            {
                return textEdit.Text;
            }
            set
            {
               
                textEdit.SetValue(decimal.Parse(value),true);
                SetValues();
            }
        }

        public override void SelectEqualOperation()
        {
            base.SelectEqualOperation();
            ComboEditManager.SelectValueByShowingValue(this.OperandsComboEdit, "Equal To");
        }

        public override void SelectNonBlunkOperation()
        {
            base.SelectNonBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(this.OperandsComboEdit, "Is Non Blank");
        }

        public override void SelectBlunkOperation()
        {
            base.SelectBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(this.OperandsComboEdit, "Is Blank");
        }

        /// <summary>
        /// False while a blank test is selected, because SetValues disables textEdit for those.
        /// </summary>
        public override bool IsValueNeeded
        {
            get { return textEdit.Enabled; }
        }

        private void textEdit_ValueChanged(object sender, EventArgs e)
        {
            SetValues();
        }
        
    }
}
