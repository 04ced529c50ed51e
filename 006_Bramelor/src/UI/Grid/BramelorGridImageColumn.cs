/*
 * Defines a read-only grid column whose cells are BramelorGridImageCell, holding their image list,
 * the alignment they use and a tooltip event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Application;
using System.ComponentModel;

namespace Bramelor.UI.Grid
{
    public class BramelorGridImageColumn : BramelorGridColumnBase
    {
        List<Image> _normalImages     = new List<Image>();
        DataGridViewContentAlignment imageAlignment = DataGridViewContentAlignment.NotSet;

        public BramelorGridImageColumn()
            : base(new BramelorGridImageCell())
        {
            // The base column is made read-only here; the ReadOnly below hides it with a separate
            // value, so setting that property does not change the base flag.
            base.ReadOnly = true;
        }

        [Obsolete]
        [Browsable(false)]
        public new bool ReadOnly { get; set; }

        public event EventHandler<ToolTipEventArgs> ToolTipTextNeeded;

        /// <summary>
        /// Raises ToolTipTextNeeded with the cell value; with no handler, or a handler that sets
        /// nothing, the text is empty.
        /// </summary>
        public override string GetToolTipText(object value, int rowIndex)
        {
            var e = new ToolTipEventArgs(value);
            OnToolTipNeeded(e);
            return e.ToolTipText;
        }

        protected virtual void OnToolTipNeeded(ToolTipEventArgs ttea)
        {
            if (ToolTipTextNeeded != null)
            {
                ToolTipTextNeeded(this, ttea);
            }
        }

        public List<Image> Images
        {
            get
            {
                return _normalImages;
            }
            set
            {
                _normalImages = value;
            }
        }

        
      
        [DefaultValue(DataGridViewContentAlignment.NotSet)]
        public DataGridViewContentAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set
            {
                // A new value repaints the column when it is in a grid; an unchanged one does
                // nothing.
                if (imageAlignment == value) return;
                imageAlignment = value;
                if (DataGridView != null) DataGridView.InvalidateColumn(Index);
            }
        }

      

        public override bool CanContainTree
        {
            get
            {
                return false;
            }
        }
    }
}
