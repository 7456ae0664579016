/*
 * Runs a dialog for adding or editing a car charger, where the user picks a charger type and an
 * address, and for OCPP also a connector count and a name for each connector. The first
 * constructor binds the type list (virtual types for cloud installations) and the connector counts
 * 1 to 8, then lays out the view; the editing constructor builds on it and loads an existing
 * charger. Type changes go through ChangeView, and address edits go through ValidateAddress, which
 * enables or disables Ok. The Ok click checks the type, the names and that the address is not
 * already taken, and sets DialogResult. Callers read the results back through the properties and
 * GetChargerName.
 */
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelriVex {
    public partial class FormCarCharger : Form {
        /// <summary>
        /// Win32 edit-control message that sets the grey hint text an empty box shows; sent through
        /// SendMessage in ChangeView.
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;

        /// <summary>
        /// P/Invoke to user32 SendMessage, with lParam marshalled as a wide string so the hint text
        /// reaches the address box's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// Id of the charger being edited; buttonOk_Click uses it to leave that same charger out of
        /// the address collision check.
        /// </summary>
        public int Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        /// <summary>
        /// Reads and writes the address box directly; a write raises TextChanged, which runs
        /// ValidateAddress whenever the handler is attached.
        /// </summary>
        public string Address {
            get {
                return textBoxAddress.Text;
            }
            set {
                textBoxAddress.Text = value;
            }
        }
        public string ChargerName1 {
            get {
                return textBoxName1.Text;
            }
            set {
                textBoxName1.Text = value;
            }
        }
        /// <summary>
        /// Names 2 to 8 map one-to-one onto the connector rows and keep their text while the rows
        /// are hidden.
        /// </summary>
        public string ChargerName2 { get => textBoxName2.Text; set => textBoxName2.Text = value; }
        public string ChargerName3 { get => textBoxName3.Text; set => textBoxName3.Text = value; }
        public string ChargerName4 { get => textBoxName4.Text; set => textBoxName4.Text = value; }
        public string ChargerName5 { get => textBoxName5.Text; set => textBoxName5.Text = value; }
        public string ChargerName6 { get => textBoxName6.Text; set => textBoxName6.Text = value; }
        public string ChargerName7 { get => textBoxName7.Text; set => textBoxName7.Text = value; }
        public string ChargerName8 { get => textBoxName8.Text; set => textBoxName8.Text = value; }
        /// <summary>
        /// Connector count as the selected string "1" to "8", or null with no selection, which
        /// callers guard with int.TryParse.
        /// </summary>
        public string Connectors {
            get {
                return comboBoxConnectors.SelectedItem as string;
            }
            set {
                comboBoxConnectors.SelectedItem = value;
            }
        }
        /// <summary>
        /// The selected type item; a new selection raises SelectedIndexChanged, which runs
        /// ChangeView.
        /// </summary>
        public CarChargerDevTypes.CarChargerDevType Type {
            get {
                return comboBoxCarChargerType.SelectedItem as CarChargerDevTypes.CarChargerDevType;
            }
            set {
                comboBoxCarChargerType.SelectedItem = value;
            }
        }

        private int _id;
        /// <summary>
        /// Number of name rows shown, set by EditAmountOfChargers and read by buttonOk_Click to
        /// decide how many names to check.
        /// </summary>
        private int _chargerAmount;
        /// <summary>
        /// Passed to the cloud check of OCPP addresses.
        /// </summary>
        private int _installationId;

        private BindingSource _bsCarChargerType = new BindingSource();
        private BindingSource _bsConnectors = new BindingSource();
        /// <summary>
        /// Already configured chargers, used for the address collision check on types other than
        /// OCPP.
        /// </summary>
        private List<CarCharger> _existingdev = new List<CarCharger>();

        /// <summary>
        /// Constructor for adding a charger; the editing constructor runs it first.
        /// </summary>
        public FormCarCharger(List<CarCharger> existingDevs, bool isCloudInstallation, int installationId) {
            InitializeComponent();
            comboBoxCarChargerType.Items.Clear();
            _installationId = installationId;
            // Cloud installations offer the virtual charger types, others the regular ones.
            if (isCloudInstallation) {
                _bsCarChargerType.DataSource = CarChargerDevTypes.VirtualCarChargerTypes;
            } else {
                _bsCarChargerType.DataSource = CarChargerDevTypes.CarChargerTypes;
            }
            comboBoxCarChargerType.DataSource = _bsCarChargerType;
            comboBoxCarChargerType.ValueMember = "id";
            comboBoxCarChargerType.DisplayMember = "name";

            comboBoxConnectors.Items.Clear();
            List<string> connectorList = new List<string>();
            // Builds the strings "1" through "8", one per name row the form has.
            for (int i = 1; i < 9; i++) {
                connectorList.Add(i.ToString());
            }

            _bsConnectors.DataSource = connectorList;
            comboBoxConnectors.DataSource = _bsConnectors;

            _existingdev = existingDevs;
            // Called last so the layout matches whichever type is selected once binding is done.
            ChangeView();
        }
        public FormCarCharger(List<CarCharger> existingDevs, CarCharger currentCharger, List<string> chargerNames, bool isCloudInstallation, int installationId) : this(existingDevs, isCloudInstallation, installationId) {
            // TextChanged is detached while values load, so intermediate addresses are not
            // validated; it is reattached at the end and validated once.
            textBoxAddress.TextChanged -= new EventHandler(textBoxAddress_TextChanged);
            uint modbusDeviceAddress = (uint)currentCharger.Address;
            // Type is set before any value because a ChangeView it triggers clears the address and
            // resets the name rows.
            Type = currentCharger.Type;
            Id = currentCharger.Id;
            int chargerNameAmount = 1;
            // OCPP: names go into rows in order (the first name into row 1 and so on), names past
            // the eighth are dropped, the address comes from Identifier and the type is locked.
            if (currentCharger.Type.id == CarChargerType.OCPP) {
                foreach(string chargerName in chargerNames) {
                    switch(chargerNameAmount) {
                        case 1:
                            ChargerName1 = chargerName;
                            break;
                        case 2:
                            ChargerName2 = chargerName;
                            break;
                        case 3:
                            ChargerName3 = chargerName;
                            break;
                        case 4:
                            ChargerName4 = chargerName;
                            break;
                        case 5:
                            ChargerName5 = chargerName;
                            break;
                        case 6:
                            ChargerName6 = chargerName;
                            break;
                        case 7:
                            ChargerName7 = chargerName;
                            break;
                        case 8:
                            ChargerName8 = chargerName;
                            break;
                        default:
                            break;
                    }
                    chargerNameAmount++;
                }
                Address = currentCharger.Identifier;
                comboBoxCarChargerType.Enabled = false;
                // The count follows the number of names, e.g. three names select "3", whose
                // selection change shows three rows.
                Connectors = chargerNames.Count.ToString();
            } else {
                // Other types have one name, and the numeric address is formatted for the type by
                // AddressToString.
                ChargerName1 = currentCharger.Name;
                Address = AddressHelpers.AddressToString(modbusDeviceAddress, currentCharger.Type.id);
                textBoxAddress.ReadOnly = false;
            }
            textBoxAddress.TextChanged += new EventHandler(textBoxAddress_TextChanged);
            // Sets the Ok button state for the loaded address.
            ValidateAddress();
        }

        /// <summary>
        /// The list index is the type id plus one, e.g. id 2 selects index 3.
        /// </summary>
        public void SetTypeId(int typeId) {
            comboBoxCarChargerType.SelectedIndex = typeId + 1;
        }

        /// <summary>
        /// Inverse of SetTypeId; with no selection (index -1) it returns -2.
        /// </summary>
        public int GetTypeId() {
            return comboBoxCarChargerType.SelectedIndex - 1;
        }

        #region Events
        /// <summary>
        /// Runs on every type change and resets the form for the new type: clears the address,
        /// hides the connector picker and shows a single name row; OCPP shows the picker and a
        /// name row for each connector it holds.
        /// </summary>
        private void ChangeView() {
            labelInfoAddress.Text = AddressHelpers.GetAddressType(Type.id);

            labelInfoConnectorAmount.Visible = false;
            comboBoxConnectors.Visible = false;

            Address = "";
            textBoxAddress.Enabled = Type.id != CarChargerType.UNKNOWN;
            textBoxAddress.ReadOnly = false;

            // Clears any hint left by a previous type, such as the GOEE one, before the new type
            // sets its own.
            SendMessage(textBoxAddress.Handle, EM_SETCUEBANNER, 0, "");
            SetViewSize();
            EditAmountOfChargers(1);

            textBoxAddress.Mask = "";

            if (Type.id == CarChargerType.OCPP) {
                labelInfoConnectorAmount.Visible = true;
                comboBoxConnectors.Visible = true;
                SetViewSize();
                // OCPP starts with as many rows as the current connector selection, or one row
                // when that is not a number.
                EditAmountOfChargers(int.TryParse(Connectors, out int amount) ? amount : 1);
            } else if (Type.id == CarChargerType.GOEE) {
                // GOEE addresses get an IP-style hint.
                SendMessage(textBoxAddress.Handle, EM_SETCUEBANNER, 0, "127.0.0.1");
            } else if (Type.id == CarChargerType.ABB) {
                // ABB starts with address "1", which also runs ValidateAddress through
                // TextChanged.
                Address = "1";
            }
        }

        /// <summary>
        /// Moves the first name row: for OCPP it sits below the connector picker, otherwise it
        /// moves up into the picker's place, which is hidden then.
        /// </summary>
        private void SetViewSize() {
            if (Type.id == CarChargerType.OCPP) {
                labelInfoName1.Text = "Connector name 1";
                labelInfoName1.Location = new System.Drawing.Point(33, 106);
                textBoxName1.Location = new System.Drawing.Point(132, 102);
            } else {
                labelInfoName1.Text = "Name";
                labelInfoName1.Location = new System.Drawing.Point(33, 79);
                textBoxName1.Location = new System.Drawing.Point(132, 75);
            }
        }

        /// <summary>
        /// Ok is enabled only when AddressHelpers reports no problem for the text and type.
        /// </summary>
        private void ValidateAddress() {
            AddressHelpers.AddressProblem problem = AddressHelpers.ValidateAddress(textBoxAddress.Text, Type.id);
            buttonOk.Enabled = problem == AddressHelpers.AddressProblem.NoProblem;

            // For OCPP the box appears on each change that leaves a non-empty address invalid,
            // while an empty address only disables Ok.
            if (problem != AddressHelpers.AddressProblem.NoProblem && Type.id == CarChargerType.OCPP && textBoxAddress.Text.Length > 0) {
                MessageBox.Show("Ensure, the entered serial number is correct, otherwise contact ZenvaZa");
            }
        }

        /// <summary>
        /// Collects the first amount names, e.g. amount 3 reads rows 1 to 3; missing names are
        /// reported before duplicates, so only one message shows.
        /// </summary>
        private bool ValidateNames(int amount) {
            bool valid = true;
            List<string> chargerNames = new List<string>();
            for (int i = 1; i <= amount; i++) {
                switch (i) {
                    case 1:
                        chargerNames.Add(ChargerName1);
                        break;
                    case 2:
                        chargerNames.Add(ChargerName2);
                        break;
                    case 3:
                        chargerNames.Add(ChargerName3);
                        break;
                    case 4:
                        chargerNames.Add(ChargerName4);
                        break;
                    case 5:
                        chargerNames.Add(ChargerName5);
                        break;
                    case 6:
                        chargerNames.Add(ChargerName6);
                        break;
                    case 7:
                        chargerNames.Add(ChargerName7);
                        break;
                    case 8:
                        chargerNames.Add(ChargerName8);
                        break;
                    default:
                        break;
                }
            }
            // Distinct uses default string equality, so "A" and "a" count as different names.
            bool chargerNamesUnique = chargerNames.Distinct().Count() == chargerNames.Count();
            bool chargerNamesExist = chargerNames.Count(x => !string.IsNullOrEmpty(x)) == chargerNames.Count();

            if (!chargerNamesExist) { 
                MessageBox.Show("All Car Chargers must have a name");
                valid = false;
            } else if (!chargerNamesUnique) {
                MessageBox.Show("Not all names of Car Chargers are unique");
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Row n is shown when amountOfChargers is at least n, e.g. 3 shows rows 1 to 3 and 0 hides
        /// all; hidden rows keep their text.
        /// </summary>
        private void EditAmountOfChargers(int amountOfChargers) {
            _chargerAmount = amountOfChargers;

            labelInfoName1.Visible = amountOfChargers > 0;
            textBoxName1.Visible = amountOfChargers > 0;
            labelInfoName2.Visible = amountOfChargers > 1;
            textBoxName2.Visible = amountOfChargers > 1;
            labelInfoName3.Visible = amountOfChargers > 2;
            textBoxName3.Visible = amountOfChargers > 2;
            labelInfoName4.Visible = amountOfChargers > 3;
            textBoxName4.Visible = amountOfChargers > 3;
            labelInfoName5.Visible = amountOfChargers > 4;
            textBoxName5.Visible = amountOfChargers > 4;
            labelInfoName6.Visible = amountOfChargers > 5;
            textBoxName6.Visible = amountOfChargers > 5;
            labelInfoName7.Visible = amountOfChargers > 6;
            textBoxName7.Visible = amountOfChargers > 6;
            labelInfoName8.Visible = amountOfChargers > 7;
            textBoxName8.Visible = amountOfChargers > 7;
        }
        #endregion

        #region UI actions
        #region Events
        private void textBoxAddress_TextChanged(object sender, EventArgs e) {
            ValidateAddress();
        }

        /// <summary>
        /// Ok is the AcceptButton and sets no DialogResult of its own, so the dialog closes only
        /// when this handler sets OK; None keeps it open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            ChargerName1 = textBoxName1.Text;
            bool valid = true;
            bool otherDeviceUsesAddress;

            if (Type.id == CarChargerType.UNKNOWN) {
                MessageBox.Show("Car Charger type is not chosen");
                valid = false;
            } else if (Type.id == CarChargerType.OCPP) {
                // Names are checked first, and the cloud address check runs only when they pass.
                valid = ValidateNames(_chargerAmount);
                if(valid && !CloudCom.ValidateCarCharger(Address, _installationId)) {
                    MessageBox.Show("A car charger with the given OCPP address already exists");
                    valid = false;
                }
            } else {
                // Another charger collides when its numeric address, communication type and type
                // id all match, its Id differs, and its type does not communicate over OCPP.
                otherDeviceUsesAddress = _existingdev.Exists(c =>
                    c.Address == AddressHelpers.AddressToInt(Address, Type.id)
                    && c.Type.type == Type.type
                    && c.Type.type != CommunicationType.OCPP
                    && c.Type.id == Type.id
                    && c.Id != Id);

                if (otherDeviceUsesAddress) {
                    MessageBox.Show("Car Charger with entered address already exists");
                    valid = false;
                }
            }

            if (valid) {
                DialogResult = DialogResult.OK;
            } else {
                DialogResult = DialogResult.None;
            }
        }

        private void comboBoxCarChargerType_SelectedIndexChanged(object sender, EventArgs e) {
            ChangeView();
        }
        /// <summary>
        /// A change in connector count updates the rows, then the first row's position; a null
        /// selection changes nothing.
        /// </summary>
        private void comboBoxConnectors_SelectedIndexChanged(object sender, EventArgs e) {
            int amount;
            if(int.TryParse(Connectors, out amount)) {
                EditAmountOfChargers(amount);
                SetViewSize();
            }
        }

        #endregion

        /// <summary>
        /// Returns the name of the 1-based row id, or an empty string for an id outside 1 to 8.
        /// </summary>
        public string GetChargerName(int id) {
            string result = "";
            switch (id) {
                case 1:
                    result = ChargerName1;
                    break;
                case 2:
                    result = ChargerName2;
                    break;
                case 3:
                    result = ChargerName3;
                    break;
                case 4:
                    result = ChargerName4;
                    break;
                case 5:
                    result = ChargerName5;
                    break;
                case 6:
                    result = ChargerName6;
                    break;
                case 7:
                    result = ChargerName7;
                    break;
                case 8:
                    result = ChargerName8;
                    break;
                default:
                    break;
            }

            return result;
        }

        #endregion
    }
}
