/*
 * A WinForms panel that edits one security alarm entry: a name, one digital output, an arm delay
 * in whole seconds and a list of trigger configurations. The host supplies the system, the output
 * list and the trigger list through the setters before the user opens the dialogs, since the
 * trigger and output dialogs read those fields. The list box is bound through bsCnf, so the
 * trigger list and the displayed items stay one list. Ctrl+click toggles selection colouring, and
 * the delete button raises DockChanged for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    class SecurityAlarmGUI : Panel
    {
        private Label labelName;
        private Label labelOutput;
        private Label labelArmDelay;
        private Label labelArmDelayUnit;
        private Label labelTrigger;
        private TextBox textBoxName;

        private NumericUpDown numericUpDownArmDelay;
        private ListBox listBoxTriggers;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        /// <summary>
        /// Vertical step between rows; yLabel and yBox grow by it as each row is placed, so labels
        /// land at 21, 48, 75 and 102.
        /// </summary>
        private const int yo = 27;
        private int yLabel = 21;
        private int yBox = 23;
        public int cloudId = -1;
        private bool _selected;
        private EVENT_TRIG_TYPE mode;

        private ValmeRaSystem sys;

        private Button buttonOutput1;
        private List<DigOut> digOuts;
        private DigOut _digOut1;
        private List<TriggerEvent> triggerEvents = new List<TriggerEvent>();
        private List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        private BindingSource bsCnf = new BindingSource();
        private ToolTip digout1ToolTip = new System.Windows.Forms.ToolTip();

        public SecurityAlarmGUI() : this(EVENT_TRIG_TYPE.OnOffRelay)
        {
        }

        public SecurityAlarmGUI(EVENT_TRIG_TYPE m)
        {
            mode = m;
            InitializeComponent(0);
        }
        public SecurityAlarmGUI(EVENT_TRIG_TYPE m, int n)
        {
            mode = m;
            InitializeComponent(n);
        }

        public void InitializeComponent(int n)
        {
            labelName = new Label();
            labelOutput = new Label();
            labelArmDelay = new Label();
            labelArmDelayUnit = new Label();
            labelTrigger = new Label();
            textBoxName = new TextBox();

            numericUpDownArmDelay = new NumericUpDown();
            listBoxTriggers = new ListBox();
            buttonOutput1 = new Button();

            labelName.AutoSize = true;
            labelName.Location = new Point(6, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += this.MouseClick;
            labelName.DoubleClick += this.MouseDblClick;

            labelOutput.AutoSize = true;
            labelOutput.Location = new Point(6, yLabel += yo);
            labelOutput.Name = "labelOutput";
            labelOutput.Size = new Size(67, 13);
            labelOutput.TabIndex = 4;
            labelOutput.Text = "Output";
            labelOutput.Click += this.MouseClick;
            labelOutput.DoubleClick += this.MouseDblClick;

            labelArmDelay.AutoSize = true;
            labelArmDelay.Location = new Point(6, yLabel += yo);
            labelArmDelay.Name = "labelArmDelay";
            labelArmDelay.Size = new Size(67, 13);
            labelArmDelay.TabIndex = 4;
            labelArmDelay.Text = "Arm delay";
            labelArmDelay.Click += this.MouseClick;
            labelArmDelay.DoubleClick += this.MouseDblClick;

            labelArmDelayUnit.AutoSize = true;
            labelArmDelayUnit.Location = new Point(185, yLabel + 2);
            labelArmDelayUnit.Name = "labelArmDelayUnit";
            labelArmDelayUnit.Size = new Size(67, 13);
            labelArmDelayUnit.TabIndex = 4;
            labelArmDelayUnit.Text = "sec.";
            labelArmDelayUnit.Click += this.MouseClick;
            labelArmDelayUnit.DoubleClick += this.MouseDblClick;

            labelTrigger.AutoSize = true;
            labelTrigger.Location = new Point(6, yLabel += yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Size = new Size(67, 13);
            labelTrigger.TabIndex = 4;
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += this.MouseClick;
            labelTrigger.DoubleClick += this.MouseDblClick;

            textBoxName.Location = new Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Zone 1";

            // button output 1
            buttonOutput1.Location = new Point(80,  yBox+=yo);
            buttonOutput1.Name = "buttonOutput1";
            buttonOutput1.Size = new Size(140, 21);
            buttonOutput1.TabIndex = 21;
            buttonOutput1.Click += new System.EventHandler(this.buttonOutput1_Click);

            buttonOutput1.Font = new Font("Microsoft Sans Serif", 8.25F);
            buttonOutput1.BackColor = BackColor;
            buttonOutput1.ForeColor = ForeColor;

            numericUpDownArmDelay.Location = new Point(80, yBox += yo);
            numericUpDownArmDelay.Name = "numericUpDownArmDelay";
            numericUpDownArmDelay.Size = new Size(100, 20);
            numericUpDownArmDelay.TabIndex = 20;
            numericUpDownArmDelay.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});


            listBoxTriggers.FormattingEnabled = true;
            listBoxTriggers.ImeMode = ImeMode.NoControl;
            listBoxTriggers.Location = new Point(6, 120);
            listBoxTriggers.Name = "listBoxTriggers";
            listBoxTriggers.Size = new Size(214, 72);
            listBoxTriggers.Sorted = true;
            listBoxTriggers.TabIndex = 5;
            listBoxTriggers.DoubleClick += this.Triggers_DoubleClick;

            bsCnf.DataSource = triggerEventsCnf;
            listBoxTriggers.DataSource = bsCnf;
            listBoxTriggers.ValueMember = "idx";
            listBoxTriggers.DisplayMember = "text";

            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = global::TelriVex.Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new System.Drawing.Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += this.MouseDblClick;

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = global::TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            toolStripButtonDel.Text = "Delete the Security alarm module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new EventHandler(DelButMouseClick);

            // toolStrip
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip.Dock = DockStyle.Bottom;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.toolStripButtonDel });

            this.toolStrip.Location = new System.Drawing.Point(3, 189);
            this.toolStrip.Name = "toolStrip3";
            this.toolStrip.Size = new System.Drawing.Size(185, 25);
            this.toolStrip.TabIndex = 24;
            this.toolStrip.Text = "toolStrip3";


            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.labelTrigger);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOutput1);
            this.Controls.Add(this.labelArmDelay);
            this.Controls.Add(this.labelArmDelayUnit);
            this.Controls.Add(this.numericUpDownArmDelay);
            this.Controls.Add(this.listBoxTriggers);
            this.Controls.Add(this.toolStrip);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Location = new System.Drawing.Point(24, 72);
            this.Name = "groupBox";
            this.Size = new System.Drawing.Size(227, 230);
            this.Padding = new Padding(2, 2, 2, 2);
            this.TabIndex = 23;
            this.TabStop = false;
            this.Click += this.MouseClick;
            bsCnf.ResetBindings(false);

            ToolTip tt = new ToolTip();
            tt.ShowAlways = true;
            tt.SetToolTip(this.listBoxTriggers, "Dbl. Click to modify");
            tt.SetToolTip(this, "Dbl. Click to modify");
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public string oocName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }
        public int DelayTime
        {
            // The cast drops any fraction; the setter throws if the value is outside the control's
            // Minimum and Maximum, 0 to 100 by default.
            get { return (int)numericUpDownArmDelay.Value; }
            set { numericUpDownArmDelay.Value = value; }
        }
        public int GetOutputIdx()
        {
            // Needs SetDigOut to have run first, since _digOut1 starts null.
            return _digOut1.idx;
        }
        public void SetTriggerEvents(List<TriggerEvent> te)
        {
            triggerEvents = te;
        }
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            triggerEventsCnf = l;
            // Rebinding and resetting makes the list box show the new list at once.
            bsCnf.DataSource = l;
            bsCnf.ResetBindings(false);
        }
        public List<TriggerEventCnf> GetTriggerEventCnf()
        {
            return triggerEventsCnf;
        }

        public void SetDigOut(List<DigOut> d, int idx)
        {
            digOuts = d;
            // Takes the first output with a matching index; if none matches, a "Custom"
            // placeholder keeps the index so GetOutputIdx still returns it.
            _digOut1 = digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
            if (_digOut1 == null)
            {
                _digOut1 = new DigOut() { name = "Custom", idx = idx };
            }
            UpdateDigOutButtons();
        }
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void Triggers_DoubleClick(object sender, EventArgs e)
        {
            // The list is passed by ref so the dialog can change it; the binding is refreshed
            // after it closes so the list box shows the changes.
            FormEventTriggers1 form = new FormEventTriggers1(sys, mode, ref triggerEventsCnf, 0);
            form.ShowDialog();
            form.Close();
            form.Dispose();
            bsCnf.ResetBindings(false);
        }
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                this.BackColor = selected ? System.Drawing.Color.Orange : System.Drawing.Color.LightSteelBlue;
            }
        }

        private void MouseClick(Object sender, EventArgs e)
        {
            // Uses equality, so Ctrl must be the only modifier held; Ctrl+Shift does nothing.
            if (Control.ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }
        private void DelButMouseClick(Object sender, EventArgs e)
        {
            // Raises DockChanged as the delete signal, so the host must listen for it to remove
            // the panel.
            this.OnDockChanged(e);
        }
        private void MouseDblClick(object sender, EventArgs e)
        {
        }
        private void buttonOutput1_Click(object sender, EventArgs e)
        {
            FormOutputSelect form = new FormOutputSelect(digOuts);
            form.StartPosition = FormStartPosition.CenterParent;
            // Only OK replaces the output; cancelling keeps the current one.
            if (form.ShowDialog() == DialogResult.OK)
            {
                _digOut1 = form.GetSelection();
                UpdateDigOutButtons();
            }
            form.Dispose();
        }
        private void UpdateDigOutButtons()
        {
            // With no output set, the button keeps its empty text and no tooltip.
            if (_digOut1 != null)
            {
                buttonOutput1.Text = _digOut1.name;
                digout1ToolTip.SetToolTip(this.buttonOutput1, this.buttonOutput1.Text);
            }
        }

    }
}
