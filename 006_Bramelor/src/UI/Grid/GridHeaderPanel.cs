/*
 * Header strip for the grid, with a bold title on the left and a right-to-left panel of command
 * buttons, painted over a background image sized to the control. CreateCommandButton turns a grid
 * command into a button or check box for callers to add to CommandsPanel, and links the command
 * and the control both ways.
 */
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Properties;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    internal partial class GridHeaderPanel : UserControl
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public GridHeaderPanel()
        {
            InitializeComponent();
            // The background image is resized to ClientSize on every paint, so the whole control
            // must repaint when its size changes.
            this.ResizeRedraw = true;
        }

        internal FlowLayoutPanel CommandsPanel
        {
            get { return commandsPanel; }
        }

        private static readonly Size gridButtonsSize = new Size(75, 24);

        internal static Size GridButtonsSize
        {
            get { return gridButtonsSize; }
        }

        internal static ButtonBase CreateCommandButton(BramelorGridCommand command)
        {
            ButtonBase button ;
            // The Button style gives a flat CButton. Any other style gives a CCheckBox whose state
            // starts from the command, and PushedButton also draws that check box as a button.
            if (command.ToolBarButtonsStyle == BramelorGridCommand.ToolBarButtonsStyles.Button)
            {
                button = new CButton();
                ((CButton) button).ButtonStyle = ButtonStyle.Flat;
            }
            else
            {
                button = new CCheckBox();
                ((CCheckBox)button).CheckState = command.CommandState;
            }
            if (command.ToolBarButtonsStyle == BramelorGridCommand.ToolBarButtonsStyles.PushedButton)
                ((CCheckBox)button).Appearance = Appearance.Button;

            button.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button.ForeColor = Color.FromArgb(70, 70, 70);
            button.Image = command.Image;
            button.Margin = new Padding(0);
            button.Size = new Size(GridButtonsSize.Width, GridButtonsSize.Height);
            button.AutoSize = true;
            // Tag carries the command so code that holds only the control can reach it.
            button.Tag = command;
            button.Text = command.Caption;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.UseVisualStyleBackColor = true;

            // Binding Text to Caption relabels the button when the command is renamed; the command
            // also keeps a reference back to its button.
            Binding commandDescription = new Binding("Text", command, "Caption");
            button.DataBindings.Add(commandDescription);
            command.ToolBarButton = button;
            
            // A command with no caption gets zero width at creation.
            if (button.Text == string.Empty) button.Width = 0;

            return button;
        }

        internal string HeaderText
        {
            get { return this.lblHeader.Text; }
            set { this.lblHeader.Text = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            // Both images are disposed after each paint; the one drawn is a copy of the resource
            // image resized to the client area.
            using (Image source = Resources.BgControlPanel_idle)
            using (Image bgImage = source.Resize(ClientSize, 10, 10, 10, 10))
            {
                e.Graphics.DrawImageUnscaled(bgImage, Point.Empty);
            }
        }
    }
}
