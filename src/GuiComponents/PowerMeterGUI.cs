using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one power meter: name, type, and what the type reads it through: a bus
    /// address, a pulse input with its scale, a car charger or a power inverter. Then its Smappee
    /// index and priority and, on virtual installations, the MAC of the SC.GH.01 whose RS485 it
    /// is read on. Ctrl+click toggles selection and the trash button asks the owner to remove the
    /// panel.
    /// </summary>
    class PowerMeterGUI : MeterGUI
    {
        const int PulseMeter = 100;
        const int CarChargerMeter = 31;
        const int InverterMeter = 32;

        /// <summary>
        /// The types by the number the cloud stores. No file names most of them, so they show
        /// their number, and "RS485" where they are read on an RS485 port.
        /// </summary>
        static readonly Dictionary<int, string> typeNames = new Dictionary<int, string>
        {
            { 0, "Type 0 (RS485)" },
            { 1, "Type 1" },
            { 15, "Type 15 (RS485)" },
            { 16, "Type 16 (RS485)" },
            { 17, "Type 17 (RS485)" },
            { 18, "Type 18 (RS485)" },
            { CarChargerMeter, "Car charger" },
            { InverterMeter, "Powermeter through inverter" },
            { 33, "Type 33 (RS485)" },
            { PulseMeter, "Pulse input" },
        };

        readonly ComboBox comboBoxType;
        readonly TextBox textBoxAddress;
        readonly NumericUpDown numericUpDownInput;
        readonly NumericUpDown numericUpDownPulseScale;
        readonly ComboBox comboBoxCarCharger;
        readonly ComboBox comboBoxPowerInverter;
        readonly NumericUpDown numericUpDownIndex;
        readonly NumericUpDown numericUpDownPriority;
        /// <summary>
        /// Only on virtual installations, which have no controller of their own to read the meter.
        /// </summary>
        readonly TextBox textBoxMacAddress;

        PowerMeter powerMeter;

        /// <summary>
        /// Raised when Index or Priority changes, so the owner can check the index against the
        /// other meters'.
        /// </summary>
        public event EventHandler SmappeeChanges;

        /// <summary>
        /// Raised when another power inverter is chosen.
        /// </summary>
        public event EventHandler PowerInverterChanges;

        /// <summary>
        /// n is the number in the default name.
        /// </summary>
        public PowerMeterGUI(int n, bool isVirtualInstallation) : base("Power meter " + n, "Delete the power meter")
        {
            comboBoxType = AddRow("Type", new ComboBox { Name = "comboBoxType", DisplayMember = "Value" });
            comboBoxType.Items.AddRange(typeNames.Select(t => (object)t).ToArray());
            comboBoxType.SelectedIndexChanged += new EventHandler(comboBoxType_SelectedIndexChanged);
            textBoxAddress = AddRow("Address", new TextBox { Name = "textBoxAddress", Text = "1" });
            numericUpDownInput = AddRow("Input", new NumericUpDown { Name = "numericUpDownInput", Maximum = 9999 });
            numericUpDownPulseScale = AddRow("Pulse scale", new NumericUpDown { Name = "numericUpDownPulseScale", DecimalPlaces = 3, Maximum = 100000, Value = 1 });
            comboBoxCarCharger = AddRow("Car charger", new ComboBox { Name = "comboBoxCarCharger" });
            comboBoxPowerInverter = AddRow("Power inverter", new ComboBox { Name = "comboBoxPowerInverter" });
            comboBoxPowerInverter.SelectedIndexChanged += (s, e) => PowerInverterChanges?.Invoke(this, e);
            // 0 is no index; the owner counts two meters with the same index above 0 as a conflict.
            numericUpDownIndex = AddRow("Index", new NumericUpDown { Name = "numericUpDownIndex", Maximum = 99 });
            numericUpDownIndex.ValueChanged += (s, e) => SmappeeChanges?.Invoke(this, e);
            numericUpDownPriority = AddRow("Priority", new NumericUpDown { Name = "numericUpDownPriority", Maximum = 9 });
            numericUpDownPriority.ValueChanged += (s, e) => SmappeeChanges?.Invoke(this, e);
            if (isVirtualInstallation)
            {
                textBoxMacAddress = AddRow("SC.GH.01", new TextBox { Name = "textBoxMacAddress" });
            }
            comboBoxType.SelectedIndex = 0;
        }

        public ValmeRaSystem ValmeRaSystem { get; set; }

        public List<CarCharger> CarChargers
        {
            set { comboBoxCarCharger.Items.AddRange(value.ToArray()); }
        }

        public List<CloudPowerInverter> PowerInverters
        {
            set { comboBoxPowerInverter.Items.AddRange(value.ToArray()); }
        }

        public string pmName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// The number the cloud stores. A number the list does not know is added to it, so that
        /// the meter keeps its type.
        /// </summary>
        public int type
        {
            get { return ((KeyValuePair<int, string>)comboBoxType.SelectedItem).Key; }
            set
            {
                object item = comboBoxType.Items.Cast<KeyValuePair<int, string>>().Where(t => t.Key == value).Cast<object>().FirstOrDefault();
                if (item == null)
                {
                    item = new KeyValuePair<int, string>(value, "Type " + value);
                    comboBoxType.Items.Add(item);
                }
                comboBoxType.SelectedItem = item;
            }
        }

        /// <summary>
        /// Text that does not parse as an integer, including empty text, reads as 1, the value the
        /// box starts with.
        /// </summary>
        public int adr
        {
            get { return int.TryParse(textBoxAddress.Text, out int a) ? a : 1; }
        }

        public int input
        {
            get { return (int)numericUpDownInput.Value; }
        }

        public double pulseScale
        {
            get { return (double)numericUpDownPulseScale.Value; }
        }

        /// <summary>
        /// The owner stores Index + Priority as the meter's cnf1: the index in its last two
        /// digits, the priority in the hundreds, e.g. index 3 at priority 2 gives 203.
        /// </summary>
        public decimal Index
        {
            get { return numericUpDownIndex.Value; }
        }

        public decimal Priority
        {
            get { return numericUpDownPriority.Value * 100; }
        }

        /// <summary>
        /// Null unless the meter is a car charger's.
        /// </summary>
        public CarCharger SelectedCarCharger
        {
            get { return type == CarChargerMeter ? comboBoxCarCharger.SelectedItem as CarCharger : null; }
        }

        /// <summary>
        /// Null unless the meter is read through a power inverter.
        /// </summary>
        public CloudPowerInverter SelectedPowerInverter
        {
            get { return type == InverterMeter ? comboBoxPowerInverter.SelectedItem as CloudPowerInverter : null; }
        }

        /// <summary>
        /// The meter this panel edits, the same object on every read; it is made on the first.
        /// On virtual installations reading it sets its RS485 from the MAC box. Setting it shows
        /// a stored meter; set CarChargers and PowerInverters first, as its car charger and
        /// inverter are chosen from them.
        /// </summary>
        public PowerMeter PowerMeter
        {
            get
            {
                if (powerMeter == null)
                {
                    powerMeter = new PowerMeter();
                }
                if (textBoxMacAddress != null)
                {
                    powerMeter.RS485 = GetRs485();
                }
                return powerMeter;
            }
            set
            {
                powerMeter = value;
                cloudId = value.cloudId;
                pmName = value.name;
                type = value.type;
                textBoxAddress.Text = value.adr.ToString();
                numericUpDownInput.Value = Math.Min(Math.Max(value.input, 0), numericUpDownInput.Maximum);
                numericUpDownPulseScale.Value = Math.Min(Math.Max((decimal)value.pulseScale, 0), numericUpDownPulseScale.Maximum);
                // A meter read through an inverter keeps the inverter's cloud id in cnf1.
                if (value.type != InverterMeter && value.cnf1 > 0)
                {
                    numericUpDownIndex.Value = Math.Min(value.cnf1 % 100, numericUpDownIndex.Maximum);
                    numericUpDownPriority.Value = Math.Min(value.cnf1 / 100, numericUpDownPriority.Maximum);
                }
                // A meter read back from a file holds copies, so they are found by what they are.
                comboBoxCarCharger.SelectedItem = comboBoxCarCharger.Items.Cast<CarCharger>()
                    .FirstOrDefault(c => c == value.carCharger || (value.carCharger != null && c.Id == value.carCharger.Id && c.Name == value.carCharger.Name));
                comboBoxPowerInverter.SelectedItem = comboBoxPowerInverter.Items.Cast<CloudPowerInverter>()
                    .FirstOrDefault(i => i == value.powerInverter || i.IsSimilar(value.powerInverter));
                if (textBoxMacAddress != null)
                {
                    textBoxMacAddress.Text = value.RS485?.MacAddress.ToMac();
                }
            }
        }

        /// <summary>
        /// The RS485 of the MAC in the box, null when the box holds no MAC. A MAC the system does
        /// not know yet is added to its RS485 list with Id -1, so that the next read finds it.
        /// </summary>
        CloudRS485 GetRs485()
        {
            string mac = textBoxMacAddress.Text.FromMac().ToUpper();
            if (mac.Length != 12 || !mac.All(Uri.IsHexDigit))
            {
                return null;
            }
            CloudRS485 rs485 = ValmeRaSystem.rs485s.FirstOrDefault(x => x.MacAddress.ToUpper() == mac);
            if (rs485 == null)
            {
                rs485 = new CloudRS485() { Id = -1, MacAddress = mac };
                ValmeRaSystem.rs485s.Add(rs485);
            }
            return rs485;
        }

        /// <summary>
        /// Only the inputs the type reads the meter through can be edited.
        /// </summary>
        void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int t = type;
            textBoxAddress.Enabled = t != PulseMeter && t != CarChargerMeter && t != InverterMeter;
            numericUpDownInput.Enabled = t == PulseMeter;
            numericUpDownPulseScale.Enabled = t == PulseMeter;
            comboBoxCarCharger.Enabled = t == CarChargerMeter;
            comboBoxPowerInverter.Enabled = t == InverterMeter;
        }
    }
}
