using System;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// Editable panel for one energy (heat) meter, read on the bus by its serial number: name, type
    /// and serial number. Ctrl+click toggles selection and the trash button asks the owner to
    /// remove the panel.
    /// </summary>
    class EnergyMeterGUI : MeterGUI
    {
        /// <summary>
        /// The stored type of each position in the type list. No file names the types, so the list
        /// shows these numbers.
        /// </summary>
        static readonly int[] dbTypes = { 20, 1, 2, 3, 4, 10 };

        readonly ComboBox comboBoxType;
        readonly TextBox textBoxSerial;

        /// <summary>
        /// n is the number in the default name.
        /// </summary>
        public EnergyMeterGUI(int n) : base("Energy meter " + n, "Delete the energy meter")
        {
            comboBoxType = AddRow("Type", new ComboBox { Name = "comboBoxType" });
            comboBoxType.Items.AddRange(dbTypes.Select(t => (object)("Type " + t)).ToArray());
            comboBoxType.SelectedIndex = 0;
            textBoxSerial = AddRow("Serial number", new TextBox { Name = "textBoxSerial", Text = "0" });
        }

        public string emName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// The position in the type list; GetListTypeIdx and GetDbTypeIdx convert it from and to
        /// the stored type.
        /// </summary>
        public int type
        {
            get { return comboBoxType.SelectedIndex; }
            set { comboBoxType.SelectedIndex = value; }
        }

        /// <summary>
        /// Stored type to list position, e.g. 10 gives 5; a type missing from the list gives 0.
        /// </summary>
        public int GetListTypeIdx(int dbType)
        {
            return Math.Max(0, Array.IndexOf(dbTypes, dbType));
        }

        public int GetDbTypeIdx()
        {
            return dbTypes[type];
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
