using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Configuration.Install;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Timers;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;

namespace Bramelor.Excel
{
    using Application = System.Windows.Forms.Application;

    /// <summary>
    /// Static helpers over the COM Running Object Table (ROT): enumerate registered objects through
    /// caller-supplied filters, and register or revoke an object under an item moniker.
    /// </summary>
    [ComVisible(false)]
    public static class RotUtil {
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(uint reserved, out IRunningObjectTable pprot);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(uint reserved, out IBindCtx ppbc);

        [DllImport("ole32.dll")]
        private static extern int CreateItemMoniker(
            string lpszDelim,
            string lpszItem,
            out IMoniker ppmk);

        /// <summary>
        /// Decides, for an object already fetched from the ROT, whether the enumeration yields it.
        /// </summary>
        public delegate bool ObjFilter(object obj);

        /// <summary>
        /// Walks every ROT entry one moniker at a time, binds each with GetObject and yields those
        /// the filter accepts. Next returns 0 (S_OK) only while it fetched a moniker, so the loop
        /// ends at the end of the table.
        /// </summary>
        [Obsolete]
        private static IEnumerable<object> _Enum(ObjFilter filter) {

            IRunningObjectTable pprot;
            RotUtil.GetRunningObjectTable(0, out pprot);
            IBindCtx pbindctx;
            RotUtil.CreateBindCtx(0, out pbindctx);
            IEnumMoniker penumMonikers;
            pprot.EnumRunning(out penumMonikers);
            var monikers = new IMoniker[1];
            var pceltFetched = IntPtr.Zero;
            while (penumMonikers.Next(1, monikers, pceltFetched) == 0)
            {

                object comObject;
                pprot.GetObject(monikers[0], out comObject);

                if (filter(comObject)) yield return comObject;

            }
        }

        /// <summary>
        /// возвращает объекты, зарегистрированные под "FileMoniker" (кроме ".sln")
        /// </summary>
        [Obsolete]
        private static IEnumerable<object> _EnumFileMonikers(ObjFilter filter) {

            IRunningObjectTable pprot;
            RotUtil.GetRunningObjectTable(0, out pprot);
            IBindCtx pbindctx;
            RotUtil.CreateBindCtx(0, out pbindctx);
            IEnumMoniker penumMonikers;
            pprot.EnumRunning(out penumMonikers);
            var monikers = new IMoniker[1];
            var pceltFetched = IntPtr.Zero;
            while (penumMonikers.Next(1, monikers, pceltFetched) == 0)
            {

                int iResult;
                var hr = monikers[0].IsSystemMoniker(out iResult);

                if (hr != 0 || iResult != 2) continue;

                string s;
                monikers[0].GetDisplayName(pbindctx, null, out s);

                if (s.EndsWith(".sln")) continue;

                object comObject;
                pprot.GetObject(monikers[0], out comObject);

                if (filter(comObject)) yield return comObject;

            }
        }

        [Obsolete]
        public static IEnumerable<object> EnumFileMonikers(ObjFilter filter) {
            // Delegates to the two-argument Enum, so the same filtering is expressed as a
            // prefilter on moniker type and display name.
            return RotUtil.Enum((x, y) => x == MKSYS.FileMoniker && !y.EndsWith(".sln"), filter);
            }

        /// <summary>
        /// Runs before GetObject, so entries it rejects are never bound; it sees only the moniker's
        /// system type and display name.
        /// </summary>
        public delegate bool PreFilter(MKSYS mksys, string displayName);

        /// <summary>
        /// Lazy iterator: the ROT is read only when enumeration starts, and each object is bound
        /// just before its filter runs. IsSystemMoniker returns S_FALSE for non-system monikers, so
        /// the hr != 0 check skips them. Item monikers, such as the one Register creates, are
        /// system monikers and reach the prefilter.
        /// </summary>
        public static IEnumerable<object> Enum(PreFilter prefilter, ObjFilter filter, Guid riid)
        {

            IRunningObjectTable pprot;
            RotUtil.GetRunningObjectTable(0, out pprot);
            IBindCtx pbindctx;
            RotUtil.CreateBindCtx(0, out pbindctx);
            IEnumMoniker penumMonikers;
            pprot.EnumRunning(out penumMonikers);
            var monikers = new IMoniker[1];
            var pceltFetched = IntPtr.Zero;
            while (penumMonikers.Next(1, monikers, pceltFetched) == 0)
            {

                int iMksys;
                var hr = monikers[0].IsSystemMoniker(out iMksys);
                if (hr != 0) continue;

                string s;
                monikers[0].GetDisplayName(pbindctx, null, out s);

                if (!prefilter((MKSYS)iMksys, s)) continue;

                object comObject;
                pprot.GetObject(monikers[0], out comObject);

                if (filter(comObject)) yield return comObject;

            }
        }

        public static IEnumerable<object> Enum(PreFilter prefilter, ObjFilter filter)
        {

            return Enum(prefilter, filter, Guid.Empty);
        }

