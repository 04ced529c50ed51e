/*
 * A ComboEdit behavior that shows a spreadsheet range reference stored as a named parameter of an
 * XlsPriceDocument. Its text box is read-only. Entering the box switches the document into marking
 * mode for this parameter and brings the spreadsheet application forward; leaving clears that
 * mode. The document's parameter-changed event pushes the stored reference back into the attached
 * combos, formatted by DefaultStringForValue according to the RangeFormat flags. The drop button
 * hides the owning form chain and opens a small modal popup holding another combo with this same
 * behavior. Document and ParameterName must be set before Initialize, since the event subscription
 * and coloring happen only there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI.Editors;
using Bramelor.Interconnect.Rates;
using Bramelor.Excel;
using System.Text.RegularExpressions;

namespace Bramelor.Interconnect.UI
{
        public class XlsPriceDocumentRefEditBehavior : BehaviorBase, IBindableComponent
        {

                #region Constructors

                /// <summary>
                /// The value type is string. Setting InPopup through its property also loads the
                /// idle drop-button images.
                /// </summary>
                public XlsPriceDocumentRefEditBehavior()
                        : base(typeof(string))
                {
                        ShowDropButton = true;
                        InPopup = false;
                }

                #endregion

                #region Fields

                /// <summary>
                /// True only while the popup opened by OnClickDropDown is showing. The property
                /// setter swaps the drop-button images to match.
                /// </summary>
                private bool _inPopup;
                /// <summary>
                /// Used as the popup caption. A null or empty value falls back to the built-in
                /// caption.
                /// </summary>
                public string CustomCaptionForExternalEditor { get; set; }

                private XlsPriceDocument _document;
                private string _parameterName;
                /// <summary>
                /// Flags that choose which parts of a parsed reference DefaultStringForValue
                /// prints.
                /// </summary>
                private RangeFormat _rangeFormat = RangeFormat.All;

                #endregion
                
                #region Protected Methods - BehaviorBase overrides

                /// <summary>
                /// Each text edit is copied straight into Value without checking, so Value follows
                /// the raw text. The other event overrides do nothing.
                /// </summary>
                public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
                {
                        comboEdit.Value = e.NewText;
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

                public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
                {
                }

                public override void OnValidated(ComboEdit comboEdit, EventArgs e)
                {
                }

                protected override void OnClickDropDown(ComboEdit comboEdit)
                {
                        // The popup's combo shares this behavior, so a click while InPopup is true
                        // comes from the popup itself. FindForm returns the popup there, and
                        // closing it ends the ShowDialog call further down.
                        if (InPopup)
                        {
                                comboEdit.FindForm().Close();
                                return;
                        }

                        var forms = new List<Form>();

                        try
                        {
                                InPopup = true;

                                Form parentForm = comboEdit.FindForm();
                                // The location is captured before any form is hidden, and the
                                // popup later opens at this same point.
                                var loc = parentForm.Location;

                                // Walks the Owner chain, hiding each form and recording it in
                                // order from the combo's form outward, so the finally block can
                                // show them again.
                                for (; parentForm != null; parentForm = parentForm.Owner)
                                {
                                        parentForm.Hide();
                                        forms.Add(parentForm);
                                }

                                using (Form popup = new Form())
                                {
                                        if (string.IsNullOrEmpty(CustomCaptionForExternalEditor)) 
                                                popup.Text = "RefEdit (external editor)";
                                        else
                                                popup.Text = CustomCaptionForExternalEditor;
                                        // Using this same behavior instance gives the popup's drop
                                        // button the InPopup branch above, which closes the popup.
                                        ComboEdit ced = new ComboEdit();
                                        ced.Behavior = this;

                                        popup.Controls.Add(ced);
                                        ced.SetText(comboEdit.Text, false);

                                        // The popup combo takes the client width of the hidden
                                        // original form, and the popup is then sized to fit the
                                        // combo exactly.
                                        ced.Width = comboEdit.FindForm().ClientSize.Width;

                                        popup.StartPosition = FormStartPosition.Manual;
                                        popup.Location = loc;
                                        popup.ClientSize = new Size(ced.Width, ced.Height);
                                        popup.FormBorderStyle = FormBorderStyle.FixedDialog;
                                        popup.ControlBox = false;
                                        // When the popup appears, the mouse-leave handler runs
                                        // once, which restores and activates the spreadsheet
                                        // application if the text box was entered.
                                        popup.Shown += (sender, e) => { comboEdit_MouseLeave(sender, e); };
                                        // This blocks until the popup closes. The text is copied
                                        // back only when it differs, so an unchanged popup does
                                        // not set the original combo's text.
                                        popup.ShowDialog(comboEdit.FindForm());
                                        if (comboEdit.Text != ced.Text)
                                                comboEdit.SetText(ced.Text, true);
                                }
                        }
                        finally
                        {
                                // The finally block runs even if the popup throws, so the images
                                // are reset and the hidden forms come back. Reverse shows the
                                // outermost owner first; for a dialog owned by a main window, the
                                // main window reappears before the dialog.
                                InPopup = false;

                                foreach (var parentForm in forms.Cast<Form>().Reverse())
                                {
                                        var form = parentForm;
                                        form.Show();
                                }
                                // Repaints the combo and its children so the restored drop-button
                                // image appears.
                                comboEdit.Invalidate(true);
                        }
                }

                protected override void OnBehaviorChanged(ComboEdit pasSender, System.ComponentModel.PropertyChangedEventArgs e)
                {
                }

                #endregion

                #region Other Properties

                private bool InPopup
                {
                        get { return _inPopup; }
                        set
                        {
                                _inPopup = value;

                                if (_inPopup)
                                {
                                        DropButtonImage = Properties.Resources.refeditout_idle;
                                        DropButtonImageDisabled = Properties.Resources.refeditout_disabled;
                                }
                                else
                                {
                                        DropButtonImage = Properties.Resources.refedit_idle;
                                        DropButtonImageDisabled = Properties.Resources.refedit_disabled;
                                }
                        }
                }
                #endregion

                public Bramelor.Interconnect.Rates.XlsPriceDocument Document
                {
                        get { return _document; }
                        set { _document = value; }
                }

                public RangeFormat RangeFormat
                {
                        get { return _rangeFormat; }
                        set
                        {
                                _rangeFormat = value;
                                // Changing the format redraws the combos only when the stored
                                // value is not empty. This reads Document and ParameterName, so
                                // both must be set before the format is assigned.
                                if (!string.IsNullOrEmpty(_document.ParamsRangeDataTable[_parameterName, "[Value]"].ToString()))
                                        ParameterChanged();
                        }
                }

                /// <summary>
                /// Group 3 is a bracketed workbook name and group 5 a sheet name ending in '!'. The
                /// conditional (?(2)\') requires a closing quote before '!' only if an opening
                /// quote came before the bracket. Groups 6 and 7 are the first cell's letters and
                /// digits, and groups 8 to 10 an optional ':' second cell. For
                /// "[Book1]Sheet1!$A$1:$B$2" the groups are 3="Book1", 5="Sheet1", 6="A", 7="1",
                /// 9="B", 10="2". Each match is one reference.
                /// </summary>
                public static Match[] ParseRanges(string source)
                {
                        var retV = Regex.Matches(source, @"((\')?\[([^\]]+)\])?(([^\[\!]+)(?(2)\')\!)?\$?([A-Z]{1,3})\$?(\d+)(\:\$?([A-Z]{1,3})\$?(\d+))?").Cast<Match>().ToArray();
                        
                        return retV;
                }

                public override string DefaultStringForValue(object value)
                {
                        // A null, empty or non-string value shows the prompt text instead of a
                        // reference.
                        if (string.IsNullOrEmpty( value as string ))
                                return "select range";
                        else
                        {
                                var rf = _rangeFormat;
                                var retV = value as string;
                                var matches = ParseRanges(retV);
                                // Each match is rebuilt from its groups, and every part is added
                                // only if its flag is set in the format. With only the Sheet flag,
                                // "[Book1]Sheet1!$A$1:$B$2" becomes "Sheet1!A1:B2". The second
                                // cell is added only when group 8 matched. Text with no matches
                                // produces an empty string.
                                var newm = from m in matches
                                           select 
                                                   ((rf & RangeFormat.WorkBook) == RangeFormat.WorkBook ? string.Format("[{0}]", m.Groups["3"].Value) : string.Empty) +
                                                   ((rf & RangeFormat.Sheet) == RangeFormat.Sheet ? string.Format("{0}!", m.Groups["5"].Value) : string.Empty) +
                                                   ((rf & RangeFormat.RowAbsolute) == RangeFormat.RowAbsolute ? "$" : string.Empty) + m.Groups["6"].Value +
                                                   ((rf & RangeFormat.ColumnAbsolute) == RangeFormat.ColumnAbsolute ? "$" : string.Empty) + m.Groups["7"].Value +
                                                   (m.Groups["8"].Success ? ":" +
                                                   ((rf & RangeFormat.RowAbsolute) == RangeFormat.RowAbsolute ? "$" : string.Empty) + m.Groups["9"].Value +
                                                   ((rf & RangeFormat.ColumnAbsolute) == RangeFormat.ColumnAbsolute ? "$" : string.Empty) + m.Groups["10"].Value : string.Empty)
                                           ;

                                var str = string.Join(",", newm.ToArray());
                                return str;
                        }
                }

                /// <summary>
                /// Reads the stored value once per combo from GetComboEditList. The display text is
                /// set from the formatted form and the raw reference is stored as the value. A
                /// stored value that is not a string becomes null and shows the prompt text.
                /// </summary>
                private void ParameterChanged()
                {
                        foreach (ComboEdit ce in GetComboEditList())
                        {
                                string  str = _document.ParamsRangeDataTable[_parameterName, "[Value]"] as string;
                                ce.SetText(DefaultStringForValue(str), false);
                                ce.SetValue(str, true);
                        }
                }

                private void _document_DocumentParameterChanged(object sender, Bramelor.Interconnect.Rates.XlsPriceDocument.MarkingSheetRangeDataTable.DocumentParameterChangedEventArgs e)
                {
                        // The document raises one event for every parameter, so only changes to
                        // this behavior's parameter refresh the combos.
                        if (e.ParameterName == _parameterName)
                        {
                                ParameterChanged();
                        }
                }

                public string ParameterName
                {
                        get { return _parameterName; }
                        set { _parameterName = value; }
                }

                public override void Initialize(ComboEdit comboEdit)
                {
                       base.Initialize(comboEdit);

                        // The text box is read-only, so the reference cannot be typed. Enter and
                        // Leave drive marking mode, and MouseLeave brings the spreadsheet forward.
                        comboEdit.GetTextBox().ReadOnly = true;
                        comboEdit.GetTextBox().Enter += new EventHandler(RefEditBehavior_Enter);
                        comboEdit.GetTextBox().Leave += new EventHandler(RefEditBehavior_Leave);
                        comboEdit.GetTextBox().MouseLeave += new EventHandler(comboEdit_MouseLeave);

                        // Without a document, nothing is subscribed or colored, and later document
                        // changes do not reach this combo.
                        if (_document != null)
                        {
                                _document.ParamsRangeDataTable.DocumentParameterChanged += new
                                        EventHandler<XlsPriceDocument.MarkingSheetRangeDataTable.DocumentParameterChangedEventArgs>(_document_DocumentParameterChanged);

                                // The background matches the interior color of this parameter's
                                // Value cell. That color arrives as an OLE color number, which
                                // ColorTranslator.FromOle converts. First throws if the combo has
                                // no color entry named Normal, Selected or Mouse.
                                var range = _document.ParamsRangeDataTable[ParameterName].GetColumnRange("[Value]");

                                var color = ColorTranslator.FromOle(Convert.ToInt32(range.Interior.Color));
                                
                                comboEdit.ColorsCollection.First(x => x.Name == "Normal").BackColor = color;
                                comboEdit.ColorsCollection.First(x => x.Name == "Selected").BackColor = color;
                                comboEdit.ColorsCollection.First(x => x.Name == "Mouse").BackColor = color;
                        }
                }

                /// <summary>
                /// Removing new delegate instances works because delegates with the same target and
                /// method compare equal, so these lines undo the handlers added in Initialize.
                /// </summary>
                public override void UnInitialize(ComboEdit comboEdit)
                {
                        base.UnInitialize(comboEdit);

                        comboEdit.GetTextBox().Enter -= new EventHandler(RefEditBehavior_Enter);
                        comboEdit.GetTextBox().Leave -= new EventHandler(RefEditBehavior_Leave);
                        comboEdit.GetTextBox().MouseLeave -= new EventHandler(comboEdit_MouseLeave);
                        if (_document != null)
                                _document.ParamsRangeDataTable.DocumentParameterChanged -= new
                                        EventHandler<XlsPriceDocument.MarkingSheetRangeDataTable.DocumentParameterChangedEventArgs>(_document_DocumentParameterChanged);

                }
                /// <summary>
                /// True between Enter and Leave of the text box, so MouseLeave and the popup's
                /// Shown event activate the spreadsheet only while the reference is being edited.
                /// </summary>
                bool _enter = false;

                void comboEdit_MouseLeave(object sender, EventArgs e)
                {
                        if (_enter)
                        {
                                // A minimized application window is restored first, since
                                // activating it alone would leave it minimized.
                                if (_document.Workbook.Application.WindowState == Bramelor.Excel.Interop.XlWindowState.xlMinimized)
                                        _document.Workbook.Application.WindowState = Bramelor.Excel.Interop.XlWindowState.xlNormal;
                                _document.Workbook.Application.Activate();
                        }
                }

                void RefEditBehavior_Enter(object sender, EventArgs e)
                {
                        // Without a parameter name there is nothing to mark, so the document and
                        // the flag are left untouched.
                        if (string.IsNullOrEmpty(_parameterName))
                                return;

                        _enter = true;

                        // Marks the document as being in marking mode for this parameter by
                        // writing two values to its parameter table.
                        _document.ParamsRangeDataTable["[MarkingMode]", "[Value]"] = true;
                        _document.ParamsRangeDataTable["[ActiveMarkingParam]", "[Value]"] = _parameterName;

                        if (_document.Workbook.Application.WindowState == Bramelor.Excel.Interop.XlWindowState.xlMinimized)
                                _document.Workbook.Application.WindowState = Bramelor.Excel.Interop.XlWindowState.xlNormal;

                        // When a reference is stored, the worksheet named in the first parsed
                        // range is activated. The sheet name comes from group 5.
                        string str = _document.ParamsRangeDataTable[_parameterName, "[Value]"].ToString();
                        var matches = ParseRanges(str);

                        if (matches.Length > 0)
                        {
                                var first = matches.First();
                                var sheetName = first.Groups["5"].Value;
                                Bramelor.Excel.Interop._Worksheet wksh = (Bramelor.Excel.Interop._Worksheet)_document.Workbook.Worksheets[sheetName];
                                wksh.Activate();
                        }
                }

                void RefEditBehavior_Leave(object sender, EventArgs e)
                {
                        if (string.IsNullOrEmpty(_parameterName))
                                return;

                        // Clearing the flag stops MouseLeave from activating the spreadsheet after
                        // focus has gone.
                        _enter = false;

                        // Undoes Enter by turning marking mode off and emptying both the active
                        // parameter and the selection address.
                        _document.ParamsRangeDataTable["[MarkingMode]", "[Value]"] = false;
                        _document.ParamsRangeDataTable["[SelectionAddress]", "[Value]"] = string.Empty;
                        _document.ParamsRangeDataTable["[ActiveMarkingParam]", "[Value]"] = string.Empty;
                }

                #region Public Methods
                /// <summary>
                /// Lets the hosting control reload the combos from the document, for example when
                /// it switches into range mode.
                /// </summary>
                public void ReadValue()
                {
                        ParameterChanged();
                }
                #endregion

                #region IBindableComponent Members

                private BindingContext _bindingContext;
                /// <summary>
                /// The binding context is created on first read when none was assigned, so the
                /// getter never returns null.
                /// </summary>
                public BindingContext BindingContext
                {
                        get
                        {
                                if (_bindingContext == null)
                                        _bindingContext = new BindingContext();
                                return _bindingContext;
                        }
                        set
                        {
                                _bindingContext = value;
                        }
                }
                private ControlBindingsCollection _bindingCollection;
                /// <summary>
                /// The bindings collection is created on first use, with this behavior as its
                /// owner.
                /// </summary>
                public ControlBindingsCollection DataBindings
                {
                        get
                        {
                                if (_bindingCollection == null)
                                        _bindingCollection = new ControlBindingsCollection(this);
                                return _bindingCollection;
                        }
                }
                #endregion

                #region IComponent Members

                /// <summary>
                /// Handlers added here are kept in the disposed field and are raised once by
                /// Dispose.
                /// </summary>
                event EventHandler IComponent.Disposed
                {
                        add { disposed += value; }
                        remove { disposed -= value; }
                }
                private ISite _site;
                ISite IComponent.Site
                {
                        get
                        {
                                return _site;
                        }
                        set
                        {
                                _site = value;
                        }
                }

                #endregion

                #region IDisposable Members

                EventHandler disposed;
                /// <summary>
                /// Clears any bindings that were created and then raises Disposed with empty
                /// arguments.
                /// </summary>
                void IDisposable.Dispose()
                {
                        if (_bindingCollection != null)
                        {
                                _bindingCollection.Clear();
                        }
                        if (disposed != null)
                                disposed(this, EventArgs.Empty);
                }

                #endregion
        }
}
