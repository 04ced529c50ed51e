using System;
using System.Runtime.InteropServices;

namespace Bramelor.Excel
{
    /// <summary> The arguments of a rejected call: how the call was refused, and whether and when to
    /// issue it again. A handler that decides sets IsHandled and TickCount, the delay in milliseconds
    /// before the retry (-1: cancel the call). </summary>
    public class CRetryRejectedCallEventArgs : EventArgs
    {
        public CRetryRejectedCallEventArgs(enServerCall rejectType)
        {
            RejectType = rejectType;
            TickCount = -1;
        }

        public enServerCall RejectType { get; private set; }
        public bool IsHandled { get; set; }
        public int TickCount { get; set; }
    }

    /// <summary> OLE's message filter interface. </summary>
    [ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IOleMessageFilter
    {
        [PreserveSig]
        int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);

        [PreserveSig]
        int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);

        [PreserveSig]
        int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
    }

    /// <summary> The message filter of a UI thread that calls a COM server such as Excel: a call the
    /// busy server rejects raises RetryRejectedCallEvent, whose handler may have it retried. </summary>
    public class CComMessageFilter : IOleMessageFilter
    {
        private const int PENDINGMSG_WAITDEFPROCESS = 2;

        public event RetryRejectedCallEventHandler RetryRejectedCallEvent;

        [DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

        /// <summary> Registers the filter for the calling thread. Where there is no COM (Mono outside
        /// Windows) no call can be rejected and there is nothing to register: that counts as done. </summary>
        public bool Register()
        {
            IOleMessageFilter oldFilter;
            try
            {
                return CoRegisterMessageFilter(this, out oldFilter) == 0;
            }
            catch (DllNotFoundException)
            {
                return true;
            }
        }

        int IOleMessageFilter.HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            return (int)enServerCall.IsHandled;
        }

        int IOleMessageFilter.RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            CRetryRejectedCallEventArgs args = new CRetryRejectedCallEventArgs((enServerCall)dwRejectType);
            if (RetryRejectedCallEvent != null)
                RetryRejectedCallEvent(this, args);
            return args.IsHandled ? args.TickCount : -1;
        }

        int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            return PENDINGMSG_WAITDEFPROCESS;
        }
    }
}
