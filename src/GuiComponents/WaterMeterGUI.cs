using System.Windows.Forms;
using TelriVex.Helpers;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one water meter: name, type, the input its pulses come in on, the pulse
    /// scale that turns pulses into volume, and the serial number. Ctrl+click toggles selection
    /// and the trash button asks the owner to remove the panel.
    /// </summary>
    class WaterMeterGUI : MeterGUI
    {
        /// <summary>
        /// The types by their place in the list, which is the type the wizard stores. The cloud
        /// stores 1, 2, 4, 11 and 12 for them; no file names the last three, so they show the
        /// cloud's numbers.
        /// </summary>
        static readonly object[] typeNames = { "Pulse, cold water", "Pulse, hot water", "Type 4", "Type 11", "Type 12" };

        readonly ComboBox comboBoxType;
        readonly NumericUpDown numericUpDownInput;
        readonly NumericUpDown numericUpDownPulseScale;
        readonly TextBox textBoxSerial;

        /// <summary>
        /// n is the number in the default name.
        /// </summary>
        public WaterMeterGUI(int n) : base("Water meter " + n, "Delete the water meter")
        {
            comboBoxType = AddRow("Type", new ComboBox { Name = "comboBoxType" });
            comboBoxType.Items.AddRange(typeNames);
            comboBoxType.SelectedIndex = 0;
            numericUpDownInput = AddRow("Input", new NumericUpDown { Name = "numericUpDownInput", Maximum = 9999 });
            numericUpDownPulseScale = AddRow("Pulse scale", new NumericUpDown { Name = "numericUpDownPulseScale", DecimalPlaces = 3, Maximum = 100000, Value = 1 });
            textBoxSerial = AddRow("Serial number", new TextBox { Name = "textBoxSerial", Text = "0" });
        }

        public string wmName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public int type
        {
            get { return comboBoxType.SelectedIndex; }
            set { comboBoxType.SelectedIndex = value; }
        }

        /// <summary>
        /// A stored value outside the box's range shows as the nearest end.
        /// </summary>
        public int input
        {
            get { return (int)numericUpDownInput.Value; }
            set { numericUpDownInput.Value = ((decimal)value).Clamp(numericUpDownInput.Minimum, numericUpDownInput.Maximum); }
        }

        public double pulseScale
        {
            get { return (double)numericUpDownPulseScale.Value; }
            set { numericUpDownPulseScale.Value = ((decimal)value).Clamp(numericUpDownPulseScale.Minimum, numericUpDownPulseScale.Maximum); }
        }

        /// <summary>
        /// Text that is no serial number, including empty text, reads as 0, the value the box
        /// starts with.
        /// </summary>
        public uint serial
        {
            get { return uint.TryParse(textBoxSerial.Text, out uint s) ? s : 0; }
            set { textBoxSerial.Text = value.ToString(); }
        }
    }
}
