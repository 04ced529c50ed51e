/*
 * Fills a time-table property's preview box with a colour chosen by the property's name, using the
 * same colours the drop-down editor gives the matching rate bands. Values that are not a
 * WeekDaysTimeTable, and names with no colour, get white.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;


namespace Bramelor.Interconnect.App
{
  public class TimeTableColorPartEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override void PaintValue(PaintValueEventArgs e)
    {
      WeekDaysTimeTable wdtt = e.Value as WeekDaysTimeTable;
      Color color;

      if (wdtt != null)
      {
        // Names are compared with the property's code name, such as Off_Peak or Special1, not its
        // display name, so renaming a wrapper property drops its colour. Non_covered is a string,
        // so it is painted white.
        if (e.Context.PropertyDescriptor.Name == "Peak")
          color = Color.FromArgb(255, 250,  202);
        else
          if (e.Context.PropertyDescriptor.Name == "Off_Peak")
            color = Color.FromArgb(208, 226,  199);
          else
            if (e.Context.PropertyDescriptor.Name == "Special1")
              color = Color.FromArgb(255, 220,  220);
            else
              if (e.Context.PropertyDescriptor.Name == "Special2")
                color = Color.FromArgb(200, 200,  200);
              else
                if (e.Context.PropertyDescriptor.Name == "Special3")
                  color = Color.FromArgb(186, 212,  233);
                else
                  color = Color.White;
      }
      else
        color = Color.White;

      // The brush is disposed after each paint.
      using (Brush brush = new SolidBrush(color))
      {
        e.Graphics.FillRectangle(brush, e.Bounds);
      }
    }
  }
}
