namespace Bramelor.Interconnect {
    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged {

        public partial class GATEWAY_GROUPSDataTable : global::System.Data.TypedTableBase<GATEWAY_GROUPSRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GATEWAY_GROUPSRowDeleted != null)) {
                    this.GATEWAY_GROUPSRowDeleted(this, new GATEWAY_GROUPSRowChangeEvent(((GATEWAY_GROUPSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GATEWAY_GROUPSRowDeleting != null)) {
                    this.GATEWAY_GROUPSRowDeleting(this, new GATEWAY_GROUPSRowChangeEvent(((GATEWAY_GROUPSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGATEWAY_GROUPSRow(GATEWAY_GROUPSRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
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
                attribute2.FixedValue = "GATEWAY_GROUPSDataTable";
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
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class OPERATORSDataTable : global::System.Data.TypedTableBase<OPERATORSRow> {
            
            private global::System.Data.DataColumn columnOP_ID;
            
            private global::System.Data.DataColumn columnOP_FACT_NAME;
            
            private global::System.Data.DataColumn columnOP_FACT_ADDR;

            private global::System.Data.DataColumn columnOP_ACTIVE;

            private global::System.Data.DataColumn columnCREATED;

            private global::System.Data.DataColumn columnUPDATED;

            private global::System.Data.DataColumn columnUPDATER;

            private global::System.Data.DataColumn columnAUTHOR;

            private global::System.Data.DataColumn columnOP_COUNTRY;

            private global::System.Data.DataColumn columnOP_IS_TEST;

            private global::System.Data.DataColumn columnOP_LAST_TIME_LIMIT;

            private global::System.Data.DataColumn columnOP_LAST_TIME_LIMIT_UPDATED;

            private global::System.Data.DataColumn columnOP_ORIG_ABILITY;

            private global::System.Data.DataColumn columnOP_ORIG_ABILITY_UPDATED;

            private global::System.Data.DataColumn columnOP_SALDO;

            private global::System.Data.DataColumn columnOP_COMMENT;

            private global::System.Data.DataColumn columnOP_DAYLIGHT_SAVING;

            private global::System.Data.DataColumn columnOP_TIME_ZONE_ID;

            private global::System.Data.DataColumn columnOP_SALE_MAN_ID;

            private global::System.Data.DataColumn columnOP_RE_MAN_ID;

            private global::System.Data.DataColumn columnOP_PAY_MAN_ID;

            private global::System.Data.DataColumn columnOP_IOCIT_CITY_NAME;

            private global::System.Data.DataColumn columnOP_STREET;

            private global::System.Data.DataColumn columnOP_ZIP_CODE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSDataTable() {
                this.TableName = "OPERATORS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OPERATORSDataTable(global::System.Data.DataTable table) {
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
            protected OPERATORSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_IDColumn {
                get {
                    return this.columnOP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_FACT_NAMEColumn {
                get {
                    return this.columnOP_FACT_NAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_FACT_ADDRColumn {
                get {
                    return this.columnOP_FACT_ADDR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_ACTIVEColumn {
                get {
                    return this.columnOP_ACTIVE;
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
            public global::System.Data.DataColumn OP_COUNTRYColumn {
                get {
                    return this.columnOP_COUNTRY;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_IS_TESTColumn {
                get {
                    return this.columnOP_IS_TEST;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_LAST_TIME_LIMITColumn {
                get {
                    return this.columnOP_LAST_TIME_LIMIT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_LAST_TIME_LIMIT_UPDATEDColumn {
                get {
                    return this.columnOP_LAST_TIME_LIMIT_UPDATED;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_ORIG_ABILITYColumn {
                get {
                    return this.columnOP_ORIG_ABILITY;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_ORIG_ABILITY_UPDATEDColumn {
                get {
                    return this.columnOP_ORIG_ABILITY_UPDATED;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_SALDOColumn {
                get {
                    return this.columnOP_SALDO;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_COMMENTColumn {
                get {
                    return this.columnOP_COMMENT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_DAYLIGHT_SAVINGColumn {
                get {
                    return this.columnOP_DAYLIGHT_SAVING;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_TIME_ZONE_IDColumn {
                get {
                    return this.columnOP_TIME_ZONE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_SALE_MAN_IDColumn {
                get {
                    return this.columnOP_SALE_MAN_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_RE_MAN_IDColumn {
                get {
                    return this.columnOP_RE_MAN_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_PAY_MAN_IDColumn {
                get {
                    return this.columnOP_PAY_MAN_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_IOCIT_CITY_NAMEColumn {
                get {
                    return this.columnOP_IOCIT_CITY_NAME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_STREETColumn {
                get {
                    return this.columnOP_STREET;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OP_ZIP_CODEColumn {
                get {
                    return this.columnOP_ZIP_CODE;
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
            public OPERATORSRow this[int index] {
                get {
                    return ((OPERATORSRow)(this.Rows[index]));
                }
            }
            
            public event OPERATORSRowChangeEventHandler OPERATORSRowChanging;
            
            public event OPERATORSRowChangeEventHandler OPERATORSRowChanged;
            
            public event OPERATORSRowChangeEventHandler OPERATORSRowDeleting;
            
            public event OPERATORSRowChangeEventHandler OPERATORSRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddOPERATORSRow(OPERATORSRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow AddOPERATORSRow(decimal OP_ID, string OP_FACT_NAME, string OP_FACT_ADDR, decimal OP_ACTIVE, System.DateTime CREATED, System.DateTime UPDATED, string UPDATER, string AUTHOR, string OP_COUNTRY, decimal OP_IS_TEST, decimal OP_LAST_TIME_LIMIT, System.DateTime OP_LAST_TIME_LIMIT_UPDATED, decimal OP_ORIG_ABILITY, System.DateTime OP_ORIG_ABILITY_UPDATED, decimal OP_SALDO, string OP_COMMENT, int OP_DAYLIGHT_SAVING, int OP_TIME_ZONE_ID, CONTACTSRow parentCONTACTSRowByFK_OP_SALE_MAN_ID, CONTACTSRow parentCONTACTSRowByFK_OP_RE_MAN_ID, CONTACTSRow parentCONTACTSRowByFK_OP_PAY_MAN_ID, string OP_IOCIT_CITY_NAME, string OP_STREET, string OP_ZIP_CODE) {
                OPERATORSRow rowOPERATORSRow = ((OPERATORSRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        OP_ID,
                        OP_FACT_NAME,
                        OP_FACT_ADDR,
                        OP_ACTIVE,
                        CREATED,
                        UPDATED,
                        UPDATER,
                        AUTHOR,
                        OP_COUNTRY,
                        OP_IS_TEST,
                        OP_LAST_TIME_LIMIT,
                        OP_LAST_TIME_LIMIT_UPDATED,
                        OP_ORIG_ABILITY,
                        OP_ORIG_ABILITY_UPDATED,
                        OP_SALDO,
                        OP_COMMENT,
                        OP_DAYLIGHT_SAVING,
                        OP_TIME_ZONE_ID,
                        null,
                        null,
                        null,
                        OP_IOCIT_CITY_NAME,
                        OP_STREET,
                        OP_ZIP_CODE};
                if ((parentCONTACTSRowByFK_OP_SALE_MAN_ID != null)) {
                    columnValuesArray[18] = parentCONTACTSRowByFK_OP_SALE_MAN_ID[0];
                }
                if ((parentCONTACTSRowByFK_OP_RE_MAN_ID != null)) {
                    columnValuesArray[19] = parentCONTACTSRowByFK_OP_RE_MAN_ID[0];
                }
                if ((parentCONTACTSRowByFK_OP_PAY_MAN_ID != null)) {
                    columnValuesArray[20] = parentCONTACTSRowByFK_OP_PAY_MAN_ID[0];
                }
                rowOPERATORSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowOPERATORSRow);
                return rowOPERATORSRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow FindByOP_ID(decimal OP_ID) {
                return ((OPERATORSRow)(this.Rows.Find(new object[] {
                            OP_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                OPERATORSDataTable cln = ((OPERATORSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OPERATORSDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnOP_ID = base.Columns["OP_ID"];
                this.columnOP_FACT_NAME = base.Columns["OP_FACT_NAME"];
                this.columnOP_FACT_ADDR = base.Columns["OP_FACT_ADDR"];
                this.columnOP_ACTIVE = base.Columns["OP_ACTIVE"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
                this.columnUPDATER = base.Columns["UPDATER"];
                this.columnAUTHOR = base.Columns["AUTHOR"];
                this.columnOP_COUNTRY = base.Columns["OP_COUNTRY"];
                this.columnOP_IS_TEST = base.Columns["OP_IS_TEST"];
                this.columnOP_LAST_TIME_LIMIT = base.Columns["OP_LAST_TIME_LIMIT"];
                this.columnOP_LAST_TIME_LIMIT_UPDATED = base.Columns["OP_LAST_TIME_LIMIT_UPDATED"];
                this.columnOP_ORIG_ABILITY = base.Columns["OP_ORIG_ABILITY"];
                this.columnOP_ORIG_ABILITY_UPDATED = base.Columns["OP_ORIG_ABILITY_UPDATED"];
                this.columnOP_SALDO = base.Columns["OP_SALDO"];
                this.columnOP_COMMENT = base.Columns["OP_COMMENT"];
                this.columnOP_DAYLIGHT_SAVING = base.Columns["OP_DAYLIGHT_SAVING"];
                this.columnOP_TIME_ZONE_ID = base.Columns["OP_TIME_ZONE_ID"];
                this.columnOP_SALE_MAN_ID = base.Columns["OP_SALE_MAN_ID"];
                this.columnOP_RE_MAN_ID = base.Columns["OP_RE_MAN_ID"];
                this.columnOP_PAY_MAN_ID = base.Columns["OP_PAY_MAN_ID"];
                this.columnOP_IOCIT_CITY_NAME = base.Columns["OP_IOCIT_CITY_NAME"];
                this.columnOP_STREET = base.Columns["OP_STREET"];
                this.columnOP_ZIP_CODE = base.Columns["OP_ZIP_CODE"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnOP_ID = new global::System.Data.DataColumn("OP_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_ID);
                this.columnOP_FACT_NAME = new global::System.Data.DataColumn("OP_FACT_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_FACT_NAME);
                this.columnOP_FACT_ADDR = new global::System.Data.DataColumn("OP_FACT_ADDR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_FACT_ADDR);
                this.columnOP_ACTIVE = new global::System.Data.DataColumn("OP_ACTIVE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_ACTIVE);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.columnUPDATER = new global::System.Data.DataColumn("UPDATER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATER);
                this.columnAUTHOR = new global::System.Data.DataColumn("AUTHOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTHOR);
                this.columnOP_COUNTRY = new global::System.Data.DataColumn("OP_COUNTRY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_COUNTRY);
                this.columnOP_IS_TEST = new global::System.Data.DataColumn("OP_IS_TEST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_IS_TEST);
                this.columnOP_LAST_TIME_LIMIT = new global::System.Data.DataColumn("OP_LAST_TIME_LIMIT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_LAST_TIME_LIMIT);
                this.columnOP_LAST_TIME_LIMIT_UPDATED = new global::System.Data.DataColumn("OP_LAST_TIME_LIMIT_UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_LAST_TIME_LIMIT_UPDATED);
                this.columnOP_ORIG_ABILITY = new global::System.Data.DataColumn("OP_ORIG_ABILITY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_ORIG_ABILITY);
                this.columnOP_ORIG_ABILITY_UPDATED = new global::System.Data.DataColumn("OP_ORIG_ABILITY_UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_ORIG_ABILITY_UPDATED);
                this.columnOP_SALDO = new global::System.Data.DataColumn("OP_SALDO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_SALDO);
                this.columnOP_COMMENT = new global::System.Data.DataColumn("OP_COMMENT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_COMMENT);
                this.columnOP_DAYLIGHT_SAVING = new global::System.Data.DataColumn("OP_DAYLIGHT_SAVING", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_DAYLIGHT_SAVING);
                this.columnOP_TIME_ZONE_ID = new global::System.Data.DataColumn("OP_TIME_ZONE_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_TIME_ZONE_ID);
                this.columnOP_SALE_MAN_ID = new global::System.Data.DataColumn("OP_SALE_MAN_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_SALE_MAN_ID);
                this.columnOP_RE_MAN_ID = new global::System.Data.DataColumn("OP_RE_MAN_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_RE_MAN_ID);
                this.columnOP_PAY_MAN_ID = new global::System.Data.DataColumn("OP_PAY_MAN_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_PAY_MAN_ID);
                this.columnOP_IOCIT_CITY_NAME = new global::System.Data.DataColumn("OP_IOCIT_CITY_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_IOCIT_CITY_NAME);
                this.columnOP_STREET = new global::System.Data.DataColumn("OP_STREET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_STREET);
                this.columnOP_ZIP_CODE = new global::System.Data.DataColumn("OP_ZIP_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_ZIP_CODE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOP_ID}, true));
                this.columnOP_ID.AllowDBNull = false;
                this.columnOP_ID.Unique = true;
                this.columnOP_FACT_NAME.MaxLength = 100;
                this.columnOP_FACT_ADDR.MaxLength = 1000;
                this.columnCREATED.AllowDBNull = false;
                this.columnUPDATED.AllowDBNull = false;
                this.columnUPDATER.AllowDBNull = false;
                this.columnUPDATER.MaxLength = 30;
                this.columnAUTHOR.AllowDBNull = false;
                this.columnAUTHOR.MaxLength = 30;
                this.columnOP_COUNTRY.MaxLength = 30;
                this.columnOP_COMMENT.MaxLength = 1024;
                this.columnOP_SALE_MAN_ID.AllowDBNull = false;
                this.columnOP_RE_MAN_ID.AllowDBNull = false;
                this.columnOP_PAY_MAN_ID.AllowDBNull = false;
                this.columnOP_IOCIT_CITY_NAME.MaxLength = 255;
                this.columnOP_STREET.MaxLength = 255;
                this.columnOP_ZIP_CODE.MaxLength = 30;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow NewOPERATORSRow() {
                return ((OPERATORSRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OPERATORSRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(OPERATORSRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.OPERATORSRowChanged != null)) {
                    this.OPERATORSRowChanged(this, new OPERATORSRowChangeEvent(((OPERATORSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.OPERATORSRowChanging != null)) {
                    this.OPERATORSRowChanging(this, new OPERATORSRowChangeEvent(((OPERATORSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.OPERATORSRowDeleted != null)) {
                    this.OPERATORSRowDeleted(this, new OPERATORSRowChangeEvent(((OPERATORSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.OPERATORSRowDeleting != null)) {
                    this.OPERATORSRowDeleting(this, new OPERATORSRowChangeEvent(((OPERATORSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveOPERATORSRow(OPERATORSRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
