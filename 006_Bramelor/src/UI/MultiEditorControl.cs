using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace Bramelor.UI
{
    /// <summary>
    /// One combo editor that edits with either of two behaviors (a typed value or a choice from a
    /// list, say); two radio buttons in front of it choose which one.
    /// </summary>
    [ToolboxItem(true)]
    public class MultiEditorControl : UserControl
    {
        private CRadioButton radioButton1;
        private CRadioButton radioButton2;
        private ComboEdit comboEdit;
        private BehaviorBase behavior1;
        private BehaviorBase behavior2;
        private bool usedFirstBehavior = true;

        public event EventHandler UsedFirstBehaviorChanged;

        public MultiEditorControl()
        {
            InitializeComponent();
        }

        public BehaviorBase Behavior1
        {
            get { return behavior1; }
            set
            {
                behavior1 = value;
                if (usedFirstBehavior)
                    comboEdit.Behavior = value;
            }
        }

        public BehaviorBase Behavior2
        {
            get { return behavior2; }
            set
            {
                behavior2 = value;
                if (!usedFirstBehavior)
                    comboEdit.Behavior = value;
            }
        }

        public Image RadioButton1Image
        {
            get { return radioButton1.Image; }
            set { radioButton1.Image = value; }
        }

        public Image RadioButton2Image
        {
            get { return radioButton2.Image; }
            set { radioButton2.Image = value; }
        }

        [Browsable(false)]
        public ComboEdit ComboEdit
        {
            get { return comboEdit; }
        }

        /// <summary>
        /// True while the first behavior edits. Every assignment puts the chosen behavior on the
        /// editor (which drops its value) and raises UsedFirstBehaviorChanged.
        /// </summary>
        [Browsable(false)]
        public bool UsedFirstBehavior
        {
            get { return usedFirstBehavior; }
            set
            {
                usedFirstBehavior = value;
                radioButton1.Checked = value;
                radioButton2.Checked = !value;
                comboEdit.Behavior = value ? behavior1 : behavior2;
                if (UsedFirstBehaviorChanged != null)
                    UsedFirstBehaviorChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        public object Value
        {
            get { return comboEdit.Value; }
            set { comboEdit.Value = value; }
        }

        public bool TryGetValue(out object value)
        {
            return comboEdit.TryGetValue(out value);
        }

        private void RadioButtonClick(object sender, EventArgs e)
        {
            bool first = sender == radioButton1;
            if (first != usedFirstBehavior)
                UsedFirstBehavior = first;
        }

        private void InitializeComponent()
        {
            this.radioButton1 = new CRadioButton();
            this.radioButton2 = new CRadioButton();
            this.comboEdit = new ComboEdit();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.AutoCheck = false;
            this.radioButton1.Checked = true;
            this.radioButton1.Dock = DockStyle.Left;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(21, 21);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Click += new EventHandler(this.RadioButtonClick);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoCheck = false;
            this.radioButton2.Dock = DockStyle.Left;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(21, 21);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Click += new EventHandler(this.RadioButtonClick);
            // 
            // comboEdit
            // 
            this.comboEdit.Dock = DockStyle.Fill;
            this.comboEdit.Name = "comboEdit";
            this.comboEdit.TabIndex = 2;
            // 
            // MultiEditorControl
            // 
            this.Controls.Add(this.comboEdit);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Name = "MultiEditorControl";
            this.Size = new Size(172, 21);
            this.ResumeLayout(false);
        }
    }
}
