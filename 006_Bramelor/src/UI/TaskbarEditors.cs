/*
 * Design-time support for the group panels: the collection editor edits TaskItemCollection values,
 * and the group panel designer allows a GroupPanel only inside an ExpandableGroupsContainer. The
 * designer exposes the panel's Body as its own design surface and puts new child components there,
 * while refusing drags over the group panel itself. Initialize must run before the other members,
 * since it caches the panel and its body.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Bramelor.UI
{
    internal class TaskItemCollectionEditor : CollectionEditor
    {
        public TaskItemCollectionEditor():base(typeof(TaskItemCollection))
        {
        
        }
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            return base.CreateCollectionForm();
        }
    }
}

namespace Bramelor.UI.ExpandPanel
{
    internal class GroupPanelDesigner : ParentControlDesigner
    {
        private GroupPanel _filterGroupPanel;
        private BodyPanel _body;
        private DesignerVerbCollection _verbs;

        public override bool CanBeParentedTo(IDesigner parentDesigner) 
            => parentDesigner != null && parentDesigner.Component is ExpandableGroupsContainer;

        protected override bool GetHitTest(Point point)
        {
            // Mouse input reaches the panel only while Shift is held and the point is over its
            // button; otherwise the designer handles it. The point arrives in screen coordinates,
            // so it is converted first.
            if (Control.ModifierKeys != Keys.Shift) return false;
            Point p = _filterGroupPanel.PointToClient(point);
            return _filterGroupPanel.InButton(p);
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The component must be a GroupPanel; any other type leaves the field null and the
            // next line throws.
            _filterGroupPanel = component as GroupPanel;
            _body = _filterGroupPanel.Body;
            // Registers Body as a nested designable control named "Body", so its children can be
            // edited in place.
            EnableDesignMode(_filterGroupPanel.Body, "Body");
        }

        protected override void OnDragEnter(DragEventArgs de)
        {
            base.OnDragEnter(de);
            // Setting the effect after the base call overrides whatever the base chose, so no drag
            // is accepted over the panel.
            de.Effect = DragDropEffects.None;
        }
        protected override void OnDragOver(DragEventArgs de)
        {
            base.OnDragOver(de);
            de.Effect = DragDropEffects.None;
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            properties.Remove("Modifiers");
            properties.Remove("Locked");
            properties.Remove("GenerateMember");
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Built on the first request and then reused for every later call.
                if (_verbs == null)
                {
                    _verbs = new DesignerVerbCollection();
                    _verbs.Add(new DesignerVerb("&Expand/Collapse", new EventHandler(OnExpandCollapseVerb)));
                }
                return _verbs;
            }
        }
        private void OnExpandCollapseVerb(object sender, EventArgs e) => _filterGroupPanel.ExpandCollapse();
        protected override Control GetParentForComponent(IComponent component) => _body;
    }

	[Designer(typeof(BodyPanelDesigner))]
	[ToolboxItemAttribute(false)]
	public sealed class BodyPanel : Control
	{
		public BodyPanel()
		{
			// The body panel cannot take focus as a selectable control.
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
