/*
 * Builds a fixed-layout WinForms panel that edits one surplus controller: a name, a power meter
 * picked from a drop-down, a digital output chosen through a selection dialog, and an effect in
 * watts, plus a tool strip with buttons for the advanced dialog and for delete. The panel shows
 * only the first entry of the surplus load list. The SurplusLoads getter writes the output index
 * and effect from the controls into that entry, and the setter copies them back into the controls.
 * Type, AllowedPurchase, TriggerEventCnf and any further loads have no controls here;
 * GetSurplusCtrl and LoadGuiFromCnf carry them to and from the advanced dialog as a SurplusCtrl.
 * SetDigOut must run before SurplusLoads is read, because the getter needs a current output.
 */
using System;
using TelriVex.Models;
using TelriVex.Cloud;
using TelriVex.Helpers;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex.GuiComponents
{
    class SurplusCtrlGUI : Panel
    {
        private Label labelName;

        private Label labelPowerMeter;

        private Label labelOutput;

        private Label labelEffect;
        private Label labelEffectUnit;

        private TextBox textBoxName;

        private NumericUpDown numericUpDownEffect;
        private ComboBox comboboxPowerMeter;

        private Button buttonOutput;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;
        private ToolStripButton toolStripButtonAdv;
        /// <summary>
        /// Null until it is first set or read; InitSurplusLoads then guarantees at least one entry,
        /// whose Output and Effect mirror the controls.
        /// </summary>
        private List<CloudSurplusLoad> _surplusLoads;
        /// <summary>
        /// The panel's own list: SetDigOut copies the caller's entries into it, and both the output
        /// selection dialog and the advanced dialog receive this list.
        /// </summary>
        private List<DigOut> _digOuts = new List<DigOut>();
        /// <summary>
        /// Current output; it stays null until SetDigOut or the output dialog sets it, and the
        /// SurplusLoads getter reads its idx, so it must be set first.
        /// </summary>
        private DigOut _digOut;
        private const int yo = 27;
        private ToolTip digoutToolTip = new ToolTip();

        private bool _selected;
        private ValmeRaSystem sys;

        /// <summary>
        /// Running y of the current row: the constructor advances it by yo before each new row,
        /// which places rows at 23, 50, 77 and 104.
        /// </summary>
        private int yBox = 23;

        public int CloudId = -1;

        public SurplusCtrlGUI(int i)
        {
            labelName = new Label();
            labelPowerMeter = new Label();
            labelOutput = new Label();
            labelEffect = new Label();
            labelEffectUnit = new Label();
            textBoxName = new TextBox();
            numericUpDownEffect = new NumericUpDown();
            buttonOutput = new Button();
            comboboxPowerMeter = new ComboBox();

            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(6, yBox);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(67, 13);
            labelName.TabIndex = 1;
            labelName.Text = "Name";
            labelName.Click += MouseClick;

            labelName.TabIndex = 1;

            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(140, 20);
            textBoxName.TabIndex = 2;
            textBoxName.Text = i.ToString();
            textBoxName.Click += MouseClick;

            // 
            // textBoxName
            // 
            textBoxName.TabIndex = 2;

            // 
            // labelPowerMeter
            // 
            labelPowerMeter.AutoSize = true;
            // yBox += yo moves to the next row and yields the new value, so the combo box placed
            // after this reuses the same y for its row.
            labelPowerMeter.Location = new System.Drawing.Point(6, yBox += yo);
            labelPowerMeter.Name = "labelPowerMeter";
            labelPowerMeter.Size = new System.Drawing.Size(67, 13);
            labelPowerMeter.Text = "PowerMeter";
            labelPowerMeter.Click += MouseClick;
            labelPowerMeter.TabIndex = 3;

            // 
            // comboboxPowerMeter
            // 
            comboboxPowerMeter.Location = new System.Drawing.Point(80, yBox);
            comboboxPowerMeter.Size = new System.Drawing.Size(140, 20);
            comboboxPowerMeter.Name = "comboboxPowerMeter";
            comboboxPowerMeter.DropDownStyle = ComboBoxStyle.DropDownList;
            comboboxPowerMeter.TabIndex = 4;
            comboboxPowerMeter.MouseWheel += combobox_MouseWheel;

            // 
            // labelOutput
            // 
            labelOutput.AutoSize = true;
            labelOutput.Location = new System.Drawing.Point(6, yBox += yo);
            labelOutput.Name = "labelOutput";
            labelOutput.Size = new System.Drawing.Size(67, 13);
            labelOutput.TabIndex = 4;
            labelOutput.Text = "Output";
            labelOutput.Click += MouseClick;

            labelOutput.TabIndex = 5;
            // 
            // buttonOutput
            // 
            buttonOutput.Location = new System.Drawing.Point(80, yBox);
            buttonOutput.Name = "buttonOutput1";
            buttonOutput.Size = new System.Drawing.Size(140, 21);
            buttonOutput.TabIndex = 5;
            buttonOutput.Click += new System.EventHandler(buttonOutput_Click);
            buttonOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            // The panel's colors are read here, before its BackColor is set to LightSteelBlue
            // further down, so the button keeps the default colors rather than the panel's blue.
            buttonOutput.BackColor = BackColor;
            buttonOutput.ForeColor = ForeColor;
            buttonOutput.TabIndex = 6;
            // 
            // labelEffect
            // 

            labelEffect.AutoSize = true;
            labelEffect.Location = new System.Drawing.Point(6, yBox += yo);
            labelEffect.Name = "labelEffect";
            labelEffect.Size = new System.Drawing.Size(67, 13);
            labelEffect.TabIndex = 6;
            labelEffect.Text = "Effect";
            labelEffect.Click += MouseClick;

            labelEffect.TabIndex = 7;
            // 
            // numericUpDownEffect
            // 
            numericUpDownEffect.Location = new System.Drawing.Point(80, yBox);
            numericUpDownEffect.Name = "numericUpDownEffect";
            numericUpDownEffect.Size = new System.Drawing.Size(120, 20);
            numericUpDownEffect.Click += MouseClick;
            numericUpDownEffect.Minimum = 0;
            // NumericUpDown throws on values outside Minimum and Maximum, which is why
            // SetSurplusData bounds the incoming effect to this 0 to 100000 range.
            numericUpDownEffect.Maximum = 100000;
            numericUpDownEffect.TabIndex = 8;
            // 
            // labelEffectUnit
            // 
            labelEffectUnit.AutoSize = true;
            // x 200 is where the 120-pixel field starting at x 80 ends, so the W unit sits right
            // after it.
            labelEffectUnit.Location = new System.Drawing.Point(200, yBox);
            labelEffectUnit.Name = "labelEffectUnit";
            labelEffectUnit.Size = new System.Drawing.Size(67, 13);
            labelEffectUnit.Text = "W";
            labelEffectUnit.Click += MouseClick;

            numericUpDownEffect.TabIndex = 9;


            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButtonAdv";
            toolStripButtonAdv.Size = new Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            // A single click on this button opens the advanced dialog through MouseDblClick.
            toolStripButtonAdv.Click += new System.EventHandler(MouseDblClick);
            // 
            // toolStripButtonDel
            //
            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButtonDel";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the surplus controller";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            // Deletion is only signalled by raising DockChanged; removing the panel is left to
            // listeners of that event.
            toolStripButtonDel.Click += new EventHandler(DeleteMouseClick);
            // 
            // toolStrip
            //
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonAdv, toolStripButtonDel });
            toolStrip.Location = new Point(3, 189);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip";

            Controls.Add(this.labelName);
            Controls.Add(this.labelPowerMeter);
            Controls.Add(this.labelOutput);
            Controls.Add(this.labelEffect);
            Controls.Add(this.labelEffectUnit);
            Controls.Add(this.textBoxName);
            Controls.Add(this.comboboxPowerMeter);
            Controls.Add(this.buttonOutput);
            Controls.Add(this.numericUpDownEffect);
            Controls.Add(this.toolStrip);


            BackColor = System.Drawing.Color.LightSteelBlue;
            Location = new System.Drawing.Point(24, 72);
            Name = "groupBox";
            Size = new System.Drawing.Size(230, 170);
            Padding = new Padding(2, 2, 2, 2);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;


        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public int Id { get; set; }
        public float AllowedPurchase { get; set; }
        public string Config { get; set; }
        public SurplusCtrlType Type { get; set; }

        /// <summary>
        /// Reads null when nothing is selected; setting looks the value up among the items that
        /// SetPowerMeters added.
        /// </summary>
        public PowerMeter PowerMeter
        {
            get { return comboboxPowerMeter.SelectedItem as PowerMeter; }
            set { comboboxPowerMeter.SelectedItem = value; }
        }

        /// <summary>
        /// Reading has a side effect: the stored first load is overwritten with the current output
        /// idx and effect, and the same list object is returned, so callers share it with the
        /// panel.
        /// </summary>
        public List<CloudSurplusLoad> SurplusLoads
        {
            get
            {
                _surplusLoads = InitSurplusLoads();
                UpdateFirstSurplusLoad(_surplusLoads.FirstOrDefault());
                return _surplusLoads;
            }
            set
            {
                // A null or empty list gets a placeholder load with Id -1 before its first entry
                // is shown; an empty list that is passed in gets the placeholder added to that
                // same object.
                _surplusLoads = InitSurplusLoads(value);
                SetSurplusData(_surplusLoads.FirstOrDefault());
            }
        }

        public List<PowerMeter> PowerMeters { get; set; }
        public List<TriggerEventCnf> TriggerEventCnf { get; set; }

        public string DeviceName
        {
            get
            {
                return textBoxName.Text;
            }
            set
            {
                textBoxName.Text = value;
            }
        }

        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Copies the entries into the panel's list rather than keeping the caller's list, then
        /// selects the output by index.
        /// </summary>
        public void SetDigOut(List<DigOut> digOuts, int idx)
        {
            _digOuts.Clear();
            _digOuts.AddRange(digOuts);
            SetDigOut(idx);
        }

        public void SetDigOut(int idx)
        {
            // Matches by idx, not by position; a missing index becomes a Custom entry carrying the
            // same idx, so if idx 7 is absent the button shows Custom and 7 is still written back
            // into the load.
            _digOut = _digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
            if (_digOut == null)
            {
                _digOut = new DigOut(){name = "Custom", idx = idx};
            }

            UpdateDigOutButtons();
        }

        private void MouseClick(object sender, EventArgs e)
        {
            // ModifierKeys must equal Control exactly, so a Ctrl+Shift click does not toggle.
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                this.BackColor = selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        private void DeleteMouseClick(object sender, EventArgs e)
        {
            this.OnDockChanged(e);

        }
        /// <summary>
        /// A cancelled dialog leaves the current output unchanged; the form is disposed either way,
        /// because ShowDialog does not dispose it.
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            FormOutputSelect digOutSelect = new FormOutputSelect(_digOuts);

            digOutSelect.StartPosition = FormStartPosition.CenterParent;

            if (digOutSelect.ShowDialog() == DialogResult.OK)
            {
                _digOut = digOutSelect.GetSelection();
                UpdateDigOutButtons();
            }
            digOutSelect.Dispose();
        }

        private void UpdateDigOutButtons()
        {

            // With no output yet, the button keeps its previous text, which starts out empty.
            if (_digOut != null)
            {
                
                // Device output
                buttonOutput.Text = _digOut.name;
                digoutToolTip.SetToolTip(buttonOutput, buttonOutput.Text);
            }
        }

        /// <summary>
        /// Replaces all items, then selects selectedPowerMeter, which shows only if it matches one
        /// of the new items; PowerMeters keeps the caller's list for the advanced dialog.
        /// </summary>
        public void SetPowerMeters(List<PowerMeter> powerMeters, PowerMeter selectedPowerMeter)
        {
            PowerMeters = powerMeters;

            comboboxPowerMeter.Items.Clear();
            comboboxPowerMeter.Items.AddRange(PowerMeters.ToArray());

            PowerMeter = selectedPowerMeter;
        }

        private void MouseDblClick(object sender, EventArgs e)
        {
            // The dialog gets a snapshot built from the current controls, plus the shared output
            // and power meter lists; its result is written back into the panel only on OK.
            FormSurplusCtrl frm = new FormSurplusCtrl();
            frm.SetValmeRaSystem(sys);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.SetDigOuts(_digOuts);
            frm.SetSurplusCtrl(GetSurplusCtrl());
            frm.SetPowerMeters(PowerMeters, PowerMeter);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadGuiFromCnf(frm.GetSurplusCtrl());
            }
            frm.Close();
            frm.Dispose();
        }

        /// <summary>
        /// Reading SurplusLoads here refreshes the first load from the controls, so the dialog
        /// starts from what the panel currently shows.
        /// </summary>
        private SurplusCtrl GetSurplusCtrl()
        {
            return new SurplusCtrl()
            {
                Name = DeviceName,
                PowerMeter = PowerMeter,
                Type = Type,
                AllowedPurchase = AllowedPurchase,
                SurplusLoads = SurplusLoads,
                TriggerEventCnf = TriggerEventCnf
            };
        }

        private void LoadGuiFromCnf(SurplusCtrl surplusCtrl)
        {
            DeviceName = surplusCtrl.Name;
            // The meter is selected through the combo box, so it sticks only if the dialog's meter
            // is one of the current items.
            PowerMeter = surplusCtrl.PowerMeter;
            Type = surplusCtrl.Type;
            AllowedPurchase = surplusCtrl.AllowedPurchase;
            TriggerEventCnf = surplusCtrl.TriggerEventCnf;

            // The setter already copies the first load into the controls; the next line reads
            // SurplusLoads, which writes the same values back, and then shows them again.
            SurplusLoads = surplusCtrl.SurplusLoads;
            SetSurplusData(SurplusLoads.FirstOrDefault());
        }

        private void SetSurplusData(CloudSurplusLoad surplusLoad)
        {
            // SetDigOut turns an output index that is not in the list into a Custom entry, so the
            // load's Output is kept even when no named output matches.
            SetDigOut(surplusLoad.Output);
            // Set as a value: Mono's NumericUpDown does not read a Text set before the panel is
            // shown back into Value, which the getter writes into the load.
            numericUpDownEffect.Value = ((decimal)surplusLoad.Effect).Clamp(numericUpDownEffect.Minimum, numericUpDownEffect.Maximum);
        }

        private void UpdateFirstSurplusLoad(CloudSurplusLoad surplusLoad)
        {
            // Writes into the object held by _surplusLoads, so the returned list carries the
            // panel's values; _digOut must already be set.
            surplusLoad.Output = _digOut.idx;
            surplusLoad.Effect = (float) numericUpDownEffect.Value;
        }

        private List<CloudSurplusLoad> InitSurplusLoads()
        {
            return InitSurplusLoads(_surplusLoads);
        }

        /// <summary>
        /// Normalises a load list so it always has a first entry: null becomes a new list, and an
        /// empty list gets a placeholder with Id -1, so null comes back as a one-item list holding
        /// that placeholder.
        /// </summary>
        private List<CloudSurplusLoad> InitSurplusLoads(List<CloudSurplusLoad> loads)
        {
            if (loads == null)
            {
                loads = new List<CloudSurplusLoad>();
            }

            if (!loads.Any())
            {
                loads.Add(new CloudSurplusLoad(){Id = -1});
            }

            return loads;
        }
    }
}
