using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Allow editing from a specified UserControl, this last usualy provides the valid method to save previous editions. 
    /// If this column is added to a readonly grid, the usercontrol begining state will inform about this context.
    /// </summary>
    public class BramelorGridEditColumn : BramelorGridColumnBase
    {
        public BramelorGridEditColumn() : base(new EditColumnCell())
        {
            // Plain Width, MinimumWidth, HeaderText and Resizable are shadowed below by obsolete
            // auto-properties, so these writes go through base to reach the real column settings.
            base.Width = GridViewStyle.EditColumnWidth;
            base.MinimumWidth = GridViewStyle.EditColumnWidth;
            base.HeaderText = "";
            // Frozen is shadowed in the base class, so the column is frozen through FrozenState.
            FrozenState = true;
            base.Resizable = DataGridViewTriState.False;
            // With Sortable false the header reserves no sort region and a header click never
            // sorts.
            base.Sortable = false;
            ReadOnly = true;
        }

        public override bool CanContainTree
        {
            get { return false; }
        }

        public override string GetToolTipText(object value, int rowIndex)
        {
            // Every row gives the same tool tip, whatever the value.
            return "Edit";
        }


        #region - - - - - - 

        /// <summary>
        /// Determines whether this column will be used to edit the current record with specified UserControl or using an expternal form.
        /// </summary>
        internal bool EditInForm 
        {
            get { return _editInForm; }
            set { _editInForm = value; }
        }
        bool _editInForm = false;

        #endregion

        #region Hidden Properties

        [Browsable(false), Obsolete]
        public new string HeaderText { get; set; }

        [Browsable(false), Obsolete]
        public new int Width { get; set; }

        [Browsable(false), Obsolete]
        public new int MinimumWidth { get; set; }

        [Browsable(false), Obsolete]
        public new float FillWeight { get; set; }

        [Browsable(false), Obsolete]
        public new bool DataPropertyName { get; set; }

        [Browsable(false), Obsolete]
        public new DataGridViewTriState Resizable { get; set; }

        [Browsable(false), Obsolete]
        public new bool Sortable { get; set; }

        #endregion

        #region - - - - - - Service methods - - - - - - - - - - 

        // ----------- Clone() ------------//
        /// <summary>
        /// Returns a copy of this column.
        /// </summary>
        public override object Clone()
        {    
            // base.Clone copies only base state, so EditInForm must be copied here by hand.
            BramelorGridEditColumn c = (BramelorGridEditColumn)base.Clone();
            c.EditInForm = this.EditInForm;
            return c;
        }


        #endregion
    }
}