        /// <summary>
        /// Registers unkObject under an item moniker with "!" as delimiter and returns the ROT
        /// cookie, which UnRegister needs. Flag 1 is ROTFLAGS_REGISTRATIONKEEPSALIVE, so the table
        /// holds a strong reference until revoked.
        /// </summary>
        public static Int32 Register(string IMONIKER, object unkObject)
        {
            IRunningObjectTable iObjectTable = null;
            RotUtil.GetRunningObjectTable(0, out iObjectTable);

            UnicodeEncoding uEncoding = new UnicodeEncoding();
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            string str = asciiEncoding.GetString(uEncoding.GetBytes("!"));
            IMONIKER = asciiEncoding.GetString(uEncoding.GetBytes(IMONIKER));

            IMoniker iMoniker = null;
            RotUtil.CreateItemMoniker(str, IMONIKER, out iMoniker);

            return iObjectTable.Register(1, unkObject, iMoniker);
        }

        /// <summary>
        /// Revokes a registration by the cookie that Register returned.
        /// </summary>
        public static void UnRegister(int cookie)
        {
            IRunningObjectTable iObjectTable;
            RotUtil.GetRunningObjectTable(0, out iObjectTable);
            iObjectTable.Revoke(cookie);

        }
    }

    /// <summary>
    /// COM-visible add-in object that registers itself in the ROT per process. It marshals calls
    /// onto its creating thread through a hidden form, and loads a helper subsystem by reflection.
    /// On shutdown it watches Excel and ends the process once no workbooks remain.
    /// </summary>
    [Guid("FC66BCBD-1C5B-45b9-9434-CD5BFB201CCD")]
    [ProgId("ExcelAdapterClass")]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ExcelAdapter : IExcelAdapter, ISynchronizeInvoke,IAllowQuit
    {
        private ExcelConnector _connector = null;

        /// <summary>
        /// Cookie регистрации адаптера в Running Object Table
        /// </summary>
        private int _cookie = -1;

        /// <summary>
        /// Lets two-argument void methods be wrapped as a Delegate for Invoke.
        /// </summary>
        private delegate void Action<T1, T2>(T1 v1, T2 v2);
        /// <summary>
        /// Its window handle ties Invoke and BeginInvoke to the thread that set Connector.
        /// </summary>
        private Form _synchronizeForm;
        /// <summary>
        /// Set by InitializeAdapterInternal; null means the adapter is not initialized.
        /// </summary>
        private IExcelAdapterHelper _subsystem = null;


        public event EventHandler BeginShutdown;


        /// <summary>
        /// The static Elapsed handler is wired once for the shared timer; OnExcelConnectorShutdown
        /// only starts it.
        /// </summary>
        static ExcelAdapter()
        {
            _killTimer.Elapsed += new ElapsedEventHandler(_killTimer_Elapsed);
        }

        /// <summary>
        /// Default interval of 100 ms, firing repeatedly on thread-pool threads.
        /// </summary>
        private static System.Timers.Timer _killTimer = new System.Timers.Timer();
        private static Bramelor.Excel.Interop.Application _exelAppMonitoringExit = null;
        /// <summary>
        /// Reentrancy guard: a tick that arrives while a previous one still runs returns at once.
        /// </summary>
        static bool _timerRun = false;
        /// <summary>
        /// Set after the first Quit request, so the next tick that finds no workbooks kills the
        /// process instead of asking again.
        /// </summary>
        static bool _quitSend = false;

        /// <summary>
        /// Two-stage exit. The first tick with zero workbooks calls Quit; a later tick still seeing
        /// zero kills the current process. If reading Workbooks throws, or workbooks remain open,
        /// the tick does nothing, and the next tick checks again.
        /// </summary>
        private static void _killTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_timerRun) return;
            _timerRun = true;

