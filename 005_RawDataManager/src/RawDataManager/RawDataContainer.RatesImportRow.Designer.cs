namespace RawDataManager {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RatesImportTableDataTable : global::System.Data.TypedTableBase<RatesImportTableRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ratesImportRowDeleting != null)) {
                    this.ratesImportRowDeleting(this, new RatesImportTableRowChangeEventArgs(((RatesImportTableRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRatesImportTableRow(RatesImportTableRow row) {
                this.Rows.Remove(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                RawDataContainer ds = new RawDataContainer();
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
                attribute2.FixedValue = "RatesImportTableDataTable";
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
        public partial class RatesImportTableRow : global::System.Data.DataRow {
            
            private RatesImportTableDataTable parentTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RatesImportTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.parentTable = ((RatesImportTableDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Direction {
                get {
                    if (this.IsDirectionNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.DirectionColumn]));
                    }
                }
                set {
                    this[this.parentTable.DirectionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dial_code {
                get {
                    if (this.IsDial_codeNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.Dial_codeColumn]));
                    }
                }
                set {
                    this[this.parentTable.Dial_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    if (this.IsDescriptionNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.DescriptionColumn]));
                    }
                }
                set {
                    this[this.parentTable.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_country {
                get {
                    if (this.IsCSCD_countryNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.CSCD_countryColumn]));
                    }
                }
                set {
                    this[this.parentTable.CSCD_countryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_region {
                get {
                    if (this.IsCSCD_regionNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.CSCD_regionColumn]));
                    }
                }
                set {
                    this[this.parentTable.CSCD_regionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_type {
                get {
                    if (this.IsCSCD_typeNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.CSCD_typeColumn]));
                    }
                }
                set {
                    this[this.parentTable.CSCD_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Price1 {
                get {
                    try {
                        return ((decimal)(this[this.parentTable.Price1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Pbicg1\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Price1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Price2 {
                get {
                    try {
                        return ((decimal)(this[this.parentTable.Price2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Pbicg2\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Price2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Price3 {
                get {
                    try {
                        return ((decimal)(this[this.parentTable.Price3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Pbice\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Price3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Price4 {
                get {
                    try {
                        return ((decimal)(this[this.parentTable.Price4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Pbice4\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Price4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Price5 {
                get {
                    try {
                        return ((decimal)(this[this.parentTable.Price5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Pbice5\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Price5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Timeframes {
                get {
                    if (this.IsTimeframesNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.TimeframesColumn]));
                    }
                }
                set {
                    this[this.parentTable.TimeframesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Currency_code {
                get {
                    if (this.IsCurrency_codeNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.Currency_codeColumn]));
                    }
                }
                set {
                    this[this.parentTable.Currency_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Billing_increment {
                get {
                    if (this.IsBilling_incrementNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.Billing_incrementColumn]));
                    }
                }
                set {
                    this[this.parentTable.Billing_incrementColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.parentTable.Start_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Sdbui_bdbe\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.Start_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime End_date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.parentTable.End_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Das Doallrt-Fdowpg in der Spdhfoi \'Ddbui_bdbe\' ist null.", e);
                    }
                }
                set {
                    this[this.parentTable.End_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Change_type {
                get {
                    if (this.IsChange_typeNull()) {
                        return "";
                    }
                    else {
                        return ((string)(this[this.parentTable.Change_typeColumn]));
                    }
                }
                set {
                    this[this.parentTable.Change_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectionNull() {
                return this.IsNull(this.parentTable.DirectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectionNull() {
                this[this.parentTable.DirectionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDial_codeNull() {
                return this.IsNull(this.parentTable.Dial_codeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDial_codeNull() {
                this[this.parentTable.Dial_codeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.parentTable.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.parentTable.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_countryNull() {
                return this.IsNull(this.parentTable.CSCD_countryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_countryNull() {
                this[this.parentTable.CSCD_countryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_regionNull() {
                return this.IsNull(this.parentTable.CSCD_regionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_regionNull() {
                this[this.parentTable.CSCD_regionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_typeNull() {
                return this.IsNull(this.parentTable.CSCD_typeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_typeNull() {
                this[this.parentTable.CSCD_typeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice1Null() {
                return this.IsNull(this.parentTable.Price1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice1Null() {
                this[this.parentTable.Price1Column] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
