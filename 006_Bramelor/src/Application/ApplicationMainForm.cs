/*
 * Builds the main application window: a main container whose second panel stacks a fill-docked tab
 * control above a splitter, a trace panel and a status strip, the last three starting hidden.
 * Whenever a tab page is added or removed, the second panel's background switches between a darker
 * grey (no tabs) and a lighter grey, and the status strip is shown only while tabs exist. The
 * trace control receives the splitter when the form is first shown. Full-screen mode is toggled
 * through the full-screen manager.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application {
	public class ApplicationMainForm : System.Windows.Forms.Form, IFullScreenWindow { 
		
		private Bramelor.UI.MainContainer _mainContainer1;
		private Bramelor.UI.CTabControl _tabControl1;
		private Bramelor.UI.CStatusStrip _statusStrip;
		private Bramelor.UI.FullScreenControlManager _fullScreenControlManager;
		private TraceControl traceControl1;
		private Bramelor.UI.CSplitter cSplitter1;
		private System.Windows.Forms.Panel panel1;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bramelor.Application.ApplicationMainForm));
            this._mainContainer1 = new Bramelor.UI.MainContainer();
            this._tabControl1 = new Bramelor.UI.CTabControl();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.traceControl1 = new Bramelor.Application.TraceControl();
            this._statusStrip = new Bramelor.UI.CStatusStrip();
            this._fullScreenControlManager = new Bramelor.UI.FullScreenControlManager();
            this._mainContainer1.Panel2.SuspendLayout();
            this._mainContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainContainer1
            // 
            this._mainContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this._mainContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this._mainContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._mainContainer1.Location = new System.Drawing.Point(0, 0);
            this._mainContainer1.Name = "_mainContainer1";
            // 
            // _mainContainer1.Panel1
            // 
            this._mainContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            // Set the minimum size of Panel1 so that the main container
            // starts near the top of the main form
            this._mainContainer1.Panel1MinSize = 37;
            // Override the Panel 2 gradient (light blue) and
            // replace it with a solid background colour.
            this._mainContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            // 
            // _mainContainer1.Panel2
            // 
            this._mainContainer1.Panel2.Controls.Add(this._tabControl1);
            this._mainContainer1.Panel2.Controls.Add(this.cSplitter1);
            this._mainContainer1.Panel2.Controls.Add(this.panel1);
            this._mainContainer1.Panel2.Controls.Add(this._statusStrip);
            this._mainContainer1.SelectedTaskItem = null;
            this._mainContainer1.Size = new System.Drawing.Size(992, 661);
            // Set a default value for main container size of navBar to ensure TabControl's size is approperately
            // on startup
            this._mainContainer1.SplitterDistance = 170;
            this._mainContainer1.TabIndex = 1;
            this._mainContainer1.TabStop = false;
            // 
            // _tabControl1
            // 
            this._tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._tabControl1.Location = new System.Drawing.Point(0, 0);
            this._tabControl1.Name = "_tabControl1";
            this._tabControl1.SelectedIndex = 0;
            this._tabControl1.Size = new System.Drawing.Size(818, 487);
            this._tabControl1.TabContolStyle = (Bramelor.UI.enTabContolStyle.StyledMainContainer);
            this._tabControl1.TabIndex = 1;
            this._tabControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.TabControl_TabsCollectionChanged);
            this._tabControl1.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.TabControl_TabsCollectionChanged);
            // 
            // cSplitter1
            // 
            this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter1.Location = new System.Drawing.Point(0, 487);
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.TabIndex = 4;
            this.cSplitter1.TabStop = false;
            this.cSplitter1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.traceControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 492);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.panel1.Size = new System.Drawing.Size(818, 169);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // traceControl1
            // 
            this.traceControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.traceControl1.Location = new System.Drawing.Point(10, 0);
            this.traceControl1.Name = "traceControl1";
            this.traceControl1.Size = new System.Drawing.Size(798, 169);
            this.traceControl1.TabIndex = 4;
            // 
            // _statusStrip
            // 
            this._statusStrip.AutoSize = false;
            this._statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this._statusStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._statusStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this._statusStrip.Location = new System.Drawing.Point(0, 635);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(818, 26);
            this._statusStrip.TabIndex = 2;
            this._statusStrip.Text = "cStatusStrip1";
            this._statusStrip.Visible = false;
            // 
            // _fullScreenControlManager
            // 
            this._fullScreenControlManager.TargetForm = this;
            // 
            // ApplicationMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 661);
            this.Controls.Add(this._mainContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "ApplicationMainForm";
            this.Text = "Bramelor Carrier Suite";
            this._mainContainer1.Panel2.ResumeLayout(false);
            this._mainContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		public ApplicationMainForm() {
			
			InitializeComponent();
			
            // Tab pages share the main container's image list, so their image indexes refer to the
            // same set of images.
            _tabControl1.ImageList = _mainContainer1.ImageList;
            // No tab pages exist yet, so this replaces the designer's light grey with the
            // empty-state dark grey.
            this.InitBackColour();
                       
		}//end of ctor

        private void InitBackColour() {
            Color clr;

            // Each branch sets the colour and repaints Panel2 with its children only when the
            // colour actually changes.
            if (_tabControl1.Controls.Count == 0) {
                clr = Color.FromArgb(114, 114, 114);
                if (_mainContainer1.Panel2.BackColor != clr)
                {
                    _mainContainer1.Panel2.BackColor = clr;
                    _mainContainer1.Panel2.Invalidate(true);
                }
            }
            else {
                clr = Color.FromArgb(210, 210, 210);
                if (_mainContainer1.Panel2.BackColor != clr)
                {
                    _mainContainer1.Panel2.BackColor = clr;
                    _mainContainer1.Panel2.Invalidate(true);
                }
            }
        }

        public TraceControl TraceControl {
            get { return traceControl1; }
        }
		
		protected override void OnShown(EventArgs e) {
			base.OnShown (e);			
			// Initialise TraceControl on start up
			traceControl1.Initialize(cSplitter1);
		}

		private void TabControl_TabsCollectionChanged(object sender, ControlEventArgs e) {
            this.InitBackColour();
            
            // Removing the last page leaves a count of 0, which hides the strip, and adding the
            // first page shows it.
            bool newVisibility = !(_tabControl1.Controls.Count == 0);
            // Shown or hidden once the tab control has finished adding or removing the page: the
            // layout that follows repaints the tab control, and Mono's paints it with the removed
            // page still selected, which fails.
            if (_statusStrip.Visible != newVisibility)
                BeginInvoke((MethodInvoker)(() => _statusStrip.Visible = newVisibility));
		}

		public CTabControl TabControl {
			get { return _tabControl1; }
		}

		public MainContainer MainContainer {
			get { return _mainContainer1; }
		}

		public CStatusStrip StatusStrip {
			get { return _statusStrip; }
		}

		bool IFullScreenWindow.IsFullScreenMode {
			get { return _fullScreenControlManager.IsFullScreenMode; }
		}
		
		void IFullScreenWindow.OnFullScreenMode() {
			// Entering full screen also collapses the main container, while restoring leaves the
			// collapsed state unchanged.
			if (_fullScreenControlManager.IsFullScreenMode) 
				_fullScreenControlManager.Restore();
			else {
				_fullScreenControlManager.Maximaize();
				_mainContainer1.Collapsed = true;
			}//end of if
		}//end of OnFullScreenMode
		
	}//end of ApplicationMainForm
	
}//end of namespace
