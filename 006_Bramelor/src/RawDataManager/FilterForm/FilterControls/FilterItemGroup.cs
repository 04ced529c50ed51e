using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RawDataManager.FilterForm.FilterControls
{
    /// <summary>
    /// A group of filter rows and subgroups in FilterItems, joined in order by the And or Or that
    /// each one's menu holds; the first one holding End closes the group. Filter gives the row
    /// filter of the group, each subgroup's in brackets, and SetReadableFilter shows the same
    /// conditions in words under the title. The members' menus edit the group: And or Or on the
    /// last one adds a row, End drops those after it, Delete and Insert remove or add a row there,
    /// Make subgroup puts a row in a group of its own and Unmark group puts a group's members back
    /// in its place. The primary group is the whole filter and has no menu of its own.
    /// </summary>
    public class FilterItemGroup : UserControl, IFilterItem, IFilterItemData
    {
        private List<FilterItemField> _fields;
        private bool _primaryGroup;

        public FilterItemGroup()
        {
            InitializeComponent();
        }

        public FilterItemGroup(List<FilterItemField> fields)
            : this()
        {
            _fields = fields;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FilterItemField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Holds the rows (FilterItem) and subgroups (FilterItemGroup) in their order.
        /// </summary>
        public Control FilterItems
        {
            get { return filterItemsPanel; }
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public bool PrimaryGroup
        {
            get { return _primaryGroup; }
            set
            {
                _primaryGroup = value;
                groupMenuButton.Visible = !value;
                BorderStyle = value ? BorderStyle.None : BorderStyle.FixedSingle;
            }
        }

        public FilterItemMenuButton.Items SelectedMenuItem
        {
            get { return (FilterItemMenuButton.Items)groupMenuButton.Item; }
            set { groupMenuButton.Item = (FilterItemGroupMenuButton.Items)value; }
        }

        public string Conjunction
        {
            get
            {
                if (SelectedMenuItem == FilterItemMenuButton.Items.AndItem)
                    return "AND";
                if (SelectedMenuItem == FilterItemMenuButton.Items.OrItem)
                    return "OR";
                return "";
            }
        }

        public string Filter
        {
            get { return Join(member => member.Filter); }
        }

        public string ReadableFilter
        {
            get { return Join(member => member.ReadableFilter); }
        }

        /// <summary>
        /// The members' conditions up to the first member holding End, each joined to the one before
        /// by that one's conjunction; members with no condition are passed over.
        /// </summary>
        private string Join(Func<IFilterItem, string> condition)
        {
            StringBuilder result = new StringBuilder();
            string conjunction = null;
            foreach (IFilterItem member in filterItemsPanel.Controls)
            {
                string text = condition(member);
                if (!String.IsNullOrEmpty(text))
                {
                    if (result.Length > 0)
                        result.Append(' ').Append(conjunction).Append(' ');
                    result.Append(member is FilterItemGroup ? "(" + text + ")" : text);
                    conjunction = member.Conjunction;
                }
                if (member.Conjunction.Length == 0)
                    break;
            }
            return result.ToString();
        }

        public void SetReadableFilter()
        {
            readableFilterLabel.Text = ReadableFilter;
            readableFilterLabel.Visible = readableFilterLabel.Text.Length > 0;
        }

        /// <summary>
        /// Rows of this group and its subgroups that have no condition yet take the column.
        /// </summary>
        public void SetCurrentColumn(string columnName)
        {
            foreach (Control member in filterItemsPanel.Controls)
            {
                if (member is FilterItem)
                    ((FilterItem)member).SetCurrentColumn(columnName);
                else
                    ((FilterItemGroup)member).SetCurrentColumn(columnName);
            }
        }

        public void AddFilterItem(FilterItem item)
        {
            InsertMember(item, filterItemsPanel.Controls.Count);
        }

        public void AddSubgroup(FilterItemGroup group)
        {
            InsertMember(group, filterItemsPanel.Controls.Count);
        }

        /// <summary>
        /// Leaves the group with one new row.
        /// </summary>
        public void ClearFilterItems()
        {
            while (filterItemsPanel.Controls.Count > 0)
                RemoveMember(filterItemsPanel.Controls[0]).Dispose();
            AddFilterItem(NewFilterItem());
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterItemData ItemData
        {
            get
            {
                FilterItemData data = new FilterItemData() { IsGroup = true, MenuIndex = (int)SelectedMenuItem };
                foreach (IFilterItemData member in filterItemsPanel.Controls)
                    data.Items.Add(member.ItemData);
                return data;
            }
            set
            {
                while (filterItemsPanel.Controls.Count > 0)
                    RemoveMember(filterItemsPanel.Controls[0]).Dispose();
                foreach (FilterItemData member in value.Items)
                    InsertMember(SharedComboEditFunctions.CreateControls(member, Fields), filterItemsPanel.Controls.Count);
                SelectedMenuItem = (FilterItemMenuButton.Items)value.MenuIndex;
            }
        }

        private FilterItem NewFilterItem()
        {
            return new FilterItem(FilterItem.FieldTypes.StringExpression, Fields);
        }

        private void InsertMember(Control member, int index)
        {
            filterItemsPanel.Controls.Add(member);
            filterItemsPanel.Controls.SetChildIndex(member, index);
            FilterItem item = member as FilterItem;
            if (item != null)
            {
                item.SelectedAndOr += Member_SelectionChanged;
                item.SelectedEnd += Member_SelectionChanged;
                item.SelectedDelete += Member_SelectionChanging;
                item.SelectedInsert += Member_SelectionChanging;
                item.SelectedMakeSubgroup += Member_SelectionChanging;
            }
            else
            {
                ((FilterItemGroup)member).groupMenuButton.SelectionChanged += Member_SelectionChanged;
                ((FilterItemGroup)member).groupMenuButton.SelectionChanging += Member_SelectionChanging;
            }
        }

        private Control RemoveMember(Control member)
        {
            filterItemsPanel.Controls.Remove(member);
            if (member is FilterItem)
                ((FilterItem)member).ClearAllEvents();
            else
            {
                ((FilterItemGroup)member).groupMenuButton.SelectionChanged -= Member_SelectionChanged;
                ((FilterItemGroup)member).groupMenuButton.SelectionChanging -= Member_SelectionChanging;
            }
            return member;
        }

        /// <summary>
        /// The member of this group a menu belongs to: a row raises its own events, a subgroup's
        /// menu button sits in the subgroup.
        /// </summary>
        private Control MemberOf(object sender)
        {
            Control control = (Control)sender;
            while (control.Parent != filterItemsPanel)
                control = control.Parent;
            return control;
        }

        private void Member_SelectionChanged(object sender, MenuButton.MenuButtonSelectionChangedEventArgs e)
        {
            Control member = MemberOf(sender);
            int index = filterItemsPanel.Controls.IndexOf(member);
            switch ((FilterItemMenuButton.Items)e.NewSelectedIndex)
            {
                case FilterItemMenuButton.Items.AndItem:
                case FilterItemMenuButton.Items.OrItem:
                    if (index == filterItemsPanel.Controls.Count - 1)
                        AddFilterItem(NewFilterItem());
                    break;
                case FilterItemMenuButton.Items.EndItem:
                    while (filterItemsPanel.Controls.Count > index + 1)
                        RemoveMember(filterItemsPanel.Controls[index + 1]).Dispose();
                    break;
            }
        }

        private void Member_SelectionChanging(object sender, MenuButton.MenuButtonSelectionChangingEventArgs e)
        {
            Control member = MemberOf(sender);
            int index = filterItemsPanel.Controls.IndexOf(member);
            switch ((FilterItemMenuButton.Items)e.NewSelectedIndex)
            {
                case FilterItemMenuButton.Items.Delete:
                    e.Cancel = true;
                    // Removed, not disposed: the click that got here is still running in its menu.
                    RemoveMember(member);
                    if (filterItemsPanel.Controls.Count == 0)
                        AddFilterItem(NewFilterItem());
                    else if (index == filterItemsPanel.Controls.Count)
                        ((IFilterItem)filterItemsPanel.Controls[index - 1]).SelectedMenuItem = FilterItemMenuButton.Items.EndItem;
                    break;
                case FilterItemMenuButton.Items.Insert:
                    e.Cancel = true;
                    FilterItem item = NewFilterItem();
                    item.SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
                    InsertMember(item, index);
                    break;
                case FilterItemMenuButton.Items.MakeSubGroup:
                    e.Cancel = true;
                    IFilterItem filterItem = (IFilterItem)RemoveMember(member);
                    if (member is FilterItem)
                    {
                        // The row goes into a new group that takes its place and its conjunction.
                        FilterItemGroup group = new FilterItemGroup(Fields) { Title = "Group" };
                        group.SelectedMenuItem = filterItem.SelectedMenuItem;
                        filterItem.SelectedMenuItem = FilterItemMenuButton.Items.EndItem;
                        group.AddFilterItem((FilterItem)member);
                        InsertMember(group, index);
                    }
                    else
                    {
                        // Unmark group: its members take its place, the last one its conjunction.
                        FilterItemGroup group = (FilterItemGroup)member;
                        Control[] members = group.filterItemsPanel.Controls.Cast<Control>().ToArray();
                        foreach (Control inner in members)
                            InsertMember(group.RemoveMember(inner), index++);
                        ((IFilterItem)members[members.Length - 1]).SelectedMenuItem = group.SelectedMenuItem;
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel layoutPanel;
        private FlowLayoutPanel headerPanel;
        private Label titleLabel;
        private FilterItemGroupMenuButton groupMenuButton;
        private FlowLayoutPanel filterItemsPanel;
        private Label readableFilterLabel;

        private void InitializeComponent()
        {
            this.layoutPanel = new FlowLayoutPanel();
            this.headerPanel = new FlowLayoutPanel();
            this.titleLabel = new Label();
            this.groupMenuButton = new FilterItemGroupMenuButton();
            this.filterItemsPanel = new FlowLayoutPanel();
            this.readableFilterLabel = new Label();
            this.layoutPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.AutoSize = true;
            this.layoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.layoutPanel.Controls.Add(this.headerPanel);
            this.layoutPanel.Controls.Add(this.filterItemsPanel);
            this.layoutPanel.Controls.Add(this.readableFilterLabel);
            this.layoutPanel.FlowDirection = FlowDirection.TopDown;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.WrapContents = false;
            // 
            // headerPanel
            // 
            this.headerPanel.AutoSize = true;
            this.headerPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.groupMenuButton);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.WrapContents = false;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.ForeColor = Color.FromArgb(70, 70, 70);
            this.titleLabel.Margin = new Padding(3, 9, 3, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Group";
            // 
            // groupMenuButton
            // 
            this.groupMenuButton.Name = "groupMenuButton";
            this.groupMenuButton.Size = new Size(87, 27);
            // 
            // filterItemsPanel
            // 
            this.filterItemsPanel.AutoSize = true;
            this.filterItemsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.filterItemsPanel.FlowDirection = FlowDirection.TopDown;
            this.filterItemsPanel.Name = "filterItemsPanel";
            this.filterItemsPanel.WrapContents = false;
            // 
            // readableFilterLabel
            // 
            this.readableFilterLabel.AutoSize = true;
            this.readableFilterLabel.ForeColor = Color.FromArgb(70, 70, 70);
            this.readableFilterLabel.MaximumSize = new Size(480, 0);
            this.readableFilterLabel.Name = "readableFilterLabel";
            this.readableFilterLabel.Visible = false;
            // 
            // FilterItemGroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.layoutPanel);
            this.Name = "FilterItemGroup";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