            Process p = Process.GetCurrentProcess();
            int count = -1;
            try
            {
                count = _exelAppMonitoringExit.Workbooks.Count;
            }
            catch
            {
                _timerRun = false;
                return;
            }
            if (count == 0)
            {

                if (!_quitSend)
                {
                    _exelAppMonitoringExit.Quit();
                    // задержка, чтобы остановилась таблица ROT
                    System.Threading.Thread.Sleep(100);
                    _quitSend = true;
                    _timerRun = false;
                    return;
                }
                else
                {
                    p.Kill();
                }
            }
            _timerRun = false;
        }
        public ExcelAdapter()
        {
        }

        [ComVisible(false)]
        public ExcelConnector Connector
        {
            get
            {
                return _connector;
            }
            // Initializes WinForms and OLE on the calling thread and creates the hidden
            // synchronizing form. Show then Hide forces its handle to exist, which Invoke needs.
            // Only then is the adapter published in the ROT.
            internal set
            {
                _connector = value;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.OleRequired();

                // Create a control to force synchronization
                _synchronizeForm = new Form();
                _synchronizeForm.ShowInTaskbar = false;
                _synchronizeForm.WindowState = FormWindowState.Minimized;
                _synchronizeForm.Show();
                _synchronizeForm.Hide();
                Register();
            }
        }

        /// <summary>
        /// The ROT name carries the process id, for example
        /// ExcelAdapterAddin.ExcelAdapterClass:4321, so each Excel process has its own entry.
        /// </summary>
        private void Register()
        {
            this._cookie = RotUtil.Register
                ("ExcelAdapterAddin.ExcelAdapterClass:" + Process.GetCurrentProcess().Id, this);
        }
        private void UnRegister()
        {
            if (this._cookie != -1)
            {
                RotUtil.UnRegister(this._cookie);
                this._cookie = -1;
            }
        }

        public Bramelor.Excel.Interop.Application ParentApplication
        {
            get
            {
                if (this._connector != null) return this._connector.ParentApplication; else return null;
            }
        }



        /// <summary>
        /// Вызывается, когда вокруг весь сервер Excel закрывается
        /// </summary>
        internal virtual void OnExcelConnectorShutdown()
        {

            // тушим сначала использование адаптера
            this.UnRegister();

            // потом раскатываем вложенные адаптеры
            if (this.IsAdapterInitialized)
            {
                if (this.BeginShutdown != null) BeginShutdown(this, EventArgs.Empty);
                
            }
            
            _exelAppMonitoringExit = this._connector.ParentApplication;
            _killTimer.Start();

            // И после - отключаемся от Excel
            _connector = null;
        }

        [ComVisible(false)]
        public int ProgressCurrentOperation
        {
            get;
            private set;
        }

        [ComVisible(false)]
        public bool CancelCurrentOperation
        {
            get;
            set;
        }

        [ComVisible(false)]
        public string StepNameCurrentOperation
        {
            get;
            set;
        }

        /// <summary>
        /// Records progress and step, pumps pending window messages so UI code can set
        /// CancelCurrentOperation, and returns that flag; true means the caller should stop.
        /// </summary>
        public bool BreakCurrentOperation(int progress, string stepName)
        {
            this.ProgressCurrentOperation = progress;
            this.StepNameCurrentOperation = stepName;
            Application.DoEvents();
            return CancelCurrentOperation;
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return _synchronizeForm.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return _synchronizeForm.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _synchronizeForm.Invoke(method, args);
        }

        public bool InvokeRequired
        {
            get
            {
                return _synchronizeForm.InvokeRequired;
            }
        }

        public bool IsAdapterInitialized
        {
            get
            {
                return _subsystem != null;
            }
        }

        /// <summary>
        /// Runs InitializeAdapterInternal synchronously on the form's thread.
        /// </summary>
        public void InitializeAdapter(string fabricType, string invokeMethod)
        {
            this.Invoke(new Action<string, string>(InitializeAdapterInternal),
                        new object[] { fabricType, invokeMethod });
        }

        /// <summary>
        /// Resolves fabricType by name and creates it with its parameterless constructor. It calls
        /// the method named invokeMethod that takes an IExcelAdapter, passing this adapter. The
        /// result is kept only if it implements IExcelAdapterHelper. Any failed lookup leaves the
        /// adapter uninitialized without error, and a second call after success does nothing.
        /// </summary>
        private void InitializeAdapterInternal(string fabricType, string invokeMethod)
        {
            if (IsAdapterInitialized) return;

            Type fabric = System.Type.GetType(fabricType);
            if (fabric != null)
            {

                object fabricInstance = Activator.CreateInstance(fabric);
                if (fabricInstance != null)
                {
                    MethodInfo m = fabric.GetMethod(invokeMethod, new Type[] { typeof(IExcelAdapter) });
                    if (m != null)
                    {
                        object subsystem = m.Invoke(fabricInstance, new object[] { this });
                        if (subsystem != null)
                        {
                            _subsystem = subsystem as IExcelAdapterHelper;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Marshals to the form's thread; InvokeCommandInternal then forwards to the subsystem.
        /// </summary>
        public void InvokeCommand(string assemblyQualifiedName, object[] parameters)
        {
            this.Invoke(new Action<string, object[]>(InvokeCommandInternal),
             new object[] { assemblyQualifiedName, parameters });
        }

        private void InvokeCommandInternal(string prefix, object[] parameters)
        {
            // Commands sent before a successful InitializeAdapter are silently dropped.
            if (_subsystem != null)
            {
                _subsystem.InvokeCommand(prefix, parameters);
            }
        }

        /// <summary>
        /// True only once the adapter is no longer registered in the ROT.
        /// </summary>
        bool IAllowQuit.AllowQuit
        {
            get { return this._cookie == -1; }
        }

        /// <summary>
        /// Same process id that Register puts into the ROT name.
        /// </summary>
        public int Id { get { return Process.GetCurrentProcess().Id; } }

        public string CodeBase { get { return new Uri(this.GetType().Assembly.CodeBase).AbsolutePath; } }
    }
}
