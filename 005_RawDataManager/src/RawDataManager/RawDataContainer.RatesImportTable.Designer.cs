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
            public RatesImportTableDataTable() {
                this.TableName = "RatesImportTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RatesImportTableDataTable(global::System.Data.DataTable table) {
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
            protected RatesImportTableDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectionColumn {
                get {
                    return this.columnDirection;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Dial_codeColumn {
                get {
                    return this.columnDial_code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_countryColumn {
                get {
                    return this.columnCSCD_country;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_regionColumn {
                get {
                    return this.columnCSCD_region;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_typeColumn {
                get {
                    return this.columnCSCD_type;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Price1Column {
                get {
                    return this.columnPrice1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Price2Column {
                get {
                    return this.columnPrice2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Price3Column {
                get {
                    return this.columnPrice3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Price4Column {
                get {
                    return this.columnPrice4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Price5Column {
                get {
                    return this.columnPrice5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeframesColumn {
                get {
                    return this.columnTimeframes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Currency_codeColumn {
                get {
                    return this.columnCurrency_code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Billing_incrementColumn {
                get {
                    return this.columnBilling_increment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_dateColumn {
                get {
                    return this.columnStart_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_dateColumn {
                get {
                    return this.columnEnd_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Change_typeColumn {
                get {
                    return this.columnChange_type;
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
            public RatesImportTableRow this[int index] {
                get {
                    return ((RatesImportTableRow)(this.Rows[index]));
                }
            }
            
            public event RatesImportRowChangeHandler RatesImportTableRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ratesImportRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ratesImportRowChanging -= value;
                }
            }
            
            public event RatesImportRowChangeHandler RatesImportTableRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ratesImportRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ratesImportRowChanged -= value;
                }
            }
            
            public event RatesImportRowChangeHandler RatesImportTableRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ratesImportRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ratesImportRowDeleting -= value;
                }
            }
            
            public event RatesImportRowChangeHandler RatesImportTableRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ratesImportRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ratesImportRowDeleted -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRatesImportTableRow(RatesImportTableRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesImportTableRow AddRatesImportTableRow(string Direction, string Dial_code, string Description, string CSCD_country, string CSCD_region, string CSCD_type, decimal Price1, decimal Price2, decimal Price3, decimal Price4, decimal Price5, string Timeframes, string Currency_code, string Billing_increment, System.DateTime Start_date, System.DateTime End_date, string Change_type) {
                RatesImportTableRow rowRatesImportTableRow = ((RatesImportTableRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Direction,
                        Dial_code,
                        Description,
                        CSCD_country,
                        CSCD_region,
                        CSCD_type,
                        Price1,
                        Price2,
                        Price3,
                        Price4,
                        Price5,
                        Timeframes,
                        Currency_code,
                        Billing_increment,
                        Start_date,
                        End_date,
                        Change_type};
                rowRatesImportTableRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRatesImportTableRow);
                return rowRatesImportTableRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RatesImportTableDataTable cln = ((RatesImportTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RatesImportTableDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDirection = base.Columns["Direction"];
                this.columnDial_code = base.Columns["Dial_code"];
                this.columnDescription = base.Columns["Description"];
                this.columnCSCD_country = base.Columns["CSCD_country"];
                this.columnCSCD_region = base.Columns["CSCD_region"];
                this.columnCSCD_type = base.Columns["CSCD_type"];
                this.columnPrice1 = base.Columns["Price1"];
                this.columnPrice2 = base.Columns["Price2"];
                this.columnPrice3 = base.Columns["Price3"];
                this.columnPrice4 = base.Columns["Price4"];
                this.columnPrice5 = base.Columns["Price5"];
                this.columnTimeframes = base.Columns["Timeframes"];
                this.columnCurrency_code = base.Columns["Currency_code"];
                this.columnBilling_increment = base.Columns["Billing_increment"];
                this.columnStart_date = base.Columns["Start_date"];
                this.columnEnd_date = base.Columns["End_date"];
                this.columnChange_type = base.Columns["Change_type"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDirection = new global::System.Data.DataColumn("Direction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirection);
                this.columnDial_code = new global::System.Data.DataColumn("Dial_code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDial_code);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnCSCD_country = new global::System.Data.DataColumn("CSCD_country", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_country);
                this.columnCSCD_region = new global::System.Data.DataColumn("CSCD_region", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_region);
                this.columnCSCD_type = new global::System.Data.DataColumn("CSCD_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_type);
                this.columnPrice1 = new global::System.Data.DataColumn("Price1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice1);
                this.columnPrice2 = new global::System.Data.DataColumn("Price2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice2);
                this.columnPrice3 = new global::System.Data.DataColumn("Price3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice3);
                this.columnPrice4 = new global::System.Data.DataColumn("Price4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice4);
                this.columnPrice5 = new global::System.Data.DataColumn("Price5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice5);
                this.columnTimeframes = new global::System.Data.DataColumn("Timeframes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeframes);
                this.columnCurrency_code = new global::System.Data.DataColumn("Currency_code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrency_code);
                this.columnBilling_increment = new global::System.Data.DataColumn("Billing_increment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBilling_increment);
                this.columnStart_date = new global::System.Data.DataColumn("Start_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date);
                this.columnEnd_date = new global::System.Data.DataColumn("End_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date);
                this.columnChange_type = new global::System.Data.DataColumn("Change_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChange_type);
                this.columnDirection.DefaultValue = global::System.String.Empty;
                this.columnDial_code.DefaultValue = global::System.String.Empty;
                this.columnDescription.DefaultValue = global::System.String.Empty;
                this.columnCSCD_country.DefaultValue = global::System.String.Empty;
                this.columnCSCD_region.DefaultValue = global::System.String.Empty;
                this.columnCSCD_type.DefaultValue = global::System.String.Empty;
                this.columnTimeframes.DefaultValue = global::System.String.Empty;
                this.columnCurrency_code.DefaultValue = global::System.String.Empty;
                this.columnBilling_increment.DefaultValue = global::System.String.Empty;
                this.columnChange_type.DefaultValue = global::System.String.Empty;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesImportTableRow NewRatesImportTableRow() {
                return ((RatesImportTableRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RatesImportTableRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RatesImportTableRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ratesImportRowChanged != null)) {
                    this.ratesImportRowChanged(this, new RatesImportTableRowChangeEventArgs(((RatesImportTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ratesImportRowChanging != null)) {
                    this.ratesImportRowChanging(this, new RatesImportTableRowChangeEventArgs(((RatesImportTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ratesImportRowDeleted != null)) {
                    this.ratesImportRowDeleted(this, new RatesImportTableRowChangeEventArgs(((RatesImportTableRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
