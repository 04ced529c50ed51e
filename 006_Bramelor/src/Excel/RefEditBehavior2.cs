/*
 * Lets a read-only ComboEdit hold an Excel Range object as its value, picked by selecting cells in
 * the workbook's Excel application, and shows it as sheet-qualified address text. Focused text
 * boxes are kept in _sinked. The first Enter attaches the SheetSelectionChange handler to
 * Workbook.Application, and the last Leave or UnInitialize detaches it, so a selection change sets
 * only the focused editors' values. Entering an editor selects its range in Excel; if selecting
 * fails, detached ranges are rebuilt from their text. The drop button moves editing into a popup
 * form owned by the Excel window, and Dispose requires every text box to be released first.
 */
using System;
using System.Runtime.InteropServices;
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
    [ToolboxItem(false)]
    public class RefEditBehavior2 : BehaviorBase
    {
        /// <summary>
        /// The value type is the runtime's COM wrapper type, because the values are Range COM
        /// objects rather than strings.
        /// </summary>
        public RefEditBehavior2()
            : base(Type.GetType("System.__ComObject, mscorlib"))
        {
            ShowDropButton = true;
            InPopup = false;
        }

        bool _inPopup;

        /// <summary>
        /// Swaps the drop button images: the out set while the popup is open, and the plain set
        /// otherwise.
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

        Interop.Workbook _workbook;

        /// <summary>
        /// Holds the text boxes that currently have focus. Their parent ComboEdits are the ones
        /// that receive selections, keys and clears.
        /// </summary>
        HashSet<object> _sinked = new HashSet<object>();
        
        public Interop.Workbook Workbook
        {
            get { return this._workbook; }
            set { this._workbook = value; }
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    // Clears the value of every focused editor, reached through each text box's
                    // parent ComboEdit.
                    foreach (TextBox textBox in this._sinked)
                    {
                        (textBox.Parent as ComboEdit).Value = null;
                    }
                    break;
                case Keys.Return:
                    if (this._inPopup)
                    {
                        (sender as Control).FindForm().Close();
                    }
                    break;
                case Keys.V:
                    // Ctrl+V copies the application's current selection into every focused editor;
                    // if the selection is not a Range, the value becomes null.
                    if (e.Control)
                    {
                        Interop.Worksheet worksheet = ((Interop._Workbook)this.Workbook).ActiveSheet as Interop.Worksheet;
                        Interop.Range destination = ((Interop._Application)((Interop._Workbook)this.Workbook).Application).Selection as Interop.Range;
                        foreach (TextBox textBox in this._sinked)
                        {
                            (textBox.Parent as ComboEdit).Value = destination;
                        }
                    }
                    break;  
            }

        }

        /// <summary>
        /// Repairs range values whose COM object no longer responds. Reading Application throws
        /// COMException for such a range, which is then rebuilt from the editor's text, or cleared
        /// if that fails.
        /// </summary>
        public void CheckingAllRanges()
        {
            foreach (ComboEdit ce_ in GetComboEditList())
            {
                if (ce_.Value is Interop.Range)
                {
                    try
                    {
                        ((object)(ce_.Value as Interop.Range).Application).ToString();
                    }
                    catch (COMException)
                    {
                        // Range was bound to a not-shown sheet
                        try
                        {
                            // Example: the text 'Data'!A1 gives 'Data' before the first '!', which
                            // is trimmed to Data. Text without '!' makes IndexOf return -1, so
                            // Substring throws and the value is cleared. With several areas, only
                            // the first sheet name is looked up, but GetRange receives the whole
                            // text.
                            string adress = ce_.GetTextBox().Text;
                            string worksheetName = adress.Substring(0, adress.IndexOf('!'));
                            worksheetName = worksheetName.Trim('\'');
                            Interop.Worksheet destination = ((Interop._Workbook)this.Workbook).Worksheets[worksheetName];
                            Interop.Range transferedRange = ExcelExtensions.GetRange(destination, adress);
                            ce_.Value = transferedRange;
                        }
                        catch (Exception)
                        {
                            ce_.Value = null;        // just clear value
                        }
                    }
                }
            }
        }

        // worksheet may interfere
        void SelectRange(Interop.Range range)
        {
            if (range != null)
            {
                try
                {   // here will be exception on detached range
                    // The owning sheet is activated first because Excel selects only on the active
                    // sheet; Show then scrolls the range into view.
                    if (!object.ReferenceEquals(((Interop._Application)range.Application).ActiveSheet, range.Parent))
                        ((Interop._Worksheet)(range.Parent as Interop.Worksheet)).Activate();

                    range.Show();
                    range.Select();
                }
                catch (COMException)
                {
                    // If selecting fails with COMException, every editor's range is repaired, but
                    // nothing is selected.
                    CheckingAllRanges();
                }
            }

        }

        void ExcelApplication_OnSheetSelectionChange(Object sender, Interop.Range target)
        {
            //Make sure that the workbook is the same one as Workbook (do not handle other workbooks' events)
            if (this.Workbook != null)
            {
                // Events from a workbook with a different name are ignored; when Workbook is null,
                // every workbook's selections pass.
                if (((Interop._Workbook)(((Interop._Worksheet)(sender as Interop.Worksheet)).Parent as Interop.Workbook)).Name != ((Interop._Workbook)this.Workbook).Name) return;
            }

            // Only editors whose text box is in _sinked, that is, focused, receive the Range
            // itself as their value.
            foreach (TextBox textBox in this._sinked)
                (textBox.Parent as ComboEdit).Value = target;
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            // The popup editor shares this behavior, so its drop button reaches this method with
            // InPopup true and closes the popup.
            if (this.InPopup)
            {
                comboEdit.FindForm().Close();
            }
            else
            {
                try
                {
                    Form form;

                    Point point = comboEdit.FindForm().Location;

                    this.InPopup = true;
                    comboEdit.FindForm().Hide();

                    form = new Form();
                    KeyEventHandler keyDown = null;

                    comboEdit.FindForm().Tag = form;

                    // The popup caption comes from the host ComboEdit's Tag when that Tag is a
                    // non-empty string.
                    if (string.IsNullOrEmpty(comboEdit.Tag as string)) form.Text = "RefEdit (external editor)"; else
                        form.Text = comboEdit.Tag as string;

                    // Editor
                    ComboEdit refEdit = new ComboEdit();
                    refEdit.Behavior = this;
                    form.Controls.Add(refEdit);

                    refEdit.SetValue(comboEdit.Value, false);
                    refEdit.Width = comboEdit.FindForm().ClientSize.Width;

                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = point;
                    // Arbitrary border & title
                    form.ClientSize = new Size(refEdit.Width, refEdit.Height);

                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.ControlBox = false;
                    form.ShowInTaskbar = false;
                    form.MaximizeBox = false;

                    // Escape closes the popup; this handler is removed from the popup editor's
                    // text box when the form closes.
                    if (keyDown == null)
                        keyDown = (x, y) => { if (y.KeyCode == Keys.Escape) form.Close(); };

                    refEdit.GetTextBox().KeyDown += keyDown;
                    form.Closed += (sender2, e2) =>
                    {
                        this.InPopup = false;
                        comboEdit.FindForm().Show();
                        comboEdit.Invalidate(true);
                        comboEdit.FindForm().Tag = null;
                        refEdit.GetTextBox().KeyDown -= keyDown;
                    };

                    // The popup is owned by the Excel main window through its Hwnd, so it stays
                    // above Excel; Workbook must be set here.
                    form.Show((IWin32Window)new NativeWindowWrapper(((Interop._Application)((Interop._Workbook)this.Workbook).Application).Hwnd));
                }
                finally
                {
                }
            }
        }

        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e) { }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e) { }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e) { }

        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e) { }

        public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e) { }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e) { }

        protected override void OnBehaviorChanged(ComboEdit pasSender, System.ComponentModel.PropertyChangedEventArgs e) { }

        /// <summary>
        /// Formats a Range as comma-separated areas, each prefixed by its quoted sheet name, for
        /// example 'Data'!X,'Data'!Y for areas X and Y. Any value that is not a Range, including
        /// null, gives null.
        /// </summary>
        public override string DefaultStringForValue(object value)
        {
            if (!(value is Interop.Range)) return null;

            string range_string = "";
            Worksheet foreignSheet;
            foreach (Interop.Range r in (IEnumerable)(value as Interop.Range).Areas)
            {
                foreignSheet = (Interop.Worksheet)(((Interop.Range)r).Parent as Interop.Worksheet);
                if (range_string.Length > 0) range_string += ",";
                range_string += "'" + ((Interop._Worksheet)foreignSheet).Name + "'" + "!";
                range_string += ((Interop.Range)r).GetAddress();
            }
            return range_string;
        }

        public override void Initialize(ComboEdit comboEdit)
        {
            base.Initialize(comboEdit);

            // Read-only, so the value changes only through Excel selection, Ctrl+V, Back, Delete
            // or code.
            comboEdit.GetTextBox().ReadOnly = true;

            comboEdit.GetTextBox().Enter += new EventHandler(TextBox_Enter);
            comboEdit.GetTextBox().Leave += new EventHandler(TextBox_Leave);
            comboEdit.GetTextBox().KeyDown += new KeyEventHandler(TextBox_KeyDown);
        }
        public override void UnInitialize(ComboEdit comboEdit)
        {
            base.UnInitialize(comboEdit);

            comboEdit.GetTextBox().Enter -= new EventHandler(TextBox_Enter);
            comboEdit.GetTextBox().Leave -= new EventHandler(TextBox_Leave);
            comboEdit.GetTextBox().KeyDown -= new KeyEventHandler(TextBox_KeyDown);
            
            // Detaches the Excel handler when this text box is the only one left in the set, then
            // removes the box, so Dispose's check can pass.
            if (this._sinked.Count == 1 && this._sinked.Contains(comboEdit.GetTextBox()))
            {
                this.UnsinkEvents();
            }

            if (this._sinked.Contains(comboEdit.GetTextBox()))
                this._sinked.Remove(comboEdit.GetTextBox());
        }

        private void SinkEvents()
        {
            // Without a Workbook nothing is attached, but Enter still adds the text box to the
            // set.
            if (this.Workbook != null)
            {
                ((Interop.AppEvents_Event)((Interop._Workbook)this.Workbook).Application).SheetSelectionChange += new Bramelor.Excel.Interop.AppEvents_SheetSelectionChangeEventHandler(this.ExcelApplication_OnSheetSelectionChange);
            }
        }

        private void UnsinkEvents()
        {
            if (this.Workbook != null)
            {
                ((Interop.AppEvents_Event)((Interop._Workbook)this.Workbook).Application).SheetSelectionChange -= new Bramelor.Excel.Interop.AppEvents_SheetSelectionChangeEventHandler(this.ExcelApplication_OnSheetSelectionChange);
            }
        }
        
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Detaches when the last focused text box leaves, which pairs with the attach in
            // TextBox_Enter.
            if (this._sinked.Count == 1)
            {
                this.UnsinkEvents();
            }

            this._sinked.Remove(sender);
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            Interop.Range range;

            if (this._sinked.Count == 0)
            {
                SinkEvents();
            }

            this._sinked.Add(sender);

            // Select range on enter
            ComboEdit comboEdit = (sender as Control).Parent as ComboEdit;
            object value;
            // An editor with no value, or with a value that is not a Range, gives null, and
            // SelectRange then does nothing.
            if (comboEdit.TryGetValue(out value))
                range = value as Interop.Range;
            else
                range = null;

            SelectRange(range);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Every text box must have left or been uninitialized before disposal; otherwise this
            // throws, after base.Dispose has already run.
            if (this._sinked.Count > 0)
                throw new InvalidOperationException("Refedit disposing before unsinking events from comboedit");

            this.Workbook = null;
        }
    }

}
