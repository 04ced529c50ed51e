/*
 * Status strip item that hosts a CButton and passes its style, image and text-image layout
 * straight through to the hosted button.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;

namespace Bramelor.UI
{
	/// <summary>
	/// Makes the item available in the designer only for status strips.
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
	public class CToolStripButtonHost : CToolStripControlHost<CButton>
	{
		public CToolStripButtonHost() : base()
		{
			// Both the button and the host size themselves to their content; 22x19 is only the
			// starting size.
			Target.ButtonStyle = ButtonStyle.StatusStrip;
			Target.AutoSize = true;
			this.AutoSize = true;
			this.Width = 22;
			this.Height = 19;
		}

		[DefaultValue(ButtonStyle.StatusStrip)]
		public ButtonStyle ButtonStyle 
		{
			get { return Target.ButtonStyle; }
			set { Target.ButtonStyle = value; }
		}
		[DefaultValue(null)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image Image
		{
			get { return Target.Image; }
			set { Target.Image = value; }
		}
		
		[DefaultValue(TextImageRelation.Overlay)]
		[Browsable(true)]
		public new TextImageRelation TextImageRelation
		{
			get { return Target.TextImageRelation; }
			set { Target.TextImageRelation = value; }
		}
		/// <summary>
		/// Adds 3 pixels of margin above and 2 below, with none at the sides.
		/// </summary>
		protected override Padding DefaultMargin
		{
			get
			{
				var standardStripMargin = new Padding(0, 3, 0, 2);
				return standardStripMargin;
			}
		}
	}
}
