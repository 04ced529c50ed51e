using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.ExpandPanel
{
    /// <summary>
    /// Collapsible group: a HeaderPanel over a BodyPanel. A click on the header collapses the body
    /// to the header's height or restores the height it had. The header shows Image, or the error
    /// icon while the group or a field inside it has an error.
    /// </summary>
    [Designer(typeof(GroupPanelDesigner))]
    public class GroupPanel : Panel, ISetError
    {
        private HeaderPanel _header;
        private BodyPanel _body;
        private Image _image;
        private string _errorString;

        public GroupPanel()
        {
            BackColor = Color.FromArgb(237, 237, 237);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ForeColor = Color.FromArgb(70, 70, 70);

            _header = new HeaderPanel();
            _header.Click += (sender, e) => ExpandCollapse();
            _header.Height = 24;
            Controls.Add(_header);

            _body = new BodyPanel();
            Controls.Add(_body);

            // The body is brought to the front so Fill takes the space left under the top-docked
            // header; the header is then Controls[1].
            _header.Dock = DockStyle.Top;
            _body.Dock = DockStyle.Fill;
            _body.BringToFront();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BodyPanel Body
        {
            get { return _body; }
        }

        /// <summary>
        /// Collapsed means the panel is exactly as high as its header.
        /// </summary>
        [Browsable(false)]
        public bool Collapsed
        {
            get { return Height == _header.Height; }
        }

        /// <summary>
        /// The height a collapsed panel goes back to.
        /// </summary>
        [Browsable(false)]
        public int ExpandedHeight { get; set; }

        public void ExpandCollapse()
        {
            if (!Collapsed)
            {
                ExpandedHeight = Height;
                Height = _header.Height;
                _body.Visible = false;
            }
            else
            {
                Height = ExpandedHeight;
                _body.Visible = true;
            }
            _header.Invalidate();
        }

        /// <summary>
        /// The point is in this panel's client coordinates.
        /// </summary>
        internal bool InButton(Point clientPoint)
        {
            return _header.Bounds.Contains(clientPoint);
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                _header.Text = value;
            }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                _header.Invalidate();
            }
        }

        public string ErrorString
        {
            get { return _errorString; }
        }

        #region ISetError
        public void SetErrorString(string errorString)
        {
            _errorString = errorString;
            _header.Invalidate();
        }

        /// <summary>
        /// True for the group's own error and for an error in any field inside it.
        /// </summary>
        public bool ErrorField
        {
            get { return !string.IsNullOrEmpty(_errorString) || this.GetChildErrorFieldValue(); }
        }

        public bool EditingControl
        {
            get { return false; }
        }
        #endregion
    }
}
