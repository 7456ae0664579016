/*
 * Edits one key lock controller in a panel holding its name, a relay output button and a list of
 * trigger configurations. The owner supplies the controller, the digital outputs, the trigger
 * lists and a ValmeRaSystem through setters, then calls Init to fill the controls. Before a
 * controller is handed out or the advanced dialog opens, UpdateCnfFromGui writes the name and the
 * chosen output back into it. The trigger list box is bound through a BindingSource, which is
 * reset after each dialog so that edits made there show up. Selection, deletion and double click
 * behave as in the other module panels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Setup order matters: SetKeyLockCtrl and SetDigOut must run before Init, and SetValmeRaSystem
    /// before any dialog opens.
    /// </summary>
    class KeyLockCtrlGUI : System.Windows.Forms.Panel
    {        
        private Label labelName;
        private Label labelOutput;
        private Label labelTrigger;
        private TextBox textBoxName;
        private ListBox listBoxTriggers;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        private Button buttonOutput1;

        /// <summary>
        /// Labels land at 21, 48 and 75, and boxes at 23 and 50; the trigger list is placed
        /// separately at a fixed y of 93.
        /// </summary>
        private int yLabel = 21;
        private int yBox = 23;
        private const int yo = 27;
        public int cloudId = -1;
        bool _selected = false;

        /// <summary>
        /// The trigger type passed to the trigger event dialog; the parameterless constructor uses
        /// KeyLock.
        /// </summary>
        EVENT_TRIG_TYPE mode;
        List<TriggerEvent> triggerEvents = new List<TriggerEvent>();
        /// <summary>
        /// The list shown in the list box. It is shared by reference with the trigger dialogs and
        /// with GetKeyLockCtrl results.
        /// </summary>
        List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();

        /// <summary>
        /// Must be set before Init, because LoadGuiFromCnf queries it to find the controller's
        /// relay output.
        /// </summary>
        List<DigOut> digOuts;

        CloudKeyLockCtrl keyLockCtrl;
        ValmeRaSystem sys;

        BindingSource bsCnf = new BindingSource();
        /// <summary>
        /// The currently chosen output; GetOutputIdx reads its idx, so it has to be set by Init or
        /// by the output dialog first.
        /// </summary>
        DigOut _digOut1;
 
        private ToolTip digout1ToolTip = new ToolTip();

        public KeyLockCtrlGUI()
            : this(EVENT_TRIG_TYPE.KeyLock)
        {

        }
        public KeyLockCtrlGUI(EVENT_TRIG_TYPE m)
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelTrigger = new System.Windows.Forms.Label();

            this.textBoxName = new System.Windows.Forms.TextBox();
            this.listBoxTriggers = new System.Windows.Forms.ListBox();

            this.buttonOutput1 = new System.Windows.Forms.Button();

            //Key lock ctrl
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, yLabel);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(67, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            this.labelName.Click += new System.EventHandler(this.MouseClick);
            this.labelName.DoubleClick += new System.EventHandler(this.MouseDblClick);

            //Output selection
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(6, yLabel += yo);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(67, 13);
            this.labelOutput.TabIndex = 4;
            this.labelOutput.Text = "Output";
            this.labelOutput.Click += new System.EventHandler(this.MouseClick);
            this.labelOutput.DoubleClick += new System.EventHandler(this.MouseDblClick);

            //zone trigger
            this.labelTrigger.AutoSize = true;
            this.labelTrigger.Location = new System.Drawing.Point(6, yLabel += yo);
            this.labelTrigger.Name = "labelTrigger";
            this.labelTrigger.Size = new System.Drawing.Size(67, 13);
            this.labelTrigger.TabIndex = 4;
            this.labelTrigger.Text = "Triggers";
            this.labelTrigger.Click += new System.EventHandler(this.MouseClick);
            this.labelTrigger.DoubleClick += new System.EventHandler(this.MouseDblClick);


            //Name of keyLock
            this.textBoxName.Location = new System.Drawing.Point(80, yBox);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(140, 20);
            this.textBoxName.TabIndex = 20;
            this.textBoxName.Text = "Zone 1";

            //Output
            this.buttonOutput1.Location = new System.Drawing.Point(80, yBox += yo);
            this.buttonOutput1.Name = "buttonOutput1";
            this.buttonOutput1.Size = new System.Drawing.Size(140, 21);
            this.buttonOutput1.TabIndex = 21;
            this.buttonOutput1.Click += new EventHandler(buttonOutput1_Click);
            buttonOutput1.Font = new Font("Microsoft Sans Serif", 8.25F);
            buttonOutput1.BackColor = this.BackColor;
            buttonOutput1.ForeColor = this.ForeColor;

            //trigger event list
            this.listBoxTriggers.FormattingEnabled = true;
            this.listBoxTriggers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listBoxTriggers.Location = new System.Drawing.Point(6, 93);
            this.listBoxTriggers.Name = "listBoxTriggers";
            this.listBoxTriggers.Size = new System.Drawing.Size(214, 72);
            this.listBoxTriggers.Sorted = true;
            this.listBoxTriggers.TabIndex = 5;
            this.listBoxTriggers.DoubleClick += new EventHandler(Triggers_DoubleClick);
            //setup binding source to point to the TriggerEventCnf class
            this.bsCnf.DataSource = this.triggerEventsCnf;
            this.listBoxTriggers.DataSource = this.bsCnf;
            this.listBoxTriggers.ValueMember = "idx";
            this.listBoxTriggers.DisplayMember = "text";


            //advanced configuration button
            this.toolStripButtonAdv = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAdv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdv.Image = TelriVex.Properties.Resources.Tool_16;
            this.toolStripButtonAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdv.Name = "toolStripButton5";
            this.toolStripButtonAdv.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAdv.Text = "Open advanced configuration";
            this.toolStripButtonAdv.Click += new System.EventHandler(this.MouseDblClick);

            //delete button
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDel.Image = TelriVex.Properties.Resources.TrashV2_16;
            this.toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDel.Name = "toolStripButton5";
            this.toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDel.Text = "Delete the KeyLock module";
            this.toolStripButtonDel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonDel.Click += new System.EventHandler(this.DelButMouseClick);

            //toolstrip setup
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdv,
            this.toolStripButtonDel});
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
            this.Controls.Add(this.listBoxTriggers);
            this.Controls.Add(this.toolStrip);

            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Location = new System.Drawing.Point(24, 72);
            this.Name = "groupBox";
            this.Size = new System.Drawing.Size(227, 200);
            this.Padding = new System.Windows.Forms.Padding(2);
            this.TabIndex = 23;
            this.TabStop = false;

            this.Click += new System.EventHandler(this.MouseClick);
            this.DoubleClick += new System.EventHandler(this.MouseDblClick);
            // Makes the list box read the initial empty list before any real configuration
            // arrives.
            this.bsCnf.ResetBindings(false);

            mode = m;

            //attach a tooltip to the trigger list
            ToolTip toolTip1 = new ToolTip();
            // Set up the ToolTip text for the trigger list and the panel.
            toolTip1.SetToolTip(this.listBoxTriggers, "Dbl. Click to modify");
            toolTip1.SetToolTip(this,"Dbl. Click to modify");
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip1.ShowAlways = true;
        }
        /// <summary>
        /// Needs the controller and the digital outputs in place beforehand, since loading
        /// dereferences both.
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
            klName = keyLockCtrl.Device.Name;            
            // Looks up the output whose idx matches the controller's RelayOutput. If several
            // match, the first one is taken.
            this._digOut1 = (from d in digOuts where d.idx == keyLockCtrl.RelayOutput select d).FirstOrDefault();

            // An output that is not in the list still keeps its index: RelayOutput 5 with no idx 5
            // in digOuts shows "Custom", and GetOutputIdx still returns 5.
            if(this._digOut1 == null)
            {
                this._digOut1 = new DigOut() { name = "Custom", idx = keyLockCtrl.RelayOutput };
            }

            UpdateDigOutButtons();
            UpdateFromType();
        }

        void UpdateFromType()
        {

        }
        public string klName
        {
            get { return this.textBoxName.Text; }
            set { this.textBoxName.Text = value; }
        }
        public int GetOutputIdx()
        {
            return this._digOut1.idx;
        }
       
        //set the triggerevent class
        public void SetTriggerEvents(List<TriggerEvent> te)
        {
            this.triggerEvents = te;
        }
        //set the triggerevent config class
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            // The binding source is repointed along with the field, so the list box shows the new
            // list instead of the old one.
            this.triggerEventsCnf = l;
            this.bsCnf.DataSource = l;
            this.bsCnf.ResetBindings(false);
        }

        public void SetKeyLockCtrl(CloudKeyLockCtrl cnf)
        {
            this.keyLockCtrl = cnf;
            UpdateFromType();
        }
        /// <summary>
        /// Copies the current name and output into the controller before returning it, so the
        /// caller sees unsaved edits too.
        /// </summary>
        public CloudKeyLockCtrl GetCloudKeyLockCtrl()
        {            
            UpdateCnfFromGui();
            return this.keyLockCtrl;
        }
        public KeyLockCtrl GetKeyLockCtrl()
        {
            UpdateCnfFromGui();

            // The trigger configuration is the same list instance the panel keeps editing, not a
            // copy.
            return new KeyLockCtrl()
            {
                cloudKeyLockCtrl = this.keyLockCtrl,
                triggerEventCfg = triggerEventsCnf
            };
        }

        public List<TriggerEventCnf> GetTriggerEventCnf()
        {
            return triggerEventsCnf;
        }

        public void SetDigOut(List<DigOut> d)
        {
            this.digOuts = d;
        }

        #region GuiEvents
        void combobox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Let the mouse wheel event go to the underlying panel
            ((HandledMouseEventArgs)e).Handled = true;
        }
        private void Triggers_DoubleClick(object sender, EventArgs e)
        {
            // The configuration list is passed by ref, so the dialog can edit it or replace it.
            // The bindings are reset afterwards so the list box redraws whatever changed.
            FormEventTriggers1 frm = new FormEventTriggers1(sys, mode, ref triggerEventsCnf, 0);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            frm.Close();
            frm.Dispose();
            this.bsCnf.ResetBindings(false);
        }
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                this.BackColor =  selected  ? Color.Orange : Color.LightSteelBlue;
            }
        }
        private void MouseClick(object sender, EventArgs e)
        {
            // Only a plain Ctrl modifier toggles selection, which shows as orange against the
            // normal LightSteelBlue.
            if (Control.ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }
        private void DelButMouseClick(object sender, EventArgs e)
        {
            // Raises DockChanged without changing Dock, so a container subscribed to that event
            // can learn that this panel should be removed.
            this.OnDockChanged(e);
        }
        private void UpdateCnfFromGui()
        {
            int outputIdx;
            keyLockCtrl.Device.Name = this.klName;
          
            outputIdx = GetOutputIdx();
            // A negative output index leaves the controller's previous RelayOutput unchanged.
            if (outputIdx >= 0)
            {
                keyLockCtrl.RelayOutput = outputIdx;
            }
        }
        private void MouseDblClick(object sender, EventArgs e)
        {            
            //create a new dialog and pass in the cnf so can be updated
            UpdateCnfFromGui();
            // The controller is synced first so the dialog opens with the name and output
            // currently shown in the panel.
            FormKeyLockCtrl frm = new FormKeyLockCtrl(sys, this.keyLockCtrl, this.triggerEvents, this.triggerEventsCnf);
            frm.StartPosition = FormStartPosition.CenterParent;
            // Only OK adopts the dialog's controller and reloads the name and output button from
            // it; Cancel keeps the existing controller object.
            if( frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //update the cnf
                this.keyLockCtrl = frm.GetKeyLockCtrl();
                LoadGuiFromCnf();
            }
            frm.Close();
            frm.Dispose();
            // The dialog also received the trigger configuration list, so the bindings are reset
            // even after Cancel.
            this.bsCnf.ResetBindings(false);
        }
        private void buttonOutput1_Click(object sender, EventArgs e)
        {

            // The output chosen on OK replaces the current one; Cancel keeps the previous choice.
            FormOutputSelect f = new FormOutputSelect(digOuts);
            f.StartPosition = FormStartPosition.CenterParent;
            if (f.ShowDialog() == DialogResult.OK)
            {
                 this._digOut1 = f.GetSelection();
                 UpdateDigOutButtons();
            }
            f.Dispose();
        }
        private void UpdateDigOutButtons()
        {
            // With no output chosen yet, the button keeps its empty text and no tooltip is set.
            if (this._digOut1 != null)
            {
                this.buttonOutput1.Text = this._digOut1.name;
                this.digout1ToolTip.SetToolTip(this.buttonOutput1, this.buttonOutput1.Text);
            }
        }
        #endregion 
    }
}
