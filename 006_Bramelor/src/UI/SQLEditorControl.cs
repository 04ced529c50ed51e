/*
 * Runs SQL typed in the editor and shows the rows in the grid, and in a second mode browses
 * profiler results alongside the source they point to. StartOperation finds a connection
 * (LocalDbManager, or whatever StartNewConnection handlers supply), hands the selected or
 * caret-adjacent block to DataReaderRead on a worker thread and locks the UI. The worker fills the
 * shared "MapTable" table, then marshals EndOperation back to rebind the grid, unlock the UI and
 * raise EndNewConnection. timer1 shows progress while the read runs and passes any worker error on
 * afterwards. Edit-mode text is kept in _textEditorTextEditMode and saved to lastText.sql in the
 * per-user folder, which also receives the highlighting files.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using ICSharpCode.TextEditor.Document;
using Bramelor.SQLEditor;
using Bramelor.Data;

namespace Bramelor.UI
{
    public partial class SQLEditorControl : UserControl
    {
        /// <summary>
        /// When set, each run uses its connection and transaction and EndNewConnection is not
        /// raised. When null, a connection is requested from StartNewConnection handlers on every
        /// run.
        /// </summary>
        private BLToolkit.Data.DbManager _localDbManager = null;
        private ProfilerMode _sQLProfilerMode = ProfilerMode.None;
        /// <summary>
        /// Query text of edit mode, kept while the editor shows profiled source instead; it is what
        /// SaveSQLText writes.
        /// </summary>
        private String _textEditorTextEditMode = String.Empty;
        private EditorMode _sQLEditorMode = EditorMode.EditMode;
        /// <summary>
        /// Caret line saved on entering analyse mode and restored on returning to edit mode.
        /// </summary>
        private Int32 _oldLine = 0;
        /// <summary>
        /// Holds the single table "MapTable", whose columns are rebuilt from each query's reader.
        /// </summary>
        private DataSet _mainDs = new DataSet();
        private SQLEditorData _profilerDataSet = new SQLEditorData();

        public SQLEditorControl()
        {
            InitializeComponent();
            // Columns are added per query by DataReaderRead, so the table starts with none.
            _mainDs.Tables.Add("MapTable");
            bindingSourceMain.DataSource = _mainDs.Tables["MapTable"];
            tlsLabRowCount.Text = String.Empty;
            dataGridView1.AutoGenerateColumns = true;
            // 10 ms between progress updates, which is also the delay before a worker error is
            // handed on.
            timer1.Interval = 10;
            timer1.Tick += new EventHandler(timer1_Tick);

            // Called directly because the field already holds EditMode, so the SQLEditorMode
            // setter would skip it; this sets the initial button states and grid binding.
            OnSQLEditorModeChanget();
        }

        /// <summary>
        /// Guards the tick body against running again before it finishes.
        /// </summary>
        private Boolean _timerRun = false;
        private DateTime _startOperation;
        private Exception _genExeption = null;
        /// <summary>
        /// Transaction the worker attaches to its command; taken from the DbManager at start and
        /// cleared in EndOperation.
        /// </summary>
        private IDbTransaction _currentTransaction = null;
        /// <summary>
        /// Written by the worker when the read fails and moved to _genExeption by EndOperation.
        /// </summary>
        private Exception _currentException = null;
        /// <summary>
        /// Incremented by the worker per row and read by the timer for the status text.
        /// </summary>
        private Int32 _rowProgress = 0;
        /// <summary>
        /// Set by the stop button; the worker checks it once after each row is read.
        /// </summary>
        private Boolean _breakOperation = false;
        /// <summary>
        /// The arguments given to StartNewConnection, kept so the same object reaches
        /// EndNewConnection handlers.
        /// </summary>
        private ConnectionOptionEventArgs _curEvArgs = null;
        /// <summary>
        /// True from a started read until EndOperation; blocks new runs and both mode setters.
        /// </summary>
        private Boolean _runOperation = false;
        private void timer1_Tick(Object sender, EventArgs e)
        {
            if (_timerRun) return;
            _timerRun = true;
            // Elapsed time is measured from _startOperation; the row count is read while the
            // worker is still changing it.
            string tlText = "Retrieving data - " + (DateTime.Now - _startOperation).TotalSeconds.ToString("# ### ##0.00") + " Total Seconds, Rows Count - " + _rowProgress.ToString("# ### ### ##0");
            tlsLabRowCount.Text = tlText;
            _timerRun = false;
            // An error from the background read is handed to the UI thread's exception handler,
            // one timer tick after EndOperation leaves the timer running for that purpose; the
            // timer is stopped first so it is handed on only once. (.NET hands an exception thrown
            // from a tick to that handler; Mono lets it end the message loop.)
            if (_genExeption != null)
            {
                var ex = _genExeption;
                _genExeption = null;
                timer1.Stop();
                System.Windows.Forms.Application.OnThreadException(ex);
            }
        }

        /// <summary>
        /// KeyData must be F5 with no modifier, while the second test only needs Shift held with
        /// F9, so Ctrl+Shift+F9 also runs.
        /// </summary>
        private void TextArea_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F5 ||
                (e.Shift && e.KeyCode == Keys.F9))
                StartOperation();
        }

        /// <summary>
        /// Saves the query text whenever the control is shown or hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            SaveSQLText();
        }

        /// <summary>
        /// A StartNewConnection handler fills either OperationConnection or puts a DbManager in
        /// Tag; StartOperation checks OperationConnection first.
        /// </summary>
        public class ConnectionOptionEventArgs : EventArgs
        {
            public IDbConnection OperationConnection
            {
                get;
                set;
            }

            public Object Tag
            {
                get;
                set;
            }
        }

        public event EventHandler<ConnectionOptionEventArgs> StartNewConnection;
        public event EventHandler<ConnectionOptionEventArgs> EndNewConnection;

        /// <summary>
        /// Does nothing while a read runs or in analyse mode, where the editor holds profiled
        /// source rather than a query.
        /// </summary>
        public void StartOperation()
        {
            if (_runOperation || this.SQLEditorMode == EditorMode.ProfilerAnalyseMode) return; 
            IDbConnection sqlConn = null;
            _currentException = null;

            if (_localDbManager == null)
            {
                if (StartNewConnection != null)
                {
                    ConnectionOptionEventArgs evArg = new ConnectionOptionEventArgs();
                    // Handlers run synchronously here; their arguments are kept even if they give
                    // no connection.
                    StartNewConnection(this, evArg);
                    _curEvArgs = evArg;
                    if (evArg.OperationConnection != null)
                        sqlConn = evArg.OperationConnection;
                    else
                        if (evArg.Tag as BLToolkit.Data.DbManager != null)
                    {
                        var dataBaseManager = (evArg.Tag as BLToolkit.Data.DbManager);
                        if (_localDbManager == null)
                        {
                            // The DbManager from Tag is kept in the field directly, not through
                            // LocalDbManager, so profiler mode and buttons stay as they are. Later
                            // runs use it without asking handlers, and EndNewConnection is no
                            // longer raised.
                            _localDbManager = dataBaseManager;
                        }
                        sqlConn = dataBaseManager.Connection;
                        _currentTransaction = dataBaseManager.Transaction;
                    }
                }
            }
            else
            {
                sqlConn = _localDbManager.Connection;
                _currentTransaction = _localDbManager.Transaction;
            }

            // Without a connection the run ends here; the UI is not locked and no EndNewConnection
            // is raised.
            if (sqlConn == null) return;
            String sqlText = this.GetSqlTextFromEditor();
            // Whitespace-only text leaves the grid showing the previous result.
            if (sqlText.Trim().Length == 0) return;

            tlsLabRowCount.Text = "Executing Ouery. Waiting for response from data source.";
            // Grid and source are unbound before the table is cleared, so the worker can fill it
            // without the grid reading it.
            dataGridView1.DataSource = null;
            bindingSourceMain.DataSource = null;
            _rowProgress = 0;
            _breakOperation = false;
            _startOperation = DateTime.Now;
            _mainDs.Tables["MapTable"].Rows.Clear();
            // Columns are dropped because the next query may return different ones.
            _mainDs.Tables["MapTable"].Columns.Clear();
            // Load mode stays on until EndLoadData in EndOperation.
            _mainDs.Tables["MapTable"].BeginLoadData();

            Action<ISynchronizeInvoke, IDbConnection, String> act = new Action<ISynchronizeInvoke, IDbConnection, string>(DataReaderRead);
            // BeginInvoke runs DataReaderRead on a thread-pool thread; the control is passed as
            // ISynchronizeInvoke so the worker can call EndOperation on the UI thread.
            act.BeginInvoke(this, sqlConn, sqlText, null, null);
            _runOperation = true;
            timer1.Start();
            bindingNavigatorRunQuery.Enabled = false;
            // The editor is locked so the text cannot change while it is being run.
            texteditorQuery.Enabled = false;

            bindingNavigatorStopQuery.Enabled = true;
        }    
           
        /// <summary>
        /// Returns the selection if there is one; otherwise the block of adjacent non-blank lines
        /// around the caret, each followed by Environment.NewLine.
        /// </summary>
        private String GetSqlTextFromEditor()
        {
            String retText = String.Empty;

            if (texteditorQuery.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0)
                retText = texteditorQuery.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText;
            else
            {
                Int32 textPosBegin = -1;
                Int32 textPosEnd = -1;
                Int32 currentLine = texteditorQuery.ActiveTextAreaControl.Caret.Line;
                // Splitting on "\n" leaves a trailing "\r" on CRLF lines, which Trim ignores when
                // testing for blank lines.
                String[] allQueryes = this.texteditorQuery.Text.Split(new String[] { "\n" }, StringSplitOptions.None);
                while (allQueryes[currentLine].Trim().Length == 0 && currentLine != 0) currentLine--;

                textPosBegin = currentLine;
                textPosEnd = currentLine;

                for (Int32 i = currentLine; i >= 0; i--)
                    if (allQueryes[i].Trim().Length != 0)
                        textPosBegin = i;
                    else
                        break;

                for (Int32 i = currentLine; i < allQueryes.Length; i++)
                    if (allQueryes[i].Trim().Length != 0)
                        textPosEnd = i;
                    else
                        break;

                for (Int32 i = textPosBegin; i <= textPosEnd; i++)
                    retText += allQueryes[i] + Environment.NewLine;

            }
            return retText;
        }

        /// <summary>
        /// Runs on the worker thread and writes only to MapTable, which is unbound until
        /// EndOperation.
        /// </summary>
        private void DataReaderRead(ISynchronizeInvoke synchronizer, IDbConnection con, String sqlText)
        {
            try
            {
                Boolean createColumn = true;

                using (IDbCommand command = con.CreateCommand())
                {
                    command.CommandText = sqlText;
                    if (_currentTransaction != null)
                        command.Transaction = _currentTransaction;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Checked only after Read returns a row, so stopping cannot interrupt
                            // a query still waiting for its first row; rows already read are kept
                            // and shown.
                            if (_breakOperation)
                            {
                                break;
                            }

                            // Columns come from the first row, every one typed Object; a query
                            // returning no rows leaves the table with no columns.
                            if (createColumn)
                            {
                                for (Int32 i = 0; i < reader.FieldCount; i++)
                                {
                                    // A duplicate column name makes Add throw, which the catch
                                    // below stores, so the result ends up empty.
                                    _mainDs.Tables["MapTable"].Columns.Add(reader.GetName(i), typeof(Object));
                                }
                                createColumn = false;
                            }

                            Object[] obj = new Object[reader.FieldCount];
                            // GetValues fills the array in reader column order, which matches the
                            // order the columns were added.
                            reader.GetValues(obj);
                            DataRow nRow = _mainDs.Tables["MapTable"].NewRow();
                            for (Int32 i = 0; i < obj.Length; i++)
                                nRow[i] = obj[i];
                            _mainDs.Tables["MapTable"].Rows.Add(nRow);
                            _rowProgress++;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // The error is only stored here; EndOperation moves it on to the timer.
                _currentException = ex;
            }

            // Invoke blocks this worker until EndOperation has finished on the UI thread.
            if (synchronizer.InvokeRequired)
                synchronizer.Invoke(new Action(this.EndOperation), null);
        }

        /// <summary>
        /// Runs on the UI thread after each read, failed or not, and undoes the locks set by
        /// StartOperation.
        /// </summary>
        private void EndOperation()
        {
            // The final status is computed first and shown again at the end, after the interim
            // "Mapping data" text.
            string tlText = "Retrieving data - " + (DateTime.Now - _startOperation).TotalSeconds.ToString("# ### ##0.00") + " Total Seconds, Rows Count - " + _rowProgress.ToString("# ### ### ##0");
            tlsLabRowCount.Text = tlText;
            try
            {
                tlsLabRowCount.Text = "Mapping data";
                // Ends the load mode begun in StartOperation before the grid reads the table.
                _mainDs.Tables["MapTable"].EndLoadData();
                bindingSourceMain.DataSource = _mainDs.Tables["MapTable"];
                // Mono's grid makes its columns only when it is bound, not when the bound table
                // gets new ones: it is bound again to the refilled table.
                dataGridView1.DataSource = bindingSourceMain;
            }
            catch
            {
            }
            // Cleared so the next run takes the transaction its DbManager holds then.
            _currentTransaction = null;


            bindingNavigatorRunQuery.Enabled = true;
            texteditorQuery.Enabled = true;
            bindingNavigatorStopQuery.Enabled = false;

            _runOperation = false;


            // Handlers of EndNewConnection receive the arguments given to StartNewConnection,
            // which are cleared afterwards.
            if (_localDbManager == null && EndNewConnection != null)
                EndNewConnection(this, _curEvArgs);
            _curEvArgs = null;

            tlsLabRowCount.Text = tlText;

            // Timer1_Tick hands the error on only if the timer still runs, so it is not stopped in
            // this case.
            if (_currentException != null)
            {
                var currException = _currentException;
                _currentException = null;
                _genExeption = currException;

            }
            else
                timer1.Stop();

            // The editor was disabled during the read, so focus returns to it here.
            texteditorQuery.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The provider below reads this folder, so the files are written first.
            InstallControlRes();
            FileSyntaxModeProvider prod = new FileSyntaxModeProvider(_componentPropDirectory);
            HighlightingManager.Manager.AddSyntaxModeFileProvider(prod);
            // "ORACLESQL" is the name of a highlighting mode in the files written to the folder.
            texteditorQuery.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter("ORACLESQL"); ;

            // Inilitize textEditor
            var editControl = this.texteditorQuery;
            editControl.ShowMatchingBracket = false;
            editControl.ShowEOLMarkers = false;
            editControl.ShowInvalidLines = false;
            editControl.ShowSpaces = false;
            editControl.ShowTabs = false;
            editControl.ShowVRuler = false;
            editControl.ShowHRuler = false;
            editControl.IsIconBarVisible = false;
            editControl.ShowLineNumbers = true;
            editControl.AutoScroll = true;
            editControl.LineViewerStyle = LineViewerStyle.FullRow;
            // Keys are taken from the inner TextArea, the part of the editor that has the keyboard
            // focus.
            editControl.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(this.TextArea_KeyDown);
            texteditorQuery.TextChanged += new EventHandler(texteditorQuery_TextChanged);

            // Restores the last saved text or, on first use, shows a welcome header and a sample
            // query.
            if (File.Exists(_componentPropDirectory + "\\lastText.sql"))
                editControl.Text = File.ReadAllText(_componentPropDirectory + "\\lastText.sql");
            else
                editControl.Text =
                "--------------------------------------------" + Environment.NewLine +
                "--- Welcome to BrameLor Oracle SQL Editor ---" + Environment.NewLine +
                "--------------------------------------------" + Environment.NewLine +
                Environment.NewLine +
                "select * from ITC_TARIFFS where rownum < 150000";

            // Seeds the edit-mode copy so a mode switch before any edit restores this text.
            _textEditorTextEditMode = editControl.Text;
        }        

        /// <summary>
        /// Only edit mode updates the copy, so profiled source shown in analyse mode never replaces
        /// the saved query.
        /// </summary>
        private void texteditorQuery_TextChanged(object sender, EventArgs e)
        {
            if (this.SQLEditorMode == EditorMode.EditMode)
                _textEditorTextEditMode = texteditorQuery.Text;
        }

        /// <summary>
        /// Whitespace-only text is not written, leaving the previous file in place.
        /// </summary>
        private void SaveSQLText()
        {
            if (this.SQLEditorMode == EditorMode.EditMode)
                _textEditorTextEditMode = texteditorQuery.Text;
            if (_textEditorTextEditMode.Trim().Length == 0) return;
            if (File.Exists(_componentPropDirectory + "\\lastText.sql"))
                File.Delete(_componentPropDirectory + "\\lastText.sql");
            using (var fs = File.Create(_componentPropDirectory + "\\lastText.sql"))
            {
                using (StreamWriter tmpWr = new StreamWriter(fs))
                {
                    tmpWr.WriteLine(_textEditorTextEditMode);
                    tmpWr.Flush();
                }
            }

        }

        /// <summary>
        /// Each file is written only if missing, so files already on disk are kept as they are.
        /// </summary>
        private void InstallControlRes()
        {
            if (!Directory.Exists(_componentPropDirectory))
                Directory.CreateDirectory(_componentPropDirectory);

            if (!File.Exists(_componentPropDirectory + "\\SyntaxModes.xml"))
                WriteResourceFile("SyntaxModes.xml");

            if (!File.Exists(_componentPropDirectory + "\\DOS-mode.xshd"))
                WriteResourceFile("DOS-mode.xshd");

            if (!File.Exists(_componentPropDirectory + "\\OSQL.xshd"))
                WriteResourceFile("OSQL.xshd");
        }

        private void WriteResourceFile(String fileName)
        {
            // The resource name is "Bramelor." followed by the file name.
            var bytes = GetResource(Assembly.GetExecutingAssembly(), "Bramelor." + fileName);
            using (FileStream fs = File.Create(_componentPropDirectory + "\\" + fileName))
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    fs.WriteByte(bytes[i]);
                }
            }
        }

        /// <summary>
        /// The resource name has the form "Bramelor." plus the file name; a missing resource gives a
        /// null stream here.
        /// </summary>
        private byte[] GetResource(Assembly assembly, string resName)
        {
            Stream textStream = assembly.GetManifestResourceStream(resName);
            BinaryReader textBinary = new BinaryReader(textStream);
            return textBinary.ReadBytes((int)textBinary.BaseStream.Length);
        }

        static SQLEditorControl()
        {
            // Per-user folder for the saved query and the highlighting files; paths inside it are
            // joined with a backslash.
            _componentPropDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BrameLorSQLEditor";
        }

        private void bindingNavigatorRunQuery_Click(object sender, EventArgs e)
        {
            StartOperation();
        }

        /// <summary>
        /// Only raises the flag; the worker ends at its next row and EndOperation finishes as
        /// usual.
        /// </summary>
        private void bindingNavigatorStopQuery_Click(object sender, EventArgs e)
        {
            _breakOperation = true;
        }

        /// <summary>
        /// Same keys as the editor, so a query can be rerun while the grid has focus.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F5 ||
                (e.Shift && e.KeyCode == Keys.F9))
                StartOperation();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {

        }

        #region Public Properties

        public static String ComponentPropDirectory
        {
            get { return _componentPropDirectory; }
        }
        #endregion Public Properties

        #region Static Fields

        private static readonly String _componentPropDirectory;
        #endregion Static Fields

        private void bindingNavigatorEditorMode_Click(object sender, EventArgs e)
        {
            this.SQLEditorMode = EditorMode.EditMode;
        }

        private void bindingNavigatorProfilerAnalyseMode_Click(object sender, EventArgs e)
        {
            this.SQLEditorMode = EditorMode.ProfilerAnalyseMode;
        }

        private void bindingNavigatorStartProfiler_Click(object sender, EventArgs e)
        {
            this.SQLProfilerMode = ProfilerMode.Started;
        }

        private void bindingNavigatorStoptProfiler_Click(object sender, EventArgs e)
        {
            this.SQLProfilerMode = ProfilerMode.Stoped;
        }

        /// <summary>
        /// Assigning a new manager sets the profiler to Stoped, which runs the stop procedure on
        /// its connection; assigning null disables both profiler buttons. The same value again does
        /// nothing.
        /// </summary>
        public BLToolkit.Data.DbManager LocalDbManager
        {
            get { return _localDbManager; }
            set
            {
                if (_localDbManager != value)
                {
                    _localDbManager = value;
                    if (value == null)
                        this.SQLProfilerMode = ProfilerMode.None;
                    else
                        this.SQLProfilerMode = ProfilerMode.Stoped;
                }
            }
        }

        public enum ProfilerMode
        {
            None,
            Started,
            Stoped
        }

        /// <summary>
        /// Ignored while a read runs. Started and Stoped run a stored procedure on LocalDbManager's
        /// connection, so they need a manager; None only disables the buttons.
        /// </summary>
        public ProfilerMode SQLProfilerMode
        {
            get { return _sQLProfilerMode; }
            set
            {
                if (_runOperation) return;
                _sQLProfilerMode = value;
                if (value == ProfilerMode.None)
                {
                    bindingNavigatorStartProfiler.Enabled = false;
                    bindingNavigatorStoptProfiler.Enabled = false;
                }
                else if (value == ProfilerMode.Started)
                {
                    using (IDbCommand comm = _localDbManager.Connection.CreateCommand())
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        if (_localDbManager.Transaction != null)
                            comm.Transaction = _localDbManager.Transaction;
                        // The schema comes from StorageSettings.SchemaName, substituted into the
                        // procedure name.
                        comm.CommandText = "{schema}.profiler.start_profiler".Replace("{schema}", StorageSettings.SchemaName);
                        comm.ExecuteNonQuery();
                        bindingNavigatorStartProfiler.Enabled = false;
                        bindingNavigatorStoptProfiler.Enabled = true;
                    }
                }
                else if (value == ProfilerMode.Stoped)
                {
                    using (IDbCommand comm = _localDbManager.Connection.CreateCommand())
                    {
                        if (_localDbManager.Transaction != null)
                            comm.Transaction = _localDbManager.Transaction;
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.CommandText = "{schema}.profiler.stop_profiler".Replace("{schema}", StorageSettings.SchemaName);
                        comm.ExecuteNonQuery();
                        bindingNavigatorStartProfiler.Enabled = true;
                        bindingNavigatorStoptProfiler.Enabled = false;
                    }
                }
                // Clearing the unit key makes the next position change in analyse mode reload the
                // source.
                _strUNIT_OWNER = String.Empty;
                _strUNIT_TYPE = String.Empty;
                _strUNIT_NAME = String.Empty;
            }
        }

        public enum EditorMode
        {
            EditMode,
            ProfilerAnalyseMode
        }

        /// <summary>
        /// Ignored while a read runs, and only a changed value switches the editor and grid.
        /// </summary>
        public EditorMode SQLEditorMode
        {
            get { return _sQLEditorMode; }
            set
            {
                if (_runOperation) return;
                if (_sQLEditorMode != value)
                {
                    _sQLEditorMode = value;
                    // The field is already set, so the editor text changes made by the switch do
                    // not pass through TextChanged into the saved query copy.
                    this.OnSQLEditorModeChanget();
                }
            }
        }

        protected virtual void OnSQLEditorModeChanget()
        {
            // Mono's grid makes its columns only when it is bound, and fails on the source's
            // position when its table changes under it: it is unbound until the source has the other
            // table.
            dataGridView1.DataSource = null;
            if (_sQLEditorMode == EditorMode.EditMode)
            {
                texteditorQuery.ActiveTextAreaControl.Document.ReadOnly = false;
                this.texteditorQuery.Text = _textEditorTextEditMode;
                this.texteditorQuery.ActiveTextAreaControl.Invalidate(true);
                texteditorQuery.ActiveTextAreaControl.Caret.Line = _oldLine;
                bindingNavigatorEditorMode.Enabled = false;
                bindingNavigatorProfilerAnalyseMode.Enabled = true;
                
                // Tables[0] is "MapTable", the only table in _mainDs.
                bindingSourceMain.DataSource = _mainDs.Tables[0];
            }
            else if (_sQLEditorMode == EditorMode.ProfilerAnalyseMode)
            {
                texteditorQuery.ActiveTextAreaControl.Document.ReadOnly = true;
                // The query text is saved before the editor is cleared to show source.
                _textEditorTextEditMode = this.texteditorQuery.Text;
                this.texteditorQuery.ActiveTextAreaControl.Invalidate(true);
                _oldLine = texteditorQuery.ActiveTextAreaControl.Caret.Line;
                this.texteditorQuery.Text = String.Empty;
                this.texteditorQuery.Refresh();
                bindingNavigatorEditorMode.Enabled = true;
                bindingNavigatorProfilerAnalyseMode.Enabled = false;
                _profilerDataSet.V_PROFILER_RESULT.BeginLoadData();
                // Rows are cleared on each switch so the view is read fresh.
                _profilerDataSet.V_PROFILER_RESULT.Rows.Clear();
                _profilerDataSet.V_PROFILER_RESULT.AcceptChanges();
                // Without a manager the profiler table stays empty.
                if (_localDbManager != null)
                {
                    IDbCommand comm = _localDbManager.Connection.CreateCommand();
                    comm.CommandText = "select * from {schema}.v_profiler_result".Replace("{schema}", StorageSettings.SchemaName);
                    if (_localDbManager.Transaction != null)
                        comm.Transaction = _localDbManager.Transaction;

                    using (IDataReader reader = comm.ExecuteReader())
                    {
                        // Load fills the typed table from the view's columns.
                        _profilerDataSet.V_PROFILER_RESULT.Load(reader);
                    }
                    _profilerDataSet.V_PROFILER_RESULT.AcceptChanges();
                }
                bindingSourceMain.DataSource = _profilerDataSet.V_PROFILER_RESULT;
            }

            dataGridView1.DataSource = bindingSourceMain;

            _strUNIT_OWNER = String.Empty; _strUNIT_TYPE = String.Empty; _strUNIT_NAME = String.Empty;
            // Called directly so the current profiler row's source is shown at once.
            bindingSourceMain_PositionChanged(this, EventArgs.Empty);
        }



        /// <summary>
        /// Owner, type and name of the unit whose source is in the editor; source is reloaded only
        /// when one of them changes.
        /// </summary>
        private String _strUNIT_OWNER = String.Empty;
        private String _strUNIT_TYPE = String.Empty;
        private String _strUNIT_NAME = String.Empty;
        /// <summary>
        /// Also wired to the grid's Sorted event. Acts only while the profiler table is bound: it
        /// loads the current row's unit source into the editor and puts the caret on the row's
        /// line.
        /// </summary>
        private void bindingSourceMain_PositionChanged(object sender, EventArgs e)
        {
            if (bindingSourceMain.DataSource is Bramelor.SQLEditor.SQLEditorData.V_PROFILER_RESULTDataTable)
            {
                // Mono raises PositionChanged at -1 first when the source passes from an empty
                // table to one with rows; its Current then throws.
                DataRowView drv = bindingSourceMain.Position < 0 ? null : bindingSourceMain.Current as DataRowView;
                if (drv != null)
                {
                    SQLEditorData.V_PROFILER_RESULTRow row = drv.Row as SQLEditorData.V_PROFILER_RESULTRow;
                    if (row != null)
                    {
                        if (_strUNIT_OWNER != row.UNIT_OWNER ||
                            _strUNIT_TYPE != row.UNIT_TYPE ||
                            _strUNIT_NAME != row.UNIT_NAME)
                        {
                            var comm = _localDbManager.Connection.CreateCommand();

                            // Source lines of the unit in line order, with named bind parameters
                            // filled below.
                            comm.CommandText = @"select line, text from   sys.all_source where  owner = :p_owner and    type  = :p_type and    name  = :p_name order by line";
                            AddCommandParameter(comm, "p_owner", row.UNIT_OWNER);
                            AddCommandParameter(comm, "p_type", row.UNIT_TYPE);
                            AddCommandParameter(comm, "p_name", row.UNIT_NAME);
                            // The key is updated before the query runs, so moving between rows of
                            // the same unit never repeats it.
                            _strUNIT_OWNER = row.UNIT_OWNER;
                            _strUNIT_TYPE = row.UNIT_TYPE;
                            _strUNIT_NAME = row.UNIT_NAME;
                            if (_localDbManager.Transaction != null)
                                comm.Transaction = _localDbManager.Transaction;


                            DataTable sourseDataTable = new DataTable();
                            using (var rdr = comm.ExecuteReader())
                            {
                                sourseDataTable.Load(rdr);
                            }

                            StringBuilder strB = new StringBuilder();
                            foreach (DataRow tRow in sourseDataTable.Rows)
                            {
                                // Text rows are joined with no separator added between them.
                                strB.Append(tRow["text"].ToString());
                            }

                            texteditorQuery.Text = strB.ToString();
                        }
                        texteditorQuery.ActiveTextAreaControl.Caret.Line = decimal.ToInt32(row._LINE_) - 1;
                    }
                }
            }
        }

        private static void AddCommandParameter(IDbCommand comm, String name, Object value)
        {
            IDbDataParameter param = comm.CreateParameter();
            param.ParameterName = name;
            // A null value is sent as DBNull.Value, the ADO.NET value for a database null.
            param.Value = value ?? DBNull.Value;
            comm.Parameters.Add(param);
        }
    }
}
