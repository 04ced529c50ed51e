/*
 * Drop-down editor for WeekDaysTimeTablePropertyGridWrapper. It opens a TimeRestrictPiker loaded
 * with the wrapper's short timetable string and five band colours with their names, then waits
 * until the drop-down closes. It then passes the picker's string to the wrapper, which raises
 * ValueChanged if the string differs. The same wrapper object, changed in place, is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;


namespace Bramelor.Interconnect.App
{
  public class WeekDaysTimeTableWrapperDropDownEditor : UITypeEditor
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      // Without a context, a provider or the editor service, nothing is shown and the value is
      // returned unchanged.
      if (context != null && provider != null)
      {
        IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

        if (editorService != null)
        {
          TimeRestrictPiker restPiker = new TimeRestrictPiker();
          restPiker.BackColor = Color.FromArgb(237, 237, 237);
          restPiker.Culture = WeekDaysTimeTable.RecommendCulture;

          // These colours match those TimeTableColorPartEditor paints for the same bands.
          var pens = new[]{
                            new KeyValuePair<Color, string>(Color.FromArgb(255, 250,  202), "Peak"),
                            new KeyValuePair<Color, string>(Color.FromArgb(208, 226,  199), "Off Peak"),
                            new KeyValuePair<Color, string>(Color.FromArgb(255, 220,  220), "Special 1"),
                            new KeyValuePair<Color, string>(Color.FromArgb(200, 200,  200), "Special 2"),
                            new KeyValuePair<Color, string>(Color.FromArgb(186, 212,  233), "Special 3"),
                          };

          restPiker.Size = restPiker.MinimumSize;
          restPiker.Pens = pens;
          // The value must be a WeekDaysTimeTablePropertyGridWrapper; the cast throws for any
          // other type.
          restPiker.Value2 = ((WeekDaysTimeTablePropertyGridWrapper)value).RealWeekDaysTimeTable.WeekDaysTimeTableShortString;
          // A read-only wrapper gets a disabled picker; SetNewValue still runs afterwards and acts
          // only if Value2 differs.
          restPiker.Enabled = !((WeekDaysTimeTablePropertyGridWrapper)value).ReadOnly;

          // DropDownControl blocks until the drop-down closes, so the next line reads the picker's
          // final value.
          editorService.DropDownControl(restPiker);
          ((WeekDaysTimeTablePropertyGridWrapper)value).SetNewValue(restPiker.Value2);
        }
      }

      return base.EditValue(context, provider, value);
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Drop-down style is offered only when a context is present.
      if (context != null) 
        return UITypeEditorEditStyle.DropDown;
      
      return base.GetEditStyle(context);
    }
  }
}
