using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one heat zone: name, temperature and humidity input (each picked
    /// through FormSensorSelect), output and the trigger list. The sensor setters only store;
    /// Init, called last, shows the inputs. The cooling and timed outputs, the type, the
    /// regulating mode and the extra outputs and sensors of the zone are kept as they are.
    /// </summary>
    class HeatCtrl1 : Panel
    {
        private Label labelName;
        private Label labelTemperature;
        private Label labelHumidity;
        private Label labelOutput;
        private Label labelTrigger;
        private TextBox textBoxName;
        private TextBox textBoxTemperature;
        private TextBox textBoxHumidity;
        private Button buttonTempSelect;
        private Button buttonHumSelect;
        private OutputButton buttonOutput1;
        private ListBox listBoxTriggers;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;

        private const int yo = 27;
        private int yLabel = 21;
        private int yBox = 23;
        public int cloudId = -1;
        private bool _selected;

        private ValmeRaSystem sys;
        private HeatCtrl hc;
        private List<TemperatureSensor> tempSensors;
        private List<AuxSensor> humSensors;
        private int tempInput;
        private int humidInput;
        private List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        private BindingSource bsCnf = new BindingSource();
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// n is the number the default name gets, "Zone n".
        /// </summary>
        public HeatCtrl1(int n)
        {
            labelName = new Label();
            labelTemperature = new Label();
            labelHumidity = new Label();
            labelOutput = new Label();
            labelTrigger = new Label();
            textBoxName = new TextBox();
            textBoxTemperature = new TextBox();
            textBoxHumidity = new TextBox();
            buttonTempSelect = new Button();
            buttonHumSelect = new Button();
            buttonOutput1 = new OutputButton();
            listBoxTriggers = new ListBox();

            labelName.AutoSize = true;
            labelName.Location = new Point(6, yLabel);
            labelName.Name = "labelName";
            labelName.Text = "Name";
            labelName.Click += MouseClick;

            labelTemperature.AutoSize = true;
            labelTemperature.Location = new Point(6, yLabel += yo);
            labelTemperature.Name = "labelTemperature";
            labelTemperature.Text = "Temperature";
            labelTemperature.Click += MouseClick;

            labelHumidity.AutoSize = true;
            labelHumidity.Location = new Point(6, yLabel += yo);
            labelHumidity.Name = "labelHumidity";
            labelHumidity.Text = "Humidity";
            labelHumidity.Click += MouseClick;

            labelOutput.AutoSize = true;
            labelOutput.Location = new Point(6, yLabel += yo);
            labelOutput.Name = "labelOutput";
            labelOutput.Text = "Output";
            labelOutput.Click += MouseClick;

            labelTrigger.AutoSize = true;
            labelTrigger.Location = new Point(6, yLabel += yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += MouseClick;

            textBoxName.Location = new Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = string.Format("Zone {0}", n);

            textBoxTemperature.Location = new Point(80, yBox += yo);
            textBoxTemperature.Name = "textBoxTemperature";
            textBoxTemperature.ReadOnly = true;
            textBoxTemperature.BackColor = SystemColors.Window;
            textBoxTemperature.Size = new Size(117, 20);
            textBoxTemperature.TabIndex = 21;

            // The search buttons sit 2 pixels higher to line up with their text boxes.
            buttonTempSelect.Image = global::TelriVex.Properties.Resources.iconfinder_Icon_search_outline_6637794;
            buttonTempSelect.Location = new Point(197, yBox - 2);
            buttonTempSelect.Name = "buttonTempSelect";
            buttonTempSelect.Size = new Size(23, 23);
            buttonTempSelect.TabIndex = 22;
            buttonTempSelect.UseVisualStyleBackColor = true;
            buttonTempSelect.Click += buttonTempSelect_Click;

            textBoxHumidity.Location = new Point(80, yBox += yo);
            textBoxHumidity.Name = "textBoxHumidity";
            textBoxHumidity.ReadOnly = true;
            textBoxHumidity.BackColor = SystemColors.Window;
            textBoxHumidity.Size = new Size(117, 20);
            textBoxHumidity.TabIndex = 23;

            buttonHumSelect.Image = global::TelriVex.Properties.Resources.iconfinder_Icon_search_outline_6637794;
            buttonHumSelect.Location = new Point(197, yBox - 2);
            buttonHumSelect.Name = "buttonHumSelect";
            buttonHumSelect.Size = new Size(23, 23);
            buttonHumSelect.TabIndex = 24;
            buttonHumSelect.UseVisualStyleBackColor = true;
            buttonHumSelect.Click += buttonHumSelect_Click;

            buttonOutput1.Location = new Point(80, yBox += yo);
            buttonOutput1.TabIndex = 25;

            listBoxTriggers.FormattingEnabled = true;
            listBoxTriggers.Location = new Point(6, yLabel + 18);
            listBoxTriggers.Name = "listBoxTriggers";
            listBoxTriggers.Size = new Size(214, 72);
            listBoxTriggers.Sorted = true;
            listBoxTriggers.TabIndex = 5;
            listBoxTriggers.DoubleClick += Triggers_DoubleClick;
            bsCnf.DataSource = triggerEventsCnf;
            listBoxTriggers.DataSource = bsCnf;
            listBoxTriggers.ValueMember = "idx";
            listBoxTriggers.DisplayMember = "text";

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = global::TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButtonDel";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the heat zone";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += DelButMouseClick;

            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 26;

            Controls.Add(labelName);
            Controls.Add(labelTemperature);
            Controls.Add(labelHumidity);
            Controls.Add(labelOutput);
            Controls.Add(labelTrigger);
            Controls.Add(textBoxName);
            Controls.Add(textBoxTemperature);
            Controls.Add(buttonTempSelect);
            Controls.Add(textBoxHumidity);
            Controls.Add(buttonHumSelect);
            Controls.Add(buttonOutput1);
            Controls.Add(listBoxTriggers);
            Controls.Add(toolStrip);

            BackColor = Color.LightSteelBlue;
            Name = "groupBox";
            Size = new Size(227, 250);
            Padding = new Padding(2);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;
            bsCnf.ResetBindings(false);

            // Long sensor names may not fit their boxes; the tooltips show them whole.
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(listBoxTriggers, "Dbl. Click to modify");
        }

        /// <summary>
        /// Shows the inputs that the setters stored; needs the system for sensor names that the
        /// lists do not hold.
        /// </summary>
        public void Init()
        {
            ShowTempSens();
            ShowHumiditySens();
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public string hcName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public void SetTempSens(List<TemperatureSensor> t, int idx)
        {
            tempSensors = t;
            tempInput = idx;
        }

        public void SetHumiditySens(List<AuxSensor> h, int idx)
        {
            humSensors = h;
            humidInput = idx;
        }

        public void SetDigOut(List<DigOut> d, int idx)
        {
            buttonOutput1.SetDigOut(d, idx);
        }

        public void SetHeatCtrl(HeatCtrl h)
        {
            hc = h;
        }

        /// <summary>
        /// The caller's list is kept by reference, so edits made through the trigger dialog show
        /// in it.
        /// </summary>
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            triggerEventsCnf = l;
            bsCnf.DataSource = l;
            bsCnf.ResetBindings(false);
        }

        /// <summary>
        /// Writes the panel into the zone given to SetHeatCtrl and returns that same object. A
        /// negative output index (the "Custom" entry of the list) leaves the stored output
        /// unchanged.
        /// </summary>
        public HeatCtrl GetHeatCtrl()
        {
            hc.cloudId = cloudId;
            hc.name = hcName;
            hc.tempInput = tempInput;
            hc.humidInput = humidInput;
            if (buttonOutput1.Output.idx >= 0)
            {
                hc.tempOutput = buttonOutput1.Output.idx;
            }
            hc.triggerEventCfg = triggerEventsCnf;
            return hc;
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// The name comes from the list the page gave; a sensor picked from the fuller sensor tree
        /// and not in that list is named by the system's sensor handler.
        /// </summary>
        private void ShowTempSens()
        {
            textBoxTemperature.Text = tempSensors.Where(t => t.idx == tempInput).Select(t => t.name).FirstOrDefault()
                ?? sys.tempSensHandler.GetTempSensName(tempInput);
            toolTip.SetToolTip(textBoxTemperature, textBoxTemperature.Text);
        }

        private void ShowHumiditySens()
        {
            textBoxHumidity.Text = humSensors.Where(h => h.idx == humidInput).Select(h => h.name).FirstOrDefault()
                ?? sys.humSensHandler.GetSensName(humidInput);
            toolTip.SetToolTip(textBoxHumidity, textBoxHumidity.Text);
        }

        /// <summary>
        /// A negative index means no sensor was chosen, and the input stays as it was.
        /// </summary>
        private void buttonTempSelect_Click(object sender, EventArgs e)
        {
            FormSensorSelect form = new FormSensorSelect(sys, SensorType.Temperature);
            if (form.ShowDialog() == DialogResult.OK && form.tempIdx >= 0)
            {
                tempInput = form.tempIdx;
                ShowTempSens();
            }
            form.Dispose();
        }

        private void buttonHumSelect_Click(object sender, EventArgs e)
        {
            FormSensorSelect form = new FormSensorSelect(sys, SensorType.Humidity);
            if (form.ShowDialog() == DialogResult.OK && form.tempIdx >= 0)
            {
                humidInput = form.tempIdx;
                ShowHumiditySens();
            }
            form.Dispose();
        }

        /// <summary>
        /// EVENT_TRIG_TYPE has no heat-zone kind, so the dialog gets the kind a panel uses when
        /// none is given (OnOffRelay); the dialog only shows it in its title.
        /// </summary>
        private void Triggers_DoubleClick(object sender, EventArgs e)
        {
            FormEventTriggers1 form = new FormEventTriggers1(sys, EVENT_TRIG_TYPE.OnOffRelay, ref triggerEventsCnf, 0);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
            form.Close();
            form.Dispose();
            bsCnf.ResetBindings(false);
        }

        /// <summary>
        /// Only a click with Ctrl alone toggles selection.
        /// </summary>
        private void MouseClick(object sender, EventArgs e)
        {
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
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
