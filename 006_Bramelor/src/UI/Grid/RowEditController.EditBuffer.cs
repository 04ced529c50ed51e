/*
 * Edits one grid row against a private buffer. BuildRows wraps the RowContext taken from
 * DataSource in a single editable row. Values are read from the source row's controller on first
 * access and then cached, and writes change only the cache, leaving the source row untouched.
 * BuildRows must run before GetValue or SetValue, since it creates the cache.
 */
using System.Collections;
using System.Collections.Generic;

namespace Bramelor.UI.Grid
{
    internal class RowEditController : ControllerBase
    {
        private RowContext _sourceRow;
        private System.Collections.Hashtable _properties;
        protected override void BuildRows(string totalProperty, 
            out System.Collections.Generic.List<RowContext> rows,
            out System.Collections.Generic.List<RowContext> totals)
        {
            rows = new List<RowContext>();
            totals = new List<RowContext>();
            _sourceRow = (RowContext)DataSource;
            RowContext _editRow = new RowContext(_sourceRow.RowValue, this, true);
            _editRow.Selected = _sourceRow.Selected;

            // A fresh cache on each build, so values edited earlier are dropped.
            _properties = new Hashtable(10);

            rows.Add(_editRow);
        }

        public override Importance GetRowImportance(RowContext row, string importanceProperty)
        {
            return ((RowContext)_sourceRow).Controller.GetRowImportance(
                _sourceRow,
                importanceProperty);
        }

        /// <summary>
        /// The row argument is ignored. Reads always go through the source row, and a cached value
        /// stays fixed until the next BuildRows.
        /// </summary>
        public override object GetValue(RowContext row, string dataProperty)
        {
            if (!_properties.ContainsKey(dataProperty))
                _properties.Add(dataProperty, ((RowContext)_sourceRow).Controller.GetValue(_sourceRow, dataProperty));
            return _properties[dataProperty];
        }

        public override void SetValue(RowContext row, string dataProperty, object value)
        {
            _properties[dataProperty] = value;
        }

        public override bool IsTotal(RowContext row, string totalProperty)
        {
            // Importance and totals are delegated to the source row's controller, so the edit row
            // looks like its source.
            return _sourceRow.Controller.IsTotal(_sourceRow, totalProperty);
        }
    }
}
