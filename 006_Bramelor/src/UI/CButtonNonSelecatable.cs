/*
 * Button variant that keeps the inherited look and behavior but cannot receive focus.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Bramelor.UI
{
	[ToolboxItem(false)]
	public class CButtonNonSelecatable : CButton
	{
		public CButtonNonSelecatable()
			: base()
		{
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
