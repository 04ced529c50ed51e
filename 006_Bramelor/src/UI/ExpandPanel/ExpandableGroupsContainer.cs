/*
 * A panel with a fixed light grey background that always reports AutoScroll as true and silently
 * drops any assignment to it. Its UseExtendedDrawType flag is read by HeaderPanel, through a
 * GroupPanel child, to choose between two header drawing styles.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.ExpandPanel
{
    [Designer(typeof (ExpandableGroupsContainerDesiner))]
    public sealed class ExpandableGroupsContainer : Panel
    {
        #region Fields (1) 

        private bool _useExtendedDrawType = false;

        #endregion Fields 

        #region Constructors (1) 

        public ExpandableGroupsContainer()
        {
            BackColor = Color.FromArgb(237, 237, 237);
        }

        #endregion Constructors 

        #region Properties (2) 

        [DefaultValue(false)]
        public bool UseExtendedDrawType
        {
            get { return _useExtendedDrawType; }
            set
            {
                // The window handle is recreated on every assignment, even when the value does not
                // change.
                _useExtendedDrawType = value;
                RecreateHandle();
            }
        }

// Overrides (1) 

        public override bool AutoScroll
        {
            // Fixed to true, so designer or code settings cannot turn scrolling off.
            get { return true; }
            set
            {
                // just ommit assignments
            }
        }
        #endregion Properties 
    }
}
