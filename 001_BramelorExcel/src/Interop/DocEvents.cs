/*
 * Declares a dispatch interface that lists sheet-level event callbacks. Each callback carries a
 * DispId, so the COM event source calls it by that number rather than by name. DocEvents_Event
 * turns the same callbacks into .NET events through its provider type.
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
    [Guid("00024411-0000-0000-C000-000000000046")]
    public interface DocEvents
    {
        /// <summary>
        /// InternalCall means the runtime supplies the body, so the method has no managed code.
        /// PreserveSig stops the runtime from turning the return value into an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1543)]
        void SelectionChange(Range Target);

        /// <summary>
        /// Cancel is marshaled in both directions, so a value the sink sets is passed back to the
        /// event source.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1537)]
        void BeforeDoubleClick(Range Target, [In] [Out] ref bool Cancel);

        /// <summary>
        /// Cancel is declared ref without In/Out attributes, and it is still passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1534)]
        void BeforeRightClick(Range Target, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(304)]
        void Activate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1530)]
        void Deactivate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(279)]
        void Calculate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1545)]
        void Change(Range Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1470)]
        void FollowHyperlink(Hyperlink Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2156)]
        void PivotTableUpdate(PivotTable Target);
    }
}
