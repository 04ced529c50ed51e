using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Bramelor.UI.ExpandPanel;

namespace Bramelor.UI.FilterGroupsContainer
{
    /// <summary>
    /// Panel with header which allows expand/collpase the body
    /// </summary>
    [ToolboxItem(false), Designer( typeof(CFilterGroupPanelDesigner) )]
    sealed internal class CFilterGroupPanel : Panel
    {
        
        #region ======= Variables ========
        
        Control m_oHeaderPanel;
        BodyPanel m_oBody;
        int _ExpandedHeight;

        #endregion ======= Variables ========

        /// <summary>
        /// Initializes a new instance of the <see cref="CFilterGroupPanel"/> class.
        /// </summary>
        public CFilterGroupPanel()
        {
            // Font charset 204 is passed through unchanged to GDI when the font is created.
            this.BackColor = Color.FromKnownColor(KnownColor.Silver);
            this.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = Color.FromArgb(70, 70, 70);

            m_oHeaderPanel = new CHeaderPanel();
            m_oHeaderPanel.Click += _oButton_Click;
            m_oHeaderPanel.Height = 23;
            this.Controls.Add(m_oHeaderPanel);

            m_oBody = new BodyPanel();
            m_oBody.BackColor = Color.FromArgb(237, 237, 237);
            this.Controls.Add(m_oBody);
            

            // Docking is set after both children are added, and the body is brought to the front
            // so Fill takes the space left under the top-docked header.
            m_oHeaderPanel.Dock = DockStyle.Top;
            m_oBody.Dock = DockStyle.Fill;
            m_oBody.BringToFront();
       }

        /// <summary>
        /// Raises the <see cref="E:CreateControl"/> event.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
            // The z-order is restored here because the designer or the parent may reorder children
            // before the handle exists.
            m_oBody.BringToFront();

            // Collapsed is true only when the height equals the header height, so a panel created
            // taller than its header is collapsed on first creation, and its starting height is
            // kept as ExpandedHeight.
            if (!Collapsed) ExpandCollapse();
        }

        /// <summary>
        /// Gets or sets a value indicating which edge of the parent container a control
        /// should be docked to and whether the control should be resized to fill the
        /// remaining width or height of the container.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is collapsed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is collapsed; otherwise, <c>false</c>.
        /// </value>
        internal bool Collapsed
        {
            get
            {
                // Collapsed state is derived from height alone, so setting Height to 23 from
                // outside also counts as collapsed.
                return this.Height == m_oHeaderPanel.Height;
            }
        }

        /// <summary>
        /// Gets or sets expanded height 
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ExpandedHeight{ get => _ExpandedHeight; set => _ExpandedHeight = value; }

        /// <summary>
        /// Handles the Click event of the _oButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void _oButton_Click(object sender, EventArgs e)
        {
            ExpandCollapse();
        }

        /// <summary>
        /// Gets <see cref="BodyPanel"/> instance
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BodyPanel Body
        {
            get
            {
                return m_oBody;
            }
        }

        /// <summary>
        /// Expands the body if it is collapsed or collapse the body if it is expanded
        /// </summary>
        internal void ExpandCollapse()
        {
            // The current height is saved before shrinking so that expanding restores it.
            // Expanding a panel that never collapsed uses ExpandedHeight, which starts at 0.
            if (!Collapsed)
            {
                ExpandedHeight = this.Height;
                this.Height = m_oHeaderPanel.Height;
                m_oBody.Visible = false;
            }
            else
            {
                this.Height = ExpandedHeight;
                m_oBody.Visible = true;
            }
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // The header shows the caption, so the text is copied to it on every set.
                m_oHeaderPanel.Text = value;
            }
        }

        /// <summary>
        /// Determines whether [in button] [the specified client point].
        /// </summary>
        /// <param name="_oClientPoint">The client point.</param>
        /// <returns></returns>
        internal bool InButton(Point _oClientPoint)
        {
            // The point must be in this panel's client coordinates, the same space as the header's
            // Bounds.
            return m_oHeaderPanel.Bounds.Contains(_oClientPoint);
        }
    }
}
