// The parts of the typed DataSet RatesDataSet that the other pieces name and no piece holds: the
// main part of RATESDataTable, the tables CONTACTS, RATES_TIMEFRAMES, CURRENCY_RATES, ROUNDINGS,
// CURRENCY_TYPES, RATES_CHANGES_MESSAGES and RATES_CHANGES with their rows, the RATES column CODE
// and the row event classes, in the form the generator gives them.
#pragma warning disable 1591

namespace Bramelor.Interconnect {


    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, global::System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RATESDataTable : global::System.Data.TypedTableBase<RATESRow> {

            private global::System.Data.DataColumn columnRATE_ID;

            private global::System.Data.DataColumn columnGWGR_ID;

            private global::System.Data.DataColumn columnDIRECTION;

            private global::System.Data.DataColumn columnDIAL_CODE;

            private global::System.Data.DataColumn columnCURRENCY_CODE;

            private global::System.Data.DataColumn columnBILLING_INCREMENT;

            private global::System.Data.DataColumn columnCONNECTION_FEE;

            private global::System.Data.DataColumn columnAPPLICABLE_TAXES;

            private global::System.Data.DataColumn columnCHARGING_TYPE;

            private global::System.Data.DataColumn columnSTART_DATE;

            private global::System.Data.DataColumn columnEND_DATE;

            private global::System.Data.DataColumn columnPRICE1;

            private global::System.Data.DataColumn columnPRICE2;

            private global::System.Data.DataColumn columnPRICE3;

            private global::System.Data.DataColumn columnPRICE4;

            private global::System.Data.DataColumn columnPRICE5;

            private global::System.Data.DataColumn columnTIMEFRAMES;

            private global::System.Data.DataColumn columnPROPERTIES;

            private global::System.Data.DataColumn columnNOTES;

            private global::System.Data.DataColumn columnCSCD;

            private global::System.Data.DataColumn columnGWGR_ID_MOD10;

            private global::System.Data.DataColumn columnTIMEFRAMES_ID;

            private global::System.Data.DataColumn columnCREATED;

            private global::System.Data.DataColumn columnUPDATED;

            private global::System.Data.DataColumn columnAUTHOR;

            private global::System.Data.DataColumn columnUPDATER;

            private global::System.Data.DataColumn columnCHANGE_ID;

            private global::System.Data.DataColumn columnCHECKED;

            private global::System.Data.DataColumn columnEDITABLE;

            private global::System.Data.DataColumn columnFILTER_FLAGS;

            private global::System.Data.DataColumn columnCODE_COUNTRY;

            private global::System.Data.DataColumn columnCODE_AREA;

            private global::System.Data.DataColumn columnCODE_TYPE;

            private global::System.Data.DataColumn columnEX_DESCRIPTION;

            private global::System.Data.DataColumn columnEX_MZONE;

            private global::System.Data.DataColumn columnCODE;

            private bool _initMode = false;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESDataTable() : this(false) {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATESDataTable(bool initExpressions) {
                this.TableName = "RATES";
                this.BeginInit();
                this.InitClass();
                if ((initExpressions == true)) {
                    this.InitExpressions();
                }
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATESDataTable(global::System.Data.DataTable table) {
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
            protected RATESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RATE_IDColumn {
                get {
                    return this.columnRATE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_IDColumn {
                get {
                    return this.columnGWGR_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DIRECTIONColumn {
                get {
                    return this.columnDIRECTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DIAL_CODEColumn {
                get {
                    return this.columnDIAL_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_CODEColumn {
                get {
                    return this.columnCURRENCY_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BILLING_INCREMENTColumn {
                get {
                    return this.columnBILLING_INCREMENT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONNECTION_FEEColumn {
                get {
                    return this.columnCONNECTION_FEE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn APPLICABLE_TAXESColumn {
                get {
                    return this.columnAPPLICABLE_TAXES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHARGING_TYPEColumn {
                get {
                    return this.columnCHARGING_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn START_DATEColumn {
                get {
                    return this.columnSTART_DATE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn END_DATEColumn {
                get {
                    return this.columnEND_DATE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE1Column {
                get {
                    return this.columnPRICE1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE2Column {
                get {
                    return this.columnPRICE2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE3Column {
                get {
                    return this.columnPRICE3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE4Column {
                get {
                    return this.columnPRICE4;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE5Column {
                get {
                    return this.columnPRICE5;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TIMEFRAMESColumn {
                get {
                    return this.columnTIMEFRAMES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROPERTIESColumn {
                get {
                    return this.columnPROPERTIES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NOTESColumn {
                get {
                    return this.columnNOTES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCDColumn {
                get {
                    return this.columnCSCD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_ID_MOD10Column {
                get {
                    return this.columnGWGR_ID_MOD10;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TIMEFRAMES_IDColumn {
                get {
                    return this.columnTIMEFRAMES_ID;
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
            public global::System.Data.DataColumn AUTHORColumn {
                get {
                    return this.columnAUTHOR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UPDATERColumn {
                get {
                    return this.columnUPDATER;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_IDColumn {
                get {
                    return this.columnCHANGE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHECKEDColumn {
                get {
                    return this.columnCHECKED;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EDITABLEColumn {
                get {
                    return this.columnEDITABLE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FILTER_FLAGSColumn {
                get {
                    return this.columnFILTER_FLAGS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CODE_COUNTRYColumn {
                get {
                    return this.columnCODE_COUNTRY;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CODE_AREAColumn {
                get {
                    return this.columnCODE_AREA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CODE_TYPEColumn {
                get {
                    return this.columnCODE_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EX_DESCRIPTIONColumn {
                get {
                    return this.columnEX_DESCRIPTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EX_MZONEColumn {
                get {
                    return this.columnEX_MZONE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CODEColumn {
                get {
                    return this.columnCODE;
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
            public RATESRow this[int index] {
                get {
                    return ((RATESRow)(this.Rows[index]));
                }
            }

            public event RATESRowChangeEventHandler RATESRowChanging;

            public event RATESRowChangeEventHandler RATESRowChanged;

            public event RATESRowChangeEventHandler RATESRowDeleting;

            public event RATESRowChangeEventHandler RATESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRATESRow(RATESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESRow FindByRATE_ID(decimal RATE_ID) {
                return ((RATESRow)(this.Rows.Find(new object[] {
                            RATE_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RATESDataTable cln = ((RATESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RATESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnRATE_ID = base.Columns["RATE_ID"];
                this.columnGWGR_ID = base.Columns["GWGR_ID"];
                this.columnDIRECTION = base.Columns["DIRECTION"];
                this.columnDIAL_CODE = base.Columns["DIAL_CODE"];
                this.columnCURRENCY_CODE = base.Columns["CURRENCY_CODE"];
                this.columnBILLING_INCREMENT = base.Columns["BILLING_INCREMENT"];
                this.columnCONNECTION_FEE = base.Columns["CONNECTION_FEE"];
                this.columnAPPLICABLE_TAXES = base.Columns["APPLICABLE_TAXES"];
                this.columnCHARGING_TYPE = base.Columns["CHARGING_TYPE"];
                this.columnSTART_DATE = base.Columns["START_DATE"];
                this.columnEND_DATE = base.Columns["END_DATE"];
                this.columnPRICE1 = base.Columns["PRICE1"];
                this.columnPRICE2 = base.Columns["PRICE2"];
                this.columnPRICE3 = base.Columns["PRICE3"];
                this.columnPRICE4 = base.Columns["PRICE4"];
                this.columnPRICE5 = base.Columns["PRICE5"];
                this.columnTIMEFRAMES = base.Columns["TIMEFRAMES"];
                this.columnPROPERTIES = base.Columns["PROPERTIES"];
                this.columnNOTES = base.Columns["NOTES"];
                this.columnCSCD = base.Columns["CSCD"];
                this.columnGWGR_ID_MOD10 = base.Columns["GWGR_ID_MOD10"];
                this.columnTIMEFRAMES_ID = base.Columns["TIMEFRAMES_ID"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
                this.columnAUTHOR = base.Columns["AUTHOR"];
                this.columnUPDATER = base.Columns["UPDATER"];
                this.columnCHANGE_ID = base.Columns["CHANGE_ID"];
                this.columnCHECKED = base.Columns["CHECKED"];
                this.columnEDITABLE = base.Columns["EDITABLE"];
                this.columnFILTER_FLAGS = base.Columns["FILTER_FLAGS"];
                this.columnCODE_COUNTRY = base.Columns["CODE_COUNTRY"];
                this.columnCODE_AREA = base.Columns["CODE_AREA"];
                this.columnCODE_TYPE = base.Columns["CODE_TYPE"];
                this.columnEX_DESCRIPTION = base.Columns["EX_DESCRIPTION"];
                this.columnEX_MZONE = base.Columns["EX_MZONE"];
                this.columnCODE = base.Columns["CODE"];
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CONTACTSDataTable : global::System.Data.TypedTableBase<CONTACTSRow> {

            private global::System.Data.DataColumn columnCNT_ID;

            private global::System.Data.DataColumn columnCNT_OP_ID;

            private global::System.Data.DataColumn columnCNT_SURNAME;

            private global::System.Data.DataColumn columnCNT_NAME;

            private global::System.Data.DataColumn columnCNT_MIDDLENAME;

            private global::System.Data.DataColumn columnCNT_TYPE;

            private global::System.Data.DataColumn columnCNT_POSITION;

            private global::System.Data.DataColumn columnCNT_BIRTHDAY;

            private global::System.Data.DataColumn columnCNT_ICQ;

            private global::System.Data.DataColumn columnCNT_EMAIL;

            private global::System.Data.DataColumn columnCREATED;

            private global::System.Data.DataColumn columnUPDATED;

            private global::System.Data.DataColumn columnUPDATER;

            private global::System.Data.DataColumn columnAUTHOR;

            private global::System.Data.DataColumn columnCNT_ADDRESS;

            private global::System.Data.DataColumn columnCNT_MSN;

            private global::System.Data.DataColumn columnCNT_COMMENT;

            private global::System.Data.DataColumn columnCNT_TYPE_STR;

            private global::System.Data.DataColumn columnCNT_BASIC_PHONE_STR;

            private global::System.Data.DataColumn columnCNT_DEPARTMENT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSDataTable() {
                this.TableName = "CONTACTS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONTACTSDataTable(global::System.Data.DataTable table) {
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
            protected CONTACTSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_IDColumn {
                get {
                    return this.columnCNT_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_OP_IDColumn {
                get {
                    return this.columnCNT_OP_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_SURNAMEColumn {
                get {
                    return this.columnCNT_SURNAME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_NAMEColumn {
                get {
                    return this.columnCNT_NAME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_MIDDLENAMEColumn {
                get {
                    return this.columnCNT_MIDDLENAME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_TYPEColumn {
                get {
                    return this.columnCNT_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_POSITIONColumn {
                get {
                    return this.columnCNT_POSITION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_BIRTHDAYColumn {
                get {
                    return this.columnCNT_BIRTHDAY;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_ICQColumn {
                get {
                    return this.columnCNT_ICQ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_EMAILColumn {
                get {
                    return this.columnCNT_EMAIL;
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
            public global::System.Data.DataColumn CNT_ADDRESSColumn {
                get {
                    return this.columnCNT_ADDRESS;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_MSNColumn {
                get {
                    return this.columnCNT_MSN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_COMMENTColumn {
                get {
                    return this.columnCNT_COMMENT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_TYPE_STRColumn {
                get {
                    return this.columnCNT_TYPE_STR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_BASIC_PHONE_STRColumn {
                get {
                    return this.columnCNT_BASIC_PHONE_STR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CNT_DEPARTMENTColumn {
                get {
                    return this.columnCNT_DEPARTMENT;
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
            public CONTACTSRow this[int index] {
                get {
                    return ((CONTACTSRow)(this.Rows[index]));
                }
            }

            public event CONTACTSRowChangeEventHandler CONTACTSRowChanging;

            public event CONTACTSRowChangeEventHandler CONTACTSRowChanged;

            public event CONTACTSRowChangeEventHandler CONTACTSRowDeleting;

            public event CONTACTSRowChangeEventHandler CONTACTSRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCONTACTSRow(CONTACTSRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSRow FindByCNT_ID(decimal CNT_ID) {
                return ((CONTACTSRow)(this.Rows.Find(new object[] {
                            CNT_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CONTACTSDataTable cln = ((CONTACTSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CONTACTSDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCNT_ID = base.Columns["CNT_ID"];
                this.columnCNT_OP_ID = base.Columns["CNT_OP_ID"];
                this.columnCNT_SURNAME = base.Columns["CNT_SURNAME"];
                this.columnCNT_NAME = base.Columns["CNT_NAME"];
                this.columnCNT_MIDDLENAME = base.Columns["CNT_MIDDLENAME"];
                this.columnCNT_TYPE = base.Columns["CNT_TYPE"];
                this.columnCNT_POSITION = base.Columns["CNT_POSITION"];
                this.columnCNT_BIRTHDAY = base.Columns["CNT_BIRTHDAY"];
                this.columnCNT_ICQ = base.Columns["CNT_ICQ"];
                this.columnCNT_EMAIL = base.Columns["CNT_EMAIL"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
                this.columnUPDATER = base.Columns["UPDATER"];
                this.columnAUTHOR = base.Columns["AUTHOR"];
                this.columnCNT_ADDRESS = base.Columns["CNT_ADDRESS"];
                this.columnCNT_MSN = base.Columns["CNT_MSN"];
                this.columnCNT_COMMENT = base.Columns["CNT_COMMENT"];
                this.columnCNT_TYPE_STR = base.Columns["CNT_TYPE_STR"];
                this.columnCNT_BASIC_PHONE_STR = base.Columns["CNT_BASIC_PHONE_STR"];
                this.columnCNT_DEPARTMENT = base.Columns["CNT_DEPARTMENT"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCNT_ID = new global::System.Data.DataColumn("CNT_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_ID);
                this.columnCNT_OP_ID = new global::System.Data.DataColumn("CNT_OP_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_OP_ID);
                this.columnCNT_SURNAME = new global::System.Data.DataColumn("CNT_SURNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_SURNAME);
                this.columnCNT_NAME = new global::System.Data.DataColumn("CNT_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_NAME);
                this.columnCNT_MIDDLENAME = new global::System.Data.DataColumn("CNT_MIDDLENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_MIDDLENAME);
                this.columnCNT_TYPE = new global::System.Data.DataColumn("CNT_TYPE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_TYPE);
                this.columnCNT_POSITION = new global::System.Data.DataColumn("CNT_POSITION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_POSITION);
                this.columnCNT_BIRTHDAY = new global::System.Data.DataColumn("CNT_BIRTHDAY", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_BIRTHDAY);
                this.columnCNT_ICQ = new global::System.Data.DataColumn("CNT_ICQ", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_ICQ);
                this.columnCNT_EMAIL = new global::System.Data.DataColumn("CNT_EMAIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_EMAIL);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.columnUPDATER = new global::System.Data.DataColumn("UPDATER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATER);
                this.columnAUTHOR = new global::System.Data.DataColumn("AUTHOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTHOR);
                this.columnCNT_ADDRESS = new global::System.Data.DataColumn("CNT_ADDRESS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_ADDRESS);
                this.columnCNT_MSN = new global::System.Data.DataColumn("CNT_MSN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_MSN);
                this.columnCNT_COMMENT = new global::System.Data.DataColumn("CNT_COMMENT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_COMMENT);
                this.columnCNT_TYPE_STR = new global::System.Data.DataColumn("CNT_TYPE_STR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_TYPE_STR);
                this.columnCNT_BASIC_PHONE_STR = new global::System.Data.DataColumn("CNT_BASIC_PHONE_STR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_BASIC_PHONE_STR);
                this.columnCNT_DEPARTMENT = new global::System.Data.DataColumn("CNT_DEPARTMENT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCNT_DEPARTMENT);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCNT_ID}, true));
                this.columnCNT_ID.AllowDBNull = false;
                this.columnCNT_ID.Unique = true;
                this.columnCNT_OP_ID.AllowDBNull = false;
                this.columnCNT_SURNAME.AllowDBNull = false;
                this.columnCREATED.AllowDBNull = false;
                this.columnUPDATED.AllowDBNull = false;
                this.columnUPDATER.AllowDBNull = false;
                this.columnAUTHOR.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSRow NewCONTACTSRow() {
                return ((CONTACTSRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CONTACTSRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CONTACTSRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CONTACTSRowChanged != null)) {
                    this.CONTACTSRowChanged(this, new CONTACTSRowChangeEvent(((CONTACTSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CONTACTSRowChanging != null)) {
                    this.CONTACTSRowChanging(this, new CONTACTSRowChangeEvent(((CONTACTSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CONTACTSRowDeleted != null)) {
                    this.CONTACTSRowDeleted(this, new CONTACTSRowChangeEvent(((CONTACTSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CONTACTSRowDeleting != null)) {
                    this.CONTACTSRowDeleting(this, new CONTACTSRowChangeEvent(((CONTACTSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCONTACTSRow(CONTACTSRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RATES_TIMEFRAMESDataTable : global::System.Data.TypedTableBase<RATES_TIMEFRAMESRow> {

            private global::System.Data.DataColumn columnTIMEFRAMES_ID;

            private global::System.Data.DataColumn columnTIMEFRAMES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESDataTable() {
                this.TableName = "RATES_TIMEFRAMES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_TIMEFRAMESDataTable(global::System.Data.DataTable table) {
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
            protected RATES_TIMEFRAMESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TIMEFRAMES_IDColumn {
                get {
                    return this.columnTIMEFRAMES_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TIMEFRAMESColumn {
                get {
                    return this.columnTIMEFRAMES;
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
            public RATES_TIMEFRAMESRow this[int index] {
                get {
                    return ((RATES_TIMEFRAMESRow)(this.Rows[index]));
                }
            }

            public event RATES_TIMEFRAMESRowChangeEventHandler RATES_TIMEFRAMESRowChanging;

            public event RATES_TIMEFRAMESRowChangeEventHandler RATES_TIMEFRAMESRowChanged;

            public event RATES_TIMEFRAMESRowChangeEventHandler RATES_TIMEFRAMESRowDeleting;

            public event RATES_TIMEFRAMESRowChangeEventHandler RATES_TIMEFRAMESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRATES_TIMEFRAMESRow(RATES_TIMEFRAMESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESRow FindByTIMEFRAMES_ID(decimal TIMEFRAMES_ID) {
                return ((RATES_TIMEFRAMESRow)(this.Rows.Find(new object[] {
                            TIMEFRAMES_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RATES_TIMEFRAMESDataTable cln = ((RATES_TIMEFRAMESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RATES_TIMEFRAMESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnTIMEFRAMES_ID = base.Columns["TIMEFRAMES_ID"];
                this.columnTIMEFRAMES = base.Columns["TIMEFRAMES"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnTIMEFRAMES_ID = new global::System.Data.DataColumn("TIMEFRAMES_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIMEFRAMES_ID);
                this.columnTIMEFRAMES = new global::System.Data.DataColumn("TIMEFRAMES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIMEFRAMES);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTIMEFRAMES_ID}, true));
                this.columnTIMEFRAMES_ID.AllowDBNull = false;
                this.columnTIMEFRAMES_ID.Unique = true;
                this.columnTIMEFRAMES.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESRow NewRATES_TIMEFRAMESRow() {
                return ((RATES_TIMEFRAMESRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RATES_TIMEFRAMESRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RATES_TIMEFRAMESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RATES_TIMEFRAMESRowChanged != null)) {
                    this.RATES_TIMEFRAMESRowChanged(this, new RATES_TIMEFRAMESRowChangeEvent(((RATES_TIMEFRAMESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RATES_TIMEFRAMESRowChanging != null)) {
                    this.RATES_TIMEFRAMESRowChanging(this, new RATES_TIMEFRAMESRowChangeEvent(((RATES_TIMEFRAMESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RATES_TIMEFRAMESRowDeleted != null)) {
                    this.RATES_TIMEFRAMESRowDeleted(this, new RATES_TIMEFRAMESRowChangeEvent(((RATES_TIMEFRAMESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RATES_TIMEFRAMESRowDeleting != null)) {
                    this.RATES_TIMEFRAMESRowDeleting(this, new RATES_TIMEFRAMESRowChangeEvent(((RATES_TIMEFRAMESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRATES_TIMEFRAMESRow(RATES_TIMEFRAMESRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CURRENCY_RATESDataTable : global::System.Data.TypedTableBase<CURRENCY_RATESRow> {

            private global::System.Data.DataColumn columnCURRENCY_RATE_ID;

            private global::System.Data.DataColumn columnCURRENCY_CODE;

            private global::System.Data.DataColumn columnDBEGIN;

            private global::System.Data.DataColumn columnDEND;

            private global::System.Data.DataColumn columnRATE;

            private global::System.Data.DataColumn columnCREATED;

            private global::System.Data.DataColumn columnUPDATED;

            private global::System.Data.DataColumn columnUPDATER;

            private global::System.Data.DataColumn columnAUTHOR;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESDataTable() {
                this.TableName = "CURRENCY_RATES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CURRENCY_RATESDataTable(global::System.Data.DataTable table) {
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
            protected CURRENCY_RATESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_RATE_IDColumn {
                get {
                    return this.columnCURRENCY_RATE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_CODEColumn {
                get {
                    return this.columnCURRENCY_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DBEGINColumn {
                get {
                    return this.columnDBEGIN;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DENDColumn {
                get {
                    return this.columnDEND;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RATEColumn {
                get {
                    return this.columnRATE;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESRow this[int index] {
                get {
                    return ((CURRENCY_RATESRow)(this.Rows[index]));
                }
            }

            public event CURRENCY_RATESRowChangeEventHandler CURRENCY_RATESRowChanging;

            public event CURRENCY_RATESRowChangeEventHandler CURRENCY_RATESRowChanged;

            public event CURRENCY_RATESRowChangeEventHandler CURRENCY_RATESRowDeleting;

            public event CURRENCY_RATESRowChangeEventHandler CURRENCY_RATESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCURRENCY_RATESRow(CURRENCY_RATESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESRow FindByCURRENCY_RATE_ID(decimal CURRENCY_RATE_ID) {
                return ((CURRENCY_RATESRow)(this.Rows.Find(new object[] {
                            CURRENCY_RATE_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CURRENCY_RATESDataTable cln = ((CURRENCY_RATESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CURRENCY_RATESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCURRENCY_RATE_ID = base.Columns["CURRENCY_RATE_ID"];
                this.columnCURRENCY_CODE = base.Columns["CURRENCY_CODE"];
                this.columnDBEGIN = base.Columns["DBEGIN"];
                this.columnDEND = base.Columns["DEND"];
                this.columnRATE = base.Columns["RATE"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
                this.columnUPDATER = base.Columns["UPDATER"];
                this.columnAUTHOR = base.Columns["AUTHOR"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCURRENCY_RATE_ID = new global::System.Data.DataColumn("CURRENCY_RATE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_RATE_ID);
                this.columnCURRENCY_CODE = new global::System.Data.DataColumn("CURRENCY_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_CODE);
                this.columnDBEGIN = new global::System.Data.DataColumn("DBEGIN", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBEGIN);
                this.columnDEND = new global::System.Data.DataColumn("DEND", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEND);
                this.columnRATE = new global::System.Data.DataColumn("RATE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRATE);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.columnUPDATER = new global::System.Data.DataColumn("UPDATER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATER);
                this.columnAUTHOR = new global::System.Data.DataColumn("AUTHOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTHOR);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCURRENCY_RATE_ID}, true));
                this.columnCURRENCY_RATE_ID.AllowDBNull = false;
                this.columnCURRENCY_RATE_ID.Unique = true;
                this.columnCURRENCY_CODE.AllowDBNull = false;
                this.columnDBEGIN.AllowDBNull = false;
                this.columnDEND.AllowDBNull = false;
                this.columnRATE.AllowDBNull = false;
                this.columnCREATED.AllowDBNull = false;
                this.columnUPDATED.AllowDBNull = false;
                this.columnUPDATER.AllowDBNull = false;
                this.columnAUTHOR.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESRow NewCURRENCY_RATESRow() {
                return ((CURRENCY_RATESRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CURRENCY_RATESRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CURRENCY_RATESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CURRENCY_RATESRowChanged != null)) {
                    this.CURRENCY_RATESRowChanged(this, new CURRENCY_RATESRowChangeEvent(((CURRENCY_RATESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CURRENCY_RATESRowChanging != null)) {
                    this.CURRENCY_RATESRowChanging(this, new CURRENCY_RATESRowChangeEvent(((CURRENCY_RATESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CURRENCY_RATESRowDeleted != null)) {
                    this.CURRENCY_RATESRowDeleted(this, new CURRENCY_RATESRowChangeEvent(((CURRENCY_RATESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CURRENCY_RATESRowDeleting != null)) {
                    this.CURRENCY_RATESRowDeleting(this, new CURRENCY_RATESRowChangeEvent(((CURRENCY_RATESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCURRENCY_RATESRow(CURRENCY_RATESRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ROUNDINGSDataTable : global::System.Data.TypedTableBase<ROUNDINGSRow> {

            private global::System.Data.DataColumn columnROUNDING_ID;

            private global::System.Data.DataColumn columnFREETIME;

            private global::System.Data.DataColumn columnMINTIME;

            private global::System.Data.DataColumn columnRPERIOD;

            private global::System.Data.DataColumn columnDESCRIPTION;

            private global::System.Data.DataColumn columnCREATED;

            private global::System.Data.DataColumn columnUPDATED;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSDataTable() {
                this.TableName = "ROUNDINGS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ROUNDINGSDataTable(global::System.Data.DataTable table) {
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
            protected ROUNDINGSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ROUNDING_IDColumn {
                get {
                    return this.columnROUNDING_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FREETIMEColumn {
                get {
                    return this.columnFREETIME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MINTIMEColumn {
                get {
                    return this.columnMINTIME;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RPERIODColumn {
                get {
                    return this.columnRPERIOD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DESCRIPTIONColumn {
                get {
                    return this.columnDESCRIPTION;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRow this[int index] {
                get {
                    return ((ROUNDINGSRow)(this.Rows[index]));
                }
            }

            public event ROUNDINGSRowChangeEventHandler ROUNDINGSRowChanging;

            public event ROUNDINGSRowChangeEventHandler ROUNDINGSRowChanged;

            public event ROUNDINGSRowChangeEventHandler ROUNDINGSRowDeleting;

            public event ROUNDINGSRowChangeEventHandler ROUNDINGSRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddROUNDINGSRow(ROUNDINGSRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRow FindByROUNDING_ID(decimal ROUNDING_ID) {
                return ((ROUNDINGSRow)(this.Rows.Find(new object[] {
                            ROUNDING_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ROUNDINGSDataTable cln = ((ROUNDINGSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ROUNDINGSDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnROUNDING_ID = base.Columns["ROUNDING_ID"];
                this.columnFREETIME = base.Columns["FREETIME"];
                this.columnMINTIME = base.Columns["MINTIME"];
                this.columnRPERIOD = base.Columns["RPERIOD"];
                this.columnDESCRIPTION = base.Columns["DESCRIPTION"];
                this.columnCREATED = base.Columns["CREATED"];
                this.columnUPDATED = base.Columns["UPDATED"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnROUNDING_ID = new global::System.Data.DataColumn("ROUNDING_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROUNDING_ID);
                this.columnFREETIME = new global::System.Data.DataColumn("FREETIME", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFREETIME);
                this.columnMINTIME = new global::System.Data.DataColumn("MINTIME", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMINTIME);
                this.columnRPERIOD = new global::System.Data.DataColumn("RPERIOD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPERIOD);
                this.columnDESCRIPTION = new global::System.Data.DataColumn("DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDESCRIPTION);
                this.columnCREATED = new global::System.Data.DataColumn("CREATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATED);
                this.columnUPDATED = new global::System.Data.DataColumn("UPDATED", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATED);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnROUNDING_ID}, true));
                this.columnROUNDING_ID.AllowDBNull = false;
                this.columnROUNDING_ID.Unique = true;
                this.columnFREETIME.AllowDBNull = false;
                this.columnMINTIME.AllowDBNull = false;
                this.columnRPERIOD.AllowDBNull = false;
                this.columnDESCRIPTION.AllowDBNull = false;
                this.columnCREATED.AllowDBNull = false;
                this.columnUPDATED.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRow NewROUNDINGSRow() {
                return ((ROUNDINGSRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ROUNDINGSRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ROUNDINGSRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ROUNDINGSRowChanged != null)) {
                    this.ROUNDINGSRowChanged(this, new ROUNDINGSRowChangeEvent(((ROUNDINGSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ROUNDINGSRowChanging != null)) {
                    this.ROUNDINGSRowChanging(this, new ROUNDINGSRowChangeEvent(((ROUNDINGSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ROUNDINGSRowDeleted != null)) {
                    this.ROUNDINGSRowDeleted(this, new ROUNDINGSRowChangeEvent(((ROUNDINGSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ROUNDINGSRowDeleting != null)) {
                    this.ROUNDINGSRowDeleting(this, new ROUNDINGSRowChangeEvent(((ROUNDINGSRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveROUNDINGSRow(ROUNDINGSRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CURRENCY_TYPESDataTable : global::System.Data.TypedTableBase<CURRENCY_TYPESRow> {

            private global::System.Data.DataColumn columnCURRENCY_ID;

            private global::System.Data.DataColumn columnCURRENCY_CODE;

            private global::System.Data.DataColumn columnDESCRIPTION;

            private global::System.Data.DataColumn columnCURRENCY_PRINT_CODE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESDataTable() {
                this.TableName = "CURRENCY_TYPES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CURRENCY_TYPESDataTable(global::System.Data.DataTable table) {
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
            protected CURRENCY_TYPESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_IDColumn {
                get {
                    return this.columnCURRENCY_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_CODEColumn {
                get {
                    return this.columnCURRENCY_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DESCRIPTIONColumn {
                get {
                    return this.columnDESCRIPTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_PRINT_CODEColumn {
                get {
                    return this.columnCURRENCY_PRINT_CODE;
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
            public CURRENCY_TYPESRow this[int index] {
                get {
                    return ((CURRENCY_TYPESRow)(this.Rows[index]));
                }
            }

            public event CURRENCY_TYPESRowChangeEventHandler CURRENCY_TYPESRowChanging;

            public event CURRENCY_TYPESRowChangeEventHandler CURRENCY_TYPESRowChanged;

            public event CURRENCY_TYPESRowChangeEventHandler CURRENCY_TYPESRowDeleting;

            public event CURRENCY_TYPESRowChangeEventHandler CURRENCY_TYPESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCURRENCY_TYPESRow(CURRENCY_TYPESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRow FindByCURRENCY_CODE(string CURRENCY_CODE) {
                return ((CURRENCY_TYPESRow)(this.Rows.Find(new object[] {
                            CURRENCY_CODE})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CURRENCY_TYPESDataTable cln = ((CURRENCY_TYPESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CURRENCY_TYPESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCURRENCY_ID = base.Columns["CURRENCY_ID"];
                this.columnCURRENCY_CODE = base.Columns["CURRENCY_CODE"];
                this.columnDESCRIPTION = base.Columns["DESCRIPTION"];
                this.columnCURRENCY_PRINT_CODE = base.Columns["CURRENCY_PRINT_CODE"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCURRENCY_ID = new global::System.Data.DataColumn("CURRENCY_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_ID);
                this.columnCURRENCY_CODE = new global::System.Data.DataColumn("CURRENCY_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_CODE);
                this.columnDESCRIPTION = new global::System.Data.DataColumn("DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDESCRIPTION);
                this.columnCURRENCY_PRINT_CODE = new global::System.Data.DataColumn("CURRENCY_PRINT_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCY_PRINT_CODE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCURRENCY_CODE}, true));
                this.columnCURRENCY_CODE.AllowDBNull = false;
                this.columnCURRENCY_CODE.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRow NewCURRENCY_TYPESRow() {
                return ((CURRENCY_TYPESRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CURRENCY_TYPESRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CURRENCY_TYPESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CURRENCY_TYPESRowChanged != null)) {
                    this.CURRENCY_TYPESRowChanged(this, new CURRENCY_TYPESRowChangeEvent(((CURRENCY_TYPESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CURRENCY_TYPESRowChanging != null)) {
                    this.CURRENCY_TYPESRowChanging(this, new CURRENCY_TYPESRowChangeEvent(((CURRENCY_TYPESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CURRENCY_TYPESRowDeleted != null)) {
                    this.CURRENCY_TYPESRowDeleted(this, new CURRENCY_TYPESRowChangeEvent(((CURRENCY_TYPESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CURRENCY_TYPESRowDeleting != null)) {
                    this.CURRENCY_TYPESRowDeleting(this, new CURRENCY_TYPESRowChangeEvent(((CURRENCY_TYPESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCURRENCY_TYPESRow(CURRENCY_TYPESRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RATES_CHANGES_MESSAGESDataTable : global::System.Data.TypedTableBase<RATES_CHANGES_MESSAGESRow> {

            private global::System.Data.DataColumn columnCHANGE_ID;

            private global::System.Data.DataColumn columnMESSAGE_ID;

            private global::System.Data.DataColumn columnRESULT_CODE;

            private global::System.Data.DataColumn columnRESULT_MESSAGE;

            private global::System.Data.DataColumn columnEX_DIAL_CODE;

            private global::System.Data.DataColumn columnEX_REF_DESCRIPTION;

            private global::System.Data.DataColumn columnEX_MESSAGE_TYPE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGES_MESSAGESDataTable() : this(false) {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_CHANGES_MESSAGESDataTable(bool initExpressions) {
                this.TableName = "RATES_CHANGES_MESSAGES";
                this.BeginInit();
                this.InitClass();
                if ((initExpressions == true)) {
                    this.InitExpressions();
                }
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_CHANGES_MESSAGESDataTable(global::System.Data.DataTable table) {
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
            protected RATES_CHANGES_MESSAGESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_IDColumn {
                get {
                    return this.columnCHANGE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MESSAGE_IDColumn {
                get {
                    return this.columnMESSAGE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RESULT_CODEColumn {
                get {
                    return this.columnRESULT_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RESULT_MESSAGEColumn {
                get {
                    return this.columnRESULT_MESSAGE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EX_DIAL_CODEColumn {
                get {
                    return this.columnEX_DIAL_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EX_REF_DESCRIPTIONColumn {
                get {
                    return this.columnEX_REF_DESCRIPTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EX_MESSAGE_TYPEColumn {
                get {
                    return this.columnEX_MESSAGE_TYPE;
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
            public RATES_CHANGES_MESSAGESRow this[int index] {
                get {
                    return ((RATES_CHANGES_MESSAGESRow)(this.Rows[index]));
                }
            }

            public event RATES_CHANGES_MESSAGESRowChangeEventHandler RATES_CHANGES_MESSAGESRowChanging;

            public event RATES_CHANGES_MESSAGESRowChangeEventHandler RATES_CHANGES_MESSAGESRowChanged;

            public event RATES_CHANGES_MESSAGESRowChangeEventHandler RATES_CHANGES_MESSAGESRowDeleting;

            public event RATES_CHANGES_MESSAGESRowChangeEventHandler RATES_CHANGES_MESSAGESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRATES_CHANGES_MESSAGESRow(RATES_CHANGES_MESSAGESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RATES_CHANGES_MESSAGESDataTable cln = ((RATES_CHANGES_MESSAGESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RATES_CHANGES_MESSAGESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCHANGE_ID = base.Columns["CHANGE_ID"];
                this.columnMESSAGE_ID = base.Columns["MESSAGE_ID"];
                this.columnRESULT_CODE = base.Columns["RESULT_CODE"];
                this.columnRESULT_MESSAGE = base.Columns["RESULT_MESSAGE"];
                this.columnEX_DIAL_CODE = base.Columns["EX_DIAL_CODE"];
                this.columnEX_REF_DESCRIPTION = base.Columns["EX_REF_DESCRIPTION"];
                this.columnEX_MESSAGE_TYPE = base.Columns["EX_MESSAGE_TYPE"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCHANGE_ID = new global::System.Data.DataColumn("CHANGE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_ID);
                this.columnMESSAGE_ID = new global::System.Data.DataColumn("MESSAGE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMESSAGE_ID);
                this.columnRESULT_CODE = new global::System.Data.DataColumn("RESULT_CODE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRESULT_CODE);
                this.columnRESULT_MESSAGE = new global::System.Data.DataColumn("RESULT_MESSAGE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRESULT_MESSAGE);
                this.columnEX_DIAL_CODE = new global::System.Data.DataColumn("EX_DIAL_CODE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEX_DIAL_CODE);
                this.columnEX_REF_DESCRIPTION = new global::System.Data.DataColumn("EX_REF_DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEX_REF_DESCRIPTION);
                this.columnEX_MESSAGE_TYPE = new global::System.Data.DataColumn("EX_MESSAGE_TYPE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEX_MESSAGE_TYPE);
                this.columnEX_DIAL_CODE.ReadOnly = true;
                this.columnEX_REF_DESCRIPTION.ReadOnly = true;
                this.columnEX_MESSAGE_TYPE.ReadOnly = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitExpressions() {
                this.EX_MESSAGE_TYPEColumn.Expression = "IIF(RESULT_CODE >= 1000 and RESULT_CODE < 2000, 1, IIF(RESULT_CODE >= 2000 and RESULT_CODE < 3000, 2, 0))";
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGES_MESSAGESRow NewRATES_CHANGES_MESSAGESRow() {
                return ((RATES_CHANGES_MESSAGESRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RATES_CHANGES_MESSAGESRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RATES_CHANGES_MESSAGESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RATES_CHANGES_MESSAGESRowChanged != null)) {
                    this.RATES_CHANGES_MESSAGESRowChanged(this, new RATES_CHANGES_MESSAGESRowChangeEvent(((RATES_CHANGES_MESSAGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RATES_CHANGES_MESSAGESRowChanging != null)) {
                    this.RATES_CHANGES_MESSAGESRowChanging(this, new RATES_CHANGES_MESSAGESRowChangeEvent(((RATES_CHANGES_MESSAGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RATES_CHANGES_MESSAGESRowDeleted != null)) {
                    this.RATES_CHANGES_MESSAGESRowDeleted(this, new RATES_CHANGES_MESSAGESRowChangeEvent(((RATES_CHANGES_MESSAGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RATES_CHANGES_MESSAGESRowDeleting != null)) {
                    this.RATES_CHANGES_MESSAGESRowDeleting(this, new RATES_CHANGES_MESSAGESRowChangeEvent(((RATES_CHANGES_MESSAGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRATES_CHANGES_MESSAGESRow(RATES_CHANGES_MESSAGESRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RATES_CHANGESDataTable : global::System.Data.TypedTableBase<RATES_CHANGESRow> {

            private global::System.Data.DataColumn columnCHANGE_ID;

            private global::System.Data.DataColumn columnGWGR_ID;

            private global::System.Data.DataColumn columnDIRECTION;

            private global::System.Data.DataColumn columnDIAL_CODE;

            private global::System.Data.DataColumn columnREF_DESCRIPTION;

            private global::System.Data.DataColumn columnCS_DESCRIPTION;

            private global::System.Data.DataColumn columnCURRENCY_CODE;

            private global::System.Data.DataColumn columnBILLING_INCREMENT;

            private global::System.Data.DataColumn columnCONNECTION_FEE;

            private global::System.Data.DataColumn columnAPPLICABLE_TAXES;

            private global::System.Data.DataColumn columnCHARGING_TYPE;

            private global::System.Data.DataColumn columnSTART_DATE;

            private global::System.Data.DataColumn columnEND_DATE;

            private global::System.Data.DataColumn columnPRICE1;

            private global::System.Data.DataColumn columnPRICE2;

            private global::System.Data.DataColumn columnPRICE3;

            private global::System.Data.DataColumn columnPRICE4;

            private global::System.Data.DataColumn columnPRICE5;

            private global::System.Data.DataColumn columnTIMEFRAMES;

            private global::System.Data.DataColumn columnPROPERTIES;

            private global::System.Data.DataColumn columnNOTES;

            private global::System.Data.DataColumn columnCHANGE_TYPE;

            private global::System.Data.DataColumn columnCHANGE_MODE;

            private global::System.Data.DataColumn columnCHANGE_CONDITION;

            private global::System.Data.DataColumn columnPREV_RATE_ID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESDataTable() {
                this.TableName = "RATES_CHANGES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_CHANGESDataTable(global::System.Data.DataTable table) {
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
            protected RATES_CHANGESDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_IDColumn {
                get {
                    return this.columnCHANGE_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GWGR_IDColumn {
                get {
                    return this.columnGWGR_ID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DIRECTIONColumn {
                get {
                    return this.columnDIRECTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DIAL_CODEColumn {
                get {
                    return this.columnDIAL_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn REF_DESCRIPTIONColumn {
                get {
                    return this.columnREF_DESCRIPTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CS_DESCRIPTIONColumn {
                get {
                    return this.columnCS_DESCRIPTION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCY_CODEColumn {
                get {
                    return this.columnCURRENCY_CODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BILLING_INCREMENTColumn {
                get {
                    return this.columnBILLING_INCREMENT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CONNECTION_FEEColumn {
                get {
                    return this.columnCONNECTION_FEE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn APPLICABLE_TAXESColumn {
                get {
                    return this.columnAPPLICABLE_TAXES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHARGING_TYPEColumn {
                get {
                    return this.columnCHARGING_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn START_DATEColumn {
                get {
                    return this.columnSTART_DATE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn END_DATEColumn {
                get {
                    return this.columnEND_DATE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE1Column {
                get {
                    return this.columnPRICE1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE2Column {
                get {
                    return this.columnPRICE2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE3Column {
                get {
                    return this.columnPRICE3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE4Column {
                get {
                    return this.columnPRICE4;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PRICE5Column {
                get {
                    return this.columnPRICE5;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TIMEFRAMESColumn {
                get {
                    return this.columnTIMEFRAMES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROPERTIESColumn {
                get {
                    return this.columnPROPERTIES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NOTESColumn {
                get {
                    return this.columnNOTES;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_TYPEColumn {
                get {
                    return this.columnCHANGE_TYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_MODEColumn {
                get {
                    return this.columnCHANGE_MODE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CHANGE_CONDITIONColumn {
                get {
                    return this.columnCHANGE_CONDITION;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PREV_RATE_IDColumn {
                get {
                    return this.columnPREV_RATE_ID;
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
            public RATES_CHANGESRow this[int index] {
                get {
                    return ((RATES_CHANGESRow)(this.Rows[index]));
                }
            }

            public event RATES_CHANGESRowChangeEventHandler RATES_CHANGESRowChanging;

            public event RATES_CHANGESRowChangeEventHandler RATES_CHANGESRowChanged;

            public event RATES_CHANGESRowChangeEventHandler RATES_CHANGESRowDeleting;

            public event RATES_CHANGESRowChangeEventHandler RATES_CHANGESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRATES_CHANGESRow(RATES_CHANGESRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESRow FindByCHANGE_ID(decimal CHANGE_ID) {
                return ((RATES_CHANGESRow)(this.Rows.Find(new object[] {
                            CHANGE_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RATES_CHANGESDataTable cln = ((RATES_CHANGESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RATES_CHANGESDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCHANGE_ID = base.Columns["CHANGE_ID"];
                this.columnGWGR_ID = base.Columns["GWGR_ID"];
                this.columnDIRECTION = base.Columns["DIRECTION"];
                this.columnDIAL_CODE = base.Columns["DIAL_CODE"];
                this.columnREF_DESCRIPTION = base.Columns["REF_DESCRIPTION"];
                this.columnCS_DESCRIPTION = base.Columns["CS_DESCRIPTION"];
                this.columnCURRENCY_CODE = base.Columns["CURRENCY_CODE"];
                this.columnBILLING_INCREMENT = base.Columns["BILLING_INCREMENT"];
                this.columnCONNECTION_FEE = base.Columns["CONNECTION_FEE"];
                this.columnAPPLICABLE_TAXES = base.Columns["APPLICABLE_TAXES"];
                this.columnCHARGING_TYPE = base.Columns["CHARGING_TYPE"];
                this.columnSTART_DATE = base.Columns["START_DATE"];
                this.columnEND_DATE = base.Columns["END_DATE"];
                this.columnPRICE1 = base.Columns["PRICE1"];
                this.columnPRICE2 = base.Columns["PRICE2"];
                this.columnPRICE3 = base.Columns["PRICE3"];
                this.columnPRICE4 = base.Columns["PRICE4"];
                this.columnPRICE5 = base.Columns["PRICE5"];
                this.columnTIMEFRAMES = base.Columns["TIMEFRAMES"];
                this.columnPROPERTIES = base.Columns["PROPERTIES"];
                this.columnNOTES = base.Columns["NOTES"];
                this.columnCHANGE_TYPE = base.Columns["CHANGE_TYPE"];
                this.columnCHANGE_MODE = base.Columns["CHANGE_MODE"];
                this.columnCHANGE_CONDITION = base.Columns["CHANGE_CONDITION"];
                this.columnPREV_RATE_ID = base.Columns["PREV_RATE_ID"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCHANGE_ID = new global::System.Data.DataColumn("CHANGE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_ID);
                this.columnGWGR_ID = new global::System.Data.DataColumn("GWGR_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGWGR_ID);
                this.columnDIRECTION = new global::System.Data.DataColumn("DIRECTION", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIRECTION);
                this.columnDIAL_CODE = new global::System.Data.DataColumn("DIAL_CODE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIAL_CODE);
                this.columnREF_DESCRIPTION = new global::System.Data.DataColumn("REF_DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnREF_DESCRIPTION);
                this.columnCS_DESCRIPTION = new global::System.Data.DataColumn("CS_DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCS_DESCRIPTION);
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
                this.columnCHANGE_TYPE = new global::System.Data.DataColumn("CHANGE_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_TYPE);
                this.columnCHANGE_MODE = new global::System.Data.DataColumn("CHANGE_MODE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_MODE);
                this.columnCHANGE_CONDITION = new global::System.Data.DataColumn("CHANGE_CONDITION", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCHANGE_CONDITION);
                this.columnPREV_RATE_ID = new global::System.Data.DataColumn("PREV_RATE_ID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREV_RATE_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCHANGE_ID}, true));
                this.columnCHANGE_ID.AllowDBNull = false;
                this.columnCHANGE_ID.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESRow NewRATES_CHANGESRow() {
                return ((RATES_CHANGESRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RATES_CHANGESRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RATES_CHANGESRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RATES_CHANGESRowChanged != null)) {
                    this.RATES_CHANGESRowChanged(this, new RATES_CHANGESRowChangeEvent(((RATES_CHANGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RATES_CHANGESRowChanging != null)) {
                    this.RATES_CHANGESRowChanging(this, new RATES_CHANGESRowChangeEvent(((RATES_CHANGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RATES_CHANGESRowDeleted != null)) {
                    this.RATES_CHANGESRowDeleted(this, new RATES_CHANGESRowChangeEvent(((RATES_CHANGESRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RATES_CHANGESRowDeleting != null)) {
                    this.RATES_CHANGESRowDeleting(this, new RATES_CHANGESRowChangeEvent(((RATES_CHANGESRow)(e.Row)), e.Action));
                }
            }

        }

        public partial class RATESRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CODE {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CODE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CODEColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENCY_TYPESRow : global::System.Data.DataRow {

            private CURRENCY_TYPESDataTable tableCURRENCY_TYPES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CURRENCY_TYPESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCURRENCY_TYPES = ((CURRENCY_TYPESDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CURRENCY_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableCURRENCY_TYPES.CURRENCY_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCY_ID\' in table \'CURRENCY_TYPES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCURRENCY_TYPES.CURRENCY_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CURRENCY_CODE {
                get {
                    return ((string)(this[this.tableCURRENCY_TYPES.CURRENCY_CODEColumn]));
                }
                set {
                    this[this.tableCURRENCY_TYPES.CURRENCY_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRIPTION {
                get {
                    try {
                        return ((string)(this[this.tableCURRENCY_TYPES.DESCRIPTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRIPTION\' in table \'CURRENCY_TYPES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCURRENCY_TYPES.DESCRIPTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CURRENCY_PRINT_CODE {
                get {
                    try {
                        return ((string)(this[this.tableCURRENCY_TYPES.CURRENCY_PRINT_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCY_PRINT_CODE\' in table \'CURRENCY_TYPES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCURRENCY_TYPES.CURRENCY_PRINT_CODEColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_CHANGES_MESSAGESRow : global::System.Data.DataRow {

            private RATES_CHANGES_MESSAGESDataTable tableRATES_CHANGES_MESSAGES;

            private global::System.Collections.Generic.List<RATES_CHANGES_MESSAGESRow> childs;

            /// <summary>
            /// The messages a group row (not in the table) stands for in the grouped message list.
            /// </summary>
            public global::System.Collections.Generic.List<RATES_CHANGES_MESSAGESRow> Childs {
                get { return this.childs; }
                set { this.childs = value; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_CHANGES_MESSAGESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRATES_CHANGES_MESSAGES = ((RATES_CHANGES_MESSAGESDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHANGE_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES_MESSAGES.CHANGE_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHANGE_ID\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.CHANGE_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal RESULT_CODE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES_MESSAGES.RESULT_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RESULT_CODE\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.RESULT_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RESULT_MESSAGE {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES_MESSAGES.RESULT_MESSAGEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RESULT_MESSAGE\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.RESULT_MESSAGEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal EX_DIAL_CODE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES_MESSAGES.EX_DIAL_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EX_DIAL_CODE\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.EX_DIAL_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EX_REF_DESCRIPTION {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES_MESSAGES.EX_REF_DESCRIPTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EX_REF_DESCRIPTION\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.EX_REF_DESCRIPTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EX_MESSAGE_TYPE {
                get {
                    try {
                        return ((int)(this[this.tableRATES_CHANGES_MESSAGES.EX_MESSAGE_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EX_MESSAGE_TYPE\' in table \'RATES_CHANGES_MESSAGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES_MESSAGES.EX_MESSAGE_TYPEColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_CHANGESRow : global::System.Data.DataRow {

            private RATES_CHANGESDataTable tableRATES_CHANGES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_CHANGESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRATES_CHANGES = ((RATES_CHANGESDataTable)(this.Table));
            }

            /// <summary>
            /// The change list's markers (condition, row state) and highlighting, as the import's
            /// change list has them.
            /// </summary>
            public int MessageType {
                get { return Bramelor.Interconnect.App.RatesChangesDataSet.RATES_CHANGESRow.MessageTypeOf(this); }
            }

            public int RowStateExtension {
                get { return Bramelor.Interconnect.App.RatesChangesDataSet.RATES_CHANGESRow.RowStateExtensionOf(this); }
            }

            public Bramelor.UI.Grid.Importance ImportanceProperty {
                get { return Bramelor.Interconnect.App.RatesChangesDataSet.RATES_CHANGESRow.ImportanceOf(this); }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHANGE_ID {
                get {
                    return ((decimal)(this[this.tableRATES_CHANGES.CHANGE_IDColumn]));
                }
                set {
                    this[this.tableRATES_CHANGES.CHANGE_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.GWGR_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GWGR_ID\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.GWGR_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DIRECTION {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.DIRECTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DIRECTION\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.DIRECTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DIAL_CODE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.DIAL_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DIAL_CODE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.DIAL_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string REF_DESCRIPTION {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.REF_DESCRIPTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'REF_DESCRIPTION\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.REF_DESCRIPTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CS_DESCRIPTION {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.CS_DESCRIPTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CS_DESCRIPTION\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CS_DESCRIPTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CURRENCY_CODE {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.CURRENCY_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCY_CODE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CURRENCY_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal BILLING_INCREMENT {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.BILLING_INCREMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BILLING_INCREMENT\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.BILLING_INCREMENTColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CONNECTION_FEE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.CONNECTION_FEEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONNECTION_FEE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CONNECTION_FEEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal APPLICABLE_TAXES {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.APPLICABLE_TAXESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLICABLE_TAXES\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.APPLICABLE_TAXESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHARGING_TYPE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.CHARGING_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHARGING_TYPE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CHARGING_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime START_DATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES_CHANGES.START_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'START_DATE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.START_DATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime END_DATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES_CHANGES.END_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'END_DATE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.END_DATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE1 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PRICE1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE1\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PRICE1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE2 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PRICE2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE2\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PRICE2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE3 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PRICE3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE3\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PRICE3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE4 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PRICE4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE4\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PRICE4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE5 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PRICE5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE5\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PRICE5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TIMEFRAMES {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.TIMEFRAMESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TIMEFRAMES\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.TIMEFRAMESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PROPERTIES {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PROPERTIESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROPERTIES\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PROPERTIESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NOTES {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.NOTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NOTES\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.NOTESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CHANGE_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableRATES_CHANGES.CHANGE_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHANGE_TYPE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CHANGE_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHANGE_MODE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.CHANGE_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHANGE_MODE\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CHANGE_MODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHANGE_CONDITION {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.CHANGE_CONDITIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHANGE_CONDITION\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.CHANGE_CONDITIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PREV_RATE_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES_CHANGES.PREV_RATE_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PREV_RATE_ID\' in table \'RATES_CHANGES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES_CHANGES.PREV_RATE_IDColumn] = value;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATESRowChangeEvent : global::System.EventArgs {

            private RATESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESRowChangeEvent(RATESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GATEWAY_GROUPSRowChangeEvent : global::System.EventArgs {

            private GATEWAY_GROUPSRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRowChangeEvent(GATEWAY_GROUPSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class OPERATORSRowChangeEvent : global::System.EventArgs {

            private OPERATORSRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRowChangeEvent(OPERATORSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CONTACTSRowChangeEvent : global::System.EventArgs {

            private CONTACTSRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSRowChangeEvent(CONTACTSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_TIMEFRAMESRowChangeEvent : global::System.EventArgs {

            private RATES_TIMEFRAMESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESRowChangeEvent(RATES_TIMEFRAMESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENCY_RATESRowChangeEvent : global::System.EventArgs {

            private CURRENCY_RATESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESRowChangeEvent(CURRENCY_RATESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_RATESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ROUNDINGSRowChangeEvent : global::System.EventArgs {

            private ROUNDINGSRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRowChangeEvent(ROUNDINGSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENCY_TYPESRowChangeEvent : global::System.EventArgs {

            private CURRENCY_TYPESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRowChangeEvent(CURRENCY_TYPESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_CHANGES_MESSAGESRowChangeEvent : global::System.EventArgs {

            private RATES_CHANGES_MESSAGESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGES_MESSAGESRowChangeEvent(RATES_CHANGES_MESSAGESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGES_MESSAGESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_CHANGESRowChangeEvent : global::System.EventArgs {

            private RATES_CHANGESRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESRowChangeEvent(RATES_CHANGESRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

    }
}

#pragma warning restore 1591