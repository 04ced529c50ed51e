#pragma warning disable 1591

namespace Bramelor.Interconnect {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OPERATORSRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_ACTIVENull() {
                this[this.tableOPERATORS.OP_ACTIVEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_COUNTRYNull() {
                return this.IsNull(this.tableOPERATORS.OP_COUNTRYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_COUNTRYNull() {
                this[this.tableOPERATORS.OP_COUNTRYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_IS_TESTNull() {
                return this.IsNull(this.tableOPERATORS.OP_IS_TESTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_IS_TESTNull() {
                this[this.tableOPERATORS.OP_IS_TESTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_LAST_TIME_LIMITNull() {
                return this.IsNull(this.tableOPERATORS.OP_LAST_TIME_LIMITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_LAST_TIME_LIMITNull() {
                this[this.tableOPERATORS.OP_LAST_TIME_LIMITColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_LAST_TIME_LIMIT_UPDATEDNull() {
                return this.IsNull(this.tableOPERATORS.OP_LAST_TIME_LIMIT_UPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_LAST_TIME_LIMIT_UPDATEDNull() {
                this[this.tableOPERATORS.OP_LAST_TIME_LIMIT_UPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_ORIG_ABILITYNull() {
                return this.IsNull(this.tableOPERATORS.OP_ORIG_ABILITYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_ORIG_ABILITYNull() {
                this[this.tableOPERATORS.OP_ORIG_ABILITYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_ORIG_ABILITY_UPDATEDNull() {
                return this.IsNull(this.tableOPERATORS.OP_ORIG_ABILITY_UPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_ORIG_ABILITY_UPDATEDNull() {
                this[this.tableOPERATORS.OP_ORIG_ABILITY_UPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_SALDONull() {
                return this.IsNull(this.tableOPERATORS.OP_SALDOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_SALDONull() {
                this[this.tableOPERATORS.OP_SALDOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_COMMENTNull() {
                return this.IsNull(this.tableOPERATORS.OP_COMMENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_COMMENTNull() {
                this[this.tableOPERATORS.OP_COMMENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_DAYLIGHT_SAVINGNull() {
                return this.IsNull(this.tableOPERATORS.OP_DAYLIGHT_SAVINGColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_DAYLIGHT_SAVINGNull() {
                this[this.tableOPERATORS.OP_DAYLIGHT_SAVINGColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_TIME_ZONE_IDNull() {
                return this.IsNull(this.tableOPERATORS.OP_TIME_ZONE_IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_TIME_ZONE_IDNull() {
                this[this.tableOPERATORS.OP_TIME_ZONE_IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_IOCIT_CITY_NAMENull() {
                return this.IsNull(this.tableOPERATORS.OP_IOCIT_CITY_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_IOCIT_CITY_NAMENull() {
                this[this.tableOPERATORS.OP_IOCIT_CITY_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_STREETNull() {
                return this.IsNull(this.tableOPERATORS.OP_STREETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_STREETNull() {
                this[this.tableOPERATORS.OP_STREETColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOP_ZIP_CODENull() {
                return this.IsNull(this.tableOPERATORS.OP_ZIP_CODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOP_ZIP_CODENull() {
                this[this.tableOPERATORS.OP_ZIP_CODEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CONTACTSRow[] GetCONTACTSRows() {
                if ((this.Table.ChildRelations["FK_CONTACTS_OPERATORS"] == null)) {
                    return new CONTACTSRow[0];
                }
                else {
                    return ((CONTACTSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_CONTACTS_OPERATORS"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CONTACTSRow : global::System.Data.DataRow {
            
            private CONTACTSDataTable tableCONTACTS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CONTACTSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCONTACTS = ((CONTACTSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CNT_ID {
                get {
                    return ((decimal)(this[this.tableCONTACTS.CNT_IDColumn]));
                }
                set {
                    this[this.tableCONTACTS.CNT_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CNT_OP_ID {
                get {
                    return ((decimal)(this[this.tableCONTACTS.CNT_OP_IDColumn]));
                }
                set {
                    this[this.tableCONTACTS.CNT_OP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_SURNAME {
                get {
                    return ((string)(this[this.tableCONTACTS.CNT_SURNAMEColumn]));
                }
                set {
                    this[this.tableCONTACTS.CNT_SURNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_NAME {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_NAME\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_MIDDLENAME {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_MIDDLENAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_MIDDLENAME\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_MIDDLENAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CNT_TYPE {
                get {
                    try {
                        return ((decimal)(this[this.tableCONTACTS.CNT_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_TYPE\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_POSITION {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_POSITIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_POSITION\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_POSITIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CNT_BIRTHDAY {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableCONTACTS.CNT_BIRTHDAYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_BIRTHDAY\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_BIRTHDAYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CNT_ICQ {
                get {
                    try {
                        return ((decimal)(this[this.tableCONTACTS.CNT_ICQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_ICQ\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_ICQColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_EMAIL {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_EMAILColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_EMAIL\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_EMAILColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    return ((global::System.DateTime)(this[this.tableCONTACTS.CREATEDColumn]));
                }
                set {
                    this[this.tableCONTACTS.CREATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    return ((global::System.DateTime)(this[this.tableCONTACTS.UPDATEDColumn]));
                }
                set {
                    this[this.tableCONTACTS.UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPDATER {
                get {
                    return ((string)(this[this.tableCONTACTS.UPDATERColumn]));
                }
                set {
                    this[this.tableCONTACTS.UPDATERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AUTHOR {
                get {
                    return ((string)(this[this.tableCONTACTS.AUTHORColumn]));
                }
                set {
                    this[this.tableCONTACTS.AUTHORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_ADDRESS {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_ADDRESSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_ADDRESS\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_ADDRESSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_MSN {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_MSNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_MSN\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_MSNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_COMMENT {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_COMMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_COMMENT\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_COMMENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_TYPE_STR {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_TYPE_STRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_TYPE_STR\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_TYPE_STRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_BASIC_PHONE_STR {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_BASIC_PHONE_STRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_BASIC_PHONE_STR\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_BASIC_PHONE_STRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CNT_DEPARTMENT {
                get {
                    try {
                        return ((string)(this[this.tableCONTACTS.CNT_DEPARTMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CNT_DEPARTMENT\' in table \'CONTACTS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCONTACTS.CNT_DEPARTMENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow OPERATORSRow {
                get {
                    return ((OPERATORSRow)(this.GetParentRow(this.Table.ParentRelations["FK_CONTACTS_OPERATORS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_CONTACTS_OPERATORS"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_NAMENull() {
                return this.IsNull(this.tableCONTACTS.CNT_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_NAMENull() {
                this[this.tableCONTACTS.CNT_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_MIDDLENAMENull() {
                return this.IsNull(this.tableCONTACTS.CNT_MIDDLENAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_MIDDLENAMENull() {
                this[this.tableCONTACTS.CNT_MIDDLENAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_TYPENull() {
                return this.IsNull(this.tableCONTACTS.CNT_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_TYPENull() {
                this[this.tableCONTACTS.CNT_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_POSITIONNull() {
                return this.IsNull(this.tableCONTACTS.CNT_POSITIONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_POSITIONNull() {
                this[this.tableCONTACTS.CNT_POSITIONColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_BIRTHDAYNull() {
                return this.IsNull(this.tableCONTACTS.CNT_BIRTHDAYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_BIRTHDAYNull() {
                this[this.tableCONTACTS.CNT_BIRTHDAYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_ICQNull() {
                return this.IsNull(this.tableCONTACTS.CNT_ICQColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_ICQNull() {
                this[this.tableCONTACTS.CNT_ICQColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_EMAILNull() {
                return this.IsNull(this.tableCONTACTS.CNT_EMAILColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_EMAILNull() {
                this[this.tableCONTACTS.CNT_EMAILColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_ADDRESSNull() {
                return this.IsNull(this.tableCONTACTS.CNT_ADDRESSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_ADDRESSNull() {
                this[this.tableCONTACTS.CNT_ADDRESSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_MSNNull() {
                return this.IsNull(this.tableCONTACTS.CNT_MSNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_MSNNull() {
                this[this.tableCONTACTS.CNT_MSNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_COMMENTNull() {
                return this.IsNull(this.tableCONTACTS.CNT_COMMENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_COMMENTNull() {
                this[this.tableCONTACTS.CNT_COMMENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_TYPE_STRNull() {
                return this.IsNull(this.tableCONTACTS.CNT_TYPE_STRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_TYPE_STRNull() {
                this[this.tableCONTACTS.CNT_TYPE_STRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_BASIC_PHONE_STRNull() {
                return this.IsNull(this.tableCONTACTS.CNT_BASIC_PHONE_STRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_BASIC_PHONE_STRNull() {
                this[this.tableCONTACTS.CNT_BASIC_PHONE_STRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCNT_DEPARTMENTNull() {
                return this.IsNull(this.tableCONTACTS.CNT_DEPARTMENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCNT_DEPARTMENTNull() {
                this[this.tableCONTACTS.CNT_DEPARTMENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow[] GetGATEWAY_GROUPSRows() {
                if ((this.Table.ChildRelations["FK_GWGR_SALE_MAN_ID"] == null)) {
                    return new GATEWAY_GROUPSRow[0];
                }
                else {
                    return ((GATEWAY_GROUPSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_GWGR_SALE_MAN_ID"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow[] GetOPERATORSRowsByFK_OP_PAY_MAN_ID() {
                if ((this.Table.ChildRelations["FK_OP_PAY_MAN_ID"] == null)) {
                    return new OPERATORSRow[0];
                }
                else {
                    return ((OPERATORSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_OP_PAY_MAN_ID"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow[] GetOPERATORSRowsByFK_OP_RE_MAN_ID() {
                if ((this.Table.ChildRelations["FK_OP_RE_MAN_ID"] == null)) {
                    return new OPERATORSRow[0];
                }
                else {
                    return ((OPERATORSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_OP_RE_MAN_ID"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OPERATORSRow[] GetOPERATORSRowsByFK_OP_SALE_MAN_ID() {
                if ((this.Table.ChildRelations["FK_OP_SALE_MAN_ID"] == null)) {
                    return new OPERATORSRow[0];
                }
                else {
                    return ((OPERATORSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_OP_SALE_MAN_ID"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RATES_TIMEFRAMESRow : global::System.Data.DataRow {
            
            private RATES_TIMEFRAMESDataTable tableRATES_TIMEFRAMES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATES_TIMEFRAMESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRATES_TIMEFRAMES = ((RATES_TIMEFRAMESDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TIMEFRAMES_ID {
                get {
                    return ((decimal)(this[this.tableRATES_TIMEFRAMES.TIMEFRAMES_IDColumn]));
                }
                set {
                    this[this.tableRATES_TIMEFRAMES.TIMEFRAMES_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TIMEFRAMES {
                get {
                    return ((string)(this[this.tableRATES_TIMEFRAMES.TIMEFRAMESColumn]));
                }
                set {
                    this[this.tableRATES_TIMEFRAMES.TIMEFRAMESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATESRow[] GetRATESRows() {
                if ((this.Table.ChildRelations["FK_RATES_TIMEFRAMES_RATES"] == null)) {
                    return new RATESRow[0];
                }
                else {
                    return ((RATESRow[])(base.GetChildRows(this.Table.ChildRelations["FK_RATES_TIMEFRAMES_RATES"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENCY_RATESRow : global::System.Data.DataRow {
            
            private CURRENCY_RATESDataTable tableCURRENCY_RATES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CURRENCY_RATESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCURRENCY_RATES = ((CURRENCY_RATESDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CURRENCY_RATE_ID {
                get {
                    return ((decimal)(this[this.tableCURRENCY_RATES.CURRENCY_RATE_IDColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.CURRENCY_RATE_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CURRENCY_CODE {
                get {
                    return ((string)(this[this.tableCURRENCY_RATES.CURRENCY_CODEColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.CURRENCY_CODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DBEGIN {
                get {
                    return ((global::System.DateTime)(this[this.tableCURRENCY_RATES.DBEGINColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.DBEGINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DEND {
                get {
                    return ((global::System.DateTime)(this[this.tableCURRENCY_RATES.DENDColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.DENDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal RATE {
                get {
                    return ((decimal)(this[this.tableCURRENCY_RATES.RATEColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.RATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    return ((global::System.DateTime)(this[this.tableCURRENCY_RATES.CREATEDColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.CREATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    return ((global::System.DateTime)(this[this.tableCURRENCY_RATES.UPDATEDColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.UPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPDATER {
                get {
                    return ((string)(this[this.tableCURRENCY_RATES.UPDATERColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.UPDATERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AUTHOR {
                get {
                    return ((string)(this[this.tableCURRENCY_RATES.AUTHORColumn]));
                }
                set {
                    this[this.tableCURRENCY_RATES.AUTHORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRow CURRENCY_TYPESRow {
                get {
                    return ((CURRENCY_TYPESRow)(this.GetParentRow(this.Table.ParentRelations["CURRENCY_TYPES_CURRENCY_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CURRENCY_TYPES_CURRENCY_RATES"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ROUNDINGSRow : global::System.Data.DataRow {
            
            private ROUNDINGSDataTable tableROUNDINGS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ROUNDINGSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableROUNDINGS = ((ROUNDINGSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ROUNDING_ID {
                get {
                    return ((decimal)(this[this.tableROUNDINGS.ROUNDING_IDColumn]));
                }
                set {
                    this[this.tableROUNDINGS.ROUNDING_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FREETIME {
                get {
                    return ((decimal)(this[this.tableROUNDINGS.FREETIMEColumn]));
                }
                set {
                    this[this.tableROUNDINGS.FREETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MINTIME {
                get {
                    return ((decimal)(this[this.tableROUNDINGS.MINTIMEColumn]));
                }
                set {
                    this[this.tableROUNDINGS.MINTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal RPERIOD {
                get {
                    return ((decimal)(this[this.tableROUNDINGS.RPERIODColumn]));
                }
                set {
                    this[this.tableROUNDINGS.RPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRIPTION {
                get {
                    return ((string)(this[this.tableROUNDINGS.DESCRIPTIONColumn]));
                }
                set {
                    this[this.tableROUNDINGS.DESCRIPTIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    return ((global::System.DateTime)(this[this.tableROUNDINGS.CREATEDColumn]));
                }
                set {
                    this[this.tableROUNDINGS.CREATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    return ((global::System.DateTime)(this[this.tableROUNDINGS.UPDATEDColumn]));
                }
                set {
                    this[this.tableROUNDINGS.UPDATEDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
