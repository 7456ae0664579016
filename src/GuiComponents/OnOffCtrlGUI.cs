/*
 * Shows one on/off control as a panel of inputs and writes the edits back into the same
 * configuration object it was given. The owning page supplies the system, the output list, the
 * light sensors and the trigger list, then hands over the configuration, which is loaded into the
 * inputs at once. GetOnOffCnf copies the inputs back into that object. The trigger list is shared
 * by reference with the caller and with the trigger dialog, and a BindingSource keeps the list box
 * in step with it. The trash button raises DockChanged so that the page can remove the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one on/off control: name, output, the light sensor of its condition
    /// with the limit and whether the light must be below or above it, and the trigger list.
    /// Call SetDigOut and SetLightSensors before SetOnOffCnf, which shows the configuration
    /// through both lists.
    /// </summary>
    class OnOffCtrlGUI : Panel
    {
        private Label labelName;
        private Label labelOutput;
        private Label labelLight;
        private Label labelCondition;
        private Label labelTrigger;
        private TextBox textBoxName;
        private OutputButton buttonOutput1;
        private ComboBox comboBoxLight;
        private ComboBox comboBoxDirection;
        private NumericUpDown numericUpDownLimit;
        private ListBox listBoxTriggers;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;

        /// <summary>
        /// Rows are 27 pixels apart, and each label starts 2 pixels above its input: labels sit at
        /// 21, 48, 75, 102 and 129, and inputs at 23, 50, 77 and 104.
        /// </summary>
        private const int yo = 27;
        private int yLabel = 21;
        private int yBox = 23;
        /// <summary>
        /// Stays -1 unless the owner sets it, and is copied into the configuration on every
        /// GetOnOffCnf, so it overwrites whatever id the configuration held.
        /// </summary>
        public int cloudId = -1;
        private bool _selected;

        /// <summary>
        /// Passed on to the trigger dialog to choose which kind of events it edits.
        /// </summary>
        private EVENT_TRIG_TYPE mode;
        private ValmeRaSystem sys;
        /// <summary>
        /// Set by SetOnOffCnf and written into by GetOnOffCnf, so SetOnOffCnf has to come first.
        /// </summary>
        private OnOffCtrl occ;
        /// <summary>
        /// Starts as an empty list so the list box has something to bind to before
        /// SetTriggerEventCnf supplies the real one.
        /// </summary>
        private List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        private BindingSource bsCnf = new BindingSource();

        /// <summary>
        /// n is the number the default name gets, "On/Off n".
        /// </summary>
        public OnOffCtrlGUI(EVENT_TRIG_TYPE m, int n)
        {
            mode = m;
            labelName = new Label();
            labelOutput = new Label();
            labelLight = new Label();
            labelCondition = new Label();
            labelTrigger = new Label();
            textBoxName = new TextBox();
            buttonOutput1 = new OutputButton();
            comboBoxLight = new ComboBox();
            comboBoxDirection = new ComboBox();
            numericUpDownLimit = new NumericUpDown();
            listBoxTriggers = new ListBox();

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

            labelLight.AutoSize = true;
            labelLight.Location = new Point(6, yLabel += yo);
            labelLight.Name = "labelLight";
            labelLight.Text = "Light sensor";
            labelLight.Click += MouseClick;

            labelCondition.AutoSize = true;
            labelCondition.Location = new Point(6, yLabel += yo);
            labelCondition.Name = "labelCondition";
            labelCondition.Text = "Condition";
            labelCondition.Click += MouseClick;

            labelTrigger.AutoSize = true;
            labelTrigger.Location = new Point(6, yLabel += yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += MouseClick;

            textBoxName.Location = new Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = string.Format("On/Off {0}", n);

            buttonOutput1.Location = new Point(80, yBox += yo);
            buttonOutput1.TabIndex = 21;

            comboBoxLight.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLight.FormattingEnabled = true;
            // The items are AuxSensor objects shown by their name; UpdateCnfFromGui reads the
            // selected object back to get its idx.
            comboBoxLight.DisplayMember = "name";
            comboBoxLight.Location = new Point(80, yBox += yo);
            comboBoxLight.Name = "comboBoxLight";
            comboBoxLight.Size = new Size(140, 21);
            comboBoxLight.TabIndex = 22;
            comboBoxLight.MouseWheel += combobox_MouseWheel;

            // The light must be below (0) or above (1) the limit for the condition to hold.
            comboBoxDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDirection.Items.AddRange(new object[] { "Below", "Above" });
            comboBoxDirection.SelectedIndex = 0;
            comboBoxDirection.Location = new Point(80, yBox += yo);
            comboBoxDirection.Name = "comboBoxDirection";
            comboBoxDirection.Size = new Size(66, 21);
            comboBoxDirection.TabIndex = 23;
            comboBoxDirection.MouseWheel += combobox_MouseWheel;

            // Uses the same yBox as the direction box, so the limit shares the condition row; it
            // starts at 152, 6 pixels to the right of the 66-pixel direction box that starts at
            // 80.
            numericUpDownLimit.Location = new Point(152, yBox);
            numericUpDownLimit.Name = "numericUpDownLimit";
            numericUpDownLimit.Size = new Size(68, 20);
            // Minimum stays at its default, and LoadGuiFromCnf clamps stored limits into this
            // range.
            numericUpDownLimit.Maximum = 100000;
            numericUpDownLimit.DecimalPlaces = 1;
            numericUpDownLimit.TabIndex = 24;

            listBoxTriggers.FormattingEnabled = true;
            // Puts the list box 18 pixels under the Triggers label, at 147. With its height of 72
            // it ends at 219, above the 25-pixel tool strip at the bottom of the 250-pixel panel.
            listBoxTriggers.Location = new Point(6, yLabel + 18);
            listBoxTriggers.Name = "listBoxTriggers";
            listBoxTriggers.Size = new Size(214, 72);
            listBoxTriggers.Sorted = true;
            listBoxTriggers.TabIndex = 5;
            listBoxTriggers.DoubleClick += Triggers_DoubleClick;
            // The binding goes through bsCnf, so SetTriggerEventCnf and the dialog handler only
            // swap or refresh its source and never rebind the list box.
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
            toolStripButtonDel.Text = "Delete the On/Off module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += DelButMouseClick;

            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 25;

            Controls.Add(labelName);
            Controls.Add(labelOutput);
            Controls.Add(labelLight);
            Controls.Add(labelCondition);
            Controls.Add(labelTrigger);
            Controls.Add(textBoxName);
            Controls.Add(buttonOutput1);
            Controls.Add(comboBoxLight);
            Controls.Add(comboBoxDirection);
            Controls.Add(numericUpDownLimit);
            Controls.Add(listBoxTriggers);
            Controls.Add(toolStrip);

            BackColor = Color.LightSteelBlue;
            Name = "groupBox";
            Size = new Size(227, 250);
            Padding = new Padding(2);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;
            // Passing false refreshes the items only, not the bound property layout.
            bsCnf.ResetBindings(false);

            ToolTip toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(listBoxTriggers, "Dbl. Click to modify");
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            // Used only to open the trigger dialog.
            sys = c;
        }

        public string oocName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// The caller's list is kept by reference, so edits made through the trigger dialog show
        /// in it.
        /// </summary>
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            // Both the field and the binding source must point to the new list: the dialog edits
            // the field, and the list box shows the source.
            triggerEventsCnf = l;
            bsCnf.DataSource = l;
            bsCnf.ResetBindings(false);
        }

        public void SetDigOut(List<DigOut> d, int idx)
        {
            buttonOutput1.SetDigOut(d, idx);
        }

        public void SetLightSensors(List<AuxSensor> l)
        {
            // Clearing first lets repeated calls replace the list instead of adding to it. It also
            // drops the current selection, so the sensor has to be selected again through
            // SetOnOffCnf.
            comboBoxLight.Items.Clear();
            comboBoxLight.Items.AddRange(l.ToArray());
        }

        public void SetOnOffCnf(OnOffCtrl o)
        {
            occ = o;
            // Loads at once, so the output and light lists must already be filled when this is
            // called.
            LoadGuiFromCnf();
        }

        /// <summary>
        /// Writes the panel into the configuration given to SetOnOffCnf and returns that same
        /// object, with the panel's trigger list.
        /// </summary>
        public OnOffCtrl GetOnOffCnf()
        {
            UpdateCnfFromGui();
            return occ;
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
        /// The output and the light sensor are looked up by index. A light sensor that is not in
        /// the list leaves the box empty, and its index stays in the configuration.
        /// </summary>
        private void LoadGuiFromCnf()
        {
            oocName = occ.name;
            // Passes only the index, so the button relies on the output list given to SetDigOut
            // earlier.
            buttonOutput1.SetDigOut(occ.output1);
            // Compares each sensor's idx with the stored one. If none matches, FirstOrDefault
            // gives null and the box shows no selection.
            comboBoxLight.SelectedItem = comboBoxLight.Items.Cast<AuxSensor>().FirstOrDefault(s => s.idx == occ.conditionSelectionIdx);
            // Any stored value other than 1, for example 0 or 7, shows as Below. Saving then
            // writes 0, so 7 becomes 0.
            comboBoxDirection.SelectedIndex = occ.conditionDirection == 1 ? 1 : 0;
            // Clamps the stored limit to 0 through 100000 because the control cannot hold values
            // outside its range. For example, -5 shows as 0 and 250000 as 100000, and saving
            // writes the clamped value back.
            numericUpDownLimit.Value = ((decimal)occ.conditionLimit).Clamp(numericUpDownLimit.Minimum, numericUpDownLimit.Maximum);
        }

        /// <summary>
        /// A negative output index (the "Custom" entry of the list) leaves the stored output
        /// unchanged.
        /// </summary>
        private void UpdateCnfFromGui()
        {
            occ.cloudId = cloudId;
            occ.name = oocName;
            if (buttonOutput1.Output.idx >= 0)
            {
                occ.output1 = buttonOutput1.Output.idx;
            }
            // With no selection, because the list was empty or the stored sensor was missing, the
            // old conditionSelectionIdx is kept.
            AuxSensor light = comboBoxLight.SelectedItem as AuxSensor;
            if (light != null)
            {
                occ.conditionSelectionIdx = light.idx;
            }
            // Always 0 (Below) or 1 (Above), since the box is a drop-down list with a default
            // selection.
            occ.conditionDirection = comboBoxDirection.SelectedIndex;
            // The decimal limit is narrowed to float for the configuration.
            occ.conditionLimit = (float)numericUpDownLimit.Value;
            // Stores the list itself, not a copy, so later edits made through this panel's dialog
            // also change the returned configuration.
            occ.triggerEventCfg = triggerEventsCnf;
        }

        /// <summary>
        /// Marking the wheel event handled stops scrolling from changing the choice.
        /// </summary>
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void Triggers_DoubleClick(object sender, EventArgs e)
        {
            // Passing the field by ref lets the dialog work on the same list that GetOnOffCnf
            // later stores.
            FormEventTriggers1 form = new FormEventTriggers1(sys, mode, ref triggerEventsCnf, 0);
            form.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the dialog closes, so the refresh below sees every edit made
            // in it.
            form.ShowDialog();
            form.Close();
            form.Dispose();
            // Refreshes the list box from the edited list; without this call it would keep showing
            // the old trigger texts.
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
