using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one price-aware energy switch: its name and the relay output the power
    /// price switches. Call SetDigOut before SetPriceAwareEnergySwitch, which shows the stored
    /// output through that list. The control mode, setpoint and Config1..5 are kept as they are.
    /// </summary>
    class PriceAwareEnergySwitchGUI : Panel
    {
        private Label labelName;
        private Label labelOutput;
        private TextBox textBoxName;
        private OutputButton buttonOutput1;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;

        private const int yo = 27;
        private int yLabel = 21;
        private int yBox = 23;
        public int CloudId = -1;
        private bool _selected;

        private PriceAwareEnergySwitch energySwitch;

        public PriceAwareEnergySwitchGUI()
        {
            labelName = new Label();
            labelOutput = new Label();
            textBoxName = new TextBox();
            buttonOutput1 = new OutputButton();

            labelName.AutoSize = true;
            labelName.Location = new Point(6, yLabel);
            labelName.Name = "labelName";
            labelName.Text = "Name";
            labelName.Click += MouseClick;

            labelOutput.AutoSize = true;
            labelOutput.Location = new Point(6, yLabel += yo);
            labelOutput.Name = "labelOutput";
            labelOutput.Text = "Output";
            labelOutput.Click += MouseClick;

            textBoxName.Location = new Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;

            buttonOutput1.Location = new Point(80, yBox += yo);
            buttonOutput1.TabIndex = 21;

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = global::TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButtonDel";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the Price-Aware Energy Switch";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += DelButMouseClick;

            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;

            Controls.Add(labelName);
            Controls.Add(labelOutput);
            Controls.Add(textBoxName);
            Controls.Add(buttonOutput1);
            Controls.Add(toolStrip);

            BackColor = Color.LightSteelBlue;
            Name = "groupBox";
            Size = new Size(227, 110);
            Padding = new Padding(2);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;
        }

        /// <summary>
        /// The switch reads nothing from the system; the page hands it over as it does to every
        /// panel.
        /// </summary>
        public void SetValmeRaSystem(ValmeRaSystem c)
        {
        }

        public string EnergySwitchName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public void SetDigOut(List<DigOut> d, int idx)
        {
            buttonOutput1.SetDigOut(d, idx);
        }

        public void SetPriceAwareEnergySwitch(PriceAwareEnergySwitch p)
        {
            energySwitch = p;
            EnergySwitchName = p.Name;
            buttonOutput1.SetDigOut(p.RelayOutput);
        }

        /// <summary>
        /// Writes the panel into the switch given to SetPriceAwareEnergySwitch and returns that
        /// same object. A negative output index (the "Custom" entry of the list) leaves the stored
        /// output unchanged.
        /// </summary>
        public PriceAwareEnergySwitch GetPriceAwareEnergySwitch()
        {
            energySwitch.Id = CloudId;
            energySwitch.Name = EnergySwitchName;
            if (buttonOutput1.Output.idx >= 0)
            {
                energySwitch.RelayOutput = buttonOutput1.Output.idx;
            }
            return energySwitch;
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = Selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// Only a click with Ctrl alone toggles selection.
        /// </summary>
        private void MouseClick(object sender, EventArgs e)
        {
            if (ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }

        /// <summary>
        /// Raises DockChanged as the delete request; the page removes the panel.
        /// </summary>
        private void DelButMouseClick(object sender, EventArgs e)
        {
            OnDockChanged(e);
        }
    }
}
