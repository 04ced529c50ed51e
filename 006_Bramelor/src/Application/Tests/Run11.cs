/*
 * Three task commands open the same window tree type, each activating a different page in it. Each
 * constructor stores Tool1NTree in the base field _treeType and sets Caption. When the base passes
 * the created tree to OnTreeCreated, the override walks down from RootWindow by page Name and
 * activates the last page it reaches.
 */
using System;
using System.Linq;

namespace Bramelor.Application.Tests
{
	public class Run11Command : ActivateTaskBase
	{
		#region Constructors

		public Run11Command(ITypedServiceProvider serviceProvider) : base(serviceProvider)
		{
			this._treeType = typeof(Tool1NTree);
			this.Caption = "Run11";
		}

		#endregion

		#region Overrides

		protected override void OnTreeCreated(ApplicationWindowsTree tree)
		{
			base.OnTreeCreated(tree);
			
			// Single throws InvalidOperationException if "Page 11" is missing, or appears twice,
			// under the root.
			tree.RootWindow.Childs.Single(x => x.Name == "Page 11").Activate();
		}

		#endregion
	}
	public class Run111Command : ActivateTaskBase
	{
		#region Constructors

		public Run111Command(ITypedServiceProvider serviceProvider) : base(serviceProvider)
		{
			this._treeType = typeof(Tool1NTree);
			this.Caption = "Run111";
		}

		#endregion

		#region Overrides

		protected override void OnTreeCreated(ApplicationWindowsTree tree)
		{
			base.OnTreeCreated(tree);
			
			// Walks two levels, from the root to "Page 11" and then to "Page 111"; each step must
			// match exactly one child.
			tree.RootWindow.Childs.Single(x => x.Name == "Page 11").Childs.Single(x => x.Name == "Page 111").Activate();
		}

		#endregion
	}
	public class Run1111Command : ActivateTaskBase
	{
		#region Constructors

		public Run1111Command(ITypedServiceProvider serviceProvider) : base(serviceProvider)
		{
			this._treeType = typeof(Tool1NTree);
			this.Caption = "Run1111";
		}

		#endregion

		#region Overrides

		protected override void OnTreeCreated(ApplicationWindowsTree tree)
		{
			base.OnTreeCreated(tree);
			
			// Goes three levels deep and activates only the deepest page. The intermediate pages
			// are looked up but not activated here.
			tree.RootWindow.Childs.Single(x => x.Name == "Page 11").Childs.Single(x => x.Name == "Page 111").Childs.Single(x => x.Name == "Page 1111").Activate();
		}

		#endregion
	}
}
