/*
 * Date filter condition: an operand list plus a date picker combo, turned into a filter in
 * DataColumn expression syntax over the bracketed field name. Any change of operand, picker text
 * or picker value calls SetValues, which rebuilds _Filter and the readable text and raises
 * FilterChanged. "On" and "Not On" cover a whole day with bounds at 12:00am and 11:59pm on the
 * picked date. The blank tests convert the column to DateTime and replace null with
 * DateTime.MinValue. The selected list index is cast to Operands, so the enum order must match the
 * item order in InitOperations.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace RawDataManager.FilterForm.FilterControls
{
    internal class DateExpression : GenericExpression
    {
        private ComboEdit DateTimePicker1;


        /// <summary>
        /// Values 0 to 7 line up with the items in InitOperations. For example, index 2, "After",
        /// becomes Operands.After.
        /// </summary>
        private enum Operands
        {
            Equals,
            NotOn,
            After,
            OnOrAfter,
            Before,
            OnOrBefore,
            IsBlank,
            IsNonBlank
        }

        public DateExpression(string field)
        {
            InitializeComponent();
            // Brackets allow column names with spaces: "Order Date" becomes "[Order Date]".
            this.field = "[" + field + "]"; 
            this.InitOperations();
        }

        void InitOperations()
        {
            SharedComboEditFunctions.FillComboEdit(OperandsComboEdit, new object[] {
               "On",
               "Not On",
               "After",
               "On or After",
               "Before",
               "On or Before",
               "Is blank",
               "Is non-blank"
           });
        }

        /// <summary>
        /// Also hooks the base operand combo's ValueChanged. That combo already exists because the
        /// base constructor has run before this.
        /// </summary>
        private void InitializeComponent()
		{
            this.DateTimePicker1 = new ComboEdit();
            this.SuspendLayout();
            OperandsComboEdit.ValueChanged += new EventHandler(operandsList_SelectedIndexChanged);

            // 
            // dateTimePicker1
            // 
            this.DateTimePicker1.BackColor = System.Drawing.SystemColors.Window;
  
            this.DateTimePicker1.BehaviorStyle = ComboEditBehaviorStyle.DateTimePicker;
            this.DateTimePicker1.Location = new System.Drawing.Point(133, 4);
            this.DateTimePicker1.Name = "DateTimePicker1";
            this.DateTimePicker1.Size = new System.Drawing.Size(118, 19);
            this.DateTimePicker1.TabIndex = 1;
            this.DateTimePicker1.TextChanged += new EventHandler(DateTimePicker1_TextChanged);
            this.DateTimePicker1.ValueChanged += new EventHandler(DateTimePicker1_ValueChanged);
            //
            // DateExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add((Control)this.DateTimePicker1);
            this.Name = "DateExpression";
            this.Size = new System.Drawing.Size(258, 28);
            this.Controls.SetChildIndex((Control)this.OperandsComboEdit, 0);
            this.Controls.SetChildIndex((Control)this.DateTimePicker1, 0);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// The picked value's full date-time string in the current culture, or empty when no date
        /// is picked.
        /// </summary>
        private String TimeText
        {
            get
            {
                if (DateTimePicker1.Value == null)
                    return "";
                else
                    return DateTimePicker1.Value.ToString();
            }
        }
        
        /// <summary>
        /// Date part only, used by the day-wide On and Not On bounds.
        /// </summary>
        private String ShortTimeText
        {
            get
            {
                if (DateTimePicker1.Value == null)
                    return "";
                else
                    return ((DateTime)DateTimePicker1.Value).ToShortDateString();
            }
        }
        

        /// <summary>
        /// DateTime.MinValue wrapped in #, the date literal form of filter expressions. It stands
        /// in for null in the blank tests.
        /// </summary>
        private string NullDate
        {
            get
            {
                return "#" + DateTime.MinValue.ToString() + "#";
            }
        }

        private void SetValues()
        {
            // Nothing is rebuilt while the operand combo reports an error.
            if (OperandsComboEdit.ErrorField)           
                return;

            Operands selectedIndex = (Operands)SharedComboEditFunctions.GetSelectedComboEditIndexValue(OperandsComboEdit);

            // The blank tests need no date, so the picker is disabled and cleared for them.
            DateTimePicker1.Enabled = selectedIndex != Operands.IsNonBlank && selectedIndex != Operands.IsBlank;
            if (!DateTimePicker1.Enabled)
                DateTimePicker1.Value = null;

            // An operator that needs a date but has none gives an empty filter, and FilterChanged
            // is still raised.
            if ((DateTimePicker1.Text.Length == 0) && (selectedIndex != Operands.IsNonBlank && selectedIndex != Operands.IsBlank))
            {
                _Filter = "";
                this.ReadableOperand = OperandsComboEdit.Value.ToString();
                this.ReadableCriteria = "";
                this.RaiseFilterChanged();
            }
            else
            {
                switch (SharedComboEditFunctions.GetSelectedComboEditIndexValue(OperandsComboEdit))
                {
                    case (int)Operands.Equals:
                        // With placeholder date <d> and field [D] this gives ([D] >= '<d> 12:00am'
                        // AND [D] <= '<d> 11:59pm').
                        _Filter = "(" + field + " >= '" + ShortTimeText + " 12:00am' AND " + field + " <= '" + ShortTimeText + " 11:59pm')";
                        break;
                    case (int)Operands.NotOn:
                        _Filter = "Not (" + field + " >= '" + ShortTimeText + " 12:00am' AND " + field + " <= '" + ShortTimeText + " 11:59pm')";
                        break;
                    case (int)Operands.After:
                        _Filter = field + " > '" + TimeText + "'";
                        break;
                    case (int)Operands.OnOrAfter:
                        _Filter = field + " >= '" + TimeText + "'";
                        break;
                    case (int)Operands.Before:
                        _Filter = field + " < '" + TimeText + "'";
                        break;
                    case (int)Operands.OnOrBefore:
                        _Filter = field + " <= '" + TimeText + "'";
                        break;
                    case (int)Operands.IsBlank:
                        // For [D] this compares ISNULL(Convert([D], 'System.DateTime'),
                        // #MinValue#) with #MinValue#, which matches rows where the value is null.
                        _Filter = " ISNULL(Convert(" + field + ", 'System.DateTime') ," + this.NullDate + ") = " + this.NullDate;
                        break;
                    case (int)Operands.IsNonBlank:
                        _Filter = " ISNULL(Convert(" + field + ", 'System.DateTime') ," + this.NullDate + ") <> " + this.NullDate;
                        break;
                }

                this.ReadableOperand = OperandsComboEdit.Value.ToString();
                this.ReadableCriteria = "'" + TimeText + "'";

                // Readable text: a quoted date when one is used, "is blank" or "is non-blank" for
                // the blank tests, and empty otherwise.
                if ((TimeText.Length > 0) && (selectedIndex != Operands.IsNonBlank) && (selectedIndex != Operands.IsBlank))
                {
                    ReadableCriteria = "'" + TimeText + "'";
                }
                else
                {
                    if (selectedIndex == Operands.IsNonBlank)
                    {
                        ReadableOperand = "is";
                        ReadableCriteria = "non-blank";
                    }
                    else if (selectedIndex == Operands.IsBlank)
                    {
                        ReadableOperand = "is";
                        ReadableCriteria = "blank";
                    }
                    else
                    {
                        ReadableCriteria = "";
                    }
                }

                this.RaiseFilterChanged();
            }
        }
        
		void operandsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SetValues();
		}

        void DateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            this.SetValues();
        }


        void DateTimePicker1_TextChanged(object sender, EventArgs e)
        {
            this.SetValues();
        }


        public override string ExpressionValue
        {
            get { return this.TimeText; }
            // DateTime.Parse uses the current culture and throws on text it cannot parse.
            set { DateTimePicker1.Value = DateTime.Parse(value); }
        }

        public override void SelectEqualOperation()
        {
            base.SelectEqualOperation();
            // Selects by the displayed text, so these strings must match the ones in
            // InitOperations.
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "On");
        }

        public override void SelectNonBlunkOperation()
        {
            base.SelectNonBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "Is non-blank");
        }

        public override void SelectBlunkOperation()
        {
            base.SelectBlunkOperation();
            ComboEditManager.SelectValueByShowingValue(OperandsComboEdit, "Is blank");
        }

        public override bool IsValueNeeded
        {
            get
            {
                // True unless a blank test has disabled the picker.
                return DateTimePicker1.Enabled;
            }
        }
        
    }
}
