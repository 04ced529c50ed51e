/*
 * Hosts one ComboEdit and two button-style radio buttons that switch the combo between two
 * behaviors. When button 2 is checked, the combo uses the range-reference behavior; otherwise it
 * uses a value behavior supplied by the caller. Callers set RefEditBehavior and ValueBehavior
 * first, then EditAsRange. That setter makes sure the switching handler runs even when no check
 * state changes. Entering range mode also makes the reference behavior reload its text from its
 * document through ReadValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bramelor.Interconnect.UI
{
        public partial class ValueRangeEditorControl : UserControl
        {
                public ValueRangeEditorControl()
                {
                        InitializeComponent();
                }
                /// <summary>
                /// Both behaviors stay null until the caller sets them, and the handler below
                /// assigns them to the combo as they are.
                /// </summary>
                private XlsPriceDocumentRefEditBehavior _refEditBehavior = null;
                private Bramelor.UI.Editors.BehaviorBase _valueBehavior = null;

                public XlsPriceDocumentRefEditBehavior RefEditBehavior
                {
                        get { return _refEditBehavior; }
                        set { _refEditBehavior = value; }
                }

                public Bramelor.UI.Editors.BehaviorBase ValueBehavior
                {
                        get { return _valueBehavior; }
                        set { _valueBehavior = value; }
                }

                /// <summary>
                /// Hidden keeps the designer from writing this property into generated code. The
                /// state is read from and written to the radio buttons, not a field.
                /// </summary>
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                public bool EditAsRange
                {
                        get
                        {
                                return cRadioButton2.Checked;
                        }
                        set
                        {
                                if (value)
                                {
                                        // As below: with range mode already chosen, no event fires.
                                        if (cRadioButton2.Checked)
                                                cRadioButton2_CheckedChanged(this, EventArgs.Empty);
                                        else
                                                cRadioButton2.Checked = true;
                                }
                                else
                                {
                                        // When both buttons already show the same state, or button 1
                                        // is already checked, checking button 1 may not raise
                                        // CheckedChanged for button 2. The handler is therefore called
                                        // directly so that the value behavior is still applied.
                                        if (cRadioButton2.Checked == cRadioButton1.Checked || cRadioButton1.Checked)
                                                cRadioButton2_CheckedChanged(this, EventArgs.Empty);
                                        else
                                                cRadioButton1.Checked = true;
                                }
                        }
                }

                public Bramelor.UI.Editors.ComboEdit ComboEdit
                {
                        get
                        {
                                return comboEdit1;
                        }
                }

                /// <summary>
                /// Only button 2 raises this event, and the setter above also calls it directly, so
                /// it covers both directions. Range mode calls ReadValue on the reference behavior,
                /// so RefEditBehavior must be set before range mode is chosen.
                /// </summary>
                private void cRadioButton2_CheckedChanged(object sender, EventArgs e)
                {
                        if (cRadioButton2.Checked)
                        {
                                comboEdit1.Behavior = _refEditBehavior;
                                _refEditBehavior.ReadValue();
                        }
                        else
                        {
                                // In value mode, whatever ValueBehavior holds is assigned,
                                // including null if it was never set.
                                comboEdit1.Behavior = _valueBehavior;
                        }
                }
        }
}
