/*
 * Grid editor that draws the "edit_users" bitmap from the project resources into the value's
 * preview box; editing is left to the base UITypeEditor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect.App
{
  public class PriceEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override void PaintValue(PaintValueEventArgs e)
    {
      Bitmap img = (Bitmap)Resources.ResourceManager.GetObject("edit_users");
      Rectangle chorRect = e.Bounds;

      img.MakeTransparent();
      // The image is scaled to fill the preview rectangle.
      e.Graphics.DrawImage(img, chorRect);
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return base.EditValue(context, provider, value);
    }
  }
}
