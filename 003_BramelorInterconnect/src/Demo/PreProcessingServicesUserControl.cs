/*
 * Hosts three preprocessing service panels that fill the same area, with only one visible at a
 * time, and switches between them from a one-column service list. Initialize fills the list and
 * starts two of the panels; each change of list row then shows one panel, makes it the active
 * control, loads its RTF help text, and updates the parent form's result and message-list state.
 * UIEnabled reads, GetCommand and ActiveContextControl all go through the active control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Bramelor.Application.Tests;
using Bramelor.Excel.Interop;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using System.IO;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect.Demo 
{
    public partial class PreProcessingServicesUserControl : UserControl, IPreprocessingServiceControl
    {
        public PreProcessingServicesUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stays null until a row change picks a panel, so reading UIEnabled or calling GetCommand
        /// before then throws NullReferenceException.
        /// </summary>
        IPreprocessingServiceControl _activeContextControl = null;
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UIEnabled
        {
            get
            {
                return _activeContextControl.UIEnabled;
            }

            // Sets all three panels, not just the active one, so a panel keeps the same state when
            // it is switched in later.
            set
            {
                decomposeServiceUserControl1.UIEnabled = value;
                expandCodesServiceUserControl1.UIEnabled = value;
                timeFramesServiceUserControl1.UIEnabled = value;
            }
        }

        public void Initialize()
        {
            serviceListGrid.ShowHeaderPanel = false;
            var servicelistController = new ListController<ServiceListItem>();

            // Subscribed before DataSource is set, so a current-row change raised while the list
            // is filled reaches the handler.
            servicelistController.CurrentRowChanged += servicelistController_CurrentRowChanged; 
            
            // The as-cast gives null if the control has no parent form or the form is not an
            // ExcelToolFormBase, and .Workbook then throws; call this only once the control sits
            // on such a form.
            Workbook workbook = (ParentForm as ExcelToolFormBase).Workbook;
           
            decomposeServiceUserControl1.Visible = true; 
            decomposeServiceUserControl1.Initialize(workbook, this);
            expandCodesServiceUserControl1.Initialize(workbook, this);
            serviceListGrid.SourceController = servicelistController;
            
            // The caption strings are the keys the row-change handler switches on, so any rename
            // must match its case labels exactly.
            List<ServiceListItem> tmp = new List<ServiceListItem>(); tmp.Add(new ServiceListItem()
                                                           {
                                                               Caption = "Merge Sheets"
                                                           });
            tmp.Add(new ServiceListItem()
            {
                Caption = "Expand Codes"
            });
            tmp.Add(new ServiceListItem()
            {
                Caption = "Time Frames"
            });
            servicelistController.DataSource = tmp;
        }


        /// <summary>
        /// The text must be RTF, or LoadFile throws ArgumentException.
        /// </summary>
        public void LoadRtfHelp(string text)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(text);
                    writer.Flush(); 
                    // Rewinds the stream after writing, so LoadFile reads from the first byte
                    // instead of the end.
                    stream.Position = 0;
                    richTextBox1.LoadFile(stream, RichTextBoxStreamType.RichText);
                }
            }
        }

        void servicelistController_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            ListController<ServiceListItem> list = serviceListGrid.SourceController as ListController<ServiceListItem>;
            // -1 means there is no current row, for example when the list is empty, and then
            // nothing changes.
            if (list.CurrentRowIndex != -1)
            {
                string item = list.CurrentRow.Caption;
                // A caption with no case here leaves the panels and help text as they are, but the
                // parent form flags below are still set.
                switch(item)
                {
                    case "Merge Sheets":
                        timeFramesServiceUserControl1.Visible = false;
                        expandCodesServiceUserControl1.Visible = false;
                        decomposeServiceUserControl1.Visible = true;
                        _activeContextControl = decomposeServiceUserControl1 as IPreprocessingServiceControl;
                        LoadRtfHelp(Resources.Merge_Sheets);
                        break; 
                    case "Expand Codes":
                        timeFramesServiceUserControl1.Visible = false;
                        decomposeServiceUserControl1.Visible = false;
                        expandCodesServiceUserControl1.Visible = true;
                        _activeContextControl = expandCodesServiceUserControl1 as IPreprocessingServiceControl;
                        LoadRtfHelp(Resources.Expand_Codes);
                        break;
                    case "Time Frames": 
                        decomposeServiceUserControl1.Visible = false;
                        expandCodesServiceUserControl1.Visible = false;
                        timeFramesServiceUserControl1.Visible = true;
                        _activeContextControl = timeFramesServiceUserControl1 as IPreprocessingServiceControl;
                        LoadRtfHelp(Resources.timeframes);
                        break;
                }

                (ParentForm as ExcelServiceForm).ResultToExcel.Enabled = list.CurrentRow.Caption != "Time Frames";
                (ParentForm as ExcelServiceForm).ShowMessageList = list.CurrentRow.Caption != "Time Frames";
            }
        }

        /// <summary>
        /// Applies the same rule as the row-change handler: "Time Frames" disables ResultToExcel
        /// and hides the message list, and any other row enables both. It needs a current row and
        /// an ExcelServiceForm parent.
        /// </summary>
        internal void UpdateResultToExcel()
        {
            (ParentForm as ExcelServiceForm).ResultToExcel.Enabled = (serviceListGrid.SourceController as ListController<ServiceListItem>).CurrentRow.Caption != "Time Frames";
            (ParentForm as ExcelServiceForm).ShowMessageList = (serviceListGrid.SourceController as ListController<ServiceListItem>).CurrentRow.Caption != "Time Frames";
        }

        /// <summary>
        /// The grid column's DataPropertyName binds to Caption.
        /// </summary>
        private class ServiceListItem
        {
            public string Caption { get; set; }
        }

      

        public IAsyncCommand GetCommand()
        {
            return _activeContextControl.GetCommand();

        }



        /// <summary>
        /// Returns null before any row is chosen.
        /// </summary>
        public System.Windows.Forms.Control ActiveContextControl 
        {
            get
            {
                return _activeContextControl as Control;
            }
        }
    }
}
