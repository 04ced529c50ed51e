/*
 * Backs a grid toolbar button. On its first call, it appends three columns of random test values
 * (date, integer, double) to the grid's bound table. On each call, it opens a drop-down panel with
 * one column filter per column holding selected cells. The _executed flag keeps the fill to once
 * per command instance. The parameterless execute overload only throws, so the work happens in the
 * event overload.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Bramelor.UI;
using Bramelor.Application;
using System.Drawing;

/// <summary>
/// Команда, производящая операцию и добавляющая элемент для создания тестовой выборки
/// </summary>
public sealed class GridPopUpCommand : ApplicationCommand<DataGridView> 
{
    public GridPopUpCommand(DataGridView grid) : base(grid)
    {
        Enabled = true;
    }

    protected override void PerformExecute()
    {
        throw new NotSupportedException(RawDataManager.Properties.Resources.MethodNotProvided);
    }

    /// <summary>
    /// Сгенерить случайную дату
    /// </summary>
    /// <returns></returns>
    private DateTime GetRandomDate() 
    {
        DateTime dtFrom = new DateTime(1995, 1, 1);
        DateTime dtRange = DateTime.Today;
        // The span runs from 1995-01-01 to today. Next(range) yields 0..range-1 days, so today
        // itself is never returned and every result falls at midnight.
        TimeSpan dt = dtRange - dtFrom;

        DateTime result;            
            int range = dt.Days;
            result = dtFrom.AddDays(_rnd.Next(range));            
        
        return result;
    }


    protected override void PerformExecute(object sender, EventArgs e) 
    {

        if (!_executed) 
        {                
            // Assumes the grid is bound through a BindingSource over a DataSet whose DataMember
            // names the table; any other binding makes these casts throw.
            var bindingSource = (BindingSource)_receiver.DataSource;
            var tbl = ((DataSet)bindingSource.DataSource).Tables[bindingSource.DataMember];
            var col_date = new DataColumn("Дата");
            col_date.DataType = Type.GetType("System.DateTime");
            // A second Add with the same name would throw DuplicateNameException, which is why
            // this block runs only while _executed is false.
            tbl.Columns.Add(col_date);
            var col_int = new DataColumn("Число");
            col_int.DataType = Type.GetType("System.Int32");
            var col_double = new DataColumn("Дробное_Число");
            col_double.DataType = Type.GetType("System.Double");                
            tbl.Columns.Add(col_int);
            tbl.Columns.Add(col_double);                
            foreach (DataRow row in tbl.Rows) 
            {
                row[col_date.ColumnName] = GetRandomDate();
                // Integers fall in 0..999 and doubles in [0, 1).
                row[col_int.ColumnName] = _rnd.Next(1000);
                row[col_double.ColumnName] = _rnd.NextDouble();
                }
            
            _executed = true;                
            }
        
        var control = (CToolStripButton)sender;
        var offset = new Point(0, control.Height);
        var popup = PopUpManager<ColumnGroupPanel>.GetInstance(control.Control, false, offset);
        var selectedCells = _receiver.SelectedCells.Cast<DataGridViewCell>();

        // Cells are grouped by column index and ordered ascending, so filters are added in
        // column-index order rather than display order.
        var gropped = 
            from c in selectedCells
            group c by c.ColumnIndex into g
            let h = new { Key = g.Key, Group = g }
            orderby h.Key
            select h;
            foreach (var h in gropped) 
            {
                popup.ChildControl.AddColumnFilter(_receiver.Columns[h.Key].Name, h.Group.ToList(), _receiver.Columns[h.Key].ValueType);
                }

        popup.ChildControl.Focus();                                               
        popup.ToolStripDropDown.Closed += ToolStripDropDown_Closed;            
        
        // Ties the drop-down's lifetime to the button's target so the popup is disposed with it.
        control.Target.Disposed += (s, ev) => popup.ToolStripDropDown.Dispose();

    }

    private void ToolStripDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
     
    }

    private readonly Random _rnd = new Random();
    private bool _executed;
   


}
