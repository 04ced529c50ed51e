/*
 * Lets a read-only ComboEdit pick a cell range by selecting cells in Excel, and stores the range's
 * address text as a string value. While any of its text boxes has focus, the behavior listens to
 * the Excel application's SheetSelectionChange event. The _sinked set tracks the focused boxes, so
 * the handler is attached on the first Enter and detached on the last Leave or UnInitialize. Each
 * selection change in the watched workbook stores the range and writes its address text into every
 * combo edit from GetComboEditList. The drop button hides the host form and moves editing into a
 * small popup form owned by the Excel window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using Bramelor.Excel.Interop;
using Bramelor.UI.Editors;
using Bramelor.UI;
using System.Drawing;
using Bramelor.Properties;


namespace Bramelor.Excel
{
    public class RefEditBehavior : BehaviorBase
    {
        public RefEditBehavior()
            : base(typeof(string))
        {
            // InPopup is set through its property so that the drop button images are assigned from
            // the start.
            ShowDropButton = true;
            InPopup = false;
            UseSheetAddress = true; //Make sheet name link
        }

        bool _inPopup;
        bool _useSheetAddress;  //Make sheet name link

        /// <summary>
        /// Make sheet name link as to be sure in jumping directly
        /// </summary>
        public bool UseSheetAddress //Make sheet name link
        {
            get { return _useSheetAddress; }
            set { _useSheetAddress = value; }
        }
        
        /// <summary>
        /// Swaps the drop button images: the out images while the popup editor is open, and the
        /// plain ones otherwise.
        /// </summary>
        bool InPopup {
            get { return this._inPopup; }
            set { this._inPopup = value;
                    if( _inPopup)
                    {
                        DropButtonImage =Resources.refeditout_idle;
                        DropButtonImageDisabled=Resources.refeditout_disabled;
                    }
                    else
                    {
                        DropButtonImage =Resources.refedit_idle;
                        DropButtonImageDisabled=Resources.refedit_disabled;
                    }
            }
        }

        Interop.Application _excel;
        public Interop.Application ExcelApplication {
            get { return this._excel; }
            set { this._excel = value; }
        }

        // Excel
        Interop.Workbook _workbook;

        /// <summary>
        /// Holds the text boxes (event senders) that currently have focus and so need the Excel
        /// selection event. Because it is a set, a repeated Enter of the same box adds nothing.
        /// </summary>
        HashSet<object> _sinked = new HashSet<object>();

        public Interop.Workbook Workbook
        {
            get { return this._workbook; }
            set { this._workbook = value; }
        }

        #region Overrides

        public override void Initialize(ComboEdit comboEdit)
        {
            base.Initialize(comboEdit);

            // The text box is read-only so typing cannot change the value. The value comes from
            // Excel selections, from Ctrl+V, or is cleared with Back or Delete.
            comboEdit.GetTextBox().ReadOnly = true;

            comboEdit.GetTextBox().Enter += new EventHandler(RefEditBehavior_Enter);
            comboEdit.GetTextBox().Leave += new EventHandler(RefEditBehavior_Leave);
            comboEdit.GetTextBox().KeyDown += new KeyEventHandler(RefEditBehavior_KeyDown);
        }

        //Clear the selected range
        public void ClearRange()
        {
            // Clears the stored range and the value of every combo edit that shares this behavior,
            // not just the one that received the key.
            foreach (ComboEdit ce in GetComboEditList())
            {
                this._range = null;
                ce.Value = (Interop.Range)null;
            }
        }

        void RefEditBehavior_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    this.ClearRange();
                    break;
                // Return closes the form only while the popup editor is open, which ends the
                // external edit.
                case Keys.Return:
                    if (this._inPopup)
                    {
                        (sender as Control).FindForm().Close();
                    }
                    break;
                // Ctrl+V takes the workbook's active sheet and its application's current selection
                // and handles them as a selection change. Nothing happens unless they are a
                // Worksheet and a Range, and Workbook must be set here.
                case Keys.V: 
                    if (e.Control)
                    {
                        Worksheet worksheet = ((Interop._Workbook)Workbook).ActiveSheet as Interop.Worksheet;
                        Interop.Range destination = ((Interop._Application)((Interop._Workbook)Workbook).Application).Selection as Interop.Range;
                        if (worksheet != null && destination != null)
                            ExcelApplication_OnSheetSelectionChange(worksheet, destination);
                    }
                    break;  
            }

        }

        public override void UnInitialize(ComboEdit comboEdit)
        {
            base.UnInitialize(comboEdit);

            comboEdit.GetTextBox().Enter -= new EventHandler(RefEditBehavior_Enter);
            comboEdit.GetTextBox().Leave -= new EventHandler(RefEditBehavior_Leave);
            comboEdit.GetTextBox().KeyDown -= new KeyEventHandler(RefEditBehavior_KeyDown);

            // Detaches the Excel handler only when this text box is the last one still marked as
            // focused, then forgets it. This way, removing a combo edit while it has focus leaves
            // no handler behind.
            if (this._sinked.Count == 1 && this._sinked.Contains(comboEdit.GetTextBox()))
            {
                this.UnsinkEvents();
            }
            if (this._sinked.Contains(comboEdit.GetTextBox()))
                this._sinked.Remove(comboEdit.GetTextBox());
        }

        string _customCaptionForExternalEditor;
        public string CustomCaptionForExternalEditor
        {
            get { return _customCaptionForExternalEditor; }
            set { _customCaptionForExternalEditor = value; }
        }

        // Tasks:   on enter, sink events to Workbook.Application
        //          on enter, show and select range
        void RefEditBehavior_Enter(object sender, EventArgs e)
        {
            // The first focused text box attaches the Excel handler; later ones only join the set.
            if (this._sinked.Count == 0)
            {
                SinkEvents();
            }
            this._sinked.Add(sender);

            SelectRange();
        }

        // Some extra checking: make owner worksheet active first, than select range.
        void SelectRange()
        {
            if (this._range != null)
            {

                // The range's sheet is activated first because Excel selects ranges only on the
                // active sheet; Show then scrolls the range into view.
                if(!object.ReferenceEquals( ((Interop._Application)this._range.Application).ActiveSheet, this._range.Parent))
                    ((Interop._Worksheet)(this._range.Parent as Worksheet)).Activate();

                this._range.Show();
                this._range.Select();
            }
        }

        // Tasks:   on leave, unsink events from Workbook.Application
        void RefEditBehavior_Leave(object sender, EventArgs e)
        {
            // Detaches only when the leaving text box is the last one in the set, which pairs with
            // the attach in RefEditBehavior_Enter.
            if (this._sinked.Count == 1)
            {
                this.UnsinkEvents();
            }
            this._sinked.Remove(sender);
        }

        void SinkEvents()
        {
            // With no ExcelApplication set, nothing is attached, but Enter still adds the sender
            // to the set, so selections never reach the editor.
            if (this.ExcelApplication != null)
            {
                ((Interop.AppEvents_Event)this.ExcelApplication).SheetSelectionChange += new Bramelor.Excel.Interop.AppEvents_SheetSelectionChangeEventHandler(this.ExcelApplication_OnSheetSelectionChange);
            }
        }

        void UnsinkEvents()
        {
            if (this.ExcelApplication != null)
            {
                ((Interop.AppEvents_Event)this.ExcelApplication).SheetSelectionChange -= new Bramelor.Excel.Interop.AppEvents_SheetSelectionChangeEventHandler(this.ExcelApplication_OnSheetSelectionChange);
            }
        }

        Interop.Range _range;
        public Interop.Range Range
        {
            get { 
                return this._range;
            }
            set
            {
                // Setting Range runs the same path as an Excel selection. A range from another
                // workbook is therefore ignored, and the address text goes to every combo edit.
                this.ExcelApplication_OnSheetSelectionChange(((Interop.Range)value).Worksheet, (Interop.Range)value);
            }
        }

        void ExcelApplication_OnSheetSelectionChange(Object sender, Interop.Range Target)
        {
            //Make sure that the workbook is the same one as Workbook (do not handle other workbooks' events)
            if (Workbook != null)
            {
                // Workbooks are compared by name; when Workbook is null, selections from any
                // workbook are accepted.
                if (((Interop._Workbook)(((Interop._Worksheet)(sender as Worksheet)).Parent as Workbook)).Name != ((Interop._Workbook)Workbook).Name) return;
            }

            _range = Target;
            
            string range_string = "";
            Worksheet xlWorksheet = (Worksheet)sender;
            Worksheet foreignSheet;
            // Builds one address per area and joins them with commas. For example, with
            // UseSheetAddress set, areas X and Y on a sheet named Data give 'Data'!X,'Data'!Y,
            // where X and Y are the text from GetAddress.
            foreach (Interop.Range r in (IEnumerable)Target.Areas)
            {
                foreignSheet = (Interop.Worksheet)(((Interop.Range)r).Parent as Worksheet);
                if (range_string.Length > 0) range_string += ",";
                if (this.UseSheetAddress)
                    range_string += "'" + ((Interop._Worksheet)foreignSheet).Name + "'" + "!";
                range_string += ((Interop.Range)r).GetAddress();
            }

            //find our behavior's combo edits
            foreach (ComboEdit ce in GetComboEditList())
            {
                ce.Value = range_string;
            }
        }

        /// <summary>
        /// The text and value hooks do nothing, so the behavior adds no checks of its own to edits.
        /// </summary>
        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
        }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
        }

        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e)
        {
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            // The popup's own ComboEdit uses this same behavior, so its drop button also lands
            // here, with InPopup true, and closes the popup form.
            if (InPopup)
            {
                comboEdit.FindForm().Close();
            }
            else
            {
                try
                {
                    // The popup opens where the host form was, and the host form's Tag holds the
                    // popup until it closes.
                    Point point = comboEdit.FindForm().Location;

                    InPopup = true;
                    comboEdit.FindForm().Hide();

                    // Create external editor form
                    Form refForm = new Form();

                    comboEdit.FindForm().Tag = refForm;

                    if (string.IsNullOrEmpty(CustomCaptionForExternalEditor)) refForm.Text = "RefEdit (external editor)"; else
                        refForm.Text = CustomCaptionForExternalEditor;

                    ComboEdit refEdit = new ComboEdit();
                    // The popup editor shares this behavior and its state, including InPopup and
                    // the stored range.
                    refEdit.Behavior = this;

                    refForm.Controls.Add(refEdit);

                    refEdit.SetValue(comboEdit.Value, false);
                    refEdit.Width = comboEdit.FindForm().ClientSize.Width;

                    refForm.StartPosition = FormStartPosition.Manual;
                    refForm.Location = point;
                    // Arbitrary border & title
                    refForm.ClientSize = new Size(refEdit.Width, refEdit.Height);

                    refForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                    refForm.ControlBox = false;
                    refForm.ShowInTaskbar = false;
                    refForm.MaximizeBox = false;

                    // handler for closing of the external editor
                    refForm.Closed += (sender2, e2) =>
                        {
                            // Copy data back to the owner editor
                            if (comboEdit.Text != refEdit.Text)
                                comboEdit.Value = refEdit.Value;

                            InPopup = false;
                            comboEdit.FindForm().Show();
                            comboEdit.Invalidate(true);
                            comboEdit.FindForm().Tag = null;
                        };

                    // The popup is owned by the Excel main window through that window's handle, so
                    // it stays above Excel; Workbook must be set here.
                    refForm.Show((IWin32Window)new NativeWindowWrapper(((Interop._Application)((Interop._Workbook)Workbook).Application).Hwnd));
                }
                finally
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Drops the Excel object references after the base dispose; the selection handler is
            // detached only by Leave or UnInitialize.
            this.ExcelApplication = null;
            this.Workbook = null;
            this._range = null;
        }

        protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
        {
        }

        #endregion Overrides
    }

}
