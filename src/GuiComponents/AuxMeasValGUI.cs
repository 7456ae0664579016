/*
 * Edits one auxiliary measured value in a WinForms panel: a name, a measurement type chosen from
 * three entries, and a read-only sensor name filled from a sensor-selection dialog. The caller
 * builds it with the CloudAuxMeasuredValue, passes the system object to SetValmeRaSystem, and then
 * calls Init, which parses the stored index string and fills the controls from the numeric type
 * code. Changing the type combo writes the matching code back into the value and reloads the
 * display. The sensor dialog writes its chosen index straight into the value. The name is copied
 * back only when GetAuxMeasuredValue is called. A Ctrl-click toggles an orange selected state, and
 * the delete button raises DockChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using log4net;

namespace TelriVex.GuiComponents
{
    internal class AuxMeasValGUI : Panel
    {
        /// <summary>
        /// Running y of the labels. Each later label adds yo before use, so the three labels sit at
        /// 22, 49 and 76.
        /// </summary>
        private int yLabel = 22;
        /// <summary>
        /// Running y of the input column, stepped the same way: name box at 19, combo at 46, sensor
        /// box at 73.
        /// </summary>
        private int yBox = 19;
        /// <summary>
        /// Vertical distance in pixels between rows.
        /// </summary>
        private const int yo = 27;


        public int cloudId = -1;
        private bool _selected;
        private Button buttonSensorSelect;

        /// <summary>
        /// The edited value, held by reference. Type and Idx changes from the event handlers land
        /// on it at once, but Device.Name is written only through UpdateCnfFromGui.
        /// </summary>
        private CloudAuxMeasuredValue camv;
        private Label labelName;
        private Label labelType;
        private Label labelSensor;

        private TextBox textBoxName;
        private ComboBox comboBoxType;
        private TextBox textBoxSensor;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        /// <summary>
        /// Set by SetValmeRaSystem. LoadGuiFromCnf and the sensor button dereference it for
        /// sensor-name lookups and the dialog.
        /// </summary>
        private ValmeRaSystem sys;
        /// <summary>
        /// Assigned only in LoadGuiFromCnf, and only for the three known type codes. For any other
        /// code it keeps whatever it held before.
        /// </summary>
        private SensorType st; //is used for showing sensors

        public AuxMeasValGUI(CloudAuxMeasuredValue a)
        {
            // The constructor only builds and lays out controls. The texts "Sensor 1" and "100"
            // stay on screen until Init loads the real values from camv.
            camv = a;
            labelName = new Label();
            labelType = new Label();
            labelSensor = new Label();
            textBoxName = new TextBox();
            comboBoxType = new ComboBox();
            textBoxSensor = new TextBox();
            buttonSensorSelect = new Button();

            //
            // label name
            //
            labelName.AutoSize = true;
            labelName.Location = new Point(10, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += MouseClick;
            labelName.DoubleClick += MouseDblClick;

            //
            // label type
            //
            labelType.AutoSize = true;
            // The compound assignment runs before Point is built, so this label gets y = 22 + 27 =
            // 49.
            labelType.Location = new Point(10, yLabel += yo);
            labelType.Name = "labelType";
            labelType.Size = new Size(67, 13);
            labelType.TabIndex = 4;
            labelType.Text = "Type";
            labelType.Click += MouseClick;
            labelType.DoubleClick += MouseDblClick;

            //
            // label adr
            //
            labelSensor.AutoSize = true;
            labelSensor.Location = new Point(10, yLabel += yo);
            labelSensor.Name = "labelSensor";
            labelSensor.Size = new Size(67, 13);
            labelSensor.TabIndex = 4;
            labelSensor.Text = "Sensor";
            labelSensor.Click += MouseClick;
            labelSensor.DoubleClick += MouseDblClick; ;

            //
            // TextBoxName
            //
            textBoxName.Location = new Point(83, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(138, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Sensor 1";

            // 
            // Temp Type
            // 
            comboBoxType.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.FormattingEnabled = true;
            comboBoxType.ImeMode = ImeMode.NoControl;
            // The item order is load-bearing. Indices 0, 1 and 2 map to type codes 28, 53 and 39
            // in ComboBoxType_SelectedIndexChanged, and back again in LoadGuiFromCnf.
            comboBoxType.Items.AddRange(new object[] { "Temperature", "Humidity", "CO2"});
            comboBoxType.Location = new Point(83, yBox += yo);
            comboBoxType.Name = "comboBoxType";
            comboBoxType.Size = new Size(138, 21);
            comboBoxType.TabIndex = 21;
            // Swallows wheel scrolling over the combo. Without this, scrolling past the panel
            // would change the type and rewrite camv.Type.
            comboBoxType.MouseWheel += combobox_MouseWheel;
            TelriVex.Helpers.ScUtil.SetDropDownWidth(comboBoxType);
            // LoadGuiFromCnf sets SelectedIndex, so this handler also fires during Init whenever
            // the index actually changes. It rewrites the same code, flushes the name, and calls
            // LoadGuiFromCnf again. That inner call sets an unchanged index, which raises no
            // further event, so the recursion stops after one level.
            comboBoxType.SelectedIndexChanged += ComboBoxType_SelectedIndexChanged;

            //
            // temp sensor
            //
            textBoxSensor.Location = new Point(83, yBox += yo);
            textBoxSensor.Name = "textBoxSensor";
            textBoxSensor.ReadOnly = true;
            textBoxSensor.Size = new Size(117, 20);
            textBoxSensor.TabIndex = 20;
            textBoxSensor.Text = "100";
            buttonSensorSelect.Image = Properties.Resources.iconfinder_Icon_search_outline_6637794;
            // Placed at yBox - 2 = 71 so the 23-pixel button lines up with the 20-pixel sensor box
            // at 73.
            buttonSensorSelect.Location = new Point(200, yBox - 2);
            buttonSensorSelect.Name = "buttonSensorSelect";
            buttonSensorSelect.Size = new Size(23, 23);
            buttonSensorSelect.TabIndex = 22;
            buttonSensorSelect.UseVisualStyleBackColor = true;
            buttonSensorSelect.Click += buttonSensorSelect_Click;

            //
            // Toolstrip up
            //
            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += MouseDblClick; 
            toolStripButtonAdv.Enabled = false;

            //
            // Toolstrip bottom
            //
            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new Size(23, 22);
            // Right alignment pushes the trash icon to the far end of the strip.
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Text = "Delete AUX measured value module";
            toolStripButtonDel.Click += DelButMouseClick;

            //
            toolStrip = new ToolStrip();
            // Docked to the bottom, so layout places the strip and the Location and Size below are
            // overridden.
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[]
            {
                toolStripButtonDel
            });
            toolStrip.Location = new Point(3, 189);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";


            Controls.Add(labelName);
            Controls.Add(labelType);
            Controls.Add(labelSensor);

            Controls.Add(textBoxName);
            Controls.Add(textBoxSensor);
            Controls.Add(buttonSensorSelect);
            Controls.Add(comboBoxType);
            Controls.Add(toolStrip);

            //
            // GroupBoxGUI
            //
            BackColor = Color.LightSteelBlue;
            Location = new Point(24, 72);
            Name = "groupBox";
            Size = new Size(227, 140);
            Padding = new Padding(2);
            TabIndex = 23;
            TabStop = false;
            // The panel and its labels all route clicks to MouseClick, so a Ctrl-click on any of
            // them toggles selection. The input controls do not.
            Click += MouseClick;
            DoubleClick += MouseDblClick;
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        /// <summary>
        /// Flushes the text box name into camv first, then returns the same object that was passed
        /// to the constructor.
        /// </summary>
        public CloudAuxMeasuredValue GetAuxMeasuredValue()
        {
            UpdateCnfFromGui();
            return camv;
        }

        /// <summary>
        /// Needs SetValmeRaSystem first; the lookups dereference sys.
        /// </summary>
        public void Init()
        {
            LoadGuiFromCnf();
        }

        /// <summary>
        /// Returns 0 to 2, or -1 while nothing is selected (before Init, or after an unknown type
        /// code).
        /// </summary>
        public int GetTypeIdx()
        {
            return comboBoxType.SelectedIndex;
        }
        

        /// <summary>
        /// The setter also recolors the panel: orange when selected, LightSteelBlue (the
        /// constructor's color) otherwise.
        /// </summary>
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
        /// Copies only the name. Type and sensor index are written by their own event handlers.
        /// </summary>
        private void UpdateCnfFromGui()
        {
            camv.Device.Name = textBoxName.Text;
        }

        /// <summary>
        /// Idx holds comma-separated integers. For example, "3" gives [3] and shows sensor 3's
        /// name, while "1,4" gives [1, 4] and shows "Multiple".
        /// </summary>
        private void LoadGuiFromCnf()
        {
            List<int> idxList;
            try
            {
                // A part that does not parse, such as in "1,x", throws here. So does a null Idx
                // when Split is called. Both cases land in the catch block.
                var res = camv.Idx.Split(',');
                idxList = new List<int>();
                foreach(var r in res)
                    idxList.Add(Convert.ToInt32(r));
            }
            catch (Exception e)
            {
                // On failure the stored Idx itself is replaced with "0", so the configuration now
                // points at sensor 0 and the display follows it.
                camv.Idx = "0";
                idxList = new List<int> {0};
                Log.log.Error("[AuxMeasValGUI] Exception1:" + e.ToString());
            }

            // This must be set before the switch: the SelectedIndex assignments below can re-enter
            // through the type handler, which copies textBoxName back into camv.
            textBoxName.Text = camv.Device.Name;
            switch (camv.Type)
            {
                case 28:
                    st = SensorType.Temperature;
                    comboBoxType.SelectedIndex = 0;
                    // Temperature names come from GetTempSensName. The other two types use their
                    // handler's GetSensName.
                    textBoxSensor.Text = idxList.Count == 1 ? sys.tempSensHandler.GetTempSensName(idxList[0]) : "Multiple";
                    break;
                case 53:
                    st = SensorType.Humidity;
                    comboBoxType.SelectedIndex = 1;
                    textBoxSensor.Text = idxList.Count == 1 ? sys.humSensHandler.GetSensName(idxList[0]) : "Multiple";
                    break;
                case 39:
                    st = SensorType.CO2;
                    textBoxSensor.Text = idxList.Count == 1 ? sys.co2SensHandler.GetSensName(idxList[0]) : "Multiple";
                    comboBoxType.SelectedIndex = 2;
                    break;
                // For an unknown code only a log line is written. The combo, sensor text and st
                // keep their previous values.
                default:
                    Log.log.Error($"[AuxMeasValGUI] LoadGuiFromCnf() unknown type:{camv.Type}");
                    break;
            }
        }
        
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs) e).Handled = true;
        }

        private void buttonSensorSelect_Click(object sender, EventArgs e)
        {
            // The dialog is filtered by st, which is meaningful only after LoadGuiFromCnf has run.
            FormSensorSelect fss = new FormSensorSelect(sys, st);
            if (fss.ShowDialog() == DialogResult.OK)
            {
                // The value changes only on OK with a non-negative index. Cancel, or a negative
                // tempIdx, leaves text and Idx as they were.
                if (fss.tempIdx >= 0)
                {
                    int idx = fss.tempIdx;
                    // The name is looked up in the handler of the type st, as LoadGuiFromCnf does.
                    textBoxSensor.Text = st == SensorType.Humidity ? sys.humSensHandler.GetSensName(idx)
                        : st == SensorType.CO2 ? sys.co2SensHandler.GetSensName(idx) : sys.tempSensHandler.GetTempSensName(idx);
                    // Replaces the whole list with one index, so a value that showed "Multiple"
                    // now refers to a single sensor.
                    camv.Idx = idx.ToString();
                }
            }
            fss.Dispose();
        }

        private void ComboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selection to a type code; any other index, such as -1, falls back to 28.
            // The reload then shows the new type's sensor name for the same Idx. For example, with
            // Idx "2", choosing Humidity sets 53 and shows humSensHandler.GetSensName(2).
            switch (comboBoxType.SelectedIndex)
            {
                case 0:
                    camv.Type = 28;
                    break;
                case 1:
                    camv.Type = 53;
                    break;
                case 2:
                    camv.Type = 39;
                    break;
                default:
                    camv.Type = 28;
                    break;
            }
            UpdateCnfFromGui();
            LoadGuiFromCnf();
        }
        
        private void MouseClick(object sender, EventArgs e)
        {
            // Equality requires Ctrl alone, so Ctrl+Shift-click does not toggle.
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        private void DelButMouseClick(object sender, EventArgs e)
        {
            // Raises this panel's DockChanged event even though Dock is unchanged. The panel does
            // not remove itself.
            OnDockChanged(e);
        }

        private void MouseDblClick(object sender, EventArgs e)
        {
        }
    }
}
