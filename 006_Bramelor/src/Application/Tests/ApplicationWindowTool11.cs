/*
 * Window controls for a tree of named pages. Each InitializeWindowInfrastructure override runs the
 * base setup first, then adds link labels and buttons to BasePanel at fixed positions. A link
 * handler finds a page by Name with LINQ Single when it is clicked and calls Activate on it. The
 * page is looked up either among the window's own Childs or by walking down from the tree's
 * RootWindow. Buttons open AddRuleForCodesDialog with this control as owner. Two windows override
 * OnActivated to show an error message box each time they are activated, at different modal
 * levels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application.Tests
{
	#region ApplicationWindows

	/// <summary>
	/// Window with two links: one to its own child page, and one to a page reached from the root of
	/// the tree.
	/// </summary>
	public class ApplicationWindowTool11 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			
			CLinkLabel label111 = new CLinkLabel();
			label111.Text = "Move to 111";
			label111.Location = new System.Drawing.Point(20, 20);
			label111.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				// Single runs when the link is clicked, not during setup, and throws
				// InvalidOperationException if no child, or more than one child, is named "Page
				// 111".
				Infrastructure.Childs.Single(x => x.Name == "Page 111").Activate();
			});
			BasePanel.Controls.Add(label111);
			
			CLinkLabel label122 = new CLinkLabel();
			label122.Text = "Move to 122";
			label122.Location = new System.Drawing.Point(20, 40);
			label122.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender12, LinkLabelLinkClickedEventArgs e12)
			{
				// "Page 122" is not a child of this window, so the path starts at Tree.RootWindow
				// and goes down through "Page 12". Each step throws if its name is missing or
				// repeated.
				Infrastructure.Tree.RootWindow.Childs.Single(x => x.Name == "Page 12").Childs.Single(x => x.Name == "Page 122").Activate();
			});
			BasePanel.Controls.Add(label122);
		}

		#endregion
	}
	public class ApplicationWindowTool12 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			
			CLinkLabel label121 = new CLinkLabel();
			label121.Text = "Move to 121";
			label121.Location = new System.Drawing.Point(20, 20);
			label121.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				// Looks only in this window's own Childs, so "Page 121" and "Page 122" must both
				// be direct children of this page.
				Infrastructure.Childs.Single(x => x.Name == "Page 121").Activate();
			});
			BasePanel.Controls.Add(label121);
			
			CLinkLabel label122 = new CLinkLabel();
			label122.Text = "Move to 122";
			label122.Location = new System.Drawing.Point(20, 40);
			label122.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender12, LinkLabelLinkClickedEventArgs e12)
			{
				Infrastructure.Childs.Single(x => x.Name == "Page 122").Activate();
			});
			BasePanel.Controls.Add(label122);

			CButton btn = new CButton();
			btn.Text = "Call dialog panel";
			btn.Location = new System.Drawing.Point(20, 80);
			btn.Click += new EventHandler(delegate(Object senderb1, EventArgs eb1)
			{
				// A new dialog is created on every click and shown with this window as owner, plus
				// a callback for when it finishes.
				AddRuleForCodesDialog dialog = new AddRuleForCodesDialog();
				dialog.ShowDialog(this, delegate(Object senderd1, EventArgs ed1)
				{
					this.ToString();
				});				
			});
			btn.AutoSize = true;
			BasePanel.Controls.Add(btn);
		}
		
		#endregion
	}
	/// <summary>
	/// Besides the link and the button, this window opens the dialog by itself after each show,
	/// through ShowDialogCommand.
	/// </summary>
	public class ApplicationWindowTool111 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			
			CLinkLabel label1111 = new CLinkLabel();
			label1111.Text = "Move to 1111";
			label1111.Location = new System.Drawing.Point(20, 20);
			label1111.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				Infrastructure.Childs.Single(x => x.Name == "Page 1111").Activate();
			});
			BasePanel.Controls.Add(label1111);

			CButton btn = new CButton();
			btn.Text = "Call dialog panel";
			btn.Location = new System.Drawing.Point(20, 80);
			btn.Click += new EventHandler(delegate(Object senderb1, EventArgs eb1)
			{
				ShowDialogCommand();
			});
			btn.AutoSize = true;
			BasePanel.Controls.Add(btn);
		}
		protected override void OnAfterShow(EventArgs eventArgs)
		{
			base.OnAfterShow(eventArgs);
			// Runs after the base handler, so the dialog opens once the window has been shown. The
			// button at (20, 80) opens the same dialog again on demand.
			ShowDialogCommand();
		}
		/// <summary>
		/// Shared by the button and OnAfterShow. It builds a new AddRuleForCodesDialog instance on
		/// each call and gives it an empty completion callback.
		/// </summary>
		private void ShowDialogCommand()
		{
			AddRuleForCodesDialog dialog = new AddRuleForCodesDialog();
			dialog.ShowDialog = true;
			dialog.ShowDialog(this, delegate(Object senderd1, EventArgs ed1)
			{
			});				
		}
		#endregion
	}
	public class ApplicationWindowTool1111 : ApplicationControlBaseForTool
	{
		#region Overrides

		/// <summary>
		/// Runs on every activation, after the base handler. It shows an error message box with a
		/// Close button at ModalLevel.Application, and the result callback ignores which button was
		/// pushed.
		/// </summary>
		protected internal override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			
			MessageBoxEventArgs args = new MessageBoxEventArgs(
                ModalLevel.Application, MessageBoxIcon.Error,
					DialogButtons.Close, "Error", "Error in activation");
            this.MessageBoxShow(args, delegate(DialogPushedButton result)
                {
                });
		}

		#endregion
	}
	/// <summary>
	/// Adds no overrides, so everything this page does comes from ApplicationControlBaseForTool.
	/// </summary>
	public class ApplicationWindowTool121 : ApplicationControlBaseForTool
	{
		#region Overrides

		#endregion
	}
	public class ApplicationWindowTool122 : ApplicationControlBaseForTool
	{
		#region Overrides
		/// <summary>
		/// Shows the same error message box as ApplicationWindowTool1111 on each activation, but at
		/// ModalLevel.Tool instead of ModalLevel.Application.
		/// </summary>
		protected internal override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			
			MessageBoxEventArgs args = new MessageBoxEventArgs(
                ModalLevel.Tool, MessageBoxIcon.Error,
					DialogButtons.Close, "Error", "Error in activation");
            this.MessageBoxShow(args, delegate(DialogPushedButton result)
                {
                });
		}
		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			
			CLinkLabel label1221 = new CLinkLabel();
			label1221.Text = "Move to 1221";
			label1221.Location = new System.Drawing.Point(20, 20);
			label1221.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				// Searches this window's own Childs, so "Page 1221" must be a direct child of this
				// page.
				Infrastructure.Childs.Single(x => x.Name == "Page 1221").Activate();
			});
			BasePanel.Controls.Add(label1221);
		}

		#endregion
	}
	public class ApplicationWindowTool1221 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);

			// Turns off the command bar for this window's infrastructure right after the base
			// setup. Unlike the other windows here, it does this before adding its only control.
			this.Infrastructure.CommandBarVisible = false;
			
			CButton btn = new CButton();
			btn.Text = "Call dialog panel";
			btn.Location = new System.Drawing.Point(20, 80);
			btn.Click += new EventHandler(delegate(Object senderb1, EventArgs eb1)
			{
				AddRuleForCodesDialog dialog = new AddRuleForCodesDialog();
				// ShowError is set before ShowDialog so the dialog opens with that option on. The
				// other buttons in this file leave it at its default.
				dialog.ShowError = true;
				dialog.ShowDialog(this, delegate(Object senderd1, EventArgs ed1)
				{
					this.ToString();
				});				
			});
			btn.AutoSize = true;
			BasePanel.Controls.Add(btn);
		}

		#endregion
	}
	
	#endregion
	
}
