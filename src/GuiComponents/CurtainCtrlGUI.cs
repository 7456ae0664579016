/*
 * Shows one curtain controller as an editable panel: a name box, two buttons that pick the up and
 * down digital outputs, and a list of trigger configurations. Callers pass in the model, the
 * output list, the system and the trigger list through the Set methods. They then call Init to
 * copy the model into the controls. Later they read the model back through GetCloudCurtainCtrl or
 * GetCurtainCtrl, which first write the controls into that same model object. SetCurtainCtrl and
 * SetDigOut must come before Init, because loading dereferences both. Ctrl+click toggles a
 * highlight, and the trash button signals removal by raising DockChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TelriVex.Cloud;
using TelriVex.Models;
using TelriVex.Properties;

namespace TelriVex.GuiComponents
{
    class CurtainCtrlGUI : Panel
    {
        readonly System.Windows.Forms.Label labelName;
        readonly System.Windows.Forms.Label labelOutputUp;
        readonly System.Windows.Forms.Label labelOutputDown;
        readonly System.Windows.Forms.Label labelTrigger;

        readonly System.Windows.Forms.TextBox textBoxName;

        readonly System.Windows.Forms.Button buttonOutput1;
        readonly System.Windows.Forms.Button buttonOutput2;
        readonly System.Windows.Forms.ListBox listBoxTriggers;

        readonly ToolStrip toolStrip;
        readonly ToolStripButton toolStripButtonAdv;
        readonly ToolStripButton toolStripButtonDel;

        /// <summary>
        /// Vertical distance in pixels between one form row and the next.
        /// </summary>
        const Int32 yo = 27;
        Boolean _selected;

        /// <summary>
        /// Trigger kind handed to the trigger dialog, so it knows what is being triggered; the
        /// parameterless constructor uses Curtain.
        /// </summary>
        EVENT_TRIG_TYPE mode;

        /// <summary>
        /// Running row positions that the constructor advances as it places controls. Labels land
        /// at y = 21, 48, 75 and 102. Boxes land at 23, 50 and 77, and the list box lands at 124
        /// because of the extra +47 step.
        /// </summary>
        Int32 yLabel = 21;
        Int32 yBox = 23;
        public int cloudId = -1;
        List<TriggerEvent> triggerEvents = new List<TriggerEvent>();
        /// <summary>
        /// The list the trigger list box shows through bsCnf; SetTriggerEventCnf replaces it, and
        /// GetCurtainCtrl hands it out.
        /// </summary>
        List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        private List<DigOut> digOuts;
        BindingSource bsCnf = new BindingSource();

        CloudCurtainCtrl curtainCtrl;
        ValmeRaSystem sys;
        /// <summary>
        /// Each output button has its own tooltip, which shows the selected output's name.
        /// </summary>
        ToolTip digout1ToolTip = new ToolTip();
        ToolTip digout2ToolTip = new ToolTip();

        /// <summary>
        /// Current up and down output choices. They stay null until Init or a selection dialog sets
        /// them, and the output index getters and UpdateCnfFromGui read them.
        /// </summary>
        DigOut _digOut1, _digOut2;

        public CurtainCtrlGUI() : this(EVENT_TRIG_TYPE.Curtain)
        {}

        public CurtainCtrlGUI(EVENT_TRIG_TYPE m)
        {
            labelName = new Label();
            labelOutputUp = new Label();
            labelOutputDown = new Label();
            labelTrigger = new Label();
            textBoxName = new TextBox();
            buttonOutput1 = new Button();
            buttonOutput2 = new Button();
            listBoxTriggers = new ListBox();

            labelName.AutoSize = true;
            labelName.Location = new Point(6, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += new EventHandler(MouseClick);
            labelName.DoubleClick += new EventHandler(MouseDblClick);
            labelOutputUp.AutoSize = true;
            labelOutputUp.Location = new Point(6, yLabel += yo);
            labelOutputUp.Name = "labelOutputUp";
            labelOutputUp.Size = new Size(67, 13);
            labelOutputUp.TabIndex = 4;
            labelOutputUp.Text = "Output up";
            labelOutputUp.Click += new EventHandler(MouseClick);
            labelOutputUp.DoubleClick += new EventHandler(MouseDblClick);
            labelOutputDown.AutoSize = true;
            labelOutputDown.Location = new Point(6, yLabel += yo);
            labelOutputDown.Name = "labelOutputDown";
            labelOutputDown.Size = new Size(67, 13);
            labelOutputDown.TabIndex = 4;
            labelOutputDown.Text = "Output down";
            labelOutputDown.Click += new EventHandler(MouseClick);
            labelOutputDown.DoubleClick += new EventHandler(MouseDblClick);
            labelTrigger.AutoSize = true;
            labelTrigger.Location = new Point(6, yLabel += yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Size = new Size(67, 13);
            labelTrigger.TabIndex = 4;
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += new EventHandler(MouseClick);
            labelTrigger.DoubleClick += new EventHandler(MouseDblClick);
            textBoxName.Location = new Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Zone 1";
            buttonOutput1.Location = new Point(80, yBox += yo);
            buttonOutput1.Name = "buttonOutput1";
            buttonOutput1.Size = new Size(140, 21);
            buttonOutput1.TabIndex = 21;
            buttonOutput1.Click += new EventHandler(buttonOutput1_Click);
            buttonOutput1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            buttonOutput1.BackColor = this.BackColor;
            buttonOutput1.ForeColor = this.ForeColor;
            buttonOutput2.Location = new Point(80, yBox += yo);
            buttonOutput2.Name = "buttonOutput2";
            buttonOutput2.Size = new Size(140, 21);
            buttonOutput2.TabIndex = 21;
            buttonOutput2.Click += new EventHandler(buttonOutput2_Click);
            buttonOutput2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            buttonOutput2.BackColor = this.BackColor;
            buttonOutput2.ForeColor = this.ForeColor;
            listBoxTriggers.FormattingEnabled = true;
            listBoxTriggers.ImeMode = ImeMode.NoControl;
            listBoxTriggers.Location = new Point(6, yBox += 47);
            listBoxTriggers.Name = "listBoxTriggers";
            listBoxTriggers.Size = new Size(214, 72);
            listBoxTriggers.Sorted = true;
            listBoxTriggers.TabIndex = 5;
            listBoxTriggers.DoubleClick += Triggers_DoubleClick;
            // The list box reads through a BindingSource, so swapping the list later only needs a
            // new DataSource and a reset. Items show their "text" property and carry "idx" as
            // their value.
            bsCnf.DataSource = triggerEventsCnf;
            listBoxTriggers.DataSource = bsCnf;
            listBoxTriggers.ValueMember = "idx";
            listBoxTriggers.DisplayMember = "text";
            toolStripButtonAdv = new System.Windows.Forms.ToolStripButton();
            toolStripButtonAdv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = global::TelriVex.Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new System.Drawing.Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += new System.EventHandler(MouseDblClick);
            toolStripButtonAdv.Enabled = false;
            toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = global::TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            toolStripButtonDel.Text = "Delete the curtain module";
            toolStripButtonDel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new System.EventHandler(DelButMouseClick);
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Location = new Point(3, 189);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelOutputUp);
            this.Controls.Add(this.labelOutputDown);
            this.Controls.Add(this.labelTrigger);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOutput1);
            this.Controls.Add(this.buttonOutput2);
            this.Controls.Add(this.listBoxTriggers);
            this.Controls.Add(this.toolStrip);
            this.BackColor = Color.LightSteelBlue;
            this.Location = new Point(24, 72);
            this.Name = "groupBox";
            this.Size = new Size(227, 225);
            this.Padding = new Padding(2);
            this.TabIndex = 23;
            this.TabStop = false;
            this.Click += new EventHandler(MouseClick);
            this.DoubleClick += new EventHandler(MouseDblClick);

            // Passing false tells the binding that only values changed, not the item shape, so the
            // list box just redraws.
            bsCnf.ResetBindings(false);
            mode = m;

            ToolTip toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.listBoxTriggers, "Dbl. Click to modify");
            toolTip1.SetToolTip(this, "Dbl. Click to modify");
        }

        /// <summary>
        /// Copies the model into the controls. Call it after SetCurtainCtrl and SetDigOut.
        /// </summary>
        public void Init()
        {
            LoadGuiFromCnf();
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        void LoadGuiFromCnf()
        {
            // Takes the name from the model's device and puts it in the name box.
            CurtainName = curtainCtrl.Device.Name;
            // Finds the output whose idx matches the model's up output. If none matches, a
            // placeholder named "Custom" keeps the same index. For example, OutputUp = 7 with no
            // output 7 in the list makes the button read "Custom", and GetOutputUpIdx still
            // returns 7, so saving does not lose the value.
            _digOut1 = digOuts.Where(d => { return d.idx == curtainCtrl.OutputUp; }).FirstOrDefault();
            if (_digOut1 == null)
            {
                _digOut1 = new DigOut() { name = "Custom", idx = curtainCtrl.OutputUp };
            }
            // Same lookup and placeholder for the down output.
            _digOut2 = digOuts.Where(d => { return d.idx == curtainCtrl.OutputDown; }).FirstOrDefault();
            if (_digOut2 == null)
            {
                _digOut2 = new DigOut() { name = "Custom", idx = curtainCtrl.OutputDown };
            }
            UpdateDigOutButtons();
            UpdateFromType();
        }

        void UpdateFromType()
        {
            // No updates for now
        }

        public String CurtainName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// Returns the up output's index. Throws if neither Init nor a selection has set _digOut1.
        /// </summary>
        public Int32 GetOutputUpIdx()
        {
            return _digOut1.idx;
        }

        public Int32 GetOutputDownIdx()
        {
            return _digOut2.idx;
        }

        public void SetTriggerEvents(List<TriggerEvent> te)
        {
            triggerEvents = te;
        }

        /// <summary>
        /// Stores the list and rebinds the list box to it, so the field, the display and
        /// GetTriggerEventCnf all refer to the same list.
        /// </summary>
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            triggerEventsCnf = l;
            bsCnf.DataSource = l;
            bsCnf.ResetBindings(false);
        }

        public void SetCurtainCtrl(CloudCurtainCtrl cnf)
        {
            curtainCtrl = cnf;
            UpdateFromType();
        }

        /// <summary>
        /// Writes the controls back into the held model first, so the returned object carries the
        /// current name and outputs.
        /// </summary>
        public CloudCurtainCtrl GetCloudCurtainCtrl()
        {
            UpdateCnfFromGui();
            return curtainCtrl;
        }

        /// <summary>
        /// Bundles the updated model and the current trigger list into a new CurtainCtrl. It
        /// assigns the held objects instead of building new ones.
        /// </summary>
        public CurtainCtrl GetCurtainCtrl()
        {
            UpdateCnfFromGui();
            CurtainCtrl l = new CurtainCtrl();
            l.cloudCurtainCtrl = curtainCtrl;
            l.triggerEventCfg = triggerEventsCnf;
            return l;
        }

        public List<TriggerEventCnf> GetTriggerEventCnf()
        {
            return triggerEventsCnf;
        }

        public void SetDigOut(List<DigOut> d)
        {
            digOuts = d;
        }

        void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        void Triggers_DoubleClick(object sender, EventArgs e)
        {
            // Opens the trigger editor modally. It passes the trigger list by ref so the dialog
            // can edit the list or replace the field.
            var tr = new FormEventTriggers1(sys, mode, ref triggerEventsCnf, 0);
            tr.StartPosition = FormStartPosition.CenterParent;
            tr.ShowDialog();
            tr.Close();
            tr.Dispose();
            // Redraws the list box so edits made in the dialog show up.
            bsCnf.ResetBindings(false);
        }

        public Boolean selected
        {
            get { return _selected; }
            // The selection state is shown only through the panel's background: orange when
            // selected, steel blue otherwise.
            set { _selected = value; BackColor = selected ? Color.Orange : Color.LightSteelBlue; }
        }

        void MouseClick(object sender, EventArgs e)
        {
            // The test is exact equality, so Ctrl combined with another modifier such as Shift
            // does not toggle.
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        void DelButMouseClick(object sender, EventArgs e)
        {
            // Deleting ourself just by raising the OnDockChanged event up.
            OnDockChanged(e);
        }

        /// <summary>
        /// Copies the name box and the two chosen output indices into the held model; curtainCtrl
        /// must already be set.
        /// </summary>
        void UpdateCnfFromGui()
        {
            curtainCtrl.Device.Name = CurtainName;
            curtainCtrl.OutputUp = GetOutputUpIdx();
            curtainCtrl.OutputDown = GetOutputDownIdx();
        }

        void MouseDblClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick the up output from digOuts in a modal dialog. Only OK replaces the
        /// choice; Cancel keeps the old one. The dialog is disposed in both cases.
        /// </summary>
        private void buttonOutput1_Click(object sender, EventArgs e)
        {
            FormOutputSelect fos = new FormOutputSelect(digOuts);
            fos.StartPosition = FormStartPosition.CenterParent;
            if (fos.ShowDialog() == DialogResult.OK)
            {
                _digOut1 = fos.GetSelection();
                UpdateDigOutButtons();
            }
            fos.Dispose();
        }

        private void buttonOutput2_Click(object sender, EventArgs e)
        {
            // Same flow as the up button, but it sets the down output.
            FormOutputSelect fos = new FormOutputSelect(digOuts);
            fos.StartPosition = FormStartPosition.CenterParent;
            if (fos.ShowDialog() == DialogResult.OK)
            {
                _digOut2 = fos.GetSelection();
                UpdateDigOutButtons();
            }
            fos.Dispose();
        }

        /// <summary>
        /// Shows each chosen output's name on its button and in its tooltip. A side that has not
        /// been chosen yet keeps its old text.
        /// </summary>
        void UpdateDigOutButtons()
        {
            if (_digOut1 != null)
            {
                buttonOutput1.Text = _digOut1.name;
                digout1ToolTip.SetToolTip(buttonOutput1, buttonOutput1.Text);
            }
            if (_digOut2 != null)
            {
                buttonOutput2.Text = _digOut2.name;
                digout2ToolTip.SetToolTip(buttonOutput2, buttonOutput2.Text);
            }
        }
    }
}
