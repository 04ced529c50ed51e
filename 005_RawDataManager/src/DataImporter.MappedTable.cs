using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using RawDataManager;

public sealed partial class DataImporter : IDisposable
{
    private DataTable BuildMappedTable(int MappingId)
    {
        RawDataContainer.MappingTableDataTable MappingDt = this.dataContainer.MappingTable;
        RawDataContainer.MappingTableRow drMapping = MappingDt.FindById(MappingId);
        DataTable dtTemp = this.dataContainer.RatesImportTable.Clone();

        //'Contract data table name 
        string strDataTableName = string.Empty;
        if (!System.IO.File.Exists(drMapping.TableName))
        {
            if (drMapping.TableName.Contains("."))
            {
                // For a name that is not an existing file, everything from the first dot is cut.
                // "a.b.c" becomes "a.".
                strDataTableName = drMapping.TableName.Substring(0, drMapping.TableName.IndexOf("."));
                strDataTableName += ".";
            }
            else
            {
                strDataTableName = drMapping.TableName + ".";
            }
        }
        else
        {
            System.IO.FileInfo fiTemp = new System.IO.FileInfo(drMapping.TableName);
            string name = fiTemp.Name;
            // An existing file loses its folder and extension. "C:\x\rates.xlsx" becomes "rates.".
            strDataTableName = name.Substring(0, name.Length - fiTemp.Extension.Length);
            strDataTableName = strDataTableName + ".";
        }
        string strtablename = strDataTableName;
        int iCount = 1;
        // Appends a counter until the name is free. If "rates." is taken, this gives "rates.1",
        // then "rates.2".
        while (GetContainer().Tables.Contains(strtablename))
        {
            strtablename = strDataTableName + iCount.ToString();
            iCount = iCount + 1;
        }
        strDataTableName = strtablename;

        List<System.Data.DataColumn> lstRemoveableColumns = new List<System.Data.DataColumn>();
        this.reservedColumnNames.Clear();
        // removing unnecessary columns 
        // The reserved columns are those WriteMappedRow fills itself: the five prices, the
        // timeframes and the source row. The mapped values are text until the rate import reads
        // them. Changing DataType is only allowed while the column holds no data, so these changes
        // must happen on the fresh clone before any rows are added.
        this.reservedColumnNames.Add("Price1");
        dtTemp.Columns["Price1"].DataType = typeof(string);
        this.reservedColumnNames.Add("Price2");
        dtTemp.Columns["Price2"].DataType = typeof(string);
        this.reservedColumnNames.Add("Price3");
        dtTemp.Columns["Price3"].DataType = typeof(string);
        this.reservedColumnNames.Add("Price4");
        dtTemp.Columns["Price4"].DataType = typeof(string);
        this.reservedColumnNames.Add("Price5");
        dtTemp.Columns["Price5"].DataType = typeof(string);
        this.reservedColumnNames.Add("Timeframes");
        this.reservedColumnNames.Add("CaseRow");
        dtTemp.Columns["Start_date"].DataType = typeof(string);
        dtTemp.Columns["End_date"].DataType = typeof(string);
        System.Collections.IEnumerator cEnum = dtTemp.Columns.GetEnumerator();
        while (cEnum.MoveNext())
        {
            System.Data.DataColumn dc = (System.Data.DataColumn)cEnum.Current;
            // A column is kept only if the mapping row has a column of the same name whose value
            // is not null, DBNull, empty or "-1". Reserved names are always kept.
            if (this.reservedColumnNames.Contains(dc.ColumnName))
            {
                //pass
            }
            else if(!(drMapping.Table.Columns.Contains(dc.ColumnName) && drMapping[dc.ColumnName] != null && drMapping[dc.ColumnName] != System.DBNull.Value && (!string.IsNullOrEmpty(drMapping[dc.ColumnName].ToString())) && drMapping[dc.ColumnName].ToString() != "-1"))
            {
                // The code, description and dates stay even when unmapped: WriteMappedRow writes
                // them from the code mapping and the change-type markers.
                if((dc.ColumnName == "Dial_code" || dc.ColumnName == "Description" || dc.ColumnName == "Start_date" || dc.ColumnName == "End_date"))
                {
                 //pass   
                }
                else
                {
                    lstRemoveableColumns.Add(dc);
                }
            }
        }
        // Columns are collected first and removed afterwards because removing them while the
        // enumerator walks the collection would invalidate it.
        foreach (DataColumn dc in lstRemoveableColumns)
        {
            dtTemp.Columns.Remove(dc);
        }

        // Holds a reference to the source row each imported row came from.
        dtTemp.Columns.Add("CaseRow", typeof(System.Data.DataRow));
        
        dtTemp.TableName = strDataTableName;
        dtTemp.AcceptChanges();
        return dtTemp;

    }
}
