/*
 * Builds a WinForms panel that edits one inverter entry: its type, name, address, RS485 MAC
 * address and active power setting, plus an inverter count that is shown only for micro-inverter
 * types. The PowerInverter setter loads a CloudPowerInverter into the controls. Its getter writes
 * the control values back into that same object, and it links or creates entries in the shared
 * ValmeRaSystem.rs485s list. Which controls and toolbar buttons appear depends on whether the
 * system is a virtual installation and on the options of the chosen type from
 * ValmeRaSystem.inverterTypes. Changes to type, address or count raise MicroInverterOverlaps, and
 * deletion is signalled through DockChanged.
 */
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using TelriVex.Models.Enums;
using TelriVex.Properties;
using TelriVex.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// The panel's BackColor carries its state: orange while selected, red for an alarm or an
    /// invalid address, and LightSteelBlue otherwise.
    /// </summary>
    internal class VirtualPowerPlantGUI : Panel
    {
        private Label labelType;
        private ComboBox comboBoxType;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Label labelMacAddress;
        private TextBox textBoxMacAddress;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonAdv;
        private ToolStripButton toolStripButtonDel;
        private Label labelActivePowerSetting;
        private NumericUpDown numericUpDownActivePowerSetting;
        private Label labelActivePowerSettingUnit;
        private Label labelInverterAmount;
        private NumericUpDown numericUpDownInverterAmount;
        private ToolTip toolTipInverterAmount;
        private PictureBox pictureBoxActivePowerSetting;
        private PictureBox pictureBoxInverterAmount;
        private ToolTip toolTipActivePowerSetting;
        private ToolTip toolTipDisabledInverterType;

        /// <summary>
        /// Backing fields for Selected and Alarm, which both also repaint the panel background.
        /// </summary>
        private bool _selected;
        private bool _alarm;

        /// <summary>
        /// Created lazily by the PowerInverter getter when nothing has been loaded yet. After that
        /// it is the same object on every read.
        /// </summary>
        private CloudPowerInverter powerInverter;
        private int _inverterType;
        private bool _isGrowatt;
        /// <summary>
        /// The user-defined output limit in percent. The PowerInverter setter loads it and the
        /// advanced dialog can change it. It reaches the inverter object only when the getter is
        /// read again.
        /// </summary>
        public float _powerLimiterInProcent;
        /// <summary>
        /// Filled in the constructor from ValmeRaSystem.inverterTypes. Type lookups in this class
        /// match entries either by Name against the combo box text or by Type against the stored
        /// code.
        /// </summary>
        private List<InverterTypeOption> _inverterTypes = new List<InverterTypeOption> { };

        public string MacAddress { get => textBoxMacAddress.Text; set => textBoxMacAddress.Text = value; }
        /// <summary>
        /// Text that is not an integer, including an empty box, reads as address 0.
        /// </summary>
        public int Address { get => int.TryParse(textBoxAddress.Text, out int iAddress) ? iAddress : 0; }
        /// <summary>
        /// Setting this rebuilds the toolbar. Growatt types get the delete and advanced buttons,
        /// and every other type gets only delete. This replaces the button set chosen in the
        /// constructor.
        /// </summary>
        private bool isGrowatt
        {
            get => _isGrowatt;
            set
            {
                _isGrowatt = value;
                toolStrip.Items.Clear();
                if (value.Equals(true))
                {
                    toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel, toolStripButtonAdv });
                }
                else
                {
                    toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
                }
            }
        }

        /// <summary>
        /// Running y positions for the next label and input row. Each row bumps them by yDistance
        /// during construction, so rows fall at label y 20, 47, 74, 101, 128 and 155.
        /// </summary>
        private int yLabel = 20;
        private int yBox = 19;
        private const int yDistance = 27;

        public VirtualPowerPlantGUI(ValmeRaSystem valmeRaSystem)
        {
            ValmeRaSystem = valmeRaSystem;
            // Virtual installations show the MAC address and active power inputs and get only the
            // delete button on the toolbar.
            bool isVirtualInstallation = valmeRaSystem.isVirtualInstallation;

            _inverterTypes = valmeRaSystem.inverterTypes;

            labelType = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel),
                Name = "labelType",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 4,
                Text = "Type"
            };
            comboBoxType = new ComboBox()
            {
                Location = new System.Drawing.Point(125, yBox),
                Name = "comboBoxType",
                Size = new System.Drawing.Size(133, 20),
                TabIndex = 20,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // The combo box holds type names, not option objects, so later code maps a selection
            // back to its option by comparing names.
            foreach (var item in _inverterTypes)
            {
                comboBoxType.Items.Add(item.Name);
            }
            // Attached after the items are filled, so adding them does not run the type handler.
            comboBoxType.SelectedIndexChanged += PowerPlantTypeChanged;

            labelName = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel += yDistance),
                Name = "labelName",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 4,
                Text = "Name"
            };
            textBoxName = new TextBox()
            {
                Location = new System.Drawing.Point(125, yBox += yDistance),
                Name = "textBoxName",
                Size = new System.Drawing.Size(133, 20),
                TabIndex = 20,
                Text = ""
            };

            labelAddress = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel += yDistance),
                Name = "labelAddress",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 4,
                Text = "Address"
            };
            textBoxAddress = new TextBox()
            {
                Location = new System.Drawing.Point(125, yBox += yDistance),
                Name = "textBoxAddress",
                Size = new System.Drawing.Size(133, 20),
                TabIndex = 20,
                Text = ""
            };
            // Each edit re-validates the address against the currently selected type and raises
            // MicroInverterOverlaps.
            textBoxAddress.TextChanged += TextBoxAddress_TextChanged;

            labelMacAddress = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel += yDistance),
                Name = "labelMacAddress",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 4,
                Text = "SC.GH.01",
                Visible = isVirtualInstallation
            };
            textBoxMacAddress = new TextBox()
            {
                Location = new System.Drawing.Point(125, yBox += yDistance),
                Name = "textBoxMacAddress",
                Size = new System.Drawing.Size(133, 20),
                TabIndex = 20,
                Text = "",
                Visible = isVirtualInstallation
            };


            labelActivePowerSetting = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel += yDistance),
                Name = "labelActivePowerSetting",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 4,
                Text = "Active Power Setting"
            };
            // Value is assigned before the bounds. 100 fits the default 0 to 100 range, so the
            // initializer does not throw. The final range is 0 to 100 percent.
            numericUpDownActivePowerSetting = new NumericUpDown()
            {
                Location = new System.Drawing.Point(125, yBox += yDistance),
                Name = "numericUpDownActivePowerSetting",
                Size = new System.Drawing.Size(60, 20),
                TabIndex = 20,
                Text = "",
                Visible = isVirtualInstallation,
                Value = 100,
                Maximum = 100,
                Minimum = 0,
                Margin = new Padding(2, 2, 2, 2),
            };
            // Reuses yLabel without incrementing, so the "%" unit sits on the same row as the
            // active power setting, to the right of the 60-pixel input.
            labelActivePowerSettingUnit = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(190, yLabel),
                Name = "labelActivePowerSettingUnit",
                Size = new System.Drawing.Size(15, 13),
                TabIndex = 4,
                Text = "%"
            };
            // Placed 5 pixels above the row's input, so for the active power row at yBox 127 it
            // sits at y 122.
            pictureBoxActivePowerSetting = new PictureBox()
            {
                Image = Resources.if_Help_1493288__1_,
                InitialImage = null,
                Location = new Point(235, yBox - 5),
                Margin = new Padding(2, 2, 2, 2),
                Name = "pictureBoxActivePowerSetting",
                Size = new Size(23, 25),
                SizeMode = PictureBoxSizeMode.Zoom,
                TabIndex = 38,
                TabStop = false,
            };

            labelInverterAmount = new Label()
            {
                AutoSize = true,
                Location = new System.Drawing.Point(10, yLabel += yDistance),
                Name = "labelInverterAmount",
                Size = new System.Drawing.Size(67, 13),
                TabIndex = 5,
                Text = "Amount of inverters",
                Visible = false,
            };
            // Value 1 is set while the default 0 to 100 range still applies. Afterwards the range
            // becomes 1 to int.MaxValue.
            numericUpDownInverterAmount = new NumericUpDown()
            {
                Location = new System.Drawing.Point(125, yBox += yDistance),
                Name = "numericUpDownInverterAmount",
                Size = new System.Drawing.Size(60, 20),
                TabIndex = 20,
                Text = "",
                Value = 1,
                Maximum = int.MaxValue,
                Minimum = 1,
                Margin = new Padding(2, 2, 2, 2),
                Visible = false
            };
            // A change in the count raises MicroInverterOverlaps through the handler of the same
            // name.
            numericUpDownInverterAmount.ValueChanged += NumericUpDownInverterAmount;
            pictureBoxInverterAmount = new PictureBox()
            {
                Image = Resources.if_Help_1493288__1_,
                InitialImage = null,
                Location = new Point(235, yBox - 5),
                Margin = new Padding(2, 2, 2, 2),
                Name = "pictureBoxInverterAmount",
                Size = new Size(23, 25),
                SizeMode = PictureBoxSizeMode.Zoom,
                TabIndex = 38,
                TabStop = false,
                Visible = false,
            };
            toolTipInverterAmount = new ToolTip()
            {
                AutoPopDelay = 15000,
                InitialDelay = 500,
                ReshowDelay = 100,
                ToolTipTitle = "Inverter address"
            };
            toolTipInverterAmount.SetToolTip(pictureBoxInverterAmount, "The addresses for the given amount of inverters are consecutive.");
            toolTipDisabledInverterType = new ToolTip()
            {
                AutoPopDelay = 15000,
                InitialDelay = 500,
                ReshowDelay = 100,
                ToolTipTitle = "Inverter is not editable"
            };
            toolTipActivePowerSetting = new ToolTip()
            {
                AutoPopDelay = 15000,
                InitialDelay = 500,
                ReshowDelay = 100,
                ToolTipTitle = "Active power settings"
            };
            toolTipActivePowerSetting.SetToolTip(pictureBoxActivePowerSetting, "The maximum output effect in percentage the inverters can produce.");

            toolStripButtonAdv = new ToolStripButton()
            {
                Alignment = ToolStripItemAlignment.Left,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = Resources.Tool_16,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "toolStripButtonAdv",
                Size = new System.Drawing.Size(23, 22),
                Text = "Open advanced configuration"
            };
            toolStripButtonAdv.Click += AdvancedButtonMouseClick;
            toolStripButtonDel = new ToolStripButton()
            {
                Alignment = ToolStripItemAlignment.Right,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = Resources.TrashV2_16,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "toolStripButton",
                Size = new System.Drawing.Size(23, 22),
                Text = "Delete the Power Inverter"
            };
            toolStripButtonDel.Click += DeleteButtonMouseClick;
            toolStrip = new ToolStrip()
            {
                Dock = DockStyle.Bottom,
                Location = new System.Drawing.Point(3, 95),
                Name = "toolStrip",
                Size = new System.Drawing.Size(185, 25),
                TabIndex = 24,
                Text = "toolStrip"
            };
            // Initial button set. Non-virtual installations start with the advanced button until a
            // type change lets isGrowatt rebuild the toolbar.
            if (isVirtualInstallation)
            {
                toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            }
            else
            {
                toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonAdv, toolStripButtonDel });
            }

            this.Controls.Add(labelType);
            this.Controls.Add(comboBoxType);
            this.Controls.Add(labelName);
            this.Controls.Add(textBoxName);
            this.Controls.Add(labelAddress);
            this.Controls.Add(textBoxAddress);
            this.Controls.Add(labelMacAddress);
            this.Controls.Add(textBoxMacAddress);
            this.Controls.Add(labelActivePowerSetting);
            this.Controls.Add(numericUpDownActivePowerSetting);
            this.Controls.Add(labelActivePowerSettingUnit);
            this.Controls.Add(pictureBoxActivePowerSetting);
            this.Controls.Add(labelInverterAmount);
            this.Controls.Add(numericUpDownInverterAmount);
            this.Controls.Add(pictureBoxInverterAmount);
            this.Controls.Add(toolStrip);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Name = "groupBox";
            this.Size = new System.Drawing.Size(270, 210);
            this.Padding = new Padding(3, 3, 3, 3);
            this.TabIndex = 23;
            this.TabStop = false;
            this.Click += MouseClick;
        }

        /// <summary>
        /// Resolves the selected name to its option and switches the Growatt toolbar on or off. It
        /// then shows or hides the micro-inverter count row and raises MicroInverterOverlaps.
        /// </summary>
        private void PowerPlantTypeChanged(object sender, EventArgs e)
        {
            if (comboBoxType.SelectedItem != null)
            {
                // string.Equals(object) matches only when the selected item is a string with the
                // same text. If nothing matches, isGrowatt keeps its previous value.
                InverterTypeOption inverterType = _inverterTypes.FirstOrDefault(x => x.Name.Equals(comboBoxType.SelectedItem));
                if (inverterType != null)
                {
                    // Only the Growatt models listed here get the advanced-configuration button.
                    switch (inverterType.Type)
                    {
                        case INVERTER_TYPE.GROWATT_SPH_6000TL3_BH:
                        case INVERTER_TYPE.GROWATT_MOD_13KTL3_X:
                        case INVERTER_TYPE.GROWATT_MID_30KTL3_X:
                        case INVERTER_TYPE.GROWATT_MAX_50KTL3_LV:
                        case INVERTER_TYPE.GROWATT_MID_25KTL3_X1:
                        case INVERTER_TYPE.GROWATT_MOD_15KTL3_X:
                        case INVERTER_TYPE.GROWATT_MAX_15KTL3_LV:
                        case INVERTER_TYPE.GROWATT_MID_20KTL3_X:
                        case INVERTER_TYPE.GROWATT_MAX_100KTL3_X_LV:
                        case INVERTER_TYPE.GROWATT_MAX_60KTL3_LV:
                            isGrowatt = true;
                            break;
                        default:
                            isGrowatt = false;
                            break;
                    }
                }
            }
            // This runs even when nothing is selected. IsMicroInverter is then false, so the count
            // row is hidden.
            bool micro = IsMicroInverter;
            labelInverterAmount.Visible = micro;
            numericUpDownInverterAmount.Visible = micro;
            pictureBoxInverterAmount.Visible = micro;
            MicroInverterOverlaps?.Invoke();
        }

        /// <summary>
        /// Selection takes priority in the color: orange when selected, otherwise red for an alarm,
        /// otherwise LightSteelBlue.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                Color colorAlarm = Alarm ? Color.Red : Color.LightSteelBlue;
                BackColor = Selected ? Color.Orange : colorAlarm;
            }
        }

        /// <summary>
        /// Setting an alarm state also drops the selection. It writes _selected directly, so no
        /// selection color is applied.
        /// </summary>
        public bool Alarm
        {
            get => _alarm;
            set
            {
                _alarm = value;
                _selected = false;
                BackColor = Alarm ? Color.Red : Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected name has no option.
        /// </summary>
        private InverterTypeOption GetInverterTypeOption()
        {
            return _inverterTypes.FirstOrDefault(x => x.Name == comboBoxType.SelectedItem?.ToString());
        }
        public ValmeRaSystem ValmeRaSystem { get; set; }
        /// <summary>
        /// False when no type is selected, so the count row stays hidden until a micro-inverter
        /// type is chosen.
        /// </summary>
        public bool IsMicroInverter
        {
            get
            {
                var inverterType = GetInverterTypeOption();
                if (inverterType == null)
                {
                    return false;
                }
                return inverterType.IsMicroInverter;
            }
        }
        /// <summary>
        /// The setter clamps instead of throwing. For example, 0 or -5 becomes the minimum of 1.
        /// </summary>
        public int InverterAmount
        {
            get => (int)numericUpDownInverterAmount.Value;
            set
            {
                NumericUpDown nudAmount = numericUpDownInverterAmount;
                // Compares against the maximum of int.MaxValue converted to int.
                if (value > (int)nudAmount.Maximum)
                {
                    numericUpDownInverterAmount.Value = nudAmount.Maximum;
                    return;
                }
                if (value < nudAmount.Minimum)
                {
                    numericUpDownInverterAmount.Value = nudAmount.Minimum;
                    return;
                }
                numericUpDownInverterAmount.Value = value;
            }
        }

        /// <summary>
        /// Only a Ctrl-click on the panel itself toggles selection. A plain click does nothing.
        /// </summary>
        private void MouseClick(object sender, EventArgs e)
        {
            if (ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }

        /// <summary>
        /// Raised after type, address or count changes so that an owner can recheck the entries.
        /// The null-conditional calls make a missing subscriber harmless.
        /// </summary>
        public delegate void HandleMicroInverterOverlaps();
        public HandleMicroInverterOverlaps MicroInverterOverlaps;

        public VirtualPowerPlantGUI(int id)
        {
        }

        /// <summary>
        /// Each read syncs the control values into the held object and returns that same instance.
        /// A read can also add a new RS485 entry to ValmeRaSystem.rs485s.
        /// </summary>
        public CloudPowerInverter PowerInverter
        {
            get
            {
                if (powerInverter == null)
                {
                    powerInverter = new CloudPowerInverter();
                }
                // Copied on every read, including for disabled types, from the value loaded by the
                // setter or set in the advanced dialog.
                powerInverter.UserDefinedPowerOutputLimit = _powerLimiterInProcent;
                // With no matching type option, Type and Address are left as they were, while
                // Name, the active power setting and RS485 are still updated.
                InverterTypeOption inverterType = GetInverterTypeOption();
                if (inverterType != null)
                {
                    // Disabled types are marked read-only and returned before any other control
                    // value is copied, so the loaded values stay intact.
                    if (inverterType.IsDisabled)
                    {
                        powerInverter.SetReadOnly();
                        return powerInverter;
                    }
                    powerInverter.Type = (int)inverterType.Type;
                    // These types keep an IP address in the text box, which is converted to an
                    // integer. Other types use Address, where invalid text gives 0.
                    if (inverterType.Through_SC_CC_04)
                    {
                        powerInverter.Address = textBoxAddress.Text.ToIpInt();
                    }
                    else
                    {

                        powerInverter.Address = Address;
                    }
                }
                powerInverter.Name = textBoxName.Text;
                powerInverter.ActivePowerSetting = (int)numericUpDownActivePowerSetting.Value;
                // An empty MAC box detaches the RS485. Otherwise the RS485 is changed only when
                // the stored MAC, uppercased, differs from the box converted with FromMac. A null
                // RS485 always differs, because the null-conditional yields null.
                if (string.IsNullOrEmpty(MacAddress))
                {
                    powerInverter.RS485 = null;
                }
                else if (powerInverter.RS485?.MacAddress.ToUpper() != MacAddress.FromMac().ToUpper())
                {
                    // The list is searched first so that inverters sharing a MAC reuse one RS485
                    // object.
                    var rs485 = ValmeRaSystem.rs485s.Where(x => x.MacAddress.ToUpper() == MacAddress.FromMac().ToUpper()).FirstOrDefault();
                    if (rs485 != null)
                    {
                        powerInverter.RS485 = rs485;
                    }
                    else
                    {
                        // An unknown MAC gets a new entry with Id -1, added to the shared list. On
                        // later reads the MAC then matches, and no duplicate is created.
                        rs485 = new CloudRS485() { Id = -1, MacAddress = MacAddress.FromMac().ToUpper() };
                        powerInverter.RS485 = rs485;
                        ValmeRaSystem.rs485s.Add(rs485);
                    }
                }
                return powerInverter;
            }
            // Loads an inverter into the controls. The order matters because each control
            // assignment can fire its change handler.
            set
            {
                // Reading PowerInverter runs the full getter on the outgoing object first. It is
                // created if it was null and gets the current control values before being
                // replaced.
                PowerInverter.UserDefinedPowerOutputLimit = powerInverter.UserDefinedPowerOutputLimit;
                powerInverter = value;
                _powerLimiterInProcent = value.UserDefinedPowerOutputLimit;
                // A missing name is shown as "VPP".
                textBoxName.Text = powerInverter.Name == null ? "VPP" : powerInverter.Name;
                // The type is selected before the address text is set. The address handler then
                // validates with the right parser, IP or integer, for this type.
                SetInverterType(powerInverter.Type);
                InverterTypeOption inverterType = _inverterTypes.FirstOrDefault(x => x.Type == (INVERTER_TYPE)powerInverter.Type);
                if (inverterType != null && inverterType.Through_SC_CC_04)
                {
                    // The stored int is reinterpreted as uint before ToIpString, which mirrors
                    // ToIpInt in the getter.
                    textBoxAddress.Text = ((uint)powerInverter.Address).ToIpString();
                }
                else
                {
                    textBoxAddress.Text = powerInverter.Address.ToString();
                }
                numericUpDownActivePowerSetting.Value = powerInverter.ActivePowerSetting;
                // With no RS485, the whole chain is null. Assigning null to a TextBox gives an
                // empty box, so the next getter read keeps RS485 null.
                MacAddress = powerInverter.RS485?.MacAddress.ToMac().ToUpper();
            }
        }

        /// <summary>
        /// Nothing is removed here. The request reaches whatever handler is attached to this
        /// panel's DockChanged event.
        /// </summary>
        private void DeleteButtonMouseClick(object sender, EventArgs e)
        {
            this.OnDockChanged(e);
        }

        /// <summary>
        /// Selects the combo entry for a stored type code and adapts the labels for IP-addressed
        /// types. It locks the editors for disabled types, and otherwise removes disabled types
        /// from the list.
        /// </summary>
        private void SetInverterType(int idx)
        {
            bool isDisabled = false;
            InverterTypeOption inverterType = _inverterTypes.FirstOrDefault(x => (int)x.Type == idx);
            if (inverterType != null)
            {
                // The index is set only if the name is listed. Setting it fires
                // PowerPlantTypeChanged when the index actually changes.
                if (comboBoxType.Items.Contains(inverterType.Name == null ? "" : inverterType.Name))
                {
                    comboBoxType.SelectedIndex = comboBoxType.Items.IndexOf(inverterType.Name);
                }
                // The labels are switched only toward the IP wording. A later call with another
                // type does not switch them back.
                if (inverterType.Through_SC_CC_04)
                {
                    labelAddress.Text = "IP-address";
                    labelMacAddress.Text = "SC.CC.04";
                }
                // A disabled type locks every editor and explains why in a tooltip on the panel.
                // Its name stays in the combo box so it can still be shown.
                if (inverterType.IsDisabled)
                {
                    comboBoxType.Enabled = false;
                    textBoxName.Enabled = false;
                    textBoxAddress.Enabled = false;
                    textBoxMacAddress.Enabled = false;
                    numericUpDownActivePowerSetting.Enabled = false;
                    toolTipDisabledInverterType.SetToolTip(this, "This inverter type is only editable through SunSystem app.");
                    isDisabled = true;
                }
            }
            // For editable entries, names of disabled types are removed so the user cannot pick
            // them. Matching is by name, so the index shift is harmless.
            if (!isDisabled)
            {
                foreach (InverterTypeOption item in _inverterTypes)
                {
                    if (item.IsDisabled)
                    {
                        comboBoxType.Items.Remove(item.Name);
                    }
                }
            }
            // Records the code last applied, then lets the owner recheck overlaps for the new
            // type.
            _inverterType = idx;
            MicroInverterOverlaps?.Invoke();
        }

        /// <summary>
        /// Opens the advanced dialog with the current limit and stores the result only on OK. Any
        /// exception is shown in a message box instead of propagating.
        /// </summary>
        private void AdvancedButtonMouseClick(object sender, EventArgs e)
        {
            try
            {
                // The limit is truncated to an int for the dialog, so 37.8 shows as 37.
                FormVPPGuiAdvancedSettings form = new FormVPPGuiAdvancedSettings((int)_powerLimiterInProcent);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // This is kept in the field only. It is copied to the inverter on the next
                    // PowerInverter read.
                    _powerLimiterInProcent = form.GetPowerLimit();
                    form.Close();
                }
                form.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("An error occurred:\n{0}", ex));
            }
        }

        /// <summary>
        /// Marks the panel red while the address text does not parse for the selected type: IP text
        /// for IP-addressed types, integer text otherwise. An empty box is red for the integer
        /// case.
        /// </summary>
        private void TextBoxAddress_TextChanged(object sender, EventArgs e)
        {
            bool isValid = false;
            InverterTypeOption inverterTypeOption = _inverterTypes.FirstOrDefault(x => x.Name == comboBoxType.SelectedItem?.ToString());
            // With no selected type, the integer rule applies. For example, "12" is valid and
            // "12a" is not.
            if (inverterTypeOption != null && inverterTypeOption.Through_SC_CC_04)
            {
                isValid = IPAddress.TryParse(textBoxAddress.Text, out var ip);
            }
            else
            {
                isValid = int.TryParse(textBoxAddress.Text, out var address);
            }

            // A valid address always restores LightSteelBlue, even while Selected or Alarm is set.
            // _selected itself is not changed.
            if (!isValid)
            {
                BackColor = Color.Red;
            }
            else
            {
                BackColor = Color.LightSteelBlue;
            }
            MicroInverterOverlaps?.Invoke();
        }

        /// <summary>
        /// Forwards every count change so the owner can recheck the consecutive address range that
        /// the count implies.
        /// </summary>
        private void NumericUpDownInverterAmount(object sender, EventArgs e)
        {
            MicroInverterOverlaps?.Invoke();
        }
    }
}
