using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// The carriers grid's filter form (page 2 of the windows prototype): a field for each carrier
    /// property and the three check boxes; the page reads them by their label texts when the filter
    /// is applied.
    /// </summary>
    public class CCarriersFilterForm : FilterFormBase
    {
        public CLabel lblAccountManager, lblActual, lblCarrierId, lblContractCompany, lblContractName, lblCountry,
            lblCreatedAfter, lblEmail, lblGroupID, lblIP, lblNumber, lblPrefix;
        public ComboEdit cmbAccountManager, cmbActualName, cmbCarrierId, cmbContractCompany, cmbContractName, cmbCountry,
            cmbCreatedAfter, cmbEMail, cmbGroupId, cmbIP, cmbNumber, cmbPrefix;
        public CCheckBox cbOrigination, cbTemination, cbOnlyWithActiveAgreements;

        private readonly TableLayoutPanel fieldsPanel = new TableLayoutPanel();

        public CCarriersFilterForm()
        {
            fieldsPanel.ColumnCount = 2;
            fieldsPanel.Dock = DockStyle.Fill;
            fieldsPanel.AutoScroll = true;
            cExpandableGroupsContainer1.Controls.Add(fieldsPanel);

            cmbAccountManager = AddField(out lblAccountManager, "Account manager", ComboEditBehaviorStyle.DropDownList);
            cmbAccountManager.FillComboEdit(GridArrays.Managers.Distinct().ToArray<object>());
            cmbActualName = AddField(out lblActual, "Actual name", ComboEditBehaviorStyle.TextLine);
            cmbCarrierId = AddField(out lblCarrierId, "Carrier ID", ComboEditBehaviorStyle.Numeric);
            cmbContractCompany = AddField(out lblContractCompany, "Contract company", ComboEditBehaviorStyle.DropDownList);
            cmbContractCompany.FillComboEdit(GridArrays.ContractCompanies.Distinct().ToArray<object>());
            cmbContractName = AddField(out lblContractName, "Contract name", ComboEditBehaviorStyle.TextLine);
            cmbCountry = AddField(out lblCountry, "Country", ComboEditBehaviorStyle.TextLine);
            cmbCreatedAfter = AddField(out lblCreatedAfter, "Created after", ComboEditBehaviorStyle.DateTimePicker);
            cbOrigination = AddCheckBox("with origination", true);
            cbTemination = AddCheckBox("with termination", true);
            cmbEMail = AddField(out lblEmail, "E-mail", ComboEditBehaviorStyle.TextLine);
            cmbGroupId = AddField(out lblGroupID, "Group ID", ComboEditBehaviorStyle.Numeric);
            cmbIP = AddField(out lblIP, "IP address", ComboEditBehaviorStyle.IpAddressPicker);
            cmbNumber = AddField(out lblNumber, "Number", ComboEditBehaviorStyle.TextLine);
            cmbPrefix = AddField(out lblPrefix, "Prefix", ComboEditBehaviorStyle.DropDownList);
            cmbPrefix.FillComboEdit(GridArrays.Prefixes.Distinct().ToArray<object>());
            cbOnlyWithActiveAgreements = AddCheckBox("Only with active agreements", false);
        }

        private ComboEdit AddField(out CLabel label, string text, ComboEditBehaviorStyle style)
        {
            label = new CLabel { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            ComboEdit field = new ComboEdit { BehaviorStyle = style, Size = new Size(150, 19) };
            fieldsPanel.Controls.Add(label);
            fieldsPanel.Controls.Add(field);
            return field;
        }

        private CCheckBox AddCheckBox(string text, bool threeState)
        {
            CCheckBox box = new CCheckBox { Text = text, AutoSize = true, ThreeState = threeState };
            if (threeState)
                box.CheckState = CheckState.Indeterminate;
            fieldsPanel.Controls.Add(box);
            fieldsPanel.SetColumnSpan(box, 2);
            return box;
        }
    }
}
