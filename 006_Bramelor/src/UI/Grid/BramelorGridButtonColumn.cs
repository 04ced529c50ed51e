using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    public sealed class BramelorGridButtonColumn : BramelorGridColumnBase
    {
        private ButtonStyle _buttonStyle;
        private EventHandler _buttonStyleChanged;
        private EventHandler<NeedButtonStyleEventArgs> _doNeedButtonStyle;
        private Bitmap _image;
        /// <summary>
        /// Holds the args last seen for each row index; the map is only added to or overwritten,
        /// never cleared here.
        /// </summary>
        private readonly Dictionary<int /*rowIndex*/, NeedButtonStyleEventArgs> buttonStylesMap = new Dictionary<int, NeedButtonStyleEventArgs>();

        /// <summary>
        /// Triggered when the ButtonStyle is changed.
        /// </summary>
        public event EventHandler ButtonStyleChanged
        {
            add { _buttonStyleChanged += value; }
            remove { _buttonStyleChanged -= value; }
        }

        /// <summary>
        /// Triggered when a ButtonStyle is needed for a particular row.
        /// </summary>
        public event EventHandler<NeedButtonStyleEventArgs> NeedButtonStyle
        {
            add { _doNeedButtonStyle += value; }
            remove { _doNeedButtonStyle -= value; }
        }

        public BramelorGridButtonColumn() : base(new BramelorGridButtonCell())
        {
            MinimumWidth = 20;
            HeaderText = "";
            Resizable = DataGridViewTriState.False;
            ReadOnly = true;
            Sortable = false;
        }

        private void OnNeedButtonStyle(NeedButtonStyleEventArgs e)
        {
            // With no handler attached nothing is cached or invalidated, and the caller keeps the
            // column defaults.
            if (_doNeedButtonStyle == null)
                return;

            _doNeedButtonStyle(this, e);

            // Equals compares only the image reference and the color of the first button state, so
            // a change elsewhere in the style does not trigger a repaint.
            if ((!buttonStylesMap.ContainsKey(e.RowIndex)) || !buttonStylesMap[e.RowIndex].Equals(e))
                DataGridView.InvalidateCell(Index, e.RowIndex);

            // The latest args always replace the cached entry, so the next call compares against
            // what was last drawn for that row.
            if (!buttonStylesMap.ContainsKey(e.RowIndex))
                buttonStylesMap.Add(e.RowIndex, e);
            else
                buttonStylesMap[e.RowIndex] = e;
        }

        /// <summary>
        /// ButtonStyle.EnabledState - The ButtonStyle that is used to draw the button in it's Enabled state.
        /// ButtonStyle.DisabledState - The ButtonStyle that is used to draw the button in it's Disabled state.
        /// ButtonStyle.PressedState - The ButtonStyle that is used to draw the button in it's Pressed state.
        /// ButtonStyle.HighlightedState - The ButtonStyle that is used to draw the button in it's Highlighted state.
        /// </summary>
        /// <remarks>
        /// The cell has states, so if you want the chagnes to be reflected, then you must need the GridButtonColumn.NeedButtonStyle 
        /// event and change them there to support this.
        /// </remarks>
        public ButtonStyle ButtonStyle
        {
            get
            {
                return _buttonStyle;
            }
            set
            {
                // Setting the same style again does nothing.
                if (value == _buttonStyle)
                    return;

                _buttonStyle = value;
                _buttonStyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every call builds fresh args from the column defaults and raises NeedButtonStyle, so a
        /// handler sees the column values and may override them for this row.
        /// </summary>
        internal NeedButtonStyleEventArgs GetButtonStyleForRow(int rowIndex)
        {
            var e = new NeedButtonStyleEventArgs(_buttonStyle, Image, true, rowIndex);
            OnNeedButtonStyle(e);
            return e;
        }

        public Bitmap Image { get => _image; set => _image = value; }
        public override bool CanContainTree { get { return false; } }

        public override string GetToolTipText(object value, int rowIndex)
        {
            // An empty string gives the button cells no tooltip.
            return "";
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is passed through to the base; any other value must be a type
                // that a CButton can be assigned to.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(CButton)))
                {
                    throw new InvalidCastException("Must be a CButton");
                }
                base.CellTemplate = value;
            }
        }
    }
}
