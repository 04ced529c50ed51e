/*
 * Base user control that stores a ComboEdit, the arguments it was given, a value and a dialog
 * result. Initialize fills the combo edit and argument fields that ParentComboEdit and Params
 * return. ParentFormWndProc and UnInitialize do nothing here and are left virtual for derived
 * controls.
 */
namespace Bramelor.UI.Editors
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class PopupControlBase : UserControl
    {
        // Fields
        private ComboEdit _parentComboEdit;
        private object[] _params;
        /// <summary>
        /// Starts as Cancel, so DialogResult reads Cancel until something sets it.
        /// </summary>
        private DialogResult _dialogResult = DialogResult.Cancel;
        private System.ComponentModel.IContainer components = null;
        private object _value = null;

        // Methods
        public PopupControlBase()
        {
            this.InitializeComponent();
            // ResizeRedraw repaints the whole control whenever its size changes.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;

            this.BackColor = Color.FromArgb(227, 227, 227);

            this.BorderStyle = BorderStyle.FixedSingle;

            this.Name = "PopUpControlBase";
            this.Size = new Size(148, 148);

            this.ResumeLayout(false);
        }

        protected internal virtual void Initialize(ComboEdit comboEdit, params object[] @params)
        {
            this._params = @params;
            this._parentComboEdit = comboEdit;
        }

        protected internal virtual void ParentFormWndProc(ref Message m)
        {
        }

        protected internal virtual void UnInitialize(ComboEdit comboEdit)
        {
        }

        // Properties
        public ComboEdit ParentComboEdit => this._parentComboEdit;

        public object[] Params => this._params;

        public virtual object Value { get => _value; set => _value = value; }

        public DialogResult DialogResult
        {
            get
            {
                return this._dialogResult;
            }
            set
            {
                this._dialogResult = value;
            }
        }
    }
}
