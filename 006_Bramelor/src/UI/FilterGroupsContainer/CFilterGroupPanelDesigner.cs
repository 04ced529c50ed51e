/*
 * Designer for CFilterGroupPanel. It allows the panel only inside a CFilterGroupsContainer, makes
 * the panel's Body designable, and sends new child components to the body. Drag effects over the
 * panel are forced to None. Modifiers, Locked and GenerateMember are removed from its properties,
 * and an Expand/Collapse verb is offered. Initialize has to run first, because the hit test, the
 * verb and the parent lookup all use the panel and body fields it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Bramelor.UI.FilterGroupsContainer
{
    internal class CFilterGroupPanelDesigner : ParentControlDesigner 
    {
        private Bramelor.UI.FilterGroupsContainer.CFilterGroupPanel m_oFilterGroupPanel;
        private Bramelor.UI.ExpandPanel.BodyPanel m_oBody;

        private DesignerVerbCollection m_oVerbs;

        public override bool CanBeParentedTo(IDesigner parentDesigner)
        {
            return (parentDesigner != null) && (parentDesigner.Component is CFilterGroupsContainer);
        }

        protected override bool GetHitTest(Point point)
        {
            // At design time the panel itself gets mouse input only while Shift is held and the
            // cursor is over its button. Otherwise the designer handles the input.
            if (Control.ModifierKeys != Keys.Shift) return false;
          
            // The point arrives in screen coordinates and is converted to panel client coordinates
            // for InButton.
            Point pt = m_oFilterGroupPanel.PointToClient(point);
            return m_oFilterGroupPanel.InButton( pt);
        }


        public override void Initialize(IComponent component)
        {
            base.Initialize (component);
            // The as cast gives null for any other component type, and the next line would then
            // throw.
            m_oFilterGroupPanel = component as CFilterGroupPanel;
            m_oBody = m_oFilterGroupPanel.Body;
            // The body appears in the designer under the name "Body" and accepts child controls
            // itself.
            EnableDesignMode(m_oFilterGroupPanel.Body, "Body");
        }

        protected override void OnDragEnter(DragEventArgs de)
        {
            base.OnDragEnter(de);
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
                // Built on first request and reused afterwards.
                if (m_oVerbs == null)
                {
                    m_oVerbs = new DesignerVerbCollection();
                    m_oVerbs.Add(new DesignerVerb("&Expand/Collapse", new EventHandler(OnExpandCollapseVerb)));
                }
                return m_oVerbs;
            }
        }

        private void OnExpandCollapseVerb(object sender, EventArgs e)
        {
            m_oFilterGroupPanel.ExpandCollapse();
        }
        
        protected override Control GetParentForComponent(IComponent component)
        {
            // Components added through this designer are parented to the body, not to the panel.
            return m_oBody;
        }
    }
}
