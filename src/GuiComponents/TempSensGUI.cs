/*
 * Edits one TempSens5Item in a WinForms panel: a name, a read-only temperature-sensor name picked
 * through a sensor dialog, and a water-leakage checkbox. The caller builds it with the item (or a
 * new empty one through the parameterless constructor), calls SetValmeRaSystem, then Init, which
 * fills the name and sensor text from the item. The dialog writes the chosen index into the item
 * at once. The name is copied back only in GetTs. The checkbox is exposed only through
 * WaterLeakageEnabled and is never written into the item here. Ctrl-click selection and
 * DockChanged on delete follow the other module panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using TelriVex.Helpers;
using TelriVex.Models;
using TelriVex.Cloud;

namespace TelriVex.GuiComponents
{
    public class TempSensGUI : Panel
    {
        /// <summary>
        /// Labels step by yo from here to 22, 49 and 76. The input column steps from 19 to 46 and
        /// 73.
        /// </summary>
        private int yLabel = 22;
        private int yBox = 19;
        private const int yo = 27;


        public int cloudId = -1;
        private bool _selected;
        private Button buttonTempSelect;

        private Label labelName;
        private Label labelTemperature;
        private Label labelWaterleakage;
        private ToolTip digout1ToolTip = new ToolTip();

        private TextBox textBoxName;
        private TextBox textBoxTemperature;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        private CheckBox checkBoxWaterLeakage;
        private ValmeRaSystem sys;
        /// <summary>
        /// The edited item, held by reference, so tempInput changes from the dialog land on the
        /// caller's object immediately.
        /// </summary>
        private TempSens5Item ts;

        /// <summary>
        /// Chains to the main constructor with a fresh item, so ts is never null.
        /// </summary>
        public TempSensGUI() : this(new TempSens5Item())
        {}
        
        public TempSensGUI(TempSens5Item ts)
        {
            this.ts = ts;
            labelName = new Label();
            labelTemperature = new Label();
            textBoxName = new TextBox();
            textBoxTemperature = new TextBox();
            buttonTempSelect = new Button();
            checkBoxWaterLeakage= new CheckBox();
            labelWaterleakage = new Label();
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
            // label temperature
            //
            labelTemperature.AutoSize = true;
            labelTemperature.Location = new Point(10, yLabel += yo);
            labelTemperature.Name = "labelTemperature";
            labelTemperature.Size = new Size(67, 13);
            labelTemperature.TabIndex = 4;
            labelTemperature.Text = "Temperature";
            labelTemperature.Click += MouseClick;
            labelTemperature.DoubleClick += MouseDblClick;


            //
            // label Waterleakage
            //
            labelWaterleakage.AutoSize = true;
            labelWaterleakage.Location = new Point(10, yLabel += yo);
            labelWaterleakage.Name = "labelWaterleakage";
            labelWaterleakage.Size = new Size(67, 13);
            labelWaterleakage.TabIndex = 4;
            labelWaterleakage.Text = "Enable waterleakage";
            labelWaterleakage.Click += MouseClick;
            labelWaterleakage.DoubleClick += MouseDblClick;

            //
            // TextBoxName
            //
            textBoxName.Location = new Point(83, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Zone 1";

            
            //
            // TextBoxTemperature
            //
            textBoxTemperature.Location = new Point(83, yBox += yo);
            textBoxTemperature.Name = "textBoxTemperature";
            textBoxTemperature.ReadOnly = true;
            textBoxTemperature.BackColor = SystemColors.Window;
            textBoxTemperature.Size = new Size(117, 20);
            textBoxTemperature.TabIndex = 21;
            // Placeholder until Init or the sensor dialog supplies a sensor name.
            textBoxTemperature.Text = "A";
            
            //  
            // Temp Select Button
            //  
            buttonTempSelect.Image = Properties.Resources.iconfinder_Icon_search_outline_6637794;
            // yBox - 2 = 44 lines the 23-pixel button up with the temperature box at 46.
            buttonTempSelect.Location = new Point(200, yBox - 2);

            buttonTempSelect.Name = "buttonTempSelect";
            buttonTempSelect.Size = new Size(23, 23);
            buttonTempSelect.TabIndex = 22;
            buttonTempSelect.UseVisualStyleBackColor = true;
            buttonTempSelect.Click += buttontempSelect_Click;
            
            
            // 
            // checkBoxWaterLeakage
            // 
            checkBoxWaterLeakage.AutoSize = true;
            // Third row of the input column (y 73), shifted right to x 120.
            checkBoxWaterLeakage.Location = new Point(120, yBox += yo);
            checkBoxWaterLeakage.Name = "checkBoxWaterLeakage";
            checkBoxWaterLeakage.TabIndex = 4;
            // LoadGuiFromCnf never touches the checkbox. It stays unchecked unless
            // WaterLeakageEnabled is set.
            checkBoxWaterLeakage.Checked = false;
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
            toolStripButtonDel.Text = "Delete the AUX temperature module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += DelButMouseClick;

            //
            toolStrip = new ToolStrip();
            // Docked to the bottom, so layout overrides the Location and Size below.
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
            Controls.Add(labelTemperature);
            Controls.Add(labelWaterleakage);
            Controls.Add(textBoxName);
            Controls.Add(buttonTempSelect);            
            Controls.Add(textBoxTemperature);
            Controls.Add(checkBoxWaterLeakage);
            Controls.Add(toolStrip);

            //
            // GroupBoxGUI
            //
            BackColor = Color.LightSteelBlue;
            Name = "groupBox";
            Size = new Size(227, 130);
            TabIndex = 23;
            Padding = new Padding(2);

            TabStop = false;
            Text = "";
            Click += MouseClick;
            DoubleClick += MouseDblClick;
       }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        /// <summary>
        /// Requires SetValmeRaSystem first, as LoadGuiFromCnf reads sys.
        /// </summary>
        public void Init()
        {
            LoadGuiFromCnf();
        }

        /// <summary>
        /// Flushes the edited name into ts, then returns the constructor's item itself.
        /// </summary>
        public TempSens5Item GetTs()
        {
            UpdateCnfFromGui();
            return ts;
        }

        /// <summary>
        /// No backing field: it reads and writes the checkbox state directly.
        /// </summary>
        public bool WaterLeakageEnabled
        {
            get
            {
                return checkBoxWaterLeakage.Checked;
            }
            set
            {
                checkBoxWaterLeakage.Checked = value;
            }
        }
        
        /// <summary>
        /// Backed by the text box, so reads include unsaved typing.
        /// </summary>
        public string tsName
        {
            get { return textBoxName.Text; }

            set { textBoxName.Text = value; }     
        }
        
        /// <summary>
        /// The setter recolors the panel: orange when selected, LightSteelBlue otherwise.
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

        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs) e).Handled = true;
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
            // Raises DockChanged without Dock changing. The panel does not remove itself.
            OnDockChanged(e);
        }

        public void SetTempSens(List<TemperatureSensor> t, int idx)
        {
        }

        public bool GetSelected()
        {
            return selected;
        }

        /// <summary>
        /// Copies only the name back; tempInput is already written by the dialog handler.
        /// </summary>
        private void UpdateCnfFromGui()
        {
            ts.name = tsName;
        }

        private void LoadGuiFromCnf()
        {
            tsName = ts.name;
            // tempInput is passed as the sensor index, and sys must already be set.
            textBoxTemperature.Text = sys.tempSensHandler.GetTempSensName(ts.tempInput);
        }


        private void MouseDblClick(object sender, EventArgs e)
        {
        }

        private void buttontempSelect_Click(object sender, EventArgs e)
        {
            // The dialog is fixed to temperature sensors, whatever the item holds.
            FormSensorSelect fss = new FormSensorSelect(sys, SensorType.Temperature);
            if (fss.ShowDialog() == DialogResult.OK)
            {
                // Only OK with a non-negative index updates both the displayed name and
                // ts.tempInput. Cancel leaves both unchanged.
                if (fss.tempIdx >= 0)
                {
                    textBoxTemperature.Text = sys.tempSensHandler.GetTempSensName(fss.tempIdx);
                    ts.tempInput = fss.tempIdx;
                }
            }
            // The dialog is disposed whichever way it was closed.
            fss.Dispose();
        }
    }
}
