/*
 * Wraps a raw window handle number, such as Application.Hwnd, as an IWin32Window for Windows Forms
 * calls that take one.
 */
namespace Bramelor.Excel
{
    using System;
    using System.Windows.Forms;

    public class NativeWindowWrapper : IWin32Window
    {
        private IntPtr _handle;

        public NativeWindowWrapper(Int32 Hwnd)
        {
            _handle = new IntPtr(Hwnd);
        }

        public IntPtr Handle
        {
            get { return _handle; }
        }
    }
}
