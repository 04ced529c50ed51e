/*
 * Filter kinds, and a contract giving a filter UI its binding source, columns, target column and
 * pop-up point, with events to show the dialog and to add an item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    public enum FilterItemType
    {
        All = 0,
        Custom = 1,
        Blanks = 2,
        NonBlanks = 3,
        Item = 4
    }

    public interface IFilterNotify
    {
        BindingSource BindingSource { get; }
        List<DataGridViewColumn> FilterColumnList { get; }
        DataGridViewColumn FilterTargetColumn { get; }
        Point PoUpPoint { get; }

        event EventHandler<EventArgs> ShowFilterDialog;
        event EventHandler<CallFilterEventArgs> AddFilterItem;
    }
}
