/*
 * Declares a COM dispatch interface bound by its Guid that exposes only a Text method, which
 * returns the comment text as a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00024427-0000-0000-C000-000000000046")]
    public interface Comment
    {
        string Text();
    }
}
