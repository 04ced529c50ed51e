namespace RawDataManager {
  
  
  /// <summary>
  ///Represents a strongly typed in-memory cache of data.
  ///</summary>
  public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
    /// <summary>Represents strongly named DataRow class.</summary>
    public partial class MappingTableRow : global::System.Data.DataRow {
      
      /// <summary>
      ///Gets or sets the value of the End_date_increase cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public System.DateTime End_date_increase {
        get {
          try {
            return ((global::System.DateTime)(this[this.mappingTable.End_date_increaseColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783254), e);
          }
        }
        set {
          this[this.mappingTable.End_date_increaseColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the End_date_decrease cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public System.DateTime End_date_decrease {
        get {
          try {
            return ((global::System.DateTime)(this[this.mappingTable.End_date_decreaseColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783228), e);
          }
        }
        set {
          this[this.mappingTable.End_date_decreaseColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the End_date_new cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public System.DateTime End_date_new {
        get {
          try {
            return ((global::System.DateTime)(this[this.mappingTable.End_date_newColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783562), e);
          }
        }
        set {
          this[this.mappingTable.End_date_newColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Change_type cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Change_type {
        get {
          if ((this.IsChange_typeNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Change_typeColumn]));
          }
        }
        set {
          this[this.mappingTable.Change_typeColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Same cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Same {
        get {
          if ((this.IsSameNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.SameColumn]));
          }
        }
        set {
          this[this.mappingTable.SameColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Increase cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Increase {
        get {
          if ((this.IsIncreaseNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.IncreaseColumn]));
          }
        }
        set {
          this[this.mappingTable.IncreaseColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Decrease cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Decrease {
        get {
          if ((this.IsDecreaseNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.DecreaseColumn]));
          }
        }
        set {
          this[this.mappingTable.DecreaseColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the New cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string New {
        get {
          if ((this.IsNewNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.NewColumn]));
          }
        }
        set {
          this[this.mappingTable.NewColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Close cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Close {
        get {
          if ((this.IsCloseNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.CloseColumn]));
          }
        }
        set {
          this[this.mappingTable.CloseColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the IsPrices_in_columns cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public bool IsPrices_in_columns {
        get {
          try {
            return ((bool)(this[this.mappingTable.IsPrices_in_columnsColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783515), e);
          }
        }
        set {
          this[this.mappingTable.IsPrices_in_columnsColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the In_rows_price cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string In_rows_price {
        get {
          if ((this.IsIn_rows_priceNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.In_rows_priceColumn]));
          }
        }
        set {
          this[this.mappingTable.In_rows_priceColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price1_enable cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public bool Price1_enable {
        get {
          try {
            return ((bool)(this[this.mappingTable.Price1_enableColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783471), e);
          }
        }
        set {
          this[this.mappingTable.Price1_enableColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price1_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price1_in_column {
        get {
          if ((this.IsPrice1_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price1_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price1_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price1_in_row_marker cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price1_in_row_marker {
        get {
          if ((this.IsPrice1_in_row_markerNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price1_in_row_markerColumn]));
          }
        }
        set {
          this[this.mappingTable.Price1_in_row_markerColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price1_day_and_time_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price1_day_and_time_in_column {
        get {
          if ((this.IsPrice1_day_and_time_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price1_day_and_time_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price1_day_and_time_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price2_enable cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public bool Price2_enable {
        get {
          try {
            return ((bool)(this[this.mappingTable.Price2_enableColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196783417), e);
          }
        }
        set {
          this[this.mappingTable.Price2_enableColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price2_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price2_in_column {
        get {
          if ((this.IsPrice2_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price2_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price2_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price2_in_row_marker cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price2_in_row_marker {
        get {
          if ((this.IsPrice2_in_row_markerNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price2_in_row_markerColumn]));
          }
        }
        set {
          this[this.mappingTable.Price2_in_row_markerColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price2_day_and_time_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price2_day_and_time_in_column {
        get {
          if ((this.IsPrice2_day_and_time_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price2_day_and_time_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price2_day_and_time_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price3_enable cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public bool Price3_enable {
        get {
          try {
            return ((bool)(this[this.mappingTable.Price3_enableColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196781707), e);
          }
        }
        set {
          this[this.mappingTable.Price3_enableColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price3_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price3_in_column {
        get {
          if ((this.IsPrice3_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price3_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price3_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price3_in_row_marker cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price3_in_row_marker {
        get {
          if ((this.IsPrice3_in_row_markerNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price3_in_row_markerColumn]));
          }
        }
        set {
          this[this.mappingTable.Price3_in_row_markerColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price3_day_and_time_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price3_day_and_time_in_column {
        get {
          if ((this.IsPrice3_day_and_time_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price3_day_and_time_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price3_day_and_time_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price4_enable cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public bool Price4_enable {
        get {
          try {
            return ((bool)(this[this.mappingTable.Price4_enableColumn]));
          }
          catch (global::System.InvalidCastException e) {
            throw new global::System.Data.StrongTypingException(global::ResourceStrings.aah(-1196781637), e);
          }
        }
        set {
          this[this.mappingTable.Price4_enableColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price4_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price4_in_column {
        get {
          if ((this.IsPrice4_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price4_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price4_in_columnColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price4_in_row_marker cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price4_in_row_marker {
        get {
          if ((this.IsPrice4_in_row_markerNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price4_in_row_markerColumn]));
          }
        }
        set {
          this[this.mappingTable.Price4_in_row_markerColumn] = value;
        }
      }
      
      /// <summary>
      ///Gets or sets the value of the Price4_day_and_time_in_column cell.
      ///</summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public string Price4_day_and_time_in_column {
        get {
          if ((this.IsPrice4_day_and_time_in_columnNull() == true)) {
            return string.Empty;
          }
          else {
            return ((string)(this[this.mappingTable.Price4_day_and_time_in_columnColumn]));
          }
        }
        set {
          this[this.mappingTable.Price4_day_and_time_in_columnColumn] = value;
        }
      }
    }
  }
}

#pragma warning restore 1591
