/*
 * Drop-down popup for a ComboEdit that hosts an hour-bar control. Initialize copies the combo's
 * current value into the bar. Each change on the bar is written back to the popup's Value and to
 * the combo text, formatted with the culture passed to Initialize. Return closes the popup with
 * OK, and Escape marks it Cancel before default key handling.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace Bramelor.UI.Editors
{
  internal class HoursBarPopupControl : PopupControlBase
  {
    /// <summary>
    /// Culture taken from the first Initialize parameter and used when formatting the combo text.
    /// </summary>
    private CultureInfo _cultureInfo;
    private CHourBarControl cHourBarControl1;

    public HoursBarPopupControl()
    {
      InitializeComponent();

      cHourBarControl1.ValueChanged += HourBarControl_ValueChanged;
    }
 
    public override object Value
    {
      get { return base.Value; }
      set 
      { 
        // A null value updates only the base value, and the bar keeps what it showed before.
        base.Value = value;
        if (value != null)
          cHourBarControl1.Value = (DayTimeCell)value;
      }
    }
    
    protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
    {
      base.Initialize(comboEdit, @params);

      // The first parameter must exist; a value that is not a CultureInfo becomes null.
      CultureInfo formatProvider = @params[0] as CultureInfo;
      if (formatProvider != _cultureInfo)
        _cultureInfo = formatProvider;

      object value;
      // Both a missing value and a null value show as DayTimeCell.Empty.
      if (comboEdit.TryGetValue(out value))
      {
        if (value == null)
        {
          cHourBarControl1.Value = DayTimeCell.Empty;
          base.Value = DayTimeCell.Empty;
        }
        else
        {
          cHourBarControl1.Value = (DayTimeCell)value;
          base.Value = value;
        }
      }
      else
      {
        cHourBarControl1.Value = DayTimeCell.Empty;
        base.Value = DayTimeCell.Empty;
      }
      // OK is the default, so only Escape turns the result into Cancel.
      DialogResult = DialogResult.OK;

      cHourBarControl1.Location = new Point(0, 0);
      // The bar is moved to the origin, replacing the designer's (4,4), and the popup takes its
      // size plus 4 pixels of height.
      Size = new System.Drawing.Size(cHourBarControl1.Size.Width, cHourBarControl1.Size.Height + 4);
    }


    protected override bool ProcessDialogKey(Keys keyData)
    {
      switch (keyData)
      {
        // Return closes the drop-down itself and reports the key as handled.
        case Keys.Return:
          DialogResult = DialogResult.OK;
          ParentComboEdit.HideDropControl();
          
          return true;

        case Keys.Escape:
          DialogResult = DialogResult.Cancel;

          break;
      }

      return base.ProcessDialogKey(keyData);
    }

    private void HourBarControl_ValueChanged(object sender, EventArgs e)
    {
      Value = cHourBarControl1.Value;
      // The text is rebuilt from the bar's value using the culture stored by Initialize.
      ParentComboEdit.SetText(cHourBarControl1.Value.ToString(null, new CDayTimeFormatProvider(_cultureInfo)), false);
    }

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    
    private void InitializeComponent()
    {
      this.cHourBarControl1 = new CHourBarControl();
      this.SuspendLayout();
      // 
      // cHourBarControl1
      // 
      this.cHourBarControl1.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
      this.cHourBarControl1.CheckedColour = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(194)))), ((int)(((byte)(205)))));
      this.cHourBarControl1.FocusColour = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
      this.cHourBarControl1.FocusColour3D = System.Drawing.Color.White;
      this.cHourBarControl1.Location = new System.Drawing.Point(4, 4);
      this.cHourBarControl1.Name = "cHourBarControl1";
      this.cHourBarControl1.OverrideTabKey = true;
      this.cHourBarControl1.TabIndex = 0;
      this.cHourBarControl1.Text = "cHourBarControl1";
      this.cHourBarControl1.UnCheckedColour = System.Drawing.Color.White;
      // 
      // PopUpHoursBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.cHourBarControl1);
      this.Name = "PopUpHoursBar";
      this.Size = new System.Drawing.Size(186, 26);
      this.ResumeLayout(false);

    }

  }
}
