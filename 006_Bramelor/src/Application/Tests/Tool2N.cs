/*
 * Builds a second window tree and the controls of its pages. Tool2NTree makes "Page 2" the root
 * with children "Page 21" and "Page 22", and puts "Page 221" under "Page 22". Each node is typed
 * by the control class given as its generic argument. ApplicationWindowTool2 lays out a carrier
 * grid fed through an Array3DController, turns the carrier filter form into a Hashtable of
 * filters, and links to its child pages. Three page controls block the calling thread with
 * Thread.Sleep for 3, 10 and 5 seconds before the base setup. ApplicationWindowTool21 opens a
 * separate Tool1NTree through the IUIControl service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;
using System.Globalization;
using System.Collections;
namespace Bramelor.Application.Tests
{
	public class Tool2NTree : ApplicationWindowsTree
	{
		#region Constructors

		public Tool2NTree()
		{
			// Children are attached through RootWindow.Childs, so the root has to be assigned
			// before any child is added.
			this.RootWindow = new ApplicationWindowInfrastructure<ApplicationWindowTool2>(this);
			this.RootWindow.Name = "Page 2";
			this.RootWindow.Image = Bramelor.Properties.Resources.EditIdle;
			
			ApplicationWindowInfrastructure<ApplicationWindowTool21> window21 = new ApplicationWindowInfrastructure<ApplicationWindowTool21>(this);
			window21.Name = "Page 21";
			this.RootWindow.Childs.Add(window21);
			
			ApplicationWindowInfrastructure<ApplicationWindowTool22> window22 = new ApplicationWindowInfrastructure<ApplicationWindowTool22>(this);
			window22.Name = "Page 22";
			this.RootWindow.Childs.Add(window22);
			
			// "Page 221" is added to window22 rather than to the root, so it can only be found
			// through the Childs of "Page 22".
			ApplicationWindowInfrastructure<ApplicationWindowTool221> window221 = new ApplicationWindowInfrastructure<ApplicationWindowTool221>(this);
			window221.Name = "Page 221";
			window22.Childs.Add(window221);

		}

		#endregion
	}
	/// <summary>
	/// Root page control: a carrier grid that fills BasePanel, with links to "Page 21" and "Page
	/// 22" docked above it.
	/// </summary>
	public class ApplicationWindowTool2 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			// Blocks the calling thread for 3000 ms before any setup runs, so nothing else on that
			// thread proceeds meanwhile.
			System.Threading.Thread.Sleep(3000);
			base.InitializeWindowInfrastructure(infrastructure);
			//
			// array3DController1
			// 
			Array3DController array3DController1 = new Array3DController();
			// The controller starts empty, with no current row (index -1). Its data is attached
			// only after the grid has been added to BasePanel.
			array3DController1.CurrentRow = null;
			array3DController1.CurrentRowIndex = -1;
			array3DController1.DataSource = null;
			array3DController1.DepthType = DepthType.OneStepPerK;

			BramelorGrid bramelorGrid1 = new BramelorGrid();

			BramelorGrigComboEditColumn idBramelorGridColumn1 = new BramelorGrigComboEditColumn();
			NumericBehavior numericBehavior1 = new NumericBehavior();

			BramelorGrigComboEditColumn ratePlanNameBramelorGridColumn1 = new BramelorGrigComboEditColumn();
			BramelorGrigComboEditColumn descriptionBramelorGridColumn1 = new BramelorGrigComboEditColumn();
			BramelorGrigComboEditColumn enabledBramelorGridColumn1 = new BramelorGrigComboEditColumn();
			BramelorGridImageColumn bramelorGridImageColumn1 = new BramelorGridImageColumn();
			BramelorGridImageColumn bramelorGridImageColumn2 = new BramelorGridImageColumn();

			// The order of this array sets the column order. The DataPropertyName values "0" to
			// "5" assigned below follow the same order.
			bramelorGrid1.Columns.AddRange(new BramelorGridColumnBase[] {
            idBramelorGridColumn1,
            ratePlanNameBramelorGridColumn1,
            descriptionBramelorGridColumn1,
            enabledBramelorGridColumn1,
            bramelorGridImageColumn1,
            bramelorGridImageColumn2});
			bramelorGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			// This type is overwritten near the end of the method by CCarriersFilterForm, which is
			// the type the FiltersApplied handler casts to.
			bramelorGrid1.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
			bramelorGrid1.FrozenColumnsCount = 0;
			bramelorGrid1.FrozenTotals = false;
			bramelorGrid1.GridMode = GridMode.FullRowEditInForm;
			bramelorGrid1.HeaderText = "Carriers";
			bramelorGrid1.ImportanceProperty = null;
			bramelorGrid1.Location = new System.Drawing.Point(0, 0);
			bramelorGrid1.Name = "bramelorGrid1";
			bramelorGrid1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			bramelorGrid1.Selectable = true;
			bramelorGrid1.ShowFilterPanel = true;
			bramelorGrid1.ShowHeaderPanel = true;
			bramelorGrid1.ShowHeaders = true;
			bramelorGrid1.ShowHorizontalFrames = true;
			bramelorGrid1.ShowVerticalFrames = true;
			bramelorGrid1.Size = new System.Drawing.Size(623, 392);
			bramelorGrid1.SourceController = array3DController1;
			bramelorGrid1.TabIndex = 0;
			bramelorGrid1.Text = "bramelorGrid1";
			bramelorGrid1.TotalProperty = null;
			// Editing any row activates "Page 21"; the handler does not read EditRowArgs.
			bramelorGrid1.EditRow += delegate(Object senderg1, EditRowArgs eg1)
			{
			Infrastructure.Childs.Single(x => x.Name == "Page 21").Activate();
			};
			bramelorGrid1.FiltersApplied += delegate(Object sender2, FilterEventsArgs e2)
			{
				// The filter name is always the fixed prefix fName; the values the user chose go
				// into e2.Filters instead.
				e2.FilterName = fName;
				// Direct cast: if FilterForm is not a CCarriersFilterForm, this throws
				// InvalidCastException. It depends on the FilterEditorType assigned later in this
				// method.
				CCarriersFilterForm cff = (CCarriersFilterForm) e2.FilterForm;

				ByNameBindingRead(e2, cff);
			};
			bramelorGrid1.FiltersCleared += delegate(Object sender, FilterEventsArgs e)
			{
				// Clearing sets the caption to the prefix followed by "All". This handler does not
				// touch e.Filters.
				e.FilterName = "Show carriers with: All";
			};




			// 
			// idBramelorGridColumn1
			// 
			idBramelorGridColumn1.Behavior = numericBehavior1;
			idBramelorGridColumn1.BehaviorStyle = ComboEditBehaviorStyle.Custom;
			idBramelorGridColumn1.DataPropertyName = "0";
			idBramelorGridColumn1.DefaultCellStyle = null;
			idBramelorGridColumn1.MinimumWidth = 30;
			idBramelorGridColumn1.Name = "ID";
			idBramelorGridColumn1.Owner = bramelorGrid1.Columns;
			idBramelorGridColumn1.Searchable = false;
			idBramelorGridColumn1.Sortable = true;
			idBramelorGridColumn1.Width = 50;

			// 
			// numericBehavior1
			// 
			numericBehavior1.CurrentCulture = new CultureInfo("ru-RU");
			numericBehavior1.IgnoreCharPattern = "[^0-9- \u00A0,.]";
			numericBehavior1.TextAlign = HorizontalAlignment.Right;
			numericBehavior1.TextFormat = "# ### ### ##0";
			numericBehavior1.TypeCode = TypeCode.Int32;

			// 
			// ratePlanNameBramelorGridColumn1
			// 
			ratePlanNameBramelorGridColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			ratePlanNameBramelorGridColumn1.BehaviorStyle = ComboEditBehaviorStyle.TextLine;
			ratePlanNameBramelorGridColumn1.DataPropertyName = "1";
			ratePlanNameBramelorGridColumn1.DefaultCellStyle = null;
			ratePlanNameBramelorGridColumn1.HeaderText = "Carrier name";
			ratePlanNameBramelorGridColumn1.MinimumWidth = 30;
			ratePlanNameBramelorGridColumn1.Name = "carrier";
			ratePlanNameBramelorGridColumn1.Owner = bramelorGrid1.Columns;
			ratePlanNameBramelorGridColumn1.Searchable = true;
			ratePlanNameBramelorGridColumn1.Sortable = true;
			// 
			// descriptionBramelorGridColumn1
			// 
			descriptionBramelorGridColumn1.BehaviorStyle = ComboEditBehaviorStyle.TextLine;
			descriptionBramelorGridColumn1.DataPropertyName = "2";
			descriptionBramelorGridColumn1.DefaultCellStyle = null;
			descriptionBramelorGridColumn1.HeaderText = "Account manager";
			descriptionBramelorGridColumn1.MinimumWidth = 14;
			descriptionBramelorGridColumn1.Name = "manager";
			descriptionBramelorGridColumn1.Owner = bramelorGrid1.Columns;
			// This column and the country column are read-only, while the ID and carrier-name
			// columns do not set ReadOnly.
			descriptionBramelorGridColumn1.ReadOnly = true;
			descriptionBramelorGridColumn1.Searchable = false;
			descriptionBramelorGridColumn1.Sortable = true;
			descriptionBramelorGridColumn1.Width = 200;
			// 
			// enabledBramelorGridColumn1
			// 
			enabledBramelorGridColumn1.BehaviorStyle = ComboEditBehaviorStyle.TextLine;
			enabledBramelorGridColumn1.DataPropertyName = "3";
			enabledBramelorGridColumn1.DefaultCellStyle = null;
			enabledBramelorGridColumn1.HeaderText = "Country";
			enabledBramelorGridColumn1.MinimumWidth = 14;
			enabledBramelorGridColumn1.Name = "country";
			enabledBramelorGridColumn1.Owner = bramelorGrid1.Columns;
			enabledBramelorGridColumn1.ReadOnly = true;
			enabledBramelorGridColumn1.Searchable = false;
			enabledBramelorGridColumn1.Sortable = true;
			enabledBramelorGridColumn1.Width = 200;
			// 
			// bramelorGridImageColumn1
			// 
			bramelorGridImageColumn1.DataPropertyName = "4";
			bramelorGridImageColumn1.DefaultCellStyle = null;
			bramelorGridImageColumn1.HeaderText = "";
			bramelorGridImageColumn1.MinimumWidth = 20;
			bramelorGridImageColumn1.Name = "bramelorGridImageColumn1";
			bramelorGridImageColumn1.Owner = bramelorGrid1.Columns;
			// Both image columns are fixed at 20 pixels wide, and the user cannot resize them.
			bramelorGridImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			bramelorGridImageColumn1.Searchable = false;
			bramelorGridImageColumn1.Sortable = true;
			bramelorGridImageColumn1.Width = 20;
			// 
			// bramelorGridImageColumn2
			// 
			bramelorGridImageColumn2.DataPropertyName = "5";
			bramelorGridImageColumn2.HeaderText = "";
			bramelorGridImageColumn2.MinimumWidth = 20;
			bramelorGridImageColumn2.Name = "bramelorGridImageColumn2";
			bramelorGridImageColumn2.Owner = bramelorGrid1.Columns;
			bramelorGridImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			bramelorGridImageColumn2.Searchable = false;
			bramelorGridImageColumn2.Sortable = true;
			bramelorGridImageColumn2.Width = 20;




			// The Fill grid is added before the Top-docked links. WinForms lays out docking in
			// reverse order of addition, so the grid gets only the space the links leave.
			BasePanel.Controls.Add(bramelorGrid1);
			// Rows come from GridArrays.BuildCarrierList only now, after the grid has been placed
			// on the panel and bound to this controller.
			array3DController1.DataSource = GridArrays.BuildCarrierList();

			// Replaces the FilterFormBase type set earlier, and the FiltersApplied cast depends on
			// this type.
			bramelorGrid1.FilterEditorType = typeof(CCarriersFilterForm);

			CLinkLabel label21 = new CLinkLabel();
			label21.Text = "Move to 21";
			label21.Dock = System.Windows.Forms.DockStyle.Top;
			label21.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				Infrastructure.Childs.Single(x => x.Name == "Page 21").Activate();
			});
			BasePanel.Controls.Add(label21);

			CLinkLabel label22 = new CLinkLabel();
			label22.Text = "Move to 22";
			label22.Dock = System.Windows.Forms.DockStyle.Top;
			label22.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender12, LinkLabelLinkClickedEventArgs e12)
			{
				Infrastructure.Childs.Single(x => x.Name == "Page 22").Activate();
			});
			BasePanel.Controls.Add(label22);
		}
		/// <summary>
		/// Prefix used as the filter name once filters are applied. The cleared case writes its own
		/// literal that ends in " All".
		/// </summary>
		private const string fName = "Show carriers with:";
		/// <summary>
		/// Builds a new Hashtable, mostly keyed by the form's label texts, each mapped to the value
		/// of the matching input. Assigning it to e.Filters replaces any table the event already
		/// held.
		/// </summary>
		private void ByNameBindingRead(FilterEventsArgs e, CCarriersFilterForm cff)
		{
			// Hashtable.Add throws ArgumentException on a repeated key. So every label text used
			// here, "with origination", "with termination" and the checkbox text must all differ.
			e.Filters = new Hashtable();
			e.Filters.Add(cff.lblAccountManager.Text, cff.cmbAccountManager.Value);
			e.Filters.Add(cff.lblActual.Text, cff.cmbActualName.Value);
			e.Filters.Add(cff.lblCarrierId.Text, cff.cmbCarrierId.Value);
			e.Filters.Add(cff.lblContractCompany.Text, cff.cmbContractCompany.Value);
			e.Filters.Add(cff.lblContractName.Text, cff.cmbContractName.Value);
			e.Filters.Add(cff.lblCountry.Text, cff.cmbCountry.Value);
			e.Filters.Add(cff.lblCreatedAfter.Text, cff.cmbCreatedAfter.Value);

			// Tri-state mapping: Checked gives true, Unchecked gives false and Indeterminate gives
			// null. The null initial value also covers any other state.
			bool? bOrigination = null;
			switch (cff.cbOrigination.CheckState)
			{
				case CheckState.Checked:
					bOrigination = true;
					break;
				case CheckState.Indeterminate:
					bOrigination = null;
					break;
				case CheckState.Unchecked:
					bOrigination = false;
					break;
			}
			// Keyed by a literal rather than by a label text, unlike the inputs above; the
			// termination entry below works the same way.
			e.Filters.Add("with origination", bOrigination);

			bool? bTermination = null;
			switch (cff.cbTemination.CheckState)
			{
				case CheckState.Checked:
					bTermination = true;
					break;
				case CheckState.Indeterminate:
					bTermination = null;
					break;
				case CheckState.Unchecked:
					bTermination = false;
					break;
			}
			e.Filters.Add("with termination", bTermination);
			e.Filters.Add(cff.lblEmail.Text, cff.cmbEMail.Value);
			e.Filters.Add(cff.lblGroupID.Text, cff.cmbGroupId.Value);
			e.Filters.Add(cff.lblIP.Text, cff.cmbIP.Value);
			e.Filters.Add(cff.lblNumber.Text, cff.cmbNumber.Value);
			e.Filters.Add(cff.lblPrefix.Text, cff.cmbPrefix.Value);
			// Keyed by the checkbox's own Text and stored as its Checked value, without the
			// tri-state mapping used for origination and termination.
			e.Filters.Add(cff.cbOnlyWithActiveAgreements.Text, cff.cbOnlyWithActiveAgreements.Checked);
		}


		#endregion
	}
	
	/// <summary>
	/// Page whose only link opens "Page 12" in a separate Tool1NTree instead of moving within this
	/// tree.
	/// </summary>
	public class ApplicationWindowTool21 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			// Blocks the calling thread for 10000 ms, the longest of the three delays in this
			// file, before the base setup.
			System.Threading.Thread.Sleep(10000);
			base.InitializeWindowInfrastructure(infrastructure);
			CLinkLabel label12 = new CLinkLabel();
			label12.Text = "Open 12 in new tree";
			label12.Location = new System.Drawing.Point(20, 20);
			label12.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				// Gets the IUIControl service from this tree's ServiceProvider and prepares a new
				// Tool1NTree. The callback receives the new tree, clears its image and sets its
				// caption.
				ApplicationWindowsTree tree = Infrastructure.Tree.ServiceProvider.GetService<IUIControl>().PrepareApplicationWindowsTree(typeof(Tool1NTree), 
					delegate(ApplicationWindowsTree initTree)
					{
						initTree.Image = null;
						initTree.Caption = "Open 12 from 21";
					}
				);
				// The lookup starts at the new tree's root and throws if exactly one child named
				// "Page 12" is not found.
				tree.RootWindow.Childs.Single(x => x.Name == "Page 12").Activate();
			});
			// AutoSize lets the label size itself to its text, which is longer than the other link
			// texts.
			label12.AutoSize = true;
			BasePanel.Controls.Add(label12);
		}

		#endregion
	}
	/// <summary>
	/// Page with a link to its child "Page 221" and a button that opens AddRuleForCodesDialog with
	/// default options.
	/// </summary>
	public class ApplicationWindowTool22 : ApplicationControlBaseForTool
	{
		#region Overrides

		protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			// Blocks the calling thread for 5000 ms before the base setup.
			System.Threading.Thread.Sleep(5000);
			base.InitializeWindowInfrastructure(infrastructure);
			
			CLinkLabel label221 = new CLinkLabel();
			label221.Text = "Move to 221";
			label221.Location = new System.Drawing.Point(20, 20);
			label221.LinkClicked += new LinkLabelLinkClickedEventHandler(delegate(Object sender11, LinkLabelLinkClickedEventArgs e11)
			{
				// Searches only this window's own Childs, which matches the tree built in
				// Tool2NTree, where "Page 221" sits under "Page 22".
				Infrastructure.Childs.Single(x => x.Name == "Page 221").Activate();
			});
			BasePanel.Controls.Add(label221);

			CButton btn = new CButton();
			btn.Text = "Call dialog panel";
			btn.Location = new System.Drawing.Point(20, 80);
			btn.Click += new EventHandler(delegate(Object senderb1, EventArgs eb1)
			{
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
}
