namespace Bramelor.Interconnect {
    using System;
    using System.Data;
    using System.Linq;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged {
        partial class RATESDataTable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnRATE_ID = new global::System.Data.DataColumn("RATE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRATE_ID);
                this.columnGWGR_ID = new global::System.Data.DataColumn("GWGR_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_ID);
                this.columnDIRECTION = new global::System.Data.DataColumn("DIRECTION", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIRECTION);
                this.columnDIAL_CODE = new global::System.Data.DataColumn("DIAL_CODE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIAL_CODE);
                this.columnCURRENCY_CODE = new global::System.Data.DataColumn("CURRENCY_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_CODE);
                this.columnBILLING_INCREMENT = new global::System.Data.DataColumn("BILLING_INCREMENT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBILLING_INCREMENT);
                this.columnCONNECTION_FEE = new global::System.Data.DataColumn("CONNECTION_FEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONNECTION_FEE);
                this.columnAPPLICABLE_TAXES = new global::System.Data.DataColumn("APPLICABLE_TAXES", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAPPLICABLE_TAXES);
                this.columnCHARGING_TYPE = new global::System.Data.DataColumn("CHARGING_TYPE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHARGING_TYPE);
                this.columnSTART_DATE = new global::System.Data.DataColumn("START_DATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTART_DATE);
                this.columnEND_DATE = new global::System.Data.DataColumn("END_DATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEND_DATE);
                this.columnPRICE1 = new global::System.Data.DataColumn("PRICE1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRICE1);
                this.columnPRICE2 = new global::System.Data.DataColumn("PRICE2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRICE2);
                this.columnPRICE3 = new global::System.Data.DataColumn("PRICE3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRICE3);
                this.columnPRICE4 = new global::System.Data.DataColumn("PRICE4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRICE4);
                this.columnPRICE5 = new global::System.Data.DataColumn("PRICE5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRICE5);
                this.columnTIMEFRAMES = new global::System.Data.DataColumn("TIMEFRAMES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIMEFRAMES);
                this.columnPROPERTIES = new global::System.Data.DataColumn("PROPERTIES", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROPERTIES);
                this.columnNOTES = new global::System.Data.DataColumn("NOTES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOTES);
                this.columnCSCD = new global::System.Data.DataColumn("CSCD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD);
                this.columnGWGR_ID_MOD10 = new global::System.Data.DataColumn("GWGR_ID_MOD10", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_ID_MOD10);
                this.columnTIMEFRAMES_ID = new global::System.Data.DataColumn("TIMEFRAMES_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIMEFRAMES_ID);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.columnAUTHOR = new global::System.Data.DataColumn("AUTHOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTHOR);
                this.columnUPDATER = new global::System.Data.DataColumn("UPDATER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATER);
                this.columnCHANGE_ID = new global::System.Data.DataColumn("CHANGE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_ID);
                this.columnCHECKED = new global::System.Data.DataColumn("CHECKED", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHECKED);
                this.columnEDITABLE = new global::System.Data.DataColumn("EDITABLE", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEDITABLE);
                this.columnFILTER_FLAGS = new global::System.Data.DataColumn("FILTER_FLAGS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILTER_FLAGS);
                this.columnCODE_COUNTRY = new global::System.Data.DataColumn("CODE_COUNTRY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCODE_COUNTRY);
                this.columnCODE_AREA = new global::System.Data.DataColumn("CODE_AREA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCODE_AREA);
                this.columnCODE_TYPE = new global::System.Data.DataColumn("CODE_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCODE_TYPE);
                this.columnEX_DESCRIPTION = new global::System.Data.DataColumn("EX_DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEX_DESCRIPTION);
                this.columnEX_MZONE = new global::System.Data.DataColumn("EX_MZONE", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEX_MZONE);
                this.columnCODE = new global::System.Data.DataColumn("CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCODE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("ID", new global::System.Data.DataColumn[] {
                                this.columnRATE_ID}, true));
                this.columnRATE_ID.AllowDBNull = false;
                this.columnRATE_ID.Unique = true;
                this.columnCURRENCY_CODE.MaxLength = 16;
                this.columnTIMEFRAMES.DefaultValue = "111111111111111111111111111111111111111111111111111111111111111111111111111111111" +
                    "11111111111111111111111111111111111111111111111111111111111111111111111111111111" +
                    "11111111111111111111111111111111111111111111111111111111111111111111111111111111" +
                    "11111111111111111111111111111111111111111111111111111111111111111111111111111111" +
                    "111111111111111";
                this.columnTIMEFRAMES.MaxLength = 336;
                this.columnNOTES.MaxLength = 256;
                this.columnCSCD.MaxLength = 2048;
                this.columnAUTHOR.MaxLength = 256;
                this.columnUPDATER.MaxLength = 256;
                this.columnCHECKED.DefaultValue = true;
                this.columnEDITABLE.DefaultValue = true;
                this.columnFILTER_FLAGS.AllowDBNull = false;
                this.columnEX_DESCRIPTION.ReadOnly = true;
                this.columnEX_MZONE.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESRow NewRATESRow() {
                return ((RATESRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RATESRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RATESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitExpressions()
            {
                EX_DESCRIPTIONColumn.Expression = "TRIM(ISNULL(CODE_COUNTRY,'')) + TRIM(ISNULL(', ' +CODE_AREA, '')) + TRIM(ISNULL(' , ' + CODE_TYPE,''))";
                EX_MZONEColumn.Expression = "Convert((Convert(PROPERTIES, \'System.Int32\') - Convert(PROPERTIES, \'System.Int32\') % 2) / 2" +
                    ", \'System.Int32\') % 2 = true";
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RATESRowChanged != null)) {
                    this.RATESRowChanged(this, new RATESRowChangeEvent(((RATESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RATESRowChanging != null)) {
                    this.RATESRowChanging(this, new RATESRowChangeEvent(((RATESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RATESRowDeleted != null)) {
                    this.RATESRowDeleted(this, new RATESRowChangeEvent(((RATESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RATESRowDeleting != null)) {
                    this.RATESRowDeleting(this, new RATESRowChangeEvent(((RATESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRATESRow(RATESRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) 
            {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                RatesDataSet ds = new RatesDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RATESDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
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
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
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
                xs.Add(dsSchema);
                return type;
            }
            
            public string GetCSCD(decimal countryCode) 
            {
                RATESRow match = this.AsEnumerable().Where(row => (row.DIAL_CODE  == countryCode)).FirstOrDefault();
                return (match == null ? null : match.CSCD);
            }
            
            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) 
            {
                if(_initMode) return;
                base.OnColumnChanging(e);
            }

            public override void BeginInit()
            {
                _initMode = true;
                base.BeginInit();
            }
            public override void EndInit()
            {
                base.EndInit();
                _initMode = false;
            }
            
            public bool InitMode
            {
                get
                {
                    return _initMode;
                }
            }

        }



        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GATEWAY_GROUPSDataTable : global::System.Data.TypedTableBase<GATEWAY_GROUPSRow> {
            
            private global::System.Data.DataColumn columnGWGR_ID;
            
            private global::System.Data.DataColumn columnGWGR_OP_ID;
            
            private global::System.Data.DataColumn columnGWGR_NAME;
            
            private global::System.Data.DataColumn columnCREATED;
            
            private global::System.Data.DataColumn columnUPDATED;
            
            private global::System.Data.DataColumn columnUPDATER;
            
            private global::System.Data.DataColumn columnAUTHOR;
            
            private global::System.Data.DataColumn columnGWGR_POP_ID;
            
            private global::System.Data.DataColumn columnGWGR_IMPLICIT;
            
            private global::System.Data.DataColumn columnGWGR_TRAFFIC_TYPE;
            
            private global::System.Data.DataColumn columnGWGR_SORT_ID;
            
            private global::System.Data.DataColumn columnGWGR_SALE_MAN_ID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSDataTable() {
                this.TableName = "GATEWAY_GROUPS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GATEWAY_GROUPSDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected GATEWAY_GROUPSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_IDColumn {
                get {
                    return this.columnGWGR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_OP_IDColumn {
                get {
                    return this.columnGWGR_OP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_NAMEColumn {
                get {
                    return this.columnGWGR_NAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CREATEDColumn {
                get {
                    return this.columnCREATED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UPDATEDColumn {
                get {
                    return this.columnUPDATED;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UPDATERColumn {
                get {
                    return this.columnUPDATER;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AUTHORColumn {
                get {
                    return this.columnAUTHOR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_POP_IDColumn {
                get {
                    return this.columnGWGR_POP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_IMPLICITColumn {
                get {
                    return this.columnGWGR_IMPLICIT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_TRAFFIC_TYPEColumn {
                get {
                    return this.columnGWGR_TRAFFIC_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_SORT_IDColumn {
                get {
                    return this.columnGWGR_SORT_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_SALE_MAN_IDColumn {
                get {
                    return this.columnGWGR_SALE_MAN_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow this[int index] {
                get {
                    return ((GATEWAY_GROUPSRow)(this.Rows[index]));
                }
            }
            
            public event GATEWAY_GROUPSRowChangeEventHandler GATEWAY_GROUPSRowChanging;
            
            public event GATEWAY_GROUPSRowChangeEventHandler GATEWAY_GROUPSRowChanged;
            
            public event GATEWAY_GROUPSRowChangeEventHandler GATEWAY_GROUPSRowDeleting;
            
            public event GATEWAY_GROUPSRowChangeEventHandler GATEWAY_GROUPSRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGATEWAY_GROUPSRow(GATEWAY_GROUPSRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow AddGATEWAY_GROUPSRow(decimal GWGR_ID, decimal GWGR_OP_ID, string GWGR_NAME, System.DateTime CREATED, System.DateTime UPDATED, string UPDATER, string AUTHOR, decimal GWGR_POP_ID, short GWGR_IMPLICIT, short GWGR_TRAFFIC_TYPE, short GWGR_SORT_ID, CONTACTSRow parentCONTACTSRowByFK_GWGR_SALE_MAN_ID) {
                GATEWAY_GROUPSRow rowGATEWAY_GROUPSRow = ((GATEWAY_GROUPSRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        GWGR_ID,
                        GWGR_OP_ID,
                        GWGR_NAME,
                        CREATED,
                        UPDATED,
                        UPDATER,
                        AUTHOR,
                        GWGR_POP_ID,
                        GWGR_IMPLICIT,
                        GWGR_TRAFFIC_TYPE,
                        GWGR_SORT_ID,
                        null};
                if ((parentCONTACTSRowByFK_GWGR_SALE_MAN_ID != null)) {
                    columnValuesArray[11] = parentCONTACTSRowByFK_GWGR_SALE_MAN_ID[0];
                }
                rowGATEWAY_GROUPSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGATEWAY_GROUPSRow);
                return rowGATEWAY_GROUPSRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow FindByGWGR_ID(decimal GWGR_ID) {
                return ((GATEWAY_GROUPSRow)(this.Rows.Find(new object[] {
                            GWGR_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GATEWAY_GROUPSDataTable cln = ((GATEWAY_GROUPSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GATEWAY_GROUPSDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGWGR_ID = base.Columns["GWGR_ID"];
                this.columnGWGR_OP_ID = base.Columns["GWGR_OP_ID"];
                this.columnGWGR_NAME = base.Columns["GWGR_NAME"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
                this.columnUPDATER = base.Columns["UPDATER"];
                this.columnAUTHOR = base.Columns["AUTHOR"];
                this.columnGWGR_POP_ID = base.Columns["GWGR_POP_ID"];
                this.columnGWGR_IMPLICIT = base.Columns["GWGR_IMPLICIT"];
                this.columnGWGR_TRAFFIC_TYPE = base.Columns["GWGR_TRAFFIC_TYPE"];
                this.columnGWGR_SORT_ID = base.Columns["GWGR_SORT_ID"];
                this.columnGWGR_SALE_MAN_ID = base.Columns["GWGR_SALE_MAN_ID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGWGR_ID = new global::System.Data.DataColumn("GWGR_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_ID);
                this.columnGWGR_OP_ID = new global::System.Data.DataColumn("GWGR_OP_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_OP_ID);
                this.columnGWGR_NAME = new global::System.Data.DataColumn("GWGR_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_NAME);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.columnUPDATER = new global::System.Data.DataColumn("UPDATER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATER);
                this.columnAUTHOR = new global::System.Data.DataColumn("AUTHOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTHOR);
                this.columnGWGR_POP_ID = new global::System.Data.DataColumn("GWGR_POP_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_POP_ID);
                this.columnGWGR_IMPLICIT = new global::System.Data.DataColumn("GWGR_IMPLICIT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_IMPLICIT);
                this.columnGWGR_TRAFFIC_TYPE = new global::System.Data.DataColumn("GWGR_TRAFFIC_TYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_TRAFFIC_TYPE);
                this.columnGWGR_SORT_ID = new global::System.Data.DataColumn("GWGR_SORT_ID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_SORT_ID);
                this.columnGWGR_SALE_MAN_ID = new global::System.Data.DataColumn("GWGR_SALE_MAN_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_SALE_MAN_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnGWGR_ID}, true));
                this.columnGWGR_ID.AllowDBNull = false;
                this.columnGWGR_ID.Unique = true;
                this.columnGWGR_OP_ID.AllowDBNull = false;
                this.columnGWGR_NAME.AllowDBNull = false;
                this.columnGWGR_NAME.MaxLength = 50;
                this.columnCREATED.AllowDBNull = false;
                this.columnUPDATED.AllowDBNull = false;
                this.columnUPDATER.AllowDBNull = false;
                this.columnUPDATER.MaxLength = 30;
                this.columnAUTHOR.AllowDBNull = false;
                this.columnAUTHOR.MaxLength = 30;
                this.columnGWGR_IMPLICIT.AllowDBNull = false;
                this.columnGWGR_TRAFFIC_TYPE.AllowDBNull = false;
                this.columnGWGR_SORT_ID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow NewGATEWAY_GROUPSRow() {
                return ((GATEWAY_GROUPSRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GATEWAY_GROUPSRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GATEWAY_GROUPSRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GATEWAY_GROUPSRowChanged != null)) {
                    this.GATEWAY_GROUPSRowChanged(this, new GATEWAY_GROUPSRowChangeEvent(((GATEWAY_GROUPSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GATEWAY_GROUPSRowChanging != null)) {
                    this.GATEWAY_GROUPSRowChanging(this, new GATEWAY_GROUPSRowChangeEvent(((GATEWAY_GROUPSRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
