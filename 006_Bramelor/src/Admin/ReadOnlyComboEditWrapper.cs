/*
 * Turns a ComboEdit's text box into a read-only field that opens the drop-down list when clicked,
 * and still shows a caret when it gets focus. The constructor sets ReadOnly and hooks Click and
 * GotFocus. Those handlers are the only code that runs afterwards. Each time the box gets focus, a
 * 5 by 5 black bitmap becomes the Win32 caret, and the bitmap handle from the previous focus is
 * deleted only after the new caret is in place.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Bramelor.Admin
{
    public class ReadOnlyComboEditWrapper
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool CreateCaret(IntPtr hwnd, IntPtr hbmp, int width, int height);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ShowCaret(IntPtr hwnd);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private IntPtr _caretBitmap = IntPtr.Zero;

        ComboEdit _comboEdit = null;

        public ReadOnlyComboEditWrapper(ComboEdit comboEdit)
        {
            _comboEdit = comboEdit;
            _comboEdit.GetTextBox().ReadOnly = true;
            _comboEdit.GetTextBox().Click += new EventHandler(TextBox_Click);
            _comboEdit.GetTextBox().GotFocus += new EventHandler(TextBox_GotFocus);
        }

        private void TextBox_GotFocus(object sender, EventArgs e)
        {              
            // The bitmap is cleared to black and turned into a GDI bitmap handle for CreateCaret.
            // GetHbitmap returns a separate GDI object, so the managed Bitmap and Graphics can be
            // disposed right after.
            Bitmap bmp = new Bitmap(5, 5);
            Graphics gph = Graphics.FromImage(bmp);
            gph.Clear(Color.Black);
            IntPtr hbmp = bmp.GetHbitmap();
            CreateCaret(_comboEdit.GetTextBox().Handle, hbmp, 5, 5);
            ShowCaret(_comboEdit.GetTextBox().Handle);
            gph.Dispose();
            bmp.Dispose();
            // The old handle is deleted only once the new caret has replaced it. The newest handle
            // is kept for the next focus.
            if (_caretBitmap != IntPtr.Zero)
                DeleteObject(_caretBitmap);
            _caretBitmap = hbmp;
        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            DropDownListPopupControl ctl = _comboEdit.ShowDropControl<DropDownListPopupControl>(true, false, CultureInfo.CurrentCulture);
     
            

            // A null result means no list was shown, and nothing else happens.
            if (ctl != null)
            {
                ctl.SetText(_comboEdit.Text);
                
                // With no current text, the first list item is selected instead of one that
                // matches the text.
                if (_comboEdit.Text == string.Empty)
                    ctl.SelectFirstItem();

                _comboEdit.Focus();
            }
        }
    }
}
