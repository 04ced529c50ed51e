using System;
using System.Runtime.InteropServices;

namespace Bramelor.Excel
{
    /// <summary>
    /// Implements callback methods, which are not available in the Excel Application object model but exists in the COM Application object model
    /// </summary>
    [ComImport, TypeLibType((short)4160), Guid("B65AD801-ABAF-11D0-BB8B-00A0C90F2744")]
    public interface IDTExtensibility2
    {
        /// <summary>
        /// The host binds to this interface by its GUID, method order and DispIds 1 to 5, so none
        /// of them may be reordered, renumbered or removed.
        /// </summary>
        [DispId(1)]
        void OnConnection([In, MarshalAs(UnmanagedType.IDispatch)] object Application, [In] ext_ConnectMode ConnectMode,
            [In, MarshalAs(UnmanagedType.IDispatch)] object AddInInst, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref Array custom);
        [DispId(2)]
        void OnDisconnection([In] ext_DisconnectMode RemoveMode, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref Array custom);
        /// <summary>
        /// Each callback receives the host's custom array by reference as a SAFEARRAY of VARIANTs.
        /// </summary>
        [DispId(3)]
        void OnAddInsUpdate([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref Array custom);
        [DispId(4)]
        void OnStartupComplete([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref Array custom);
        [DispId(5)]
        void OnBeginShutdown([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref Array custom);
    }

    /// <summary>
    /// This interface must be implemented by the AddIn class, if it wishes to prevent global Excel shutdown
    /// </summary>
    [ComVisible(false)]
    public interface IAllowQuit
    {
        /// <summary>
        /// Gets a value indicating whether to allow Excel to shutdown.
        /// </summary>
        /// <value><c>true</c> if [allow quit]; otherwise, <c>false</c>.</value>
        bool AllowQuit { get; }
        /// <summary>
        /// Occurs when global shutdown of excel is requested by AddIn
        /// </summary>
        event EventHandler BeginShutdown;
    }

    /// <summary>
    /// Moniker system types.
    /// </summary>
    [ComVisible(false)]
    public enum MKSYS
    {
#pragma warning disable 1591
        /// <summary>
        /// Values are fixed moniker system constants and must not be renumbered.
        /// </summary>
        None = 0,
        GenericComposite = 1,
        FileMoniker = 2,
        AntiMoniker = 3,
        ItemMoniker = 4,
        PointerMoniker = 5,
        /// <summary>
        /// No member has the value 6, so casting 6 to this enum yields an unnamed value.
        /// </summary>
        ClassMoniker = 7
#pragma warning restore 1591
    }

    /// <summary>
    /// Contains the valid values that are passed to the Connect property for an Add-in.
    /// </summary>
    [Guid("289E9AF1-4973-11D1-AE81-00A0C90F26F4")]
    public enum ext_ConnectMode
    {
        /// <summary>
        /// The Add-in is being connected by using the
        /// Add-In Manager, or is being loaded after the
        /// application has started by using User Interface
        /// Design mode.
        /// When you call the LoadInInitialSetup method in your
        /// implementation of IDTExtensibility2, this value is equal to true.
        /// </summary>
        ext_cm_AfterStartup = 0,

        /// <summary>
        /// Excel is loading the Add-in when the application starts.
        /// This value is specified only the first time the
        /// Add-in is loaded after it has been registered.
        /// </summary>
        ext_cm_Startup = 1,

        /// <summary>
        /// Used internally by Excel. When you are writing
        /// an extensibility Add-in, you will not write code to
        /// check for this value.
        /// </summary>
        ext_cm_External = 2,

        /// <summary>
        /// Not used.
        /// </summary>
        ext_cm_CommandLine = 3,

        /// <summary>
        /// Excel is loading the Add-in because Excel has
        /// just opened a solution in User Interface Design mode
        /// that references the extensibility Add-in you are writing.
        /// </summary>
        ext_cm_Solution = 4,

        /// <summary>
        /// Not used.
        /// </summary>
        ext_cm_UISetup = 5
    }

    /// <summary>
    /// Contains values that provide information when an Add-in is disconnected.
    /// </summary>
    [Guid("289E9AF2-4973-11D1-AE81-00A0C90F26F4")]
    public enum ext_DisconnectMode
    {
#pragma warning disable 1591
        /// <summary>
        /// Values are fixed by the host that passes them, so they must not be renumbered.
        /// </summary>
        ext_dm_HostShutdown = 0,        //Host application is shutting down
        ext_dm_UserClosed = 1,          //User closed host application
        ext_dm_UISetupComplete = 2,     //Not used
        ext_dm_SolutionClosed = 3,      //The Excel solution was closed
#pragma warning restore 1591
    }
}
