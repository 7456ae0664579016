/*
 * Builds a panel for editing one mixer circuit. It holds a name, a type chosen from a fixed list,
 * forward and return temperature sensors picked through a sensor dialog, and three digital outputs
 * labelled Open, Close and Pump picked through an output dialog. Data comes in from a
 * CloudMixerCfg through LoadGuiFromCnf and SetDigOuts. It goes back when GetMixerCtrl calls
 * UpdateCnfFromGui, which copies name, type and output indexes onto the same config object, while
 * sensor choices are written to the config as soon as their dialog returns OK. Ctrl+click
 * selection and the DockChanged delete signal let the containing form track and remove panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Panel that edits one mixer circuit. Call SetMixerCtrl and SetValmeRaSystem before Init, and
    /// SetDigOuts (or the three single setters) before reading the output indexes, because those
    /// paths dereference mc, sys and the stored outputs without null checks.
    /// </summary>
    public class MixerGUI : Panel
    {
        private ToolTip toolTip;
        private TextBox textBoxName;
        private TextBox textBoxTempForward;
        private Button buttonTempForwardSelect;
        private TextBox textBoxTempReturn;
        private Button buttonTempReturnSelect;
        private ComboBox comboBoxType;
        private Label labelName;
        private Label labelType;
        private Label labelTempForward;
        private Label labelTempReturn;
        private Label labelOpen;
        private Label labelClose;
        private Label labelPump;
        /// <summary>
        /// Layout constants: labels start at x 5, their controls at x 57, and rows are 27 px apart.
        /// </summary>
        private readonly int yo = 27;
        private readonly int x1 = 5;
        private readonly int x2 = 57;
        /// <summary>
        /// Running y positions for the next label and control; the constructor advances both by yo
        /// at each row, so Type's label lands at 49 and its combo at 46.
        /// </summary>
        private int yLabel = 22;
        private int yBox = 19;
        private bool _selected;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        /// <summary>
        /// Source of temperature sensor names, and the system handed to the sensor dialog.
        /// </summary>
        private ValmeRaSystem sys;
        /// <summary>
        /// Mixer config being edited; LoadGuiFromCnf reads it, while UpdateCnfFromGui and the
        /// sensor click handler write into it.
        /// </summary>
        private CloudMixerCfg mc;
        /// <summary>
        /// Output list from the most recent SetDigOut call; all three output dialogs are opened on
        /// this list.
        /// </summary>
        private List<DigOut> digOuts;
        /// <summary>
        /// Current choices for Open, Close and Pump; an index not found in the list is held as an
        /// entry named "Custom" so the number is kept.
        /// </summary>
        private DigOut _digOut1;
        private DigOut _digOut2;
        private DigOut _digOut3;
        private Button buttonOutput1;
        private Button buttonOutput2;
        private Button buttonOutput3;
        /// <summary>
        /// Tooltips for the output buttons, refreshed by UpdateDigOutButtons with the buttons'
        /// text.
        /// </summary>
        private ToolTip digout1ToolTip = new ToolTip();
        private ToolTip digout2ToolTip = new ToolTip();
        private ToolTip digout3ToolTip = new ToolTip();
        public int cloudId = -1;

        /// <summary>
        /// Builds every control in code: seven label rows on the left and, on the right, the name
        /// box, type list, two read-only sensor boxes with search buttons and three output buttons,
        /// placed in the same 27 px steps so each lines up with its label.
        /// </summary>
        public MixerGUI()
        {
            toolTip = new ToolTip();
            labelName = new Label();
            labelType = new Label();
            labelTempForward = new Label();
            labelTempReturn = new Label();
            labelOpen = new Label();
            labelClose = new Label();
            labelPump = new Label();
            textBoxName = new TextBox();
            textBoxTempForward = new TextBox();
            buttonTempForwardSelect = new Button();
            textBoxTempReturn = new TextBox();
            buttonTempReturnSelect = new Button();
            comboBoxType = new System.Windows.Forms.ComboBox();
            buttonOutput1 = new Button();
            buttonOutput2 = new Button();
            buttonOutput3 = new Button();

            labelName.AutoSize = true;
            labelName.Location = new Point(x1, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += new EventHandler(MouseClick);
            labelName.DoubleClick += new EventHandler(MouseDblClick);

            labelType.AutoSize = true;
            labelType.Location = new Point(x1, yLabel += yo);
            labelType.Name = "labelType";
            labelType.Size = new Size(67, 13);
            labelType.TabIndex = 4;
            labelType.Text = "Type";
            labelType.Click += new EventHandler(MouseClick);
            labelType.DoubleClick += new EventHandler(MouseDblClick);


            labelTempForward.AutoSize = true;
            labelTempForward.Location = new Point(x1, yLabel += yo);
            labelTempForward.Name = "labelTempForward";
            labelTempForward.Size = new Size(67, 13);
            labelTempForward.TabIndex = 4;
            labelTempForward.Text = "Forward";
            labelTempForward.Click += new EventHandler(MouseClick);
            labelTempForward.DoubleClick += new EventHandler(MouseDblClick);

            labelTempReturn.AutoSize = true;
            labelTempReturn.Location = new Point(x1, yLabel += yo);
            labelTempReturn.Name = "labelTempReturn";
            labelTempReturn.Size = new Size(60, 13);
            labelTempReturn.TabIndex = 4;
            labelTempReturn.Text = "Return";
            labelTempReturn.Click += new EventHandler(MouseClick);
            labelTempReturn.DoubleClick += new EventHandler(MouseDblClick);

            labelOpen.AutoSize = true;
            labelOpen.Location = new Point(x1, yLabel += yo);
            labelOpen.Name = "labelOpen";
            labelOpen.Size = new Size(67, 13);
            labelOpen.TabIndex = 4;
            labelOpen.Text = "Open";
            labelOpen.Click += new EventHandler(MouseClick);
            labelOpen.DoubleClick += new EventHandler(MouseDblClick);


            labelClose.AutoSize = true;
            labelClose.Location = new Point(x1, yLabel += yo);
            labelClose.Name = "labelClose";
            labelClose.Size = new Size(67, 13);
            labelClose.TabIndex = 4;
            labelClose.Text = "Close";
            labelClose.Click += new EventHandler(MouseClick);
            labelClose.DoubleClick += new EventHandler(MouseDblClick);

            labelPump.AutoSize = true;
            labelPump.Location = new Point(x1, yLabel += yo);
            labelPump.Name = "labelPump";
            labelPump.Size = new Size(67, 13);
            labelPump.TabIndex = 4;
            labelPump.Text = "Pump";
            labelPump.Click += new EventHandler(MouseClick);
            labelPump.DoubleClick += new EventHandler(MouseDblClick);

            textBoxName.Location = new Point(x2, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Mixer 1";


            comboBoxType.AutoCompleteSource = AutoCompleteSource.ListItems;
            // DropDownList allows only the five listed entries; the Type property maps their
            // positions to stored type codes.
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.FormattingEnabled = true;
            comboBoxType.ImeMode = ImeMode.NoControl;
            comboBoxType.Items.AddRange(new object[] {
                "Normal",
                "ECL circuit 1",
                "ECL circuit 1 (A266)",
                "ECL circuit 2",
                "ECL circuit 3"
            });
            comboBoxType.Location = new Point(x2, yBox += yo);
            comboBoxType.Name = "comboBoxType";
            comboBoxType.Size = new Size(138, 21);
            comboBoxType.TabIndex = 21;
            comboBoxType.MouseWheel += new MouseEventHandler(comboBox_MouseWheel);
            ScUtil.SetDropDownWidth(comboBoxType);


            textBoxTempForward.Location = new Point(x2, yBox += yo);
            textBoxTempForward.Name = "textBoxTempForward";
            // Read-only because the sensor is set only through the search button; the Window
            // background keeps it from looking disabled.
            textBoxTempForward.ReadOnly = true;
            textBoxTempForward.BackColor = SystemColors.Window;
            textBoxTempForward.Size = new Size(139, 20);
            textBoxTempForward.TabIndex = 21;
            textBoxTempForward.Text = "";

            buttonTempForwardSelect.Image = global::TelriVex.Properties.Resources.iconfinder_Icon_search_outline_6637794;
            // yBox - 2 lines the 23 px button up with the 20 px box placed at yBox, right at the
            // box's end.
            buttonTempForwardSelect.Location = new Point(195, yBox - 2);
            buttonTempForwardSelect.Name = "buttonTempForwardSelect";
            buttonTempForwardSelect.Size = new Size(23, 23);
            buttonTempForwardSelect.TabIndex = 22;
            buttonTempForwardSelect.UseVisualStyleBackColor = true;
            // Both search buttons share buttontempSelect_Click, which tells them apart by their
            // Name strings.
            buttonTempForwardSelect.Click += new System.EventHandler(buttontempSelect_Click);

            textBoxTempReturn.Location = new Point(x2, yBox += yo);
            textBoxTempReturn.Name = "textBoxTempReturn";
            textBoxTempReturn.ReadOnly = true;
            textBoxTempReturn.BackColor = SystemColors.Window;
            textBoxTempReturn.Size = new Size(139, 20);
            textBoxTempReturn.TabIndex = 21;
            textBoxTempReturn.Text = "";
            buttonTempReturnSelect.Image = global::TelriVex.Properties.Resources.iconfinder_Icon_search_outline_6637794;
            buttonTempReturnSelect.Location = new Point(195, yBox - 2);
            buttonTempReturnSelect.Name = "buttonTempReturnSelect";
            buttonTempReturnSelect.Size = new Size(23, 23);
            buttonTempReturnSelect.TabIndex = 22;
            buttonTempReturnSelect.UseVisualStyleBackColor = true;
            buttonTempReturnSelect.Click += new System.EventHandler(buttontempSelect_Click);

            buttonOutput1.Location = new Point(x2, yBox += yo);
            buttonOutput1.Name = "buttonOutput1";
            buttonOutput1.Size = new Size(140, 21);
            buttonOutput1.TabIndex = 21;
            buttonOutput1.Click += new System.EventHandler(buttonOutput1_Click);
            buttonOutput1.Font = new Font("Microsoft Sans Serif", 8.25F);
            // Copies the panel's colours as they are at this point, which is before the panel's
            // BackColor is set to LightSteelBlue further down.
            buttonOutput1.BackColor = BackColor;
            buttonOutput1.ForeColor = ForeColor;


            buttonOutput2.Location = new Point(x2, yBox += yo);
            buttonOutput2.Name = "buttonOutput2";
            buttonOutput2.Size = new Size(140, 21);
            buttonOutput2.TabIndex = 21;
            buttonOutput2.Click += new System.EventHandler(buttonOutput2_Click);
            buttonOutput2.Font = new Font("Microsoft Sans Serif", 8.25F);
            buttonOutput2.BackColor = BackColor;
            buttonOutput2.ForeColor = ForeColor;

            buttonOutput3.Location = new Point(x2, yBox += yo);
            buttonOutput3.Name = "buttonOutput3";
            buttonOutput3.Size = new Size(140, 21);
            buttonOutput3.TabIndex = 21;
            buttonOutput3.Click += new System.EventHandler(buttonOutput3_Click);
            buttonOutput3.Font = new Font("Microsoft Sans Serif", 8.25F);
            buttonOutput3.BackColor = BackColor;
            buttonOutput3.ForeColor = ForeColor;

            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = TelriVex.Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += new EventHandler(MouseDblClick);

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the mixer module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            // Delete raises DockChanged through DelButMouseClick, the signal a container can
            // handle.
            toolStripButtonDel.Click += new EventHandler(DelButMouseClick);

            // toolStrip
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] {
               toolStripButtonDel});
            toolStrip.Location = new System.Drawing.Point(3, 220);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";

            Controls.Add(labelName);
            Controls.Add(labelType);
            Controls.Add(labelTempForward);
            Controls.Add(labelTempReturn);
            Controls.Add(labelOpen);
            Controls.Add(labelClose);
            Controls.Add(labelPump);
            Controls.Add(textBoxName);
            Controls.Add(comboBoxType);
            Controls.Add(textBoxTempForward);
            Controls.Add(buttonTempForwardSelect);
            Controls.Add(textBoxTempReturn);
            Controls.Add(buttonTempReturnSelect);
            Controls.Add(buttonOutput1);
            Controls.Add(buttonOutput2);
            Controls.Add(buttonOutput3);
            Controls.Add(toolStrip);

            BackColor = Color.LightSteelBlue;
            Name = "groupBox";
            Size = new Size(227, 240);
            TabIndex = 23;
            Padding = new Padding(2, 2, 2, 2);
            TabStop = false;
            Text = "";
            Click += new EventHandler(MouseClick);
            DoubleClick += new EventHandler(MouseDblClick);

            // Tips show after 200 ms, stay up for 10 s and appear even when the form is not
            // active.
            toolTip.ShowAlways = true;
            toolTip.AutomaticDelay = 200;
            toolTip.AutoPopDelay = 10000;
            toolTip.InitialDelay = 200;
            toolTip.ReshowDelay = 40;
            // Empty tips register the sensor boxes; buttontempSelect_Click fills them with the
            // chosen sensor's name.
            toolTip.SetToolTip(textBoxTempForward, "");
            toolTip.SetToolTip(textBoxTempReturn, "");
        }

        /// <summary>
        /// Loads name, type and the two sensor names from mc; the output buttons are filled
        /// separately through SetDigOuts or the single setters.
        /// </summary>
        public void Init()
        {
            LoadGuiFromCnf();
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            this.sys = c;
        }
        public void SetMixerCtrl(CloudMixerCfg m)
        {
            this.mc = m;
        }

        /// <summary>
        /// Pushes the controls into mc first, so the caller gets the object passed to SetMixerCtrl
        /// with the edits applied.
        /// </summary>
        public CloudMixerCfg GetMixerCtrl()
        {
            UpdateCnfFromGui();
            return this.mc;
        }

        /// <summary>
        /// Maps list position to stored type code: positions 1, 2, 3, 4 give 6, 9, 7, 8; Normal (0)
        /// and no selection (-1) give 0.
        /// </summary>
        public int Type
        {
            get
            {
                int val = comboBoxType.SelectedIndex;
                if (val == 1) val = 6;
                else if (val == 2) val = 9;
                else if (val == 3) val = 7;
                else if (val == 4) val = 8;
                else
                    val = 0;
                return val;
            }
            set
            {
                // Reverse mapping: 6, 9, 7, 8 select positions 1, 2, 3, 4; any other code, e.g. 5,
                // selects Normal, so reading Type back then gives 0.
                int val = value;
                if (val == 6) val = 1;
                else if (val == 9) val = 2;
                else if (val == 7) val = 3;
                else if (val == 8) val = 4;
                else
                    val = 0;
                comboBoxType.SelectedIndex = val;
            }
        }

        public string mcName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// Setting this recolours the panel: Orange when selected, LightSteelBlue otherwise.
        /// </summary>
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = selected ? System.Drawing.Color.Orange : System.Drawing.Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// Marking the wheel event handled stops the list from stepping through types while the
        /// mouse wheel turns over it.
        /// </summary>
        private void comboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void MouseClick(object sender, EventArgs e)
        {
            // Only Ctrl alone toggles selection; a plain click or Ctrl+Shift leaves it as is.
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        void DelButMouseClick(Object sender, EventArgs e)
        {
            OnDockChanged(e);
        }
        /// <summary>
        /// Index of the output chosen for Open, whether it came from the list, from the dialog or
        /// from a "Custom" entry.
        /// </summary>
        public int GetOpenIdx()
        {
            return _digOut1.idx;
        }

        public int GetCloseIdx()
        {
            return _digOut2.idx;
        }

        public int GetPumpIdx()
        {
            return _digOut3.idx;
        }

        /// <summary>
        /// Single-slot setters take the index from the caller instead of from mc; each also
        /// replaces the stored output list.
        /// </summary>
        public void SetOpen(List<DigOut> d, int idx)
        {
            SetDigOut(0, buttonOutput1, d, idx);
        }
        public void SetClose(List<DigOut> d, int idx)
        {
            SetDigOut(1, buttonOutput2, d, idx);
        }
        public void SetPump(List<DigOut> d, int idx)
        {
            SetDigOut(2, buttonOutput3, d, idx);
        }

        /// <summary>
        /// Reads the three indexes from mc, so SetMixerCtrl has to come first.
        /// </summary>
        public void SetDigOuts(List<DigOut> d)
        {
            SetDigOut(0, buttonOutput1, d, mc.DigOutOpen);
            SetDigOut(1, buttonOutput2, d, mc.DigOutClose);
            SetDigOut(2, buttonOutput3, d, mc.DigOutPump);
        }

        /// <summary>
        /// ButtonCnt picks the slot (0 Open, 1 Close, 2 Pump); the first list entry with a matching
        /// idx wins, and if none matches, e.g. idx 12 not in the list, a "Custom" entry with idx 12
        /// is made so UpdateCnfFromGui can still write 12 back.
        /// </summary>
        private void SetDigOut(int ButtonCnt, Button cb, List<DigOut> d, int idx)
        {
            // The list is replaced on every call, so the output dialogs show whichever list came
            // last.
            this.digOuts = d;
            switch (ButtonCnt)
            {
                case 0:
                    this._digOut1 = digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
                    if (_digOut1 == null)
                    {
                        _digOut1 = new DigOut { name = "Custom", idx = idx };
                    }
                    break;
                case 1:
                    this._digOut2 = digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
                    if (_digOut2 == null)
                    {
                        _digOut2 = new DigOut { name = "Custom", idx = idx };
                    }
                    break;
                case 2:
                    this._digOut3 = digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
                    if (_digOut3 == null)
                    {
                        _digOut3 = new DigOut { name = "Custom", idx = idx };
                    }
                    break;

            }
            // Refreshes all three buttons, not only the one for this slot.
            UpdateDigOutButtons();

        }



        /// <summary>
        /// Same value as the selected property, for callers that use a method.
        /// </summary>
        public bool GetSelected()
        {
            return selected;
        }



        /// <summary>
        /// Negative indexes leave the config as it was: with -1 for Open, DigOutOpen keeps its old
        /// value, while name and type are always overwritten.
        /// </summary>
        private void UpdateCnfFromGui()
        {
            mc.mixerPump.Device.Name = mcName;
            mc.mixerPump.Type = Type;

            int idx = GetOpenIdx();
            if (idx >= 0) mc.DigOutOpen = idx;
            idx = GetCloseIdx();
            if (idx >= 0) mc.DigOutClose = idx;
            idx = GetPumpIdx();
            if (idx >= 0) mc.DigOutPump = idx;
        }

        /// <summary>
        /// Only the sensor box texts are refreshed here; their tooltips change only when a sensor
        /// is picked, and the output buttons are left alone.
        /// </summary>
        private void LoadGuiFromCnf()
        {
            mcName = mc.mixerPump.Device.Name;
            Type = mc.mixerPump.Type;

            textBoxTempForward.Text = sys.tempSensHandler.GetTempSensName(mc.TempInputForward);
            textBoxTempReturn.Text = sys.tempSensHandler.GetTempSensName(mc.TempInputReverse);

        }

        /// <summary>
        /// Double-clicking the panel or a label commits the controls into mc and reloads them, so
        /// the display shows what the config now holds, e.g. an unknown type code shown as Normal
        /// is stored as 0.
        /// </summary>
        private void MouseDblClick(object sender, EventArgs e)
        {
            UpdateCnfFromGui();
            LoadGuiFromCnf();
        }

        private void buttontempSelect_Click(object sender, EventArgs e)
        {
            // The dialog is created per click and disposed at the end, as a dialog shown with
            // ShowDialog is not disposed when it closes.
            FormSensorSelect form = new FormSensorSelect(sys, SensorType.Temperature);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Only OK with a non-negative sensor index changes anything; the choice goes
                // straight into mc, unlike the other fields, which wait for UpdateCnfFromGui.
                if (form.tempIdx >= 0)
                {

                    Button btn = (Button)sender;
                    TextBox tb = null;
                    string name = "";
                    // Matches the Name strings set in the constructor; renaming either button
                    // there would make this click change nothing.
                    if (btn.Name == "buttonTempForwardSelect")
                    {
                        name = sys.tempSensHandler.GetTempSensName(form.tempIdx);
                        tb = textBoxTempForward;
                        mc.TempInputForward = form.tempIdx;
                    }
                    if (btn.Name == "buttonTempReturnSelect")
                    {
                        name = sys.tempSensHandler.GetTempSensName(form.tempIdx);
                        tb = textBoxTempReturn;
                        mc.TempInputReverse = form.tempIdx;
                    }
                    if (tb != null)
                    {
                        tb.Text = name;
                        toolTip.SetToolTip(tb, name);
                    }
                }
            }
            form.Dispose();
        }

        private void buttonOutput1_Click(object sender, EventArgs e)
        {
            // Opens on the list from the last SetDigOut call; on OK the chosen output replaces the
            // Open slot and the buttons are redrawn.
            FormOutputSelect form = new FormOutputSelect(this.digOuts);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog() == DialogResult.OK)
            {
                _digOut1 = form.GetSelection();
                UpdateDigOutButtons();
            }
            form.Dispose();

        }

        private void buttonOutput2_Click(object sender, EventArgs e)
        {
            // Same flow as buttonOutput1_Click, for the Close slot.
            FormOutputSelect form = new FormOutputSelect(digOuts);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog() == DialogResult.OK)
            {
                _digOut2 = form.GetSelection();
                UpdateDigOutButtons();
            }
            form.Dispose();

        }

        private void buttonOutput3_Click(object sender, EventArgs e)
        {

            // Same flow, for the Pump slot.
            FormOutputSelect form = new FormOutputSelect(digOuts);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog() == DialogResult.OK)
            {
                _digOut3 = form.GetSelection();
                UpdateDigOutButtons();
            }
            form.Dispose();

        }


        /// <summary>
        /// Writes each chosen output's name onto its button and tooltip; a null slot keeps its
        /// previous text, e.g. if GetSelection returned null.
        /// </summary>
        private void UpdateDigOutButtons()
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
            if (_digOut3 != null)
            {
                buttonOutput3.Text = _digOut3.name;
                digout2ToolTip.SetToolTip(buttonOutput3, buttonOutput3.Text);
            }
        }


    }
}
