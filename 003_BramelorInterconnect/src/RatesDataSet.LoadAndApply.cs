/*
 * Rebuilds the rate tables from the database and writes the user's rate edits back. Load clears
 * every table, then reads reference tables and RATES on a worker thread and adds the rows.
 * ApplyChanges sends edited RATES rows, reloads the change, message and timeframe tables, and
 * merges the rates the transaction touched into RATES. Both run each stage through a delegate's
 * BeginInvoke and poll its handle every 10 ms. The poll feeds progress from the shared
 * _currentRowNotificationNumber counter and copies Cancel into the break flags that the worker
 * loops read. Table work is marshalled through SynchronizeInvoke when it is set and needs it, and
 * every BeginInit is closed by a matching EndInit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.Interconnect {
    
    
    public partial class RatesDataSet : System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the static fields once per process, before the first instance or static member is
        /// used.
        /// </summary>
        static RatesDataSet()
        {
            _tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            _hotInstans = null;
            shemaName = "SELNETEC";
        }

        /// <summary>
        /// Caps how many rows LoadTableRows takes from one reader. With RowLimit 100, the 101st
        /// read row trips the cap, so 100 rows are kept and LimitArrive becomes true. Setting the
        /// current value again raises no PropertyChanged.
        /// </summary>
        public int RowLimit { 
            get 
            {
                return _rowLimit;
            } 
            set
            {
                if (_rowLimit != value)
                {
                    _rowLimit = value;
                    OnPropertyChanged("RowLimit");
                }
            } 
        }

        /// <summary>
        /// True once any table in the last Load or apply read hit RowLimit. Load resets it, so it
        /// covers only the latest load.
        /// </summary>
        public bool LimitArrive
        {
            get
            {
                return _limitArrive;
            }
        }

        /// <summary>
        /// Mirrors progressService.Cancel during Load. The readers, adders and the timeframe pass
        /// stop at their next row once it is true. ApplyChanges also checks it, so an apply right
        /// after a broken-off Load skips sending the edited rows.
        /// </summary>
        public bool BreakLoadData
        {
            get
            {
                return _breakLoadData;
            }
        }

        public Int32 Direction 
        {
            get
            {
                return _direction;
            }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    OnPropertyChanged("Direction");
                }
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                if (_startDate != value)
                {
                    _startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers fill it through this getter. Load refuses to run while
        /// it is empty.
        /// </summary>
        public List<int> GWGR_ID_List
        {
            get
            {
                return _gWGR_ID_List;
            }
        }

        /// <summary>
        /// Plain flag with no change notification, unlike the other settable properties here.
        /// </summary>
        public bool WithHistory
        {
            get
            {
                return _withHistory;
            }
            set
            {
                _withHistory = value;
            }
        }

        /// <summary>
        /// Null when no DbManager is set. Otherwise it is whatever transaction that manager holds.
        /// </summary>
        public System.Data.IDbTransaction DbTransaction
        {
            get
            {
                return _currentDbManager == null ? null: _currentDbManager.Transaction;
            }
        }

        /// <summary>
        /// Null when there is no manager or no transaction, because the connection is reached only
        /// through the transaction.
        /// </summary>
        public System.Data.IDbConnection DbConnection
        {
            get
            {
                return DbTransaction == null ? null : DbTransaction.Connection;
            }
        }
        
        /// <summary>
        /// Setting a manager also builds the accessor that Load and ApplyChanges read and write
        /// through, and links it back to this dataset. Setting null drops the accessor, so a
        /// manager must be set before either is called.
        /// </summary>
        public BLToolkit.Data.DbManager CurrentDbManeger
        {
            get
            {
                return _currentDbManager;
            }
            set
            {
                _currentDbManager = value;
                if (_currentDbManager == null)
                    _dbRatesAccessor = null;
                else
                {
                    _dbRatesAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DbRatesAccessor>(_currentDbManager);
                    _dbRatesAccessor.SetParentRatesDataSet(this);
                }
            }
        }

        /// <summary>
        /// The object whose thread owns the tables. When it is set and InvokeRequired is true,
        /// table changes from worker threads go through its blocking Invoke.
        /// </summary>
        public System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke
        {
            get
            {
                return _synchronizingObject;
            }
            set
            {
                _synchronizingObject = value;
            }
        }

        // Runs a step on the thread behind SynchronizeInvoke when there is one, else on this one.
        private void InvokeSynchronized(Action step)
        {
            // ISynchronizeInvoke.Invoke waits for the step to finish, so the caller sees its
            // effects when this returns, just as with the direct call.
            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(step, null);
            else
                step.DynamicInvoke();
        }

        public event EventHandler BeginInitialize
        {
            // The Synchronized option locks the instance for each add and remove, so handlers
            // combined from several threads are not lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._beginInitialize = ((EventHandler)System.Delegate.Combine(this._beginInitialize, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._beginInitialize = ((EventHandler)System.Delegate.Remove(this._beginInitialize, value));
            }
        }

        public event EventHandler EndInitialize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._endInitialize = ((EventHandler)System.Delegate.Combine(this._endInitialize, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._endInitialize = ((EventHandler)System.Delegate.Remove(this._endInitialize, value));
            }
        }

        private EventHandler _beginInitialize;

        private EventHandler _endInitialize;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies binding clients that a property changed. RowLimit, Direction and StartDate call
        /// it only on a real change, and BeginInit calls it once for all three.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means an unsubscribe on another thread between
            // the null check and the call cannot leave a null delegate.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The designer serializer asks ShouldSerialize methods whether to write a property. Each
        /// of these returns false, so these table properties are not written out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeOPERATORS() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCONTACTS() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeRATES_TIMEFRAMES() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCURRENCY_RATES() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeROUNDINGS() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCURRENCY_TYPES() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeRATES_CHANGES_MESSAGES() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeRATES_CHANGES() {
            return false;
        }

        /// <summary>
        /// Re-runs InitVars only when an item is removed from the watched collection. Additions
        /// leave the cached state as it is.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        /// <summary>
        /// Describes the dataset to XML schema consumers as a sequence with an xs:any in the
        /// dataset's namespace. The dataset's schema is added to xs unless an identical one is
        /// already there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            RatesDataSet ds = new RatesDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // A schema with the same target namespace counts as present only when its written form
            // matches byte for byte. A namespace match alone is not enough.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Unequal lengths rule out a match without reading any bytes.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            // Advances both streams while their bytes agree. Reaching the end of
                            // s1 means every byte matched, so the existing schema is used and
                            // nothing is added.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when no namespace match exists or no schema matched byte for byte.
            xs.Add(dsSchema);
            return type;
        }

        /// <summary>
        /// Sets the computed columns. BeginInit clears these and EndInit puts them back, so they do
        /// not run while rows are being loaded.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitExpressions()
        {
            // Each separator sits inside ISNULL together with its part, so a null CODE_AREA or
            // CODE_TYPE drops its separator along with it.
            this.RATES.EX_DESCRIPTIONColumn.Expression = "TRIM(ISNULL(CODE_COUNTRY,'')) + TRIM(ISNULL(\', \' +CODE_AREA, \'\')) + TRIM(ISNULL(\' , \' + CODE_TYPE,\'\'))";
            // Takes bit 1 of PROPERTIES. For 6 it gives (6 - 0) / 2 = 3 and 3 % 2 = 1. For 4 it
            // gives (4 - 0) / 2 = 2 and 2 % 2 = 0.
            this.RATES.EX_MZONEColumn.Expression = "Convert((Convert(PROPERTIES, \'System.Int32\') - Convert(PROPERTIES, \'System.Int32\') % 2) / 2, \'System.Int32\') % 2 = true";
            // Both columns read from the parent RATES_CHANGES row through the named relation, so a
            // message without a parent has no value here.
            this.RATES_CHANGES_MESSAGES.EX_DIAL_CODEColumn.Expression = "Parent(RATES_CHANGES_RATES_CHANGES_MESSAGES).DIAL_CODE";
            this.RATES_CHANGES_MESSAGES.EX_REF_DESCRIPTIONColumn.Expression = "Parent(RATES_CHANGES_RATES_CHANGES_MESSAGES).REF_DESCRIPTION";
            // Maps a result code to a kind. 1500 gives 1, 2500 gives 2, and 3000 or 999 give 0.
            // ApplyChanges uses the same ranges for HasErrors and HasWarnings.
            this.RATES_CHANGES_MESSAGES.EX_MESSAGE_TYPEColumn.Expression = "IIF(RESULT_CODE >= 1000 and RESULT_CODE < 2000, 1, IIF(RESULT_CODE >= 2000 and RESULT_CODE < 3000, 2, 0))";
        }

        /// <summary>
        /// On the first call only, PropertyChanged is raised for the three bound properties so
        /// bindings read their starting values. Then the base BeginInit runs, BeginInitialize
        /// fires, and the computed columns are switched off.
        /// </summary>
        public void BeginInit()
        {
            if (_firstInit)
            {
                OnPropertyChanged("RowLimit");
                OnPropertyChanged("Direction");
                OnPropertyChanged("StartDate");
                _firstInit = false;
            }
            base.BeginInit();

            if (_beginInitialize != null)
                _beginInitialize(this, EventArgs.Empty);
            
            // Runs after the event, so BeginInitialize handlers still see the expressions in
            // place.
            DisableExpressions();
        }

        /// <summary>
        /// Puts the expressions back before base.EndInit and fires EndInitialize last, so handlers
        /// see a fully initialised dataset.
        /// </summary>
        public void EndInit()
        {
            if (_firstEndInit)
            {
                _firstEndInit = false;
            }
            EnableExpressions();
            base.EndInit();

            if (_endInitialize != null)
                _endInitialize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves each table's non-empty column expressions and clears them. Calls must alternate
        /// with EnableExpressions: a second call first would find the columns already empty and
        /// replace the saved set with empty maps.
        /// </summary>
        private void DisableExpressions()
        {
            expressionsList.Clear();
            for (int i = 0; i < Tables.Count; i++)
            {
                Dictionary<DataColumn, string> clExpression = new Dictionary<DataColumn, string>();
                for (int j = 0; j < Tables[i].Columns.Count; j++)
                {
                    // Only columns that have an expression are saved. Plain columns are left
                    // untouched.
                    if (!string.IsNullOrEmpty(Tables[i].Columns[j].Expression))
                    {
                        clExpression.Add(Tables[i].Columns[j], Tables[i].Columns[j].Expression);
                        Tables[i].Columns[j].Expression = string.Empty;
                    }
                }
                expressionsList.Add(Tables[i], clExpression);
            }
        }

        /// <summary>
        /// Writes the saved expressions back. The saved map is kept until the next
        /// DisableExpressions clears it.
        /// </summary>
        private void EnableExpressions()
        {
            foreach (var el in expressionsList)
            {
                foreach (var el2 in el.Value)
                    el2.Key.Expression = el2.Value;
            }
        }

        /// <summary>
        /// Loads without progress reporting and without a way to cancel.
        /// </summary>
        public void Load()
        {
            Load(null);
        }

        /// <summary>
        /// Loads as Load(progressService) does, then hands result the outcome: OK, or Cancel when
        /// the load was broken off.
        /// </summary>
        public void Load(ProgressServiceEventArgs progressService, Bramelor.Application.ResultFunc result)
        {
            Load(progressService);
            result(_breakLoadData ? Bramelor.Application.DialogPushedButton.Cancel : Bramelor.Application.DialogPushedButton.OK);
        }

        /// <summary>
        /// Refuses to run while there are pending edits or no gateway group is chosen. It then runs
        /// five stages: read the reference tables, add them, read RATES, add it, then copy
        /// TIMEFRAMES. The BeginInit in clean stays open until cleanEnd, so expressions and
        /// constraints are off for the whole load.
        /// </summary>
        public void Load(ProgressServiceEventArgs progressService)
        {

            if (HasChanges())
                throw new RatesDataException("Есть изменения данных, необходимо выполнить Apply!");

            if (_gWGR_ID_List.Count == 0)
                throw new RatesDataException("Необходимо выбрать группу шлюзов и оператора!");

            // Clears the flags and the counter left by any previous load before any worker starts.
            _limitArrive = false;
            _breakLoadData = false;
            _currentRowNotificationNumber = 0;

            // Empties every table and accepts, so the rows added later start from a clean state.
            // GetTotalMemory(true) forces a collection to free the old rows.
            Action clean = delegate
            {
                BeginInit(); 
                EnforceConstraints = false;
                foreach (DataTable tbl in Tables)
                {
                    tbl.Rows.Clear();
                }
                AcceptChanges();
                GC.GetTotalMemory(true);
            };

            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(clean, null);
            else
                clean.DynamicInvoke();

            // The reference tables are read in this order in one worker call. RATES is read in a
            // later pass of its own.
            List<string> nameList = new List<string>();
            nameList.Add("RATES_TIMEFRAMES");
            nameList.Add("ROUNDINGS");
            nameList.Add("CURRENCY_TYPES");
            nameList.Add("CURRENCY_RATES");
            nameList.Add("CONTACTS");
            nameList.Add("GATEWAY_GROUPS");
            nameList.Add("OPERATORS");
            nameList.Add("RATES_CHANGES");
            nameList.Add("RATES_CHANGES_MESSAGES");

            // These delegates run on pool threads through BeginInvoke, while this thread only
            // polls them.
            Func<List<string>, Dictionary<string, List<DataRow>>> fn = LoadTableListRows;
            Dictionary<string, List<DataRow>> resultLoadRows;
            Action<Dictionary<string, List<DataRow>>> fnLoad = LoadTableList;
            Action fn2 = UpdateRatesTimeFrames;
            
            if (progressService != null)
            {
                progressService.Message = "Loading reference books...";
                progressService.TaskCount = 5;
                progressService.TaskCurrentNumber = 1;
                progressService.TaskItemCurrentNumber = 0;
            }
            // Each 10 ms poll copies the shared row counter into the progress display and copies
            // Cancel into _breakLoadData. The worker reads that flag before each table and each
            // row.
            IAsyncResult ar = fn.BeginInvoke(nameList, null, null);
            while (!ar.AsyncWaitHandle.WaitOne(10))
            {
                if (progressService != null)
                {
                    progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                    _breakLoadData = progressService.Cancel;
                }
            }

            // Turns constraints back on, accepts the added rows so HasChanges is false afterwards,
            // and closes the BeginInit from clean. Turning constraints on can throw if the loaded
            // rows break a constraint.
            Action cleanEnd = delegate
            {
                EnforceConstraints = true;
                AcceptChanges();
                EndInit();
            };

            // A table that cannot be read makes EndInvoke throw. cleanEnd runs first, so that the
            // expressions and constraints come back on before it leaves.
            try { resultLoadRows = fn.EndInvoke(ar); }
            catch { InvokeSynchronized(cleanEnd); throw; }

            // The counter restarts at 0 for each stage, so TaskItemCurrentNumber counts rows
            // within the current stage only.
            _currentRowNotificationNumber = 0;
            if (progressService != null)
            {
                progressService.Message = "Updating client cache...";
                progressService.TaskCount = 5;
                progressService.TaskCurrentNumber = 2;
                progressService.TaskItemCurrentNumber = 0;
            }
            ar = fnLoad.BeginInvoke(resultLoadRows, null, null);
            while (!ar.AsyncWaitHandle.WaitOne(10))
            {
                if (progressService != null)
                {
                    progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                    _breakLoadData = progressService.Cancel;
                }
            }

            // A cancel during stages 1 and 2 skips the RATES stages. Stage 5 still runs and stops
            // at its first row because the flag is checked there.
            if (!_breakLoadData)
            {
                nameList.Clear();
                // RATES is read alone, after the reference tables are already in place.
                nameList.Add("RATES");

                _currentRowNotificationNumber = 0;
                if (progressService != null)
                {
                    progressService.Message = "Loading rates...";
                    progressService.TaskCount = 5;
                    progressService.TaskCurrentNumber = 3;
                    progressService.TaskItemCurrentNumber = 0;
                }
                ar = fn.BeginInvoke(nameList, null, null);
                while (!ar.AsyncWaitHandle.WaitOne(10))
                {
                    if (progressService != null)
                    {
                        progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                        _breakLoadData = progressService.Cancel;
                    }
                }

                try { resultLoadRows = fn.EndInvoke(ar); }
                catch { InvokeSynchronized(cleanEnd); throw; }

                _currentRowNotificationNumber = 0;
                if (progressService != null)
                {
                    progressService.Message = "Updating client cache...";
                    progressService.TaskCount = 5;
                    progressService.TaskCurrentNumber = 4;
                    progressService.TaskItemCurrentNumber = 0;
                }
                ar = fnLoad.BeginInvoke(resultLoadRows, null, null);
                while (!ar.AsyncWaitHandle.WaitOne(10))
                {
                    if (progressService != null)
                    {
                        progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                        _breakLoadData = progressService.Cancel;
                    }
                }
            }

            _currentRowNotificationNumber = 0;
            if (progressService != null)
            {
                progressService.Message = "Updating Time Frames...";
                progressService.TaskCount = 5;
                progressService.TaskCurrentNumber = 5;
                progressService.TaskItemCurrentNumber = 0;
            }

            // Copies each rate's TIMEFRAMES from its parent row once RATES and RATES_TIMEFRAMES
            // are both loaded.
            ar = fn2.BeginInvoke(null, null);
            while (!ar.AsyncWaitHandle.WaitOne(10))
            {
                if (progressService != null)
                {
                    progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                    _breakLoadData = progressService.Cancel;
                }
            }

            // Runs on both finished and cancelled loads, so the dataset always leaves init mode.
            InvokeSynchronized(cleanEnd);
        }

        /// <summary>
        /// Reads each named table into detached rows, keyed by table name. Once _breakLoadData is
        /// set, later tables are missing from the result, so LoadTableList adds only those that
        /// were read.
        /// </summary>
        private Dictionary<string, List<DataRow>> LoadTableListRows(List<string> tablesList)
        {
            Dictionary<string, List<DataRow>> result = new Dictionary<string, List<DataRow>>();
            foreach (string tableName in tablesList)
            {
                if (_breakLoadData)
                    break;
                // Passing the current counter keeps numbering across tables. If the first table
                // gives 40 rows, the second starts counting at 40.
                result.Add(tableName, LoadTableRows(tableName, _currentRowNotificationNumber));
            }
            return result;
        }

        /// <summary>
        /// The -1 start turns off counting for this read.
        /// </summary>
        private List<DataRow> LoadTableRows(string tableName)
        {
            return LoadTableRows(tableName, -1);
        }

        /// <summary>
        /// Reads one table through the accessor into rows made by NewRow, which are not added to
        /// the table. A start of 0 or more resets the counter and counts each row. A failing read
        /// leaves the reader disposed and ends the method with that exception.
        /// </summary>
        private List<DataRow> LoadTableRows(string tableName, int startNumberNotification)
        {
            Exception ExceptionLoadData = null;
            List<DataRow> resultList = new List<DataRow>();
            if (startNumberNotification >= 0)
                _currentRowNotificationNumber = startNumberNotification;

            try
            {
                Dictionary<int, string> editableColumns = null;

                using (var reader = _dbRatesAccessor.GetTableDataReader(tableName))
                {
                    int i = 0;
                    while (reader.Read())
                    {
                        i++;
                        // The cap is checked before the cancel flag and applies per call, so each
                        // table may give up to RowLimit rows.
                        if (i > _rowLimit)
                        {
                            _limitArrive = true;
                            break;
                        }
                        if (_breakLoadData)
                            break;

                        // The map is built once, on the first row. It links reader ordinals to
                        // same-named table columns.
                        if (editableColumns == null)
                        {
                            editableColumns = new Dictionary<int, string>();
                            foreach (DataColumn dc in this.Tables[tableName].Columns)
                            {
                                try
                                {
                                    // GetOrdinal throws for a table column the reader lacks. The
                                    // catch skips that column, so only shared columns are copied.
                                    int idx = reader.GetOrdinal(dc.ColumnName);
                                    if (idx >= 0)
                                        editableColumns.Add(idx, dc.ColumnName);
                                }
                                catch
                                {
                                }
                            }
                        }
                        
                        // When no column is shared, the read stops and the table gets no rows.
                        if (editableColumns != null && editableColumns.Count > 0)
                        {
                            var Values = new object[reader.FieldCount];
                            reader.GetValues(Values);

                            var row = this.Tables[tableName].NewRow();
                            foreach (var item in editableColumns)
                            {
                                // Values are copied by reader ordinal into the column of the same
                                // name. Reader columns without a table column are ignored.
                                row[item.Value] = Values[item.Key];
                            }
                            resultList.Add(row);
                            if (startNumberNotification >= 0)
                                _currentRowNotificationNumber++;
                        }
                        else
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is held until after the using block, so the reader is disposed
                // before it propagates.
                ExceptionLoadData = ex; 
            }

            if (ExceptionLoadData != null)
                throw ExceptionLoadData;

            return resultList;
        }

        /// <summary>
        /// Adds every table that was read, with the counter carrying on from table to table.
        /// </summary>
        private void LoadTableList(Dictionary<string, List<DataRow>> tableListRows)
        {
            foreach (var item in tableListRows)
            {
                LoadTable(item.Key, item.Value, _currentRowNotificationNumber);
            }
        }

        /// <summary>
        /// Starts counting from 0 for this table.
        /// </summary>
        private void LoadTable(string tableName, List<DataRow> listRow)
        {
            LoadTable(tableName, listRow, 0);
        }

        /// <summary>
        /// Adds copies of the detached rows to the named table. Begin and End of init and load-data
        /// are marshalled to the owner's thread, while the rows themselves are added on the calling
        /// thread.
        /// </summary>
        private void LoadTable(string tableName, List<DataRow> listRow, int startNumberNotification)
        {
            if (startNumberNotification >= 0)
                _currentRowNotificationNumber = startNumberNotification;

            // BeginLoadData holds back notifications, index upkeep and constraint checks until
            // EndLoadData.
            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(new Action(delegate { this.Tables[tableName].BeginInit(); this.Tables[tableName].BeginLoadData(); }), null);
            else
            {
                this.Tables[tableName].BeginInit();
                this.Tables[tableName].BeginLoadData();
            }
            foreach (DataRow row in listRow)
            {
                // Adding the ItemArray creates a new row in the Added state. The cleanEnd of Load
                // accepts it later.
                this.Tables[tableName].Rows.Add(row.ItemArray);
                if (startNumberNotification >= 0)
                    _currentRowNotificationNumber++;
            }

            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(new Action(delegate { this.Tables[tableName].EndInit(); this.Tables[tableName].EndLoadData(); }), null);
            else
            {
                this.Tables[tableName].EndInit();
                this.Tables[tableName].EndLoadData();
            }
        }

        /// <summary>
        /// Copies TIMEFRAMES from each rate's parent through FK_RATES_TIMEFRAMES_RATES. An empty
        /// RATES skips the init calls entirely.
        /// </summary>
        private void UpdateRatesTimeFrames()
        {
            if (RATES.Rows.Count > 0)
            {
                if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                    SynchronizeInvoke.Invoke(new Action(delegate { this.Tables["RATES"].BeginInit(); this.Tables["RATES"].BeginLoadData(); }), null);
                else
                {
                    this.Tables["RATES"].BeginInit();
                    this.Tables["RATES"].BeginLoadData();
                }
                // Checks the cancel flag before each row, so a cancel keeps the rows already
                // copied.
                foreach (DataRow dr in RATES)
                {
                    if (_breakLoadData)
                        break;

                    // A rate with no parent keeps its own TIMEFRAMES value.
                    DataRow drRF = dr.GetParentRow("FK_RATES_TIMEFRAMES_RATES");
                    if (drRF != null)
                        dr["TIMEFRAMES"] = drRF["TIMEFRAMES"];
                    // Every visited row counts toward progress, including rows without a parent.
                    _currentRowNotificationNumber++;
                }
                if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                    SynchronizeInvoke.Invoke(new Action(delegate { this.Tables["RATES"].EndInit(); this.Tables["RATES"].EndLoadData(); }), null);
                else
                {
                    this.Tables["RATES"].EndInit();
                    this.Tables["RATES"].EndLoadData();
                }
            }
        }

        /// <summary>
        /// Applies without progress reporting and without a way to cancel.
        /// </summary>
        public ApplyResult ApplyChanges()
        {
            return ApplyChanges(null);
        }

        /// <summary>
        /// Sends edited RATES rows, reloads RATES_CHANGES, RATES_CHANGES_MESSAGES and
        /// RATES_TIMEFRAMES, and merges the changed rates into RATES. It returns flags for the
        /// outcome. Expressions and constraints stay off from the BeginInit here until cleanEnd.
        /// </summary>
        public ApplyResult ApplyChanges(ProgressServiceEventArgs progressService)
        {
            // Flags are combined below with |=. If none are set, the result becomes NoChanges.
            ApplyResult RunApplyChanges = ApplyResult.Default;
            _breakApplyOperation = false;
            Exception exept1 = null;

            Action beginInit = delegate { this.BeginInit(); };
            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(beginInit, null);
            else
                beginInit.DynamicInvoke();
            
            // Added, Modified and Deleted rows are all sent.
            List<DataRow> updateRows = new List<DataRow>();
            foreach (DataRow RateRow in this.Tables["RATES"].Rows)
                if(RateRow.RowState != DataRowState.Unchanged)
                    updateRows.Add(RateRow);
            if (updateRows.Count > 0 && !_breakLoadData) //Есть изменения в данных для обновления
            {
                // The exception is caught inside the delegate and kept in exept1, so it can be
                // rethrown on this thread once the poll loop ends.
                Action<List<DataRow>> dd = delegate(List<DataRow> xz)
                {
                    try
                    {
                        _dbRatesAccessor.UpdateRatesData(xz, this);
                    }
                    catch (Exception e)
                    {
                        exept1 = e;
                    }
                };

                _currentRowNotificationNumber = 0;
                if (progressService != null)
                {
                    progressService.Message = "Updating Rates Properties...";
                    progressService.TaskCount = 3;
                    progressService.TaskCurrentNumber = 1;
                    progressService.TaskItemCurrentNumber = 0;
                    // Progress totals the number of rows sent.
                    progressService.TaskItemsCount = updateRows.Count;
                }
                IAsyncResult ar2 = dd.BeginInvoke(updateRows, null, null);
                while (!ar2.AsyncWaitHandle.WaitOne(10))
                {
                    if (progressService != null)
                    {
                        progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                        _breakApplyOperation = progressService.Cancel;
                    }
                }

                // The failure leaves before cleanEnd below, so its EndInit runs here and the
                // expressions cleared by BeginInit come back.
                if (exept1 != null)
                {
                    InvokeSynchronized(EndInit);
                    throw exept1;
                }
            }

            // The three reloaded tables are emptied and accepted, so after the reload they hold
            // only the database's current state.
            Action cleanRatesChanges = delegate 
            {
                EnforceConstraints = false; 
                this.Tables["RATES_CHANGES"].Rows.Clear();
                this.Tables["RATES_CHANGES_MESSAGES"].Rows.Clear();
                this.Tables["RATES_TIMEFRAMES"].Rows.Clear();

                RATES_CHANGES.AcceptChanges();
                RATES_CHANGES_MESSAGES.AcceptChanges();
                RATES_TIMEFRAMES.AcceptChanges();
            };
            if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
                SynchronizeInvoke.Invoke(cleanRatesChanges, null);
            else
                cleanRatesChanges.DynamicInvoke();
            
            

            // Accepts the reloaded tables so they add no pending changes. Then it turns
            // constraints on, which can throw on bad data, and closes the BeginInit made at the
            // start.
            Action cleanEnd = delegate
            {
                RATES_CHANGES.AcceptChanges();
                RATES_CHANGES_MESSAGES.AcceptChanges();
                RATES_TIMEFRAMES.AcceptChanges();
                
                EnforceConstraints = true;
                EndInit();
            };

            //--------------------- Messages ---------------------------
            Action LoadMessage = delegate
            {
                DataRow FR;
                // Each table is read with the same RowLimit and cancel checks as Load. The counter
                // carries on across the three reads.
                List<DataRow> drRatesChange = LoadTableRows("RATES_CHANGES", _currentRowNotificationNumber);
                if(drRatesChange.Count > 0)
                {
                    RATES_CHANGES.BeginLoadData();
                    foreach(DataRow dr in drRatesChange) 
                    { 
                        FR = dr;
                        // The rows from LoadTableRows were made by this table's NewRow, so the row
                        // itself can be added directly.
                        RATES_CHANGES.Rows.Add(FR);
                    }
                    RATES_CHANGES.EndLoadData();
                }
                drRatesChange = LoadTableRows("RATES_CHANGES_MESSAGES", _currentRowNotificationNumber);
                if (drRatesChange.Count > 0)
                {
                    RATES_CHANGES_MESSAGES.BeginLoadData();
                    foreach (DataRow dr in drRatesChange)
                    {
                        FR = dr;
                        RATES_CHANGES_MESSAGES.Rows.Add(FR);
                    }
                    RATES_CHANGES_MESSAGES.EndLoadData();
                }
                drRatesChange = LoadTableRows("RATES_TIMEFRAMES", _currentRowNotificationNumber);
                if (drRatesChange.Count > 0)
                {
                    RATES_TIMEFRAMES.BeginLoadData();
                    foreach (DataRow dr in drRatesChange)
                    {
                        FR = dr;
                        RATES_TIMEFRAMES.Rows.Add(FR);
                    }
                    RATES_TIMEFRAMES.EndLoadData();
                }
            };

            _currentRowNotificationNumber = 0;
            if (progressService != null)
            {
                progressService.Message = "Loading Messages...";
                progressService.TaskCount = 3;
                progressService.TaskCurrentNumber = 2;
                progressService.TaskItemCurrentNumber = 0;
                progressService.TaskItemsCount = 0;
            }

            // DoEvents keeps this thread's window messages processed while it waits on the reload.
            IAsyncResult ar3 = LoadMessage.BeginInvoke(null, null);
            while (!ar3.AsyncWaitHandle.WaitOne(10))
            {
                System.Windows.Forms.Application.DoEvents();
                if (progressService != null)
                {
                    progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                    _breakApplyOperation = progressService.Cancel;
                }
            }
            // A reload that fails makes EndInvoke throw. cleanEnd runs first, so that the
            // expressions and constraints come back on before it leaves.
            try { LoadMessage.EndInvoke(ar3); }
            catch { InvokeSynchronized(cleanEnd); throw; }

            Action<int> fn2 = UpdateRateTable;

            _currentRowNotificationNumber = 0;
            if (progressService != null)
            {
                progressService.Message = "Updating Rates...";
                progressService.TaskCount = 3;
                progressService.TaskCurrentNumber = 3;
                progressService.TaskItemCurrentNumber = 0;
                // The session log count is used as the item total for the merge step.
                progressService.TaskItemsCount = _dbRatesAccessor.GetSessionLogCount();
            }

            // Runs the merge at counter 0, so progress counts the rows it changed, deleted or
            // added.
            IAsyncResult ar = fn2.BeginInvoke(0, null, null);
            while (!ar.AsyncWaitHandle.WaitOne(10))
            {
                System.Windows.Forms.Application.DoEvents();
                if (progressService != null)
                {
                    progressService.TaskItemCurrentNumber = this._currentRowNotificationNumber;
                    _breakApplyOperation = progressService.Cancel;
                }
            }
            try { fn2.EndInvoke(ar); }
            catch { InvokeSynchronized(cleanEnd); throw; }

            // On success cleanEnd runs here, before the result is worked out. HasChanges therefore
            // reflects only what the merge left unaccepted.
            InvokeSynchronized(cleanEnd);

            // Rows whose change was not applied stay Modified, Added or Deleted, so they show up
            // here as ClientCacheChanges.
            if (HasChanges())
                RunApplyChanges |= ApplyResult.ClientCacheChanges;

            if (RATES_CHANGES.Rows.Count > 0)
                RunApplyChanges |= ApplyResult.DbRatesChange;

            // RESULT_CODE is cast to decimal, so each message must hold a non-null decimal. Codes
            // 1200 and 2500 together set both HasErrors and HasWarnings.
            if (RATES_CHANGES_MESSAGES.Any(zx => (decimal)zx["RESULT_CODE"] >= 1000 && (decimal)zx["RESULT_CODE"] < 2000))
                RunApplyChanges |= ApplyResult.HasErrors;

            if (RATES_CHANGES_MESSAGES.Any(zx => (decimal)zx["RESULT_CODE"] >= 2000 && (decimal)zx["RESULT_CODE"] < 3000))
                RunApplyChanges |= ApplyResult.HasWarnings;

            // NoChanges is used only when no other flag applied.
            if (RunApplyChanges == ApplyResult.Default)
                RunApplyChanges = ApplyResult.NoChanges;

            return RunApplyChanges;
        }

        /// <summary>
        /// Runs the merge without resetting the counter.
        /// </summary>
        private void UpdateRateTable()
        {
            UpdateRateTable(-1);
        }

        /// <summary>
        /// Brings RATES to what the database holds after an apply: the session log names the rates
        /// the transaction changed, and the rows of their codes are read again. A row sent with the
        /// apply whose change was not applied stays as the user left it; the change's messages say
        /// why.
        /// </summary>
        private void UpdateRateTable(int startNumberNotification)
        {
            // A start of 0 or more resets the shared counter before the merge.
            if (startNumberNotification >= 0)
                _currentRowNotificationNumber = startNumberNotification;

            // RATE_IDs from the session log, which the merge treats as the rates the transaction
            // touched.
            HashSet<decimal> logged = new HashSet<decimal>();
            using (IDataReader log = _dbRatesAccessor.GetSessionLog())
                while (log.Read())
                    logged.Add(Convert.ToDecimal(log["RATE_ID"]));

            // Database rows keyed by RATE_ID. A repeated RATE_ID keeps the last row read.
            Dictionary<decimal, DataRow> fresh = new Dictionary<decimal, DataRow>();
            using (IDataReader reader = _dbRatesAccessor.GetRatesUpdateDataReader())
                while (reader.Read())
                {
                    DataRow row = RATES.NewRow();
                    // EX_ columns are computed here rather than read from the reader, so only the
                    // other columns are copied.
                    foreach (DataColumn column in RATES.Columns)
                        if (!column.ColumnName.StartsWith("EX_"))
                            row[column] = reader[column.ColumnName];
                    fresh[(decimal)row["RATE_ID"]] = row;
                }

            // Iterates a snapshot, because rows are removed, deleted and accepted during the loop.
            foreach (RATESRow row in RATES.Rows.Cast<RATESRow>().ToArray())
            {
                if (_breakApplyOperation)
                    break;
                // A deleted row's current values cannot be read, so its id comes from the Original
                // version. Accepting removes it from the table only when the log names it and the
                // database no longer returns it.
                if (row.RowState == DataRowState.Deleted)
                {
                    // Gone from the database: the deletion is done.
                    decimal id = (decimal)row["RATE_ID", DataRowVersion.Original];
                    if (logged.Contains(id) && !fresh.ContainsKey(id))
                        row.AcceptChanges();
                    continue;
                }
                if (row.RowState != DataRowState.Unchanged)
                {
                    // Sent with the apply: only a change the database applied replaces the row.
                    RATES_CHANGESRow change = row.IsCHANGE_IDNull() ? null : RATES_CHANGES.FindByCHANGE_ID(row.CHANGE_ID);
                    // Equals needs a boxed decimal 4, so a CHANGE_CONDITION stored as another
                    // numeric type never matches. A Modified row with a matching change goes on to
                    // be refreshed below.
                    if (change == null || !Equals(change["CHANGE_CONDITION"], 4m))
                        continue;
                    if (row.RowState == DataRowState.Added)
                    {
                        // The database's row, under its own RATE_ID, is added below.
                        RATES.Rows.Remove(row);
                        continue;
                    }
                }
                DataRow current;
                // Rows the database returned are overwritten and accepted, whether or not they
                // were edited. Removing the entry keeps the final loop from adding it a second
                // time.
                if (fresh.TryGetValue(row.RATE_ID, out current))
                {
                    foreach (DataColumn column in RATES.Columns)
                        if (!column.ColumnName.StartsWith("EX_"))
                            row[column] = current[column];
                    row.AcceptChanges();
                    fresh.Remove(row.RATE_ID);
                }
                else if (logged.Contains(row.RATE_ID))
                {
                    // Deleted in the database.
                    row.Delete();
                    row.AcceptChanges();
                }
                else
                    continue;
                // Only refreshed or deleted rows count. Untouched rows are skipped by the continue
                // above.
                _currentRowNotificationNumber++;
            }

            // The rates the transaction added.
            foreach (DataRow row in fresh.Values)
                if (logged.Contains((decimal)row["RATE_ID"]))
                {
                    // Example: with RATES holding 10 and 11, a log of {10, 11, 12} and a fresh set
                    // of {10, 12}, row 10 is refreshed, 11 is deleted, 12 is added here, and the
                    // counter ends at 3.
                    RATES.Rows.Add(row);
                    row.AcceptChanges();
                    _currentRowNotificationNumber++;
                }
        }

    }
}
