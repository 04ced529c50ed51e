using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Strip above the grid that names the filter in force. Its link opens a filter form of
    /// FilterFormType in a drop-down; Apply and Clear on that form raise Applied and Cleared, and
    /// the strip then shows the FilterName the handlers set. The form is kept between openings,
    /// so it shows the last choices.
    /// </summary>
    [ToolboxItem(false)]
    internal class FilterPanel : Panel
    {
        private Type _filterFormType = typeof(FilterFormBase);
        private FilterFormBase _filterForm;
        private ToolStripDropDown _dropDown;
        private readonly CLinkLabel _filterLink;
        private bool _initialNameAsked;

        public event EventHandler<FilterEventsArgs> InitialFilterNameNeeded;
        public event EventHandler<FilterEventsArgs> Applied;
        public event EventHandler<FilterEventsArgs> Cleared;

        public FilterPanel()
        {
            _filterLink = new CLinkLabel
            {
                Dock = DockStyle.Fill,
                Text = "Filter",
                // No room is kept for the load indicator, which this link never shows.
                Padding = new Padding(4, 4, 0, 0),
                Font = GridViewStyle.GridFont,
            };
            _filterLink.LinkClicked += FilterLink_LinkClicked;
            Controls.Add(_filterLink);
            Height = GridViewStyle.HeaderHeight;
        }

        [DefaultValue(typeof(FilterFormBase))]
        public Type FilterFormType
        {
            get { return _filterFormType; }
            set
            {
                if (value == _filterFormType)
                    return;
                // A new type makes a new form on the next opening.
                _filterFormType = value;
                if (_dropDown != null)
                {
                    _dropDown.Dispose();
                    _dropDown = null;
                }
                _filterForm = null;
            }
        }

        /// <summary>
        /// The filter form, made on first use.
        /// </summary>
        internal FilterFormBase FilterForm
        {
            get
            {
                if (_filterForm == null)
                {
                    _filterForm = (FilterFormBase)Activator.CreateInstance(_filterFormType);
                    _filterForm.ApplyClick += FilterForm_ApplyClick;
                    _filterForm.ClearClick += FilterForm_ClearClick;
                }
                return _filterForm;
            }
        }

        internal string FilterName
        {
            get { return _filterLink.Text; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The caption is asked for once, when the strip is first shown.
            if (!_initialNameAsked && !DesignMode)
            {
                _initialNameAsked = true;
                Raise(InitialFilterNameNeeded);
            }
        }

        private void FilterLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                ToolStripControlHost host = new ToolStripControlHost(FilterForm)
                {
                    Padding = Padding.Empty,
                    Margin = Padding.Empty,
                    AutoSize = false,
                    Size = FilterForm.Size
                };
                _dropDown.Items.Add(host);
                // The pop-up follows its form's size: Mono scales the form by its font as it
                // shows it.
                PopUpHost.FollowControlSize(host);
            }
            _dropDown.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
        }

        private void FilterForm_ApplyClick(object sender, EventArgs e)
        {
            Raise(Applied);
        }

        private void FilterForm_ClearClick(object sender, EventArgs e)
        {
            Raise(Cleared);
        }

        private void Raise(EventHandler<FilterEventsArgs> handler)
        {
            FilterEventsArgs args = new FilterEventsArgs(FilterForm);
            if (handler != null)
                handler(this, args);
            if (!string.IsNullOrEmpty(args.FilterName))
                _filterLink.Text = args.FilterName;
        }
    }
}
