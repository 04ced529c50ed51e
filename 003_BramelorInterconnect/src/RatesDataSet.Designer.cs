namespace Bramelor.Interconnect {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("RatesDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class RatesDataSet : System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged {

        private RATESDataTable tableRATES;

        private GATEWAY_GROUPSDataTable tableGATEWAY_GROUPS;

        private OPERATORSDataTable tableOPERATORS;

        private CONTACTSDataTable tableCONTACTS;

        private RATES_TIMEFRAMESDataTable tableRATES_TIMEFRAMES;

        private CURRENCY_RATESDataTable tableCURRENCY_RATES;

        private ROUNDINGSDataTable tableROUNDINGS;

        private CURRENCY_TYPESDataTable tableCURRENCY_TYPES;

        private RATES_CHANGES_MESSAGESDataTable tableRATES_CHANGES_MESSAGES;

        private RATES_CHANGESDataTable tableRATES_CHANGES;

        private RATESDataTable tableRATES_GROUP_BY;

        private global::System.Data.DataRelation relationFK_GWGR_SALE_MAN_ID;

        private global::System.Data.DataRelation relationFK_GATEWAY_GROUPS_RATES;

        private global::System.Data.DataRelation relationROUNDINGS_RATES;

        private global::System.Data.DataRelation relationFK_RATES_TIMEFRAMES_RATES;

        private global::System.Data.DataRelation relationCURRENCY_TYPES_RATES;

        private global::System.Data.DataRelation relationCURRENCY_TYPES_CURRENCY_RATES;

        private global::System.Data.DataRelation relationRATES_CHANGES_RATES;

        private global::System.Data.DataRelation relationRATES_CHANGES_RATES_CHANGES_MESSAGES;

        private global::System.Data.DataRelation relationFK_OP_PAY_MAN_ID;

        private global::System.Data.DataRelation relationFK_CONTACTS_OPERATORS;

        private global::System.Data.DataRelation relationFK_OP_RE_MAN_ID;

        private global::System.Data.DataRelation relationFK_OP_SALE_MAN_ID;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        private int _rowLimit = 250000;

        private bool _limitArrive = false;

        private bool _breakLoadData = false;



        private int _direction = 0;

        private global::System.DateTime _startDate = DateTime.Now;

        private static string _tmpFolder;



        private System.Collections.Generic.List<int> _gWGR_ID_List = new System.Collections.Generic.List<int>();

        private bool _withHistory = true;



        private static RatesDataSet _hotInstans;
        private System.ComponentModel.ISynchronizeInvoke _synchronizingObject;
        private DbRatesAccessor _dbRatesAccessor = null;
        private BLToolkit.Data.DbManager _currentDbManager = null;



        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RatesDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
            InitExpressions();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected RatesDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.ExcludeSchema)) {
                    this.InitExpressions();
                }
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                if ((ds.Tables["RATES"] != null)) {
                    base.Tables.Add(new RATESDataTable(ds.Tables["RATES"]));
                }
                if ((ds.Tables["GATEWAY_GROUPS"] != null)) {
                    base.Tables.Add(new GATEWAY_GROUPSDataTable(ds.Tables["GATEWAY_GROUPS"]));
                }
                if ((ds.Tables["OPERATORS"] != null)) {
                    base.Tables.Add(new OPERATORSDataTable(ds.Tables["OPERATORS"]));
                }
                if ((ds.Tables["CONTACTS"] != null)) {
                    base.Tables.Add(new CONTACTSDataTable(ds.Tables["CONTACTS"]));
                }
                if ((ds.Tables["RATES_TIMEFRAMES"] != null)) {
                    base.Tables.Add(new RATES_TIMEFRAMESDataTable(ds.Tables["RATES_TIMEFRAMES"]));
                }
                if ((ds.Tables["CURRENCY_RATES"] != null)) {
                    base.Tables.Add(new CURRENCY_RATESDataTable(ds.Tables["CURRENCY_RATES"]));
                }
                if ((ds.Tables["ROUNDINGS"] != null)) {
                    base.Tables.Add(new ROUNDINGSDataTable(ds.Tables["ROUNDINGS"]));
                }
                if ((ds.Tables["CURRENCY_TYPES"] != null)) {
                    base.Tables.Add(new CURRENCY_TYPESDataTable(ds.Tables["CURRENCY_TYPES"]));
                }
                if ((ds.Tables["RATES_CHANGES_MESSAGES"] != null)) {
                    base.Tables.Add(new RATES_CHANGES_MESSAGESDataTable(ds.Tables["RATES_CHANGES_MESSAGES"]));
                }
                if ((ds.Tables["RATES_CHANGES"] != null)) {
                    base.Tables.Add(new RATES_CHANGESDataTable(ds.Tables["RATES_CHANGES"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                this.InitExpressions();
            }
            this.GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RATESDataTable RATES {
            get {
                return this.tableRATES;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GATEWAY_GROUPSDataTable GATEWAY_GROUPS {
            get {
                return this.tableGATEWAY_GROUPS;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OPERATORSDataTable OPERATORS {
            get {
                return this.tableOPERATORS;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CONTACTSDataTable CONTACTS {
            get {
                return this.tableCONTACTS;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RATES_TIMEFRAMESDataTable RATES_TIMEFRAMES {
            get {
                return this.tableRATES_TIMEFRAMES;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CURRENCY_RATESDataTable CURRENCY_RATES {
            get {
                return this.tableCURRENCY_RATES;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ROUNDINGSDataTable ROUNDINGS {
            get {
                return this.tableROUNDINGS;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CURRENCY_TYPESDataTable CURRENCY_TYPES {
            get {
                return this.tableCURRENCY_TYPES;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RATES_CHANGES_MESSAGESDataTable RATES_CHANGES_MESSAGES {
            get {
                return this.tableRATES_CHANGES_MESSAGES;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RATES_CHANGESDataTable RATES_CHANGES {
            get {
                return this.tableRATES_CHANGES;
            }
        }

        /// <summary>
        /// The rates as the rate list shows them grouped: RATES's columns, filled by nothing here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RATESDataTable RATES_GROUP_BY {
            get {
                return this.tableRATES_GROUP_BY;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            Bramelor.Interconnect.RatesDataSet cln = ((Bramelor.Interconnect.RatesDataSet)(base.Clone()));
            cln.InitVars();
            cln.InitExpressions();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["RATES"] != null)) {
                    base.Tables.Add(new RATESDataTable(ds.Tables["RATES"]));
                }
                if ((ds.Tables["GATEWAY_GROUPS"] != null)) {
                    base.Tables.Add(new GATEWAY_GROUPSDataTable(ds.Tables["GATEWAY_GROUPS"]));
                }
                if ((ds.Tables["OPERATORS"] != null)) {
                    base.Tables.Add(new OPERATORSDataTable(ds.Tables["OPERATORS"]));
                }
                if ((ds.Tables["CONTACTS"] != null)) {
                    base.Tables.Add(new CONTACTSDataTable(ds.Tables["CONTACTS"]));
                }
                if ((ds.Tables["RATES_TIMEFRAMES"] != null)) {
                    base.Tables.Add(new RATES_TIMEFRAMESDataTable(ds.Tables["RATES_TIMEFRAMES"]));
                }
                if ((ds.Tables["CURRENCY_RATES"] != null)) {
                    base.Tables.Add(new CURRENCY_RATESDataTable(ds.Tables["CURRENCY_RATES"]));
                }
                if ((ds.Tables["ROUNDINGS"] != null)) {
                    base.Tables.Add(new ROUNDINGSDataTable(ds.Tables["ROUNDINGS"]));
                }
                if ((ds.Tables["CURRENCY_TYPES"] != null)) {
                    base.Tables.Add(new CURRENCY_TYPESDataTable(ds.Tables["CURRENCY_TYPES"]));
                }
                if ((ds.Tables["RATES_CHANGES_MESSAGES"] != null)) {
                    base.Tables.Add(new RATES_CHANGES_MESSAGESDataTable(ds.Tables["RATES_CHANGES_MESSAGES"]));
                }
                if ((ds.Tables["RATES_CHANGES"] != null)) {
                    base.Tables.Add(new RATES_CHANGESDataTable(ds.Tables["RATES_CHANGES"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableRATES = ((RATESDataTable)(base.Tables["RATES"]));
            if ((initTable == true)) {
                if ((this.tableRATES != null)) {
                    this.tableRATES.InitVars();
                }
            }
            this.tableGATEWAY_GROUPS = ((GATEWAY_GROUPSDataTable)(base.Tables["GATEWAY_GROUPS"]));
            if ((initTable == true)) {
                if ((this.tableGATEWAY_GROUPS != null)) {
                    this.tableGATEWAY_GROUPS.InitVars();
                }
            }
            this.tableOPERATORS = ((OPERATORSDataTable)(base.Tables["OPERATORS"]));
            if ((initTable == true)) {
                if ((this.tableOPERATORS != null)) {
                    this.tableOPERATORS.InitVars();
                }
            }
            this.tableCONTACTS = ((CONTACTSDataTable)(base.Tables["CONTACTS"]));
            if ((initTable == true)) {
                if ((this.tableCONTACTS != null)) {
                    this.tableCONTACTS.InitVars();
                }
            }
            this.tableRATES_TIMEFRAMES = ((RATES_TIMEFRAMESDataTable)(base.Tables["RATES_TIMEFRAMES"]));
            if ((initTable == true)) {
                if ((this.tableRATES_TIMEFRAMES != null)) {
                    this.tableRATES_TIMEFRAMES.InitVars();
                }
            }
            this.tableCURRENCY_RATES = ((CURRENCY_RATESDataTable)(base.Tables["CURRENCY_RATES"]));
            if ((initTable == true)) {
                if ((this.tableCURRENCY_RATES != null)) {
                    this.tableCURRENCY_RATES.InitVars();
                }
            }
            this.tableROUNDINGS = ((ROUNDINGSDataTable)(base.Tables["ROUNDINGS"]));
            if ((initTable == true)) {
                if ((this.tableROUNDINGS != null)) {
                    this.tableROUNDINGS.InitVars();
                }
            }
            this.tableCURRENCY_TYPES = ((CURRENCY_TYPESDataTable)(base.Tables["CURRENCY_TYPES"]));
            if ((initTable == true)) {
                if ((this.tableCURRENCY_TYPES != null)) {
                    this.tableCURRENCY_TYPES.InitVars();
                }
            }
            this.tableRATES_CHANGES_MESSAGES = ((RATES_CHANGES_MESSAGESDataTable)(base.Tables["RATES_CHANGES_MESSAGES"]));
            if ((initTable == true)) {
                if ((this.tableRATES_CHANGES_MESSAGES != null)) {
                    this.tableRATES_CHANGES_MESSAGES.InitVars();
                }
            }
            this.tableRATES_CHANGES = ((RATES_CHANGESDataTable)(base.Tables["RATES_CHANGES"]));
            if ((initTable == true)) {
                if ((this.tableRATES_CHANGES != null)) {
                    this.tableRATES_CHANGES.InitVars();
                }
            }
            this.tableRATES_GROUP_BY = ((RATESDataTable)(base.Tables["RATES_GROUP_BY"]));
            if ((initTable == true)) {
                if ((this.tableRATES_GROUP_BY != null)) {
                    this.tableRATES_GROUP_BY.InitVars();
                }
            }
            this.relationFK_GWGR_SALE_MAN_ID = this.Relations["FK_GWGR_SALE_MAN_ID"];
            this.relationFK_GATEWAY_GROUPS_RATES = this.Relations["FK_GATEWAY_GROUPS_RATES"];
            this.relationROUNDINGS_RATES = this.Relations["ROUNDINGS_RATES"];
            this.relationFK_RATES_TIMEFRAMES_RATES = this.Relations["FK_RATES_TIMEFRAMES_RATES"];
            this.relationCURRENCY_TYPES_RATES = this.Relations["CURRENCY_TYPES_RATES"];
            this.relationCURRENCY_TYPES_CURRENCY_RATES = this.Relations["CURRENCY_TYPES_CURRENCY_RATES"];
            this.relationRATES_CHANGES_RATES = this.Relations["RATES_CHANGES_RATES"];
            this.relationRATES_CHANGES_RATES_CHANGES_MESSAGES = this.Relations["RATES_CHANGES_RATES_CHANGES_MESSAGES"];
            this.relationFK_OP_PAY_MAN_ID = this.Relations["FK_OP_PAY_MAN_ID"];
            this.relationFK_CONTACTS_OPERATORS = this.Relations["FK_CONTACTS_OPERATORS"];
            this.relationFK_OP_RE_MAN_ID = this.Relations["FK_OP_RE_MAN_ID"];
            this.relationFK_OP_SALE_MAN_ID = this.Relations["FK_OP_SALE_MAN_ID"];
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "RatesDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/RatesDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableRATES = new RATESDataTable(false);
            base.Tables.Add(this.tableRATES);
            this.tableGATEWAY_GROUPS = new GATEWAY_GROUPSDataTable();
            base.Tables.Add(this.tableGATEWAY_GROUPS);
            this.tableOPERATORS = new OPERATORSDataTable();
            base.Tables.Add(this.tableOPERATORS);
            this.tableCONTACTS = new CONTACTSDataTable();
            base.Tables.Add(this.tableCONTACTS);
            this.tableRATES_TIMEFRAMES = new RATES_TIMEFRAMESDataTable();
            base.Tables.Add(this.tableRATES_TIMEFRAMES);
            this.tableCURRENCY_RATES = new CURRENCY_RATESDataTable();
            base.Tables.Add(this.tableCURRENCY_RATES);
            this.tableROUNDINGS = new ROUNDINGSDataTable();
            base.Tables.Add(this.tableROUNDINGS);
            this.tableCURRENCY_TYPES = new CURRENCY_TYPESDataTable();
            base.Tables.Add(this.tableCURRENCY_TYPES);
            this.tableRATES_CHANGES_MESSAGES = new RATES_CHANGES_MESSAGESDataTable(false);
            base.Tables.Add(this.tableRATES_CHANGES_MESSAGES);
            this.tableRATES_CHANGES = new RATES_CHANGESDataTable();
            base.Tables.Add(this.tableRATES_CHANGES);
            this.tableRATES_GROUP_BY = new RATESDataTable(false);
            this.tableRATES_GROUP_BY.TableName = "RATES_GROUP_BY";
            base.Tables.Add(this.tableRATES_GROUP_BY);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_GATEWAY_GROUPS_OPERATORS", new global::System.Data.DataColumn[] {
                        this.tableOPERATORS.OP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGATEWAY_GROUPS.GWGR_OP_IDColumn});
            this.tableGATEWAY_GROUPS.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK_GWGR_SALE_MAN_ID = new global::System.Data.DataRelation("FK_GWGR_SALE_MAN_ID", new global::System.Data.DataColumn[] {
                        this.tableCONTACTS.CNT_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGATEWAY_GROUPS.GWGR_SALE_MAN_IDColumn}, false);
            this.Relations.Add(this.relationFK_GWGR_SALE_MAN_ID);
            this.relationFK_GATEWAY_GROUPS_RATES = new global::System.Data.DataRelation("FK_GATEWAY_GROUPS_RATES", new global::System.Data.DataColumn[] {
                        this.tableGATEWAY_GROUPS.GWGR_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES.GWGR_IDColumn}, false);
            this.Relations.Add(this.relationFK_GATEWAY_GROUPS_RATES);
            this.relationROUNDINGS_RATES = new global::System.Data.DataRelation("ROUNDINGS_RATES", new global::System.Data.DataColumn[] {
                        this.tableROUNDINGS.ROUNDING_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES.BILLING_INCREMENTColumn}, false);
            this.Relations.Add(this.relationROUNDINGS_RATES);
            this.relationFK_RATES_TIMEFRAMES_RATES = new global::System.Data.DataRelation("FK_RATES_TIMEFRAMES_RATES", new global::System.Data.DataColumn[] {
                        this.tableRATES_TIMEFRAMES.TIMEFRAMES_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES.TIMEFRAMES_IDColumn}, false);
            this.Relations.Add(this.relationFK_RATES_TIMEFRAMES_RATES);
            this.relationCURRENCY_TYPES_RATES = new global::System.Data.DataRelation("CURRENCY_TYPES_RATES", new global::System.Data.DataColumn[] {
                        this.tableCURRENCY_TYPES.CURRENCY_CODEColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES.CURRENCY_CODEColumn}, false);
            this.Relations.Add(this.relationCURRENCY_TYPES_RATES);
            this.relationCURRENCY_TYPES_CURRENCY_RATES = new global::System.Data.DataRelation("CURRENCY_TYPES_CURRENCY_RATES", new global::System.Data.DataColumn[] {
                        this.tableCURRENCY_TYPES.CURRENCY_CODEColumn}, new global::System.Data.DataColumn[] {
                        this.tableCURRENCY_RATES.CURRENCY_CODEColumn}, false);
            this.Relations.Add(this.relationCURRENCY_TYPES_CURRENCY_RATES);
            this.relationRATES_CHANGES_RATES = new global::System.Data.DataRelation("RATES_CHANGES_RATES", new global::System.Data.DataColumn[] {
                        this.tableRATES_CHANGES.CHANGE_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES.CHANGE_IDColumn}, false);
            this.Relations.Add(this.relationRATES_CHANGES_RATES);
            this.relationRATES_CHANGES_RATES_CHANGES_MESSAGES = new global::System.Data.DataRelation("RATES_CHANGES_RATES_CHANGES_MESSAGES", new global::System.Data.DataColumn[] {
                        this.tableRATES_CHANGES.CHANGE_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableRATES_CHANGES_MESSAGES.CHANGE_IDColumn}, false);
            this.Relations.Add(this.relationRATES_CHANGES_RATES_CHANGES_MESSAGES);
            this.relationFK_OP_PAY_MAN_ID = new global::System.Data.DataRelation("FK_OP_PAY_MAN_ID", new global::System.Data.DataColumn[] {
                        this.tableCONTACTS.CNT_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOPERATORS.OP_PAY_MAN_IDColumn}, false);
            this.Relations.Add(this.relationFK_OP_PAY_MAN_ID);
            this.relationFK_CONTACTS_OPERATORS = new global::System.Data.DataRelation("FK_CONTACTS_OPERATORS", new global::System.Data.DataColumn[] {
                        this.tableOPERATORS.OP_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCONTACTS.CNT_OP_IDColumn}, false);
            this.Relations.Add(this.relationFK_CONTACTS_OPERATORS);
            this.relationFK_OP_RE_MAN_ID = new global::System.Data.DataRelation("FK_OP_RE_MAN_ID", new global::System.Data.DataColumn[] {
                        this.tableCONTACTS.CNT_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOPERATORS.OP_RE_MAN_IDColumn}, false);
            this.Relations.Add(this.relationFK_OP_RE_MAN_ID);
            this.relationFK_OP_SALE_MAN_ID = new global::System.Data.DataRelation("FK_OP_SALE_MAN_ID", new global::System.Data.DataColumn[] {
                        this.tableCONTACTS.CNT_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOPERATORS.OP_SALE_MAN_IDColumn}, false);
            this.Relations.Add(this.relationFK_OP_SALE_MAN_ID);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeRATES() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeGATEWAY_GROUPS() {
            return false;
        }







        private bool _firstInit = true;
        private bool _firstEndInit = true;




    }
}
