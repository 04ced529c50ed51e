namespace Bramelor.Interconnect {
    using System;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, global::System.ComponentModel.INotifyPropertyChanged {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RATES_CHANGESDataTable : global::System.Data.TypedTableBase<RATES_CHANGESRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRATES_CHANGESRow(RATES_CHANGESRow row) {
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
                attribute2.FixedValue = "RATES_CHANGESDataTable";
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
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RATESRow : global::System.Data.DataRow {
            private RATESDataTable tableRATES;
            private global::System.Collections.Generic.List<RATESRow> relatedRows;
            private int relatedCount;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RATESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRATES = ((RATESDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal RATE_ID {
                get {
                    return ((decimal)(this[this.tableRATES.RATE_IDColumn]));
                }
                set {
                    this[this.tableRATES.RATE_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.GWGR_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GWGR_ID\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.GWGR_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DIRECTION {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.DIRECTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DIRECTION\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.DIRECTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DIAL_CODE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.DIAL_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DIAL_CODE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.DIAL_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CURRENCY_CODE {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CURRENCY_CODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCY_CODE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CURRENCY_CODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal BILLING_INCREMENT {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.BILLING_INCREMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BILLING_INCREMENT\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.BILLING_INCREMENTColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CONNECTION_FEE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.CONNECTION_FEEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CONNECTION_FEE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CONNECTION_FEEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal APPLICABLE_TAXES {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.APPLICABLE_TAXESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLICABLE_TAXES\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.APPLICABLE_TAXESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHARGING_TYPE {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.CHARGING_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHARGING_TYPE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CHARGING_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime START_DATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES.START_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'START_DATE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.START_DATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime END_DATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES.END_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'END_DATE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.END_DATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE1 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PRICE1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE1\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PRICE1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE2 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PRICE2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE2\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PRICE2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE3 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PRICE3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE3\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PRICE3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE4 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PRICE4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE4\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PRICE4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE5 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PRICE5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE5\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PRICE5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TIMEFRAMES {
                get {
                    if ((this.IsTIMEFRAMESNull() == true)) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.tableRATES.TIMEFRAMESColumn]));
                    }
                }
                set {
                    this[this.tableRATES.TIMEFRAMESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PROPERTIES {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.PROPERTIESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROPERTIES\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.PROPERTIESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NOTES {
                get {
                    try {
                        return ((string)(this[this.tableRATES.NOTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NOTES\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.NOTESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CSCDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CSCD\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CSCDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal GWGR_ID_MOD10 {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.GWGR_ID_MOD10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GWGR_ID_MOD10\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.GWGR_ID_MOD10Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TIMEFRAMES_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.TIMEFRAMES_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TIMEFRAMES_ID\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.TIMEFRAMES_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CREATED {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES.CREATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CREATED\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CREATEDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UPDATED {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRATES.UPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPDATED\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.UPDATEDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AUTHOR {
                get {
                    try {
                        return ((string)(this[this.tableRATES.AUTHORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AUTHOR\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.AUTHORColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPDATER {
                get {
                    try {
                        return ((string)(this[this.tableRATES.UPDATERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPDATER\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.UPDATERColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CHANGE_ID {
                get {
                    try {
                        return ((decimal)(this[this.tableRATES.CHANGE_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHANGE_ID\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CHANGE_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CHECKED {
                get {
                    try {
                        return ((bool)(this[this.tableRATES.CHECKEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CHECKED\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CHECKEDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EDITABLE {
                get {
                    try {
                        return ((bool)(this[this.tableRATES.EDITABLEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EDITABLE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.EDITABLEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FILTER_FLAGS {
                get {
                    return ((decimal)(this[this.tableRATES.FILTER_FLAGSColumn]));
                }
                set {
                    this[this.tableRATES.FILTER_FLAGSColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CODE_COUNTRY {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CODE_COUNTRYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CODE_COUNTRY\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CODE_COUNTRYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CODE_AREA {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CODE_AREAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CODE_AREA\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CODE_AREAColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CODE_TYPE {
                get {
                    try {
                        return ((string)(this[this.tableRATES.CODE_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CODE_TYPE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.CODE_TYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EX_DESCRIPTION {
                get {
                    try {
                        return ((string)(this[this.tableRATES.EX_DESCRIPTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EX_DESCRIPTION\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.EX_DESCRIPTIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EX_MZONE {
                get {
                    try {
                        return ((bool)(this[this.tableRATES.EX_MZONEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EX_MZONE\' in table \'RATES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRATES.EX_MZONEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GATEWAY_GROUPSRow GATEWAY_GROUPSRow {
                get {
                    return ((GATEWAY_GROUPSRow)(this.GetParentRow(this.Table.ParentRelations["FK_GATEWAY_GROUPS_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_GATEWAY_GROUPS_RATES"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ROUNDINGSRow ROUNDINGSRow {
                get {
                    return ((ROUNDINGSRow)(this.GetParentRow(this.Table.ParentRelations["ROUNDINGS_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ROUNDINGS_RATES"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_TIMEFRAMESRow RATES_TIMEFRAMESRow {
                get {
                    return ((RATES_TIMEFRAMESRow)(this.GetParentRow(this.Table.ParentRelations["FK_RATES_TIMEFRAMES_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_RATES_TIMEFRAMES_RATES"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENCY_TYPESRow CURRENCY_TYPESRow {
                get {
                    return ((CURRENCY_TYPESRow)(this.GetParentRow(this.Table.ParentRelations["CURRENCY_TYPES_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CURRENCY_TYPES_RATES"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RATES_CHANGESRow RATES_CHANGESRow {
                get {
                    return ((RATES_CHANGESRow)(this.GetParentRow(this.Table.ParentRelations["RATES_CHANGES_RATES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RATES_CHANGES_RATES"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGWGR_IDNull() {
                return this.IsNull(this.tableRATES.GWGR_IDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGWGR_IDNull() {
                this[this.tableRATES.GWGR_IDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDIRECTIONNull() {
                return this.IsNull(this.tableRATES.DIRECTIONColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDIRECTIONNull() {
                this[this.tableRATES.DIRECTIONColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDIAL_CODENull() {
                return this.IsNull(this.tableRATES.DIAL_CODEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDIAL_CODENull() {
                this[this.tableRATES.DIAL_CODEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCURRENCY_CODENull() {
                return this.IsNull(this.tableRATES.CURRENCY_CODEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCURRENCY_CODENull() {
                this[this.tableRATES.CURRENCY_CODEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBILLING_INCREMENTNull() {
                return this.IsNull(this.tableRATES.BILLING_INCREMENTColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBILLING_INCREMENTNull() {
                this[this.tableRATES.BILLING_INCREMENTColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCONNECTION_FEENull() {
                return this.IsNull(this.tableRATES.CONNECTION_FEEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCONNECTION_FEENull() {
                this[this.tableRATES.CONNECTION_FEEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLICABLE_TAXESNull() {
                return this.IsNull(this.tableRATES.APPLICABLE_TAXESColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLICABLE_TAXESNull() {
                this[this.tableRATES.APPLICABLE_TAXESColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCHARGING_TYPENull() {
                return this.IsNull(this.tableRATES.CHARGING_TYPEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCHARGING_TYPENull() {
                this[this.tableRATES.CHARGING_TYPEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTART_DATENull() {
                return this.IsNull(this.tableRATES.START_DATEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTART_DATENull() {
                this[this.tableRATES.START_DATEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEND_DATENull() {
                return this.IsNull(this.tableRATES.END_DATEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEND_DATENull() {
                this[this.tableRATES.END_DATEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICE1Null() {
                return this.IsNull(this.tableRATES.PRICE1Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICE1Null() {
                this[this.tableRATES.PRICE1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICE2Null() {
                return this.IsNull(this.tableRATES.PRICE2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICE2Null() {
                this[this.tableRATES.PRICE2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICE3Null() {
                return this.IsNull(this.tableRATES.PRICE3Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICE3Null() {
                this[this.tableRATES.PRICE3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICE4Null() {
                return this.IsNull(this.tableRATES.PRICE4Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICE4Null() {
                this[this.tableRATES.PRICE4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICE5Null() {
                return this.IsNull(this.tableRATES.PRICE5Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICE5Null() {
                this[this.tableRATES.PRICE5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTIMEFRAMESNull() {
                return this.IsNull(this.tableRATES.TIMEFRAMESColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTIMEFRAMESNull() {
                this[this.tableRATES.TIMEFRAMESColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROPERTIESNull() {
                return this.IsNull(this.tableRATES.PROPERTIESColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROPERTIESNull() {
                this[this.tableRATES.PROPERTIESColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNOTESNull() {
                return this.IsNull(this.tableRATES.NOTESColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNOTESNull() {
                this[this.tableRATES.NOTESColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCDNull() {
                return this.IsNull(this.tableRATES.CSCDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCDNull() {
                this[this.tableRATES.CSCDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGWGR_ID_MOD10Null() {
                return this.IsNull(this.tableRATES.GWGR_ID_MOD10Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGWGR_ID_MOD10Null() {
                this[this.tableRATES.GWGR_ID_MOD10Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTIMEFRAMES_IDNull() {
                return this.IsNull(this.tableRATES.TIMEFRAMES_IDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTIMEFRAMES_IDNull() {
                this[this.tableRATES.TIMEFRAMES_IDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCREATEDNull() {
                return this.IsNull(this.tableRATES.CREATEDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCREATEDNull() {
                this[this.tableRATES.CREATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPDATEDNull() {
                return this.IsNull(this.tableRATES.UPDATEDColumn);
            }
        }
    }
}
