using System;

namespace Bramelor.Excel
{
    #region CRetryRejectedCallEventHandler
    /// <summary> A delegate representing a rejected call event handler. </summary>
    /// <remarks> 
    /// <para>The RetryRejectedCallEventHandler delegate represents a method handler that 
    /// is programmed to handle the RetryRejectedCall Ole call event.  It handles inbound calls 
    /// that have been rejected because we were told to retry again later.</para>
    /// <para>The RetryRejectedCall event is triggered when a call is sent to Excel, but the 
    /// call to Excel has been rejected because it is busy.  This occurs when a user  
    /// attempts to modify something on an Excel worksheet or chart, or is busy modifying 
    /// a cell in a spreadsheet.  The default action is to switch to the Excel application
    /// and wait for the user to press the OK button to continue. If the call is automatically
    /// retried then the event is triggered before the retry is issued.</para></remarks>
    /// <param name="oSender">user callback reference parameter</param>
    /// <param name="oArgs">name of function that had a rejected call</param>
    public delegate void RetryRejectedCallEventHandler(Object oSender, CRetryRejectedCallEventArgs oArgs);
    #endregion CRetryRejectedCallEventHandler

    #region enServerCall
    /// <summary> An enumeration of constants representing excel server call positions. </summary>
    /// <remarks> Server calls are asynchronous calls from a client application to an Excel
    /// instance, such as a request to write cells on a new worksheet.  This calls have the 
    /// problem that they may be rejected because of the client application creating 
    /// calls at a faster rate than the Excel instance can handle them.
    /// </remarks>
    public enum enServerCall
    {
        /// <summary>
        /// This is the outcome of a call sent to Excel. It is 0, so an unset value reads as
        /// IsHandled.
        /// </summary>
        IsHandled = 0, 
        /// <summary>
        /// Excel refused the call because it was busy, as described for
        /// RetryRejectedCallEventHandler above.
        /// </summary>
        Rejected = 1,
        /// <summary>
        /// The call is to be issued again. When the retry is automatic, RetryRejectedCall is raised
        /// before it.
        /// </summary>
        RetryLater = 2 
    }
    #endregion enServerCall
}
