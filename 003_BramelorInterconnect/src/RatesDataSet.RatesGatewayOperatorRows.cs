/*
 * Extends the rows of a typed rates dataset. RATESRow gets null setters and testers for its
 * optional columns. UpdateHistory fetches rate rows for this row's dial code through the owning
 * dataset's accessor and adds the ones the table lacks. RATESRow also gets grid-facing properties:
 * a three-state Auto flag read from bit 0 of PROPERTIES or rolled up from child rows, and an
 * importance, image index and numeric row-state code built on them. GATEWAY_GROUPSRow and
 * OPERATORSRow expose typed column accessors, throw StrongTypingException for nullable columns
 * that hold DBNull, and reach CONTACTS parents and RATES children through named relations.
 * UpdateHistory reads its query inputs from fields of the owning RatesDataSet: the history flag,
 * the gateway group list, the accessor, the start date, the row limit and Direction.
 */
using System;
using System.Linq;
using Bramelor.UI;

namespace Bramelor.Interconnect {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RatesDataSet : System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged {
        public partial class RATESRow : System.Data.DataRow {

            /// <summary>
            /// Each Set...Null method below writes Convert.DBNull, which is DBNull.Value, into its
            /// column. The matching Is...Null method tests the same column through DataRow.IsNull,
            /// so calling Set and then Is on one column returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPDATEDNull() {
                // Assigning through the column indexer goes through normal DataRow editing, so on
                // an unchanged row this marks the row Modified and RowStateExtension then reports
                // 1.
                this[this.tableRATES.UPDATEDColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// DataRow.IsNull returns true for a DBNull value, letting callers check before a typed
            /// read that would fail on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAUTHORNull() {
                return this.IsNull(this.tableRATES.AUTHORColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAUTHORNull() {
                this[this.tableRATES.AUTHORColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPDATERNull() {
                return this.IsNull(this.tableRATES.UPDATERColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPDATERNull() {
                this[this.tableRATES.UPDATERColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHANGE_IDNull() {
                return this.IsNull(this.tableRATES.CHANGE_IDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHANGE_IDNull() {
                this[this.tableRATES.CHANGE_IDColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHECKEDNull() {
                return this.IsNull(this.tableRATES.CHECKEDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHECKEDNull() {
                this[this.tableRATES.CHECKEDColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEDITABLENull() {
                return this.IsNull(this.tableRATES.EDITABLEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEDITABLENull() {
                this[this.tableRATES.EDITABLEColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCODE_COUNTRYNull() {
                return this.IsNull(this.tableRATES.CODE_COUNTRYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCODE_COUNTRYNull() {
                this[this.tableRATES.CODE_COUNTRYColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCODE_AREANull() {
                return this.IsNull(this.tableRATES.CODE_AREAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCODE_AREANull() {
                this[this.tableRATES.CODE_AREAColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCODE_TYPENull() {
                return this.IsNull(this.tableRATES.CODE_TYPEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCODE_TYPENull() {
                this[this.tableRATES.CODE_TYPEColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEX_DESCRIPTIONNull() {
                return this.IsNull(this.tableRATES.EX_DESCRIPTIONColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEX_DESCRIPTIONNull() {
                this[this.tableRATES.EX_DESCRIPTIONColumn] = System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEX_MZONENull() {
                return this.IsNull(this.tableRATES.EX_MZONEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEX_MZONENull() {
                this[this.tableRATES.EX_MZONEColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Loads further rate rows that share this row's DIAL_CODE and adds them to this row's
            /// table. The query is bounded by the dataset's gateway groups, direction, start date
            /// and row limit. Rows are first buffered, and are added only after the reader is
            /// disposed. A fetched row is skipped when it is this row itself or when its RATE_ID is
            /// already in the table.
            /// </summary>
            public void UpdateHistory()
            {
                // Returns at once when the owning dataset's _withHistory flag is true, so a fetch
                // happens only while that flag is false.
                if (((RatesDataSet)this.Table.DataSet)._withHistory) return;

                // Buffers rows built from the reader so the table is changed only after reading
                // ends and the reader is disposed.
                System.Collections.Generic.List<System.Data.DataRow> history_rows = new System.Collections.Generic.List<System.Data.DataRow>();

                // Maps a reader field ordinal to a table column name. It stays null until the
                // first record arrives, because the reader is only asked about field names once a
                // record has been read.
                System.Collections.Generic.Dictionary<int, string> dct = null;
                
                // Snapshots the dataset's gateway group id list as an array at call time, so later
                // changes to the list do not affect this query.
                int[] gwgr_id_arr = ((RatesDataSet)this.Table.DataSet)._gWGR_ID_List.ToArray();
                decimal[] gwgr_id = new decimal[gwgr_id_arr.Length];
                // Widens each int id to decimal to fill the decimal[] passed to GetRates; for
                // example the ids {3, 17} become {3m, 17m}.
                for (int i = 0; i < gwgr_id_arr.Length; i++) gwgr_id[i] = System.Convert.ToDecimal(gwgr_id_arr[i]);

                // This row's DIAL_CODE is wrapped as a one-element nullable-decimal array, which
                // narrows the query to that single code. The int direction and row limit are
                // converted to decimal to match the other arguments.
                System.Data.IDataReader reader = ((RatesDataSet)this.Table.DataSet)._dbRatesAccessor.GetRates(
                    gwgr_id, 
                    System.Convert.ToDecimal(((RatesDataSet)this.Table.DataSet).Direction),
                    ((RatesDataSet)this.Table.DataSet)._startDate,
                    new decimal?[] { this.GetValue<decimal>("DIAL_CODE") },
                    System.Convert.ToDecimal(((RatesDataSet)this.Table.DataSet)._rowLimit),
                    1,
                    0);

                try
                {
                    while (reader.Read())
                    {
                        // Builds the ordinal map only on the first record; every later record
                        // reuses it, since all records of one reader share the same field layout.
                        if(dct == null)
                        {
                            dct = new System.Collections.Generic.Dictionary<int, string>();
                            // Walks the table's columns rather than the reader's fields, so only
                            // names that exist on both sides end up mapped.
                            foreach (System.Data.DataColumn dc in this.Table.Columns)
                            {
                                int ordinal = -1;
                                // GetOrdinal can throw when the reader has no field with that
                                // name. The empty catch skips such a column and leaves it out of
                                // the map.
                                try
                                {
                                    ordinal = reader.GetOrdinal(dc.ColumnName);
                                    // An ordinal already in the map makes Dictionary.Add throw;
                                    // the surrounding catch swallows that too, so the first column
                                    // mapped to an ordinal wins.
                                    if (ordinal >= 0) dct.Add(ordinal, dc.ColumnName);
                                }
                                catch
                                { }
                            }
                        }

                        // Stops reading when no table column matched any reader field, since no
                        // value could be copied into a new row.
                        if(dct == null || dct.Count == 0)
                        {
                            break;
                        }

                        // Reads the whole record into an array sized by FieldCount. Only the
                        // mapped ordinals are then copied, so extra reader fields are ignored.
                        Object[] vals = new Object[reader.FieldCount];
                        reader.GetValues(vals);
                        // NewRow creates a detached row with this table's schema and defaults.
                        // Unmapped columns keep those defaults, and the row is not in the table
                        // until it is added below.
                        System.Data.DataRow row = this.Table.NewRow();
                        foreach(var e in dct)
                        {
                            // Copies by column name from the record value at the mapped ordinal. A
                            // value the column cannot take makes the assignment throw, and the
                            // finally below still disposes the reader.
                            row[e.Value] = vals[e.Key];
                        }
                        history_rows.Add(row);
                    }
                }
                finally
                {
                    // Runs whether reading finished normally, broke early or threw, so the reader
                    // is always closed before any row is added to the table.
                    if (reader != null) reader.Dispose();
                }

                // An empty buffer leaves the table untouched; this covers no records, an early
                // break and the early return above.
                if(history_rows.Count > 0)
                {
                    for(int i = 0; i < history_rows.Count; i++)
                    {
                        // The unboxing cast needs RATE_ID to hold a decimal. A DBNull there throws
                        // InvalidCastException and stops the loop partway, leaving earlier rows
                        // already added.
                        decimal rate_id = (decimal)history_rows[i]["RATE_ID"];

                        // Skips the fetched record that is this row itself, compared by RATE_ID.
                        if (this.GetValue<decimal>("RATE_ID") != rate_id)
                        {
                            // Looks up the fetched RATE_ID in the same table; only a null result
                            // lets the row be added, so existing rows and earlier additions in
                            // this loop are never added twice.
                            RatesDataSet.RATESRow row = tableRATES.FindByRATE_ID(rate_id);
                            if (row == null)
                            {
                                // Rows.Add attaches the detached row built from the reader; it is
                                // the same object the buffer holds.
                                this.Table.Rows.Add(history_rows[i]);
                                // AcceptChanges moves the new row from Added to Unchanged, so
                                // loaded history is not treated as a pending insert and
                                // RowStateExtension reports 0 for it.
                                history_rows[i].AcceptChanges();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Exposes the relatedRows field as this row's child rows. A non-null list makes Auto
            /// aggregate over, and write through to, these children instead of reading this row's
            /// PROPERTIES.
            /// </summary>
            public System.Collections.Generic.List<RatesDataSet.RATESRow> Childs
            {
                get
                {
                    return this.relatedRows;
                }
                set
                {
                    this.relatedRows = value;
                }
            }

            /// <summary>
            /// Gives Highlighted only when Auto is Checked. Unchecked and Indeterminate both give
            /// Normal, so a parent whose children disagree is not highlighted.
            /// </summary>
            public Bramelor.UI.Grid.Importance ImportanceProperty
            {
                get
                {
                    if (this.Auto == System.Windows.Forms.CheckState.Checked)
                        return Bramelor.UI.Grid.Importance.Highlighted;
                    else
                        return Bramelor.UI.Grid.Importance.Normal;
                }
            }

            /// <summary>
            /// Three-state flag for the grid. A row with Childs reports the combined state of its
            /// children; a row without them reports bit 0 of its PROPERTIES value.
            /// </summary>
            public System.Windows.Forms.CheckState Auto
            {
                get 
                {
                    // A non-null but empty Childs list still takes this branch, and the result
                    // differs from the leaf case.
                    if (this.Childs != null)
                    {
                        // Each child's Auto is read recursively, so the state rolls up through any
                        // depth of nested Childs lists.
                        System.Windows.Forms.CheckState[] arr = this.Childs.Select(x => x.Auto).ToArray();

                        // All returns true for an empty array, so an empty Childs list yields
                        // Checked. Mixed children, for example {Checked, Unchecked}, fail both
                        // tests and yield Indeterminate.
                        if (arr.All(x => x == System.Windows.Forms.CheckState.Checked)) return System.Windows.Forms.CheckState.Checked;
                        else if (arr.All(x => x == System.Windows.Forms.CheckState.Unchecked)) return System.Windows.Forms.CheckState.Unchecked;
                        else return System.Windows.Forms.CheckState.Indeterminate;
                    }
                    else
                    {
                        int bit = 0;
                        // A row with DBNull PROPERTIES reads as Unchecked and never reaches the
                        // bit test or the int cast.
                        if (this.IsDBNull("PROPERTIES")) return System.Windows.Forms.CheckState.Unchecked;
                        else
                        {
                            // Shifts the chosen bit to position 0 and tests the remainder. For
                            // data 5 (binary 101) and bit 0 the test is 5 % 2 == 1, true; for data
                            // 4 it is 4 % 2 == 0, false.
                            Func<int, int, bool> checkBit = (data, bit_value) => (data >> bit_value) % 2 == 1;
                            // The explicit cast truncates any fraction of the decimal, and it
                            // throws OverflowException when the value lies outside the int range.
                            return checkBit((int)this.GetValue<decimal>("PROPERTIES"), bit) ?
                                System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                        }
                    }
                }
                // Writes the flag: into every child when Childs is set, otherwise into bit 0 of
                // PROPERTIES. Any value other than Checked, including Indeterminate, clears the
                // bit.
                set
                {
                    int bit;
                    // Recursive writes through Childs reach the leaves, which are the only rows
                    // whose PROPERTIES changes; a parent row's own PROPERTIES is left as it is.
                    if (this.Childs != null)
                    {
                        // Each child applies its own null and deleted checks, so some children may
                        // not change.
                        foreach (RatesDataSet.RATESRow row in this.Childs) row.Auto = value;
                    }
                    else
                    {
                        // Reading fields of a deleted row throws DeletedRowInaccessibleException,
                        // and a DBNull value cannot be cast to int. Both cases therefore return
                        // without writing.
                        if (this.IsDBNull("PROPERTIES") || this.RowState == System.Data.DataRowState.Deleted) return;
                        bit = 0;
                        // Sets or clears only bit 0 and keeps the other bits. PROPERTIES 4 with
                        // Checked becomes 4 | 1 = 5; PROPERTIES 5 with Unchecked becomes 5 & ~1 =
                        // 4.
                        if (value == System.Windows.Forms.CheckState.Checked)
                            this.PROPERTIES = (int)this.PROPERTIES | (1 << bit);
                        else
                            this.PROPERTIES = (int)this.PROPERTIES & ~(1 << bit);
                    }
                }
            }

            /// <summary>
            /// Stores and returns the relatedCount field unchanged; nothing here keeps it in step
            /// with the length of Childs.
            /// </summary>
            public int ImageIndex
            {
                get
                {
                    return this.relatedCount;
                }
                set
                {
                    this.relatedCount = value;
                }
            }

            /// <summary>
            /// Reports false only when the START_DATE value from GetValue is DBNull; any stored
            /// value counts as a start date.
            /// </summary>
            public bool HasStartDate()
            {
                if (this.GetValue("START_DATE") is System.DBNull) return false;
                else return true;
            }

            /// <summary>
            /// Reports true only for a stored END_DATE before the cutoff built below. A missing
            /// value, or one at or beyond that cutoff, is treated as having no end date.
            /// </summary>
            public bool HasEndDate()
            {
                // The || short-circuits, so the typed DateTime read runs only after the DBNull
                // test has failed. An END_DATE in year 4500, for example, is at or beyond the
                // cutoff and yields false.
                if (this.GetValue("END_DATE") is System.DBNull || this.GetValue<System.DateTime>("END_DATE") >= new System.DateTime(4000, 1, 1)) return false;
                else return true;
            }

            /// <summary>
            /// Reduces DataRowState to a small integer code: Modified is 1, Added is 2, Deleted is
            /// 3. Unchanged and Detached both give 0, as do rows added by UpdateHistory, because of
            /// their AcceptChanges call.
            /// </summary>
            public int RowStateExtension
            {
                get
                {
                    // Checks run in the order Modified, Added, Deleted, and each state matches
                    // exactly one branch.
                    if (this.RowState == System.Data.DataRowState.Modified) return 1;
                    else if (this.RowState == System.Data.DataRowState.Added) return 2;
                    else if (this.RowState == System.Data.DataRowState.Deleted) return 3;
                    else return 0;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GATEWAY_GROUPSRow : System.Data.DataRow {
            
            /// <summary>
            /// Keeps the owning table as its typed class, so each accessor reaches its column
            /// objects without recasting Table.
            /// </summary>
            private GATEWAY_GROUPSDataTable tableGATEWAY_GROUPS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GATEWAY_GROUPSRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The row builder comes from the table when it creates rows, so Table here is
                // always the GATEWAY_GROUPS table this cast expects.
                this.tableGATEWAY_GROUPS = ((GATEWAY_GROUPSDataTable)(this.Table));
            }
            
            /// <summary>
            /// Properties without a try block unbox directly. If such a column holds DBNull,
            /// callers get InvalidCastException instead of the StrongTypingException that the
            /// wrapped columns raise.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_ID {
                get {
                    return ((decimal)(this[this.tableGATEWAY_GROUPS.GWGR_IDColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_OP_ID {
                get {
                    return ((decimal)(this[this.tableGATEWAY_GROUPS.GWGR_OP_IDColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_OP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GWGR_NAME {
                get {
                    return ((string)(this[this.tableGATEWAY_GROUPS.GWGR_NAMEColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    return ((System.DateTime)(this[this.tableGATEWAY_GROUPS.CREATEDColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.CREATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    return ((System.DateTime)(this[this.tableGATEWAY_GROUPS.UPDATEDColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPDATER {
                get {
                    return ((string)(this[this.tableGATEWAY_GROUPS.UPDATERColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.UPDATERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AUTHOR {
                get {
                    return ((string)(this[this.tableGATEWAY_GROUPS.AUTHORColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.AUTHORColumn] = value;
                }
            }
            
            /// <summary>
            /// GWGR_POP_ID may hold DBNull; call IsGWGR_POP_IDNull first, because reading it while
            /// null throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_POP_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableGATEWAY_GROUPS.GWGR_POP_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Wraps the cast failure in StrongTypingException and keeps the original
                        // exception as the inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'GWGR_POP_ID\' in table \'GATEWAY_GROUPS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_POP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// The column stores short, and the unboxing cast requires exactly that type; a boxed
            /// value of any other numeric type would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GWGR_IMPLICIT {
                get {
                    return ((short)(this[this.tableGATEWAY_GROUPS.GWGR_IMPLICITColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_IMPLICITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GWGR_TRAFFIC_TYPE {
                get {
                    return ((short)(this[this.tableGATEWAY_GROUPS.GWGR_TRAFFIC_TYPEColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_TRAFFIC_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GWGR_SORT_ID {
                get {
                    return ((short)(this[this.tableGATEWAY_GROUPS.GWGR_SORT_IDColumn]));
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_SORT_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_SALE_MAN_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableGATEWAY_GROUPS.GWGR_SALE_MAN_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GWGR_SALE_MAN_ID\' in table \'GATEWAY_GROUPS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGATEWAY_GROUPS.GWGR_SALE_MAN_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the CONTACTS row that the FK_GWGR_SALE_MAN_ID relation links to this row.
            /// GetParentRow gives null when no parent row matches the key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesDataSet.CONTACTSRow CONTACTSRow {
                get {
                    return ((RatesDataSet.CONTACTSRow)(this.GetParentRow(this.Table.ParentRelations["FK_GWGR_SALE_MAN_ID"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's child columns of
                    // that relation; passing null clears the link.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_GWGR_SALE_MAN_ID"]);
                }
            }
            
            /// <summary>
            /// Lets callers test for DBNull before reading GWGR_POP_ID, whose getter throws in that
            /// case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGWGR_POP_IDNull() {
                return this.IsNull(this.tableGATEWAY_GROUPS.GWGR_POP_IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGWGR_POP_IDNull() {
                this[this.tableGATEWAY_GROUPS.GWGR_POP_IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGWGR_SALE_MAN_IDNull() {
                return this.IsNull(this.tableGATEWAY_GROUPS.GWGR_SALE_MAN_IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGWGR_SALE_MAN_IDNull() {
                this[this.tableGATEWAY_GROUPS.GWGR_SALE_MAN_IDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the RATES rows linked to this gateway group through FK_GATEWAY_GROUPS_RATES.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesDataSet.RATESRow[] GetRATESRows() {
                // When the relation is not found by that name, the method returns an empty array
                // rather than null, so callers can iterate the result without a null check.
                if ((this.Table.ChildRelations["FK_GATEWAY_GROUPS_RATES"] == null)) {
                    return new RatesDataSet.RATESRow[0];
                } else {
                    // GetChildRows follows the relation's key columns, and the array is cast to
                    // the typed row array.
                    return ((RatesDataSet.RATESRow[])(base.GetChildRows(this.Table.ChildRelations["FK_GATEWAY_GROUPS_RATES"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class OPERATORSRow : System.Data.DataRow {
            
            /// <summary>
            /// Caches the owning OPERATORS table as its typed class for the column lookups below.
            /// </summary>
            private OPERATORSDataTable tableOPERATORS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OPERATORSRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts Table once at construction, as in GATEWAY_GROUPSRow; every accessor
                // depends on this field.
                this.tableOPERATORS = ((OPERATORSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_ID {
                get {
                    return ((decimal)(this[this.tableOPERATORS.OP_IDColumn]));
                }
                set {
                    this[this.tableOPERATORS.OP_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull in OP_FACT_NAME makes the getter throw StrongTypingException; use
            /// IsOP_FACT_NAMENull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_FACT_NAME {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_FACT_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_FACT_NAME\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_FACT_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_FACT_ADDR {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_FACT_ADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_FACT_ADDR\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_FACT_ADDRColumn] = value;
                }
            }
            
            /// <summary>
            /// OP_ACTIVE is a decimal column that may hold DBNull; IsOP_ACTIVENull lets callers
            /// test it before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_ACTIVE {
                get {
                    try {
                        return ((decimal)(this[this.tableOPERATORS.OP_ACTIVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_ACTIVE\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_ACTIVEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    return ((System.DateTime)(this[this.tableOPERATORS.CREATEDColumn]));
                }
                set {
                    this[this.tableOPERATORS.CREATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    return ((System.DateTime)(this[this.tableOPERATORS.UPDATEDColumn]));
                }
                set {
                    this[this.tableOPERATORS.UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPDATER {
                get {
                    return ((string)(this[this.tableOPERATORS.UPDATERColumn]));
                }
                set {
                    this[this.tableOPERATORS.UPDATERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AUTHOR {
                get {
                    return ((string)(this[this.tableOPERATORS.AUTHORColumn]));
                }
                set {
                    this[this.tableOPERATORS.AUTHORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_COUNTRY {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_COUNTRYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_COUNTRY\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_COUNTRYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_IS_TEST {
                get {
                    try {
                        return ((decimal)(this[this.tableOPERATORS.OP_IS_TESTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_IS_TEST\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_IS_TESTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_LAST_TIME_LIMIT {
                get {
                    try {
                        return ((decimal)(this[this.tableOPERATORS.OP_LAST_TIME_LIMITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_LAST_TIME_LIMIT\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_LAST_TIME_LIMITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime OP_LAST_TIME_LIMIT_UPDATED {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableOPERATORS.OP_LAST_TIME_LIMIT_UPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_LAST_TIME_LIMIT_UPDATED\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_LAST_TIME_LIMIT_UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_ORIG_ABILITY {
                get {
                    try {
                        return ((decimal)(this[this.tableOPERATORS.OP_ORIG_ABILITYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_ORIG_ABILITY\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_ORIG_ABILITYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime OP_ORIG_ABILITY_UPDATED {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableOPERATORS.OP_ORIG_ABILITY_UPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_ORIG_ABILITY_UPDATED\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_ORIG_ABILITY_UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_SALDO {
                get {
                    try {
                        return ((decimal)(this[this.tableOPERATORS.OP_SALDOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_SALDO\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_SALDOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_COMMENT {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_COMMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_COMMENT\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_COMMENTColumn] = value;
                }
            }
            
            /// <summary>
            /// This column stores int, so the unboxing cast fails for DBNull or for any other boxed
            /// numeric type, and the getter then rethrows as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OP_DAYLIGHT_SAVING {
                get {
                    try {
                        return ((int)(this[this.tableOPERATORS.OP_DAYLIGHT_SAVINGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_DAYLIGHT_SAVING\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_DAYLIGHT_SAVINGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OP_TIME_ZONE_ID {
                get {
                    try {
                        return ((int)(this[this.tableOPERATORS.OP_TIME_ZONE_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_TIME_ZONE_ID\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_TIME_ZONE_IDColumn] = value;
                }
            }
            
            /// <summary>
            /// The three contact-id columns below have no DBNull wrapping, so a null value surfaces
            /// as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_SALE_MAN_ID {
                get {
                    return ((decimal)(this[this.tableOPERATORS.OP_SALE_MAN_IDColumn]));
                }
                set {
                    this[this.tableOPERATORS.OP_SALE_MAN_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_RE_MAN_ID {
                get {
                    return ((decimal)(this[this.tableOPERATORS.OP_RE_MAN_IDColumn]));
                }
                set {
                    this[this.tableOPERATORS.OP_RE_MAN_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OP_PAY_MAN_ID {
                get {
                    return ((decimal)(this[this.tableOPERATORS.OP_PAY_MAN_IDColumn]));
                }
                set {
                    this[this.tableOPERATORS.OP_PAY_MAN_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_IOCIT_CITY_NAME {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_IOCIT_CITY_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_IOCIT_CITY_NAME\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_IOCIT_CITY_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_STREET {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_STREETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_STREET\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_STREETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OP_ZIP_CODE {
                get {
                    try {
                        return ((string)(this[this.tableOPERATORS.OP_ZIP_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OP_ZIP_CODE\' in table \'OPERATORS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPERATORS.OP_ZIP_CODEColumn] = value;
                }
            }
            
            /// <summary>
            /// Three parent properties link operators to CONTACTS, one per relation, picked by
            /// relation name: FK_OP_PAY_MAN_ID, FK_OP_RE_MAN_ID and FK_OP_SALE_MAN_ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesDataSet.CONTACTSRow CONTACTSRowByFK_OP_PAY_MAN_ID {
                get {
                    return ((RatesDataSet.CONTACTSRow)(this.GetParentRow(this.Table.ParentRelations["FK_OP_PAY_MAN_ID"])));
                }
                set {
                    // Writes this row's foreign key columns for the FK_OP_PAY_MAN_ID relation
                    // only; the other two contact links are unchanged.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_OP_PAY_MAN_ID"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesDataSet.CONTACTSRow CONTACTSRowByFK_OP_RE_MAN_ID {
                get {
                    return ((RatesDataSet.CONTACTSRow)(this.GetParentRow(this.Table.ParentRelations["FK_OP_RE_MAN_ID"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_OP_RE_MAN_ID"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesDataSet.CONTACTSRow CONTACTSRowByFK_OP_SALE_MAN_ID {
                get {
                    return ((RatesDataSet.CONTACTSRow)(this.GetParentRow(this.Table.ParentRelations["FK_OP_SALE_MAN_ID"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_OP_SALE_MAN_ID"]);
                }
            }
            
            /// <summary>
            /// Tests OP_FACT_NAME for DBNull so callers can avoid the throwing getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_FACT_NAMENull() {
                return this.IsNull(this.tableOPERATORS.OP_FACT_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_FACT_NAMENull() {
                this[this.tableOPERATORS.OP_FACT_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_FACT_ADDRNull() {
                return this.IsNull(this.tableOPERATORS.OP_FACT_ADDRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_FACT_ADDRNull() {
                this[this.tableOPERATORS.OP_FACT_ADDRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests OP_ACTIVE for DBNull through DataRow.IsNull, the same way as the other
            /// Is...Null methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_ACTIVENull() {
                return this.IsNull(this.tableOPERATORS.OP_ACTIVEColumn);
            }
        }
    }
}
