#pragma warning disable 1591

namespace RawDataManager {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
        
        private MappingTableDataTable tableMappingTable;
        
        private MessageListDataTable tableMessageList;
        
        private RatesImportTableDataTable tableRatesImportTable;
        
        private MainTreeDataTable tableMainTree;
        
        private global::System.Data.DataRelation relationFK_MainTree_MainTree;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RawDataContainer() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// The container of the one DataImporter instance.
        /// </summary>
        public static RawDataContainer GetInstance() {
            return DataImporter.GetInstance().GetContainer();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public MappingTableDataTable MappingTable {
            get {
                return this.tableMappingTable;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public MessageListDataTable MessageList {
            get {
                return this.tableMessageList;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public RatesImportTableDataTable RatesImportTable {
            get {
                return this.tableRatesImportTable;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public MainTreeDataTable MainTree {
            get {
                return this.tableMainTree;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "RawDataContainer";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableMappingTable = new MappingTableDataTable();
            base.Tables.Add(this.tableMappingTable);
            this.tableMessageList = new MessageListDataTable();
            base.Tables.Add(this.tableMessageList);
            this.tableRatesImportTable = new RatesImportTableDataTable();
            this.tableRatesImportTable.Columns.Add("NomenclatureCode", typeof(string));
            base.Tables.Add(this.tableRatesImportTable);
            this.tableMainTree = new MainTreeDataTable();
            base.Tables.Add(this.tableMainTree);
            this.relationFK_MainTree_MainTree = new global::System.Data.DataRelation("FK_MainTree_MainTree", new global::System.Data.DataColumn[] {
                        this.tableMainTree.GetIdColumn()}, new global::System.Data.DataColumn[] {
                        this.tableMainTree.GetParentIdColumn()}, false);
            this.Relations.Add(this.relationFK_MainTree_MainTree);
        }
        
        /// <summary>
        /// The node goes under parentFolder, or at the top level when it is null; its folder is
        /// made on disk under the data folder.
        /// </summary>
        public MainTreeRow AddMainTreeNewFolderNode(string nodeName, MainTreeRow parentFolder) {
            return this.AddMainTreeNode(nodeName, parentFolder, ContainerItemKind.Folder);
        }
        
        public MainTreeRow AddMainTreeNewContainerRootFolderNode(string nodeName, MainTreeRow parentFolder) {
            return this.AddMainTreeNode(nodeName, parentFolder, ContainerItemKind.ContainerRootFolder);
        }
        
        private MainTreeRow AddMainTreeNode(string nodeName, MainTreeRow parentFolder, ContainerItemKind kind) {
            DataImporter.GetInstance().CreateTreeDirectories(nodeName, parentFolder);
            MainTreeRow row = this.tableMainTree.NewMainTreeRow();
            row.Name = nodeName;
            row.NodeType = (int)kind;
            if ((parentFolder != null)) {
                row.ParentId = parentFolder.Id;
            }
            this.tableMainTree.AddMainTreeRow(row);
            return row;
        }
        
        public void AcceptChanges(MainTreeDataTable dt) {
            dt.AcceptChanges();
        }
        
        public void AcceptChanges(MainTreeRow row) {
            row.AcceptChanges();
        }
        
        public sealed partial class MainTreeRowChangeEventArgs : global::System.EventArgs {
            
            private MainTreeRow row;
            
            private global::System.Data.DataRowAction action;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MainTreeRowChangeEventArgs(MainTreeRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.action = action;
            }
        }
        
        public sealed class MappingRowChangeEventArgs : global::System.EventArgs {
            
            private MappingTableRow row;
            
            private global::System.Data.DataRowAction action;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MappingRowChangeEventArgs(MappingTableRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.action = action;
            }
            
            public MappingTableRow GetRow() {
                return this.row;
            }
            
            public global::System.Data.DataRowAction GetAction() {
                return this.action;
            }
        }
        
        public sealed class MessageListRowChangeEventArgs : global::System.EventArgs {
            
            private MessageListRow row;
            
            private global::System.Data.DataRowAction action;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageListRowChangeEventArgs(MessageListRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.action = action;
            }
            
            public MessageListRow GetRow() {
                return this.row;
            }
            
            public global::System.Data.DataRowAction GetAction() {
                return this.action;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class MainTreeDataTable : global::System.Data.TypedTableBase<MainTreeRow> {
            
            private global::System.Data.DataColumn columnId;
            
            private global::System.Data.DataColumn columnParentId;
            
            private global::System.Data.DataColumn columnNodeType;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnFullName;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MainTreeDataTable() {
                this.TableName = "MainTree";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected MainTreeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            public global::System.Data.DataColumn GetIdColumn() {
                return this.columnId;
            }
            
            public global::System.Data.DataColumn GetParentIdColumn() {
                return this.columnParentId;
            }
            
            public global::System.Data.DataColumn GetSortOrderColumn() {
                return this.columnNodeType;
            }
            
            public global::System.Data.DataColumn GetTitleColumn() {
                return this.columnName;
            }
            
            public global::System.Data.DataColumn GetNoteColumn() {
                return this.columnFullName;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MainTreeRow NewMainTreeRow() {
                return ((MainTreeRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMainTreeRow(MainTreeRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Deletes the row after all the rows below it, deepest first.
            /// </summary>
            public void deleteNodeRecursive(MainTreeRow row) {
                foreach (MainTreeRow child in row.GetMainTreeRows()) {
                    this.deleteNodeRecursive(child);
                }
                row.Delete();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MainTreeDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnParentId = base.Columns["ParentId"];
                this.columnNodeType = base.Columns["NodeType"];
                this.columnName = base.Columns["Name"];
                this.columnFullName = base.Columns["FullName"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnParentId = new global::System.Data.DataColumn("ParentId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentId);
                this.columnNodeType = new global::System.Data.DataColumn("NodeType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNodeType);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MainTreeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MainTreeRow);
            }
        }
        
        public partial class MessageListDataTable : global::System.Data.TypedTableBase<MessageListRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageListRow NewMessageListRow() {
                return ((MessageListRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MessageListDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnid = base.Columns["id"];
                this.columnMessage = base.Columns["Message"];
                this.columnCodDescr = base.Columns["CodDescr"];
                this.columnParentRow = base.Columns["ParentRow"];
                this.columnMessageType = base.Columns["MessageType"];
                this.columnResultRow = base.Columns["ResultRow"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.columnMessage = new global::System.Data.DataColumn("Message", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMessage);
                this.columnCodDescr = new global::System.Data.DataColumn("CodDescr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCodDescr);
                this.columnParentRow = new global::System.Data.DataColumn("ParentRow", typeof(global::System.Data.DataRow), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentRow);
                this.columnMessageType = new global::System.Data.DataColumn("MessageType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMessageType);
                this.columnResultRow = new global::System.Data.DataColumn("ResultRow", typeof(global::System.Data.DataRow), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResultRow);
                this.columnid.AutoIncrement = true;
                this.columnid.AllowDBNull = false;
                // 0 info, 1 warning, 2 error; the jobs' two leading placeholder rows carry no type.
                this.columnMessageType.DefaultValue = 0;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MessageListRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MessageListRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MessageListRow : global::System.Data.DataRow {
            
            private MessageListDataTable tableMessageList;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MessageListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMessageList = ((MessageListDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Message {
                get {
                    if (this.IsNull(this.tableMessageList.MessageColumn)) {
                        return string.Empty;
                    }
                    return ((string)(this[this.tableMessageList.MessageColumn]));
                }
                set {
                    this[this.tableMessageList.MessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CodDescr {
                get {
                    if (this.IsNull(this.tableMessageList.CodDescrColumn)) {
                        return string.Empty;
                    }
                    return ((string)(this[this.tableMessageList.CodDescrColumn]));
                }
                set {
                    this[this.tableMessageList.CodDescrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRow ParentRow {
                get {
                    return this[this.tableMessageList.ParentRowColumn] as global::System.Data.DataRow;
                }
                set {
                    this[this.tableMessageList.ParentRowColumn] = ((object)(value)) ?? global::System.Convert.DBNull;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MessageType {
                get {
                    return ((int)(this[this.tableMessageList.MessageTypeColumn]));
                }
                set {
                    this[this.tableMessageList.MessageTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRow ResultRow {
                get {
                    return this[this.tableMessageList.ResultRowColumn] as global::System.Data.DataRow;
                }
                set {
                    this[this.tableMessageList.ResultRowColumn] = ((object)(value)) ?? global::System.Convert.DBNull;
                }
            }
            
            /// <summary>
            /// The rows a grouped parent row stands for, the message grid's ChildProperty.
            /// </summary>
            public global::System.Collections.Generic.List<MessageListRow> Childs { get; set; }
            
            /// <summary>
            /// The message grid's image column shows Images[MessageType].
            /// </summary>
            public int Image {
                get {
                    return this.MessageType;
                }
            }
            
            public string Code {
                get {
                    return this.CodDescr;
                }
            }
            
            /// <summary>
            /// The table the message's source row belongs to.
            /// </summary>
            public string Source {
                get {
                    return (this.ParentRow != null && this.ParentRow.Table != null) ? this.ParentRow.Table.TableName : string.Empty;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MappingTableRow : global::System.Data.DataRow {
            
            private MappingTableDataTable mappingTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MappingTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.mappingTable = ((MappingTableDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Id {
                get {
                    return ((int)(this[this.mappingTable.IdColumn]));
                }
                set {
                    this[this.mappingTable.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TableName {
                get {
                    if (this.IsTableNameNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.TableNameColumn]));
                }
                set {
                    this[this.mappingTable.TableNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrimaryColumn {
                get {
                    if (this.IsPrimaryColumnNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.PrimaryColumnColumn]));
                }
                set {
                    this[this.mappingTable.PrimaryColumnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Filter {
                get {
                    if (this.IsFilterNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.FilterColumn]));
                }
                set {
                    this[this.mappingTable.FilterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Direction {
                get {
                    if (this.IsDirectionNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.DirectionColumn]));
                }
                set {
                    this[this.mappingTable.DirectionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dial_code {
                get {
                    if (this.IsDial_codeNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Dial_codeColumn]));
                }
                set {
                    this[this.mappingTable.Dial_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    if (this.IsDescriptionNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.DescriptionColumn]));
                }
                set {
                    this[this.mappingTable.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_country {
                get {
                    if (this.IsCSCD_countryNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.CSCD_countryColumn]));
                }
                set {
                    this[this.mappingTable.CSCD_countryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_region {
                get {
                    if (this.IsCSCD_regionNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.CSCD_regionColumn]));
                }
                set {
                    this[this.mappingTable.CSCD_regionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CSCD_type {
                get {
                    if (this.IsCSCD_typeNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.CSCD_typeColumn]));
                }
                set {
                    this[this.mappingTable.CSCD_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Currency_code {
                get {
                    if (this.IsCurrency_codeNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Currency_codeColumn]));
                }
                set {
                    this[this.mappingTable.Currency_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Billing_increment {
                get {
                    if (this.IsBilling_incrementNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Billing_incrementColumn]));
                }
                set {
                    this[this.mappingTable.Billing_incrementColumn] = value;
                }
            }
            
            /// <summary>
            /// A date, or a text the mapping editor marks with a leading quote; DBNull when unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object Start_date {
                get {
                    return this[this.mappingTable.Start_dateColumn];
                }
                set {
                    this[this.mappingTable.Start_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Start_date_changes_markers {
                get {
                    try {
                        return ((bool)(this[this.mappingTable.Start_date_changes_markersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_changes_markers\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_changes_markersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date_same {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.Start_date_sameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_same\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_sameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date_increase {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.Start_date_increaseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_increase\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_increaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date_decrease {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.Start_date_decreaseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_decrease\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_decreaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date_new {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.Start_date_newColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_new\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_newColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start_date_close {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.Start_date_closeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Start_date_close\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Start_date_closeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object End_date {
                get {
                    return this[this.mappingTable.End_dateColumn];
                }
                set {
                    this[this.mappingTable.End_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool End_date_changes_markers {
                get {
                    try {
                        return ((bool)(this[this.mappingTable.End_date_changes_markersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'End_date_changes_markers\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.End_date_changes_markersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime End_date_same {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.mappingTable.End_date_sameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'End_date_same\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.End_date_sameColumn] = value;
                }
            }
        }
        
        public partial class RatesImportTableDataTable : global::System.Data.TypedTableBase<RatesImportTableRow> {
            
            private global::System.Data.DataColumn columnDirection;
            
            private global::System.Data.DataColumn columnDial_code;
            
            private global::System.Data.DataColumn columnDescription;
            
            private global::System.Data.DataColumn columnCSCD_country;
            
            private global::System.Data.DataColumn columnCSCD_region;
            
            private global::System.Data.DataColumn columnCSCD_type;
            
            private global::System.Data.DataColumn columnPrice1;
            
            private global::System.Data.DataColumn columnPrice2;
            
            private global::System.Data.DataColumn columnPrice3;
            
            private global::System.Data.DataColumn columnPrice4;
            
            private global::System.Data.DataColumn columnPrice5;
            
            private global::System.Data.DataColumn columnTimeframes;
            
            private global::System.Data.DataColumn columnCurrency_code;
            
            private global::System.Data.DataColumn columnBilling_increment;
            
            private global::System.Data.DataColumn columnStart_date;
            
            private global::System.Data.DataColumn columnEnd_date;
            
            private global::System.Data.DataColumn columnChange_type;
            
            private RatesImportRowChangeHandler ratesImportRowChanging;
            
            private RatesImportRowChangeHandler ratesImportRowChanged;
            
            private RatesImportRowChangeHandler ratesImportRowDeleting;
            
            private RatesImportRowChangeHandler ratesImportRowDeleted;
        }
    }
}

#pragma warning restore 1591
