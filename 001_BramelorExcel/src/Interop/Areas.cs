/*
 * Declares a COM dispatch interface over a collection of Range objects, bound by its Guid. It can
 * be enumerated or indexed by an integer, and it also exposes its count, its Application and its
 * creator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComImport]
    [Guid("00020860-0000-0000-C000-000000000046")]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Areas
        : IEnumerable
    {
        Application Application { get; }

        int Count { get; }

        XlCreator Creator { get; }

        Range this[int Index] { get; }
    }
}
