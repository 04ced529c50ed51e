/*
 * Base user control for one filter condition. It holds an operand combo box, the filter
 * expression, and a readable operand and criteria, and it raises FilterChanged when a subclass
 * calls RaiseFilterChanged. Subclasses write _Filter and field themselves and override the virtual
 * members. The base versions select nothing and always report that a value is needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLToolkit.DataAccess;
using Bramelor.UI.Editors;

namespace RawDataManager.FilterForm.FilterControls
{
	public class GenericExpression : UserControl
	{
        protected ComboEdit operandsComboEdit;

		public delegate void FilterChangedEventHandler(object sender, EventArgs e);
		public event FilterChangedEventHandler FilterChanged;
		/// <summary>
		/// Written only by subclasses. Outside code reads it through the read-only Filter property.
		/// </summary>
		protected string _Filter;
		private string _ReadableCriteria;
		private string _ReadableOperand;
		/// <summary>
		/// Left null here. Subclasses set it to the column reference they use in expressions.
		/// </summary>
		protected string field;
        private string _ExpressionValue;

        private System.ComponentModel.IContainer components = null;

		public ComboEdit OperandsComboEdit
		{
			get { return operandsComboEdit; }
            set { operandsComboEdit = value; }
		}

		public GenericExpression()
		{
			InitializeComponent();
            // Must follow InitializeComponent, because operandsComboEdit is created there.
            SharedComboEditFunctions.MakeComboEditReadOnly(operandsComboEdit);
		}

		public string Filter
		{
			get
			{
				return _Filter;
			}
		}

		protected void RaiseFilterChanged()
		{
			// No event is raised when nothing is subscribed.
			if (FilterChanged != null) FilterChanged(this, new EventArgs());
		}

		public string ReadableCriteria
		{
			get	{ return _ReadableCriteria; }
			set	{ _ReadableCriteria = value; }
		}

		public string ReadableOperand
		{
			get	{ return _ReadableOperand; }
			set	{ _ReadableOperand = value;	}
		}

		#region Virtual Methods

		public virtual string ExpressionValue
		{
			get { return _ExpressionValue; }
			set { _ExpressionValue = value; }
		}

		public virtual void SelectEqualOperation() { }
		public virtual void SelectNonBlunkOperation() { }
		public virtual void SelectBlunkOperation() { }

		/// <summary>
		/// Base answer is always true. Subclasses return false when the selected operation needs no
		/// value.
		/// </summary>
		public virtual bool IsValueNeeded { get { return true; } }

		#endregion

        private void InitializeComponent()
        {
            this.operandsComboEdit = new ComboEdit();
            this.SuspendLayout();
            // 
            // operandsComboEdit
            // 
            this.operandsComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.operandsComboEdit.BehaviorStyle = ComboEditBehaviorStyle.DropDownList;
            this.operandsComboEdit.Location = new System.Drawing.Point(4, 4);
            this.operandsComboEdit.Name = "operandsComboEdit";
            this.operandsComboEdit.Size = new System.Drawing.Size(118, 19);
            this.operandsComboEdit.TabIndex = 1;
            // 
            // GenericExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.operandsComboEdit);
            this.Name = "GenericExpression";
            this.Size = new System.Drawing.Size(250, 28);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
