/*
 * Drives the wizard of MainForm: LeaveWizardPage runs when a page is left, copies that page's
 * controls into the shared wizSys and wizCtrl state, and returns whether leaving is allowed. For
 * the new and edit installation pages it calls StoreConfigurationData, which reads the power
 * network, tariff, customer type and RS-485 settings back from the matching set of controls.
 * LoadConfigurationData does the reverse, filling the create or edit controls from wizSys. The two
 * CheckedChanged handlers keep the RS-485 combo boxes enabled only while setup is ticked.
 * SetWizCapLabel sets the caption for a page, and ShowWizType highlights the chosen wizard type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Model.Cloud;
using TelriVex.Helpers;

namespace TelriVex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Checks and saves the page p that is being left, and returns false when the user must
        /// stay on it. A failed check only clears leaveOk and the rest of the case still runs, so
        /// wizSys is updated with whatever the controls hold and several message boxes can appear
        /// in a row. Values without a case, such as USER, fall to default and return true.
        /// </summary>
        private bool LeaveWizardPage(WizardPage p)
        {
            bool leaveOk = true;
            // Most cases first select their own tab, which keeps the page being left in front
            // while its controls are read and any message is shown.
            switch (p)
            {
                case WizardPage.HOME:
                    tabControlWizard.SelectedTab = tabPageHome;
                    break;
                case WizardPage.OPEN_INST:
                    tabControlWizard.SelectedTab = tabPageOpenInst;
                    this.AcceptButton = null;
                    break;
                case WizardPage.NEW_INST:
                    tabControlWizard.SelectedTab = tabPageNewInst;
                    if (!StoreConfigurationData(true))
                    {
                        leaveOk = false;
                    }
                    // Index 0 needs a MAC that was both checked and found OK. macChecked is tested
                    // first, so an address never checked gives the "not validated" message rather
                    // than the "not validated OK" one.
                    if (comboBoxCreateInstallType.SelectedIndex == 0)
                    {
                        // Clears a template-only flag that an earlier pass through index 2 may
                        // have left set, and the virtual flag and worker of index 1.
                        wizCtrl.ignoreMacOnlyTemplate = false;
                        wizSys.isVirtualInstallation = false;
                        wizSys.valmeRaWorker = null;

                        if (!wizCtrl.macChecked)
                        {
                            MessageBox.Show("MAC address is not validated. Please enter MAC address and press Check", "Information",
                                            MessageBoxButtons.OK);
                            leaveOk = false;
                        }
                        else if (!wizCtrl.macOK)
                        {
                            MessageBox.Show("MAC address is not validated OK. Installation cannot be created, do you want to continue and store the configuration as template, then click No MAC-address", 
                                            "Information", MessageBoxButtons.OK);                            
                            leaveOk = false;
                        }

                    }
                    else if (comboBoxCreateInstallType.SelectedIndex == 1)
                    {
                        // virtual installation
                        wizCtrl.ignoreMacOnlyTemplate = false;
                        // No MAC check runs for a virtual installation. A new worker is created
                        // each time this page is left, replacing any earlier worker object.
                        wizSys.isVirtualInstallation = true;
                        wizSys.valmeRaWorker = new Cloud.CloudValmeRaWorker() { Id = -1 }; //temp installation have no id, and server creates a new on spot.
                    }
                    else if (comboBoxCreateInstallType.SelectedIndex == 2)
                    {                         
                        // Index 2 sets the template-only flag and skips the MAC checks, so the
                        // address is kept for the template whether or not it was validated. Any
                        // other index, such as -1 for no selection, changes none of the three
                        // fields.
                        wizCtrl.ignoreMacOnlyTemplate = true;
                        wizSys.isVirtualInstallation = false;
                        wizSys.valmeRaWorker = null;
                    }
                    // store mac used for template or this installation
                    wizSys.macAddress = textBoxMac.Text;
                    // Creating charges the controller of a real installation as well as its
                    // devices, so the points used start from the installation's whole cost.
                    GlobalFeaturePoints.PointUsed = GlobalFeaturePoints.PointInstallation = GetInstalltionCost();
                    // Runs after the cost assignment for every install type, whatever leaveOk is.
                    initializefromapoint();
                    break;
                // Unlike the other cases, this one leaves the selected tab unchanged, and it
                // stores with createInstallation false so the edit controls are read.
                case WizardPage.EDIT_INST:
                    // Leave edit page, may have changed the edit or communication settings. Lets store in
                    if (!StoreConfigurationData(false))
                    {
                        leaveOk = false;
                    }
                    // Editing never keeps template-only mode. The MAC checks run only for real
                    // installations, and textBoxEditMac is copied to wizSys only when the address
                    // was checked and OK, so a rejected edit keeps the previous address.
                    wizCtrl.ignoreMacOnlyTemplate = false;
                    if (!wizSys.isVirtualInstallation) {
                        if (!wizCtrl.macChecked)
                        {
                            MessageBox.Show("MAC address is not validated. Please enter MAC address and press Check", "Information",
                                MessageBoxButtons.OK);
                            leaveOk = false;
                        }
                        else if (!wizCtrl.macOK)
                        {
                            MessageBox.Show("MAC address is not validated OK", "Information",
                                MessageBoxButtons.OK);
                            leaveOk = false;
                        }
                        else
                        {
                            wizSys.macAddress = textBoxEditMac.Text;
                        }
                    }
                    break;
                case WizardPage.INSTALLATION:
                    tabControlWizard.SelectedTab = tabPageInst;
                    // A name shorter than 2 characters, such as "A", is refused, and so is the
                    // unchanged default text. The city check below runs on its own, so a short
                    // name and an unchecked city give two messages.
                    if (textBoxInstName.Text.Length < 2)
                    {
                        MessageBox.Show("Installation name too short, please enter a describing name for the installation",
                                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        leaveOk = false;
                    }
                    else if (textBoxInstName.Text == "SampleStreet1")
                    {
                        MessageBox.Show("Installation name still the default, please enter a describing name for the installation",
                                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        leaveOk = false;
                    }
                    if (!wizCtrl.cityChecked) {
                        MessageBox.Show("Please enter city name and check",
                                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        leaveOk = false;                        
                    }
                    // store data for this controller in system control class
                    wizSys.instName = textBoxInstName.Text;
                    // The name, city and extra text are stored even when a check above failed. GB
                    // is the fallback country: any index outside 0 to 6, including -1 for no
                    // selection, keeps it.
                    wizSys.instCountry = "GB";
                    wizSys.instCity = txtcityname.Text;
                    wizSys.ExtraInformation = textBoxInstallationInformation.Text;
                    // The list index maps to two-letter country codes in list order. For example,
                    // index 5 gives NL and index 0 gives DK.
                    switch (comboBoxCountry.SelectedIndex)
                    {
                        case 0:
                            wizSys.instCountry = "DK";
                            break;
                        case 1:
                            wizSys.instCountry = "GB";
                            break;
                        case 2:
                            wizSys.instCountry = "IN"; //India
                            break;
                        case 3:
                            wizSys.instCountry = "IE";
                            break;
                        case 4:
                            wizSys.instCountry = "NO";
                            break;
                        case 5:
                            wizSys.instCountry = "NL";
                            break;
                        case 6:
                            wizSys.instCountry = "BE";
                            break;
                    }
                    break;
                case WizardPage.TEMPLATE:
                    tabControlWizard.SelectedTab = tabPageWizard;
                    // Leaving the template page is blocked until a wizard type other than NONE has
                    // been chosen. ShowWizType shows which one is chosen.
                    if (wizSys.wizType == WizardType.NONE)
                    {
                        MessageBox.Show("Please select a wizard type to be used for this installation", "Information",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        leaveOk = false;
                    }                   
                    break;
                case WizardPage.HC5M:
                    tabControlWizard.SelectedTab = tabPageHC5M;
                    // store control data in system control class
                    wizSys.hc5mCnt = (int)numericUpDownHC5Cnt.Value;
                    break;
                case WizardPage.IM04:
                    tabControlWizard.SelectedTab = tabPageIM04;
                    // leaveOk stays true for pages whose handler returns nothing, as here. Only
                    // GH04, CAR_CHARGER, POWER_METER, VIRTUAL_POWER_PLANT and SURPLUS_CTRL take
                    // their handler's result.
                    LeaveIM04WizPage();
                    break;
                case WizardPage.GH04:
                    tabControlWizard.SelectedTab = tabPageSCGH04;
                    leaveOk = LeaveGH04WizPage();
                    break;
                case WizardPage.CARD_READER:
                    tabControlWizard.SelectedTab = tabPageCardReader;
                    LeaveCardReaderWizPage();
                    break;
                case WizardPage.ENOCEAN:
                    tabControlWizard.SelectedTab = tabPageEnOcean;
                    LeaveEnOceanWizPage();
                    break;
                case WizardPage.ZIGBEEDEV:
                    tabControlWizard.SelectedTab = tabPageZigBeeDev;
                    LeaveZigBeeDevPage();
                    break;
                case WizardPage.HEAT_ZONES:
                    tabControlWizard.SelectedTab = tabPageHeatCtrl;
                    LeaveHeatCtrlPage();
                    break;
                case WizardPage.MIXER:
                    tabControlWizard.SelectedTab = tabPageMixer;
                    LeaveMixerPage();
                    break;
                case WizardPage.HOT_WATER:
                    tabControlWizard.SelectedTab = tabPageHotWater;
                    // The hot-water page has no leave handler, so only its name is copied.
                    wizSys.hotWaterName = textBoxHotWaterName.Text;
                    break;
                case WizardPage.HEAT_PUMP:
                    tabControlWizard.SelectedTab = tabPageHeatPump;
                    LeaveHeatPumpPage();
                    break;
                case WizardPage.VENTILATION:
                    tabControlWizard.SelectedTab = tabPageVentilation;
                    LeaveVentilationPage();
                    break;
                case WizardPage.ON_OFF_CTRL:
                    tabControlWizard.SelectedTab = tabPageOnOff;
                    LeaveOnOffCtrlWizPage();
                    break;
                case WizardPage.PRICE_AWARE_ENERGY_SWITCH:
                    tabControlWizard.SelectedTab = tabPagePriceAwareEnergySwitch;
                    LeavePriceAwareEnergySwitchWizPage();
                    break;
                case WizardPage.DOOR_LOCK:
                    tabControlWizard.SelectedTab = tabPageDoorLock;
                    LeaveDoorLockCtrlWizPage();
                    break;
                case WizardPage.CURTAIN:
                    tabControlWizard.SelectedTab = tabPageCurtain;
                    LeaveCurtainCtrlWizPage();
                    break;
                case WizardPage.SECURITY_ALARM:
                    tabControlWizard.SelectedTab = tabPageSecurityAlarm;
                    LeaveSecurityAlarmCtrlWizPage();
                    break;
                case WizardPage.AUX_TEMP_SENS: //only to leave on 
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    LeaveAuxtempSensWizPage();
                    break;
                case WizardPage.AUX_MEAS_VAL: //only to leave on 
                    // Shares tabPageTempSens with AUX_TEMP_SENS but calls its own leave handler.
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    LeaveAuxMeasuredValueWizPage();
                    break;
                case WizardPage.CAR_CHARGER:
                    tabControlWizard.SelectedTab = tabPageCarCharger;
                    leaveOk = LeaveCarChargerPage();
                    break;
                case WizardPage.POWER_METER:
                    tabControlWizard.SelectedTab = tabPagePowerMeter; 
                    leaveOk = LeavePowerMeterWizPage(); 
                    break;
                case WizardPage.VIRTUAL_POWER_PLANT:
                    tabControlWizard.SelectedTab = tabPageVirtualPowerPlants;
                    leaveOk = LeaveVPPWizPage();
                    break;
                case WizardPage.ENERGY_METER:
                    tabControlWizard.SelectedTab = tabPageEnergyMeter;
                    LeaveEnergyMeterWizPage();
                    break;
                case WizardPage.WATER_METER:
                    tabControlWizard.SelectedTab = tabPageWaterMeter;
                    LeaveWaterMeterWizPage();
                    break;
                case WizardPage.STAGE_COMPONENT:
                    tabControlWizard.SelectedTab = tabPageStageComponent;
                    LeaveStageComponentWizPage();
                    break;
                case WizardPage.SURPLUS_CTRL:
                    tabControlWizard.SelectedTab = tabPageSurplusCtrl;
                    leaveOk = LeaveSurplusCtrlWizPage();
                    break;
                case WizardPage.UPDATE_INST:
                    // These last two pages only reselect their tab and always allow leaving.
                    tabControlWizard.SelectedTab = tabPageUpdateInst;                    
                    break;
                case WizardPage.CREATE_INST:
                    tabControlWizard.SelectedTab = tabPageCreateInst;
                    break;
                default:
                    break;
            }
            // Application.DoEvents processes pending window messages, such as repainting the tab
            // selected above, before the caller acts on the result.
            Application.DoEvents();       
            return leaveOk;
        }

        /// <summary>
        /// Copies wizSys's power network, tariff, customer type and RS-485 settings into the create
        /// controls when createInstallation is true, otherwise into the edit controls, and rebuilds
        /// their lists. Both branches do the same steps on their own set of controls, and
        /// StoreConfigurationData reads the same sets back.
        /// </summary>
        private bool LoadConfigurationData(bool createInstallation)
        {
            bool storeOk = true;
            var hasRs485Config = wizSys.HasRs485Config;
            var baudRate = wizSys.BaudRate;
            var parity = wizSys.Parity;
            var stopBit = wizSys.StopBit;
            var powerNetworks = wizSys.powerNetworks;

            int baudRateIndex, parityIndex, stopBitIndex;
            // One autocomplete collection of supplier names is used by whichever tariff text box
            // is filled. It lists every tariff in order, including repeated names.
            var powerTariffNames = new System.Windows.Forms.AutoCompleteStringCollection();
            powerTariffNames.AddRange(wizSys.powerTariffs.Select(x => x.SupplierName).ToArray());
            string exampleText = "Example road 40, 9000 Aalborg";
            if (createInstallation)
            {
                // EM_SETCUEBANNER sets the grey hint text that the search box shows while it is
                // empty.
                SendMessage(textBoxCreateSearchPowerSupplier.Handle, EM_SETCUEBANNER, 0, exampleText);

                comboBoxCreatePowerNetwork.Items.Clear();
                // The empty first item lets the user pick no network. Because it is a string,
                // StoreConfigurationData's "as CloudPowerNetwork" turns it into null.
                comboBoxCreatePowerNetwork.Items.Add("");
                comboBoxCreatePowerNetwork.Items.AddRange(powerNetworks.ToArray());
                // Selects the stored network by matching Id. When nothing matches, for example
                // when no network is stored yet, the selection stays empty and the handler is
                // called directly with null event arguments, so that handler must not rely on e.
                comboBoxCreatePowerNetwork.SelectedItem = powerNetworks.FirstOrDefault(x => x.Id == wizSys.powerNetwork?.Id);
                if (comboBoxCreatePowerNetwork.SelectedItem == null)
                {
                    comboBoxCreatePowerNetwork_SelectedIndexChanged(comboBoxCreatePowerNetwork, null);
                }

                // A missing tariff shows as empty text, which StoreConfigurationData accepts as no
                // supplier.
                textBoxCreatePowerTariff.Text = wizSys.powerTariff?.SupplierName ?? "";
                textBoxCreatePowerTariff.AutoCompleteCustomSource = powerTariffNames;
                
                comboBoxCreateCustomerType.Items.Clear();
                if (wizSys.customerTypes != null)
                    comboBoxCreateCustomerType.Items.AddRange(wizSys.customerTypes.Select(x => x.Value).ToArray());
                // When no pair has the stored key, FirstOrDefault returns a default pair whose
                // Value is null, so nothing is selected. A null list also gives null.
                comboBoxCreateCustomerType.SelectedItem = wizSys.customerTypes?.FirstOrDefault(x => x.Key == wizSys.customerType).Value;

                // Settings are shown as list indices. Baud rate and stop bit go through
                // ConfigHelpers, the stop bit after a cast to System.IO.Ports.StopBits, while
                // parity is used as the index unchanged. StoreConfigurationData applies the
                // reverse mappings. Assigning an index outside the list, other than -1, throws
                // ArgumentOutOfRangeException.
                comboBoxCreateBaudRate.SelectedIndex = ConfigHelpers.GetIndexFromBaudRate(baudRate);
                comboBoxCreateParity.SelectedIndex = parity;
                comboBoxCreateStopBit.SelectedIndex = ConfigHelpers.GetIndexFromStopBit((System.IO.Ports.StopBits)stopBit);
                // The combo boxes are enabled only when RS-485 is set up. Setting Checked can also
                // raise the CheckedChanged handler, which applies the same enabled state.
                comboBoxCreateBaudRate.Enabled = hasRs485Config;
                comboBoxCreateParity.Enabled = hasRs485Config;
                comboBoxCreateStopBit.Enabled = hasRs485Config;
                checkBoxCreateSetupCommunication.Checked = hasRs485Config;

                // The indices are read back from the boxes, so the check below sees -1 for any
                // value that left its box unselected.
                baudRateIndex = comboBoxCreateBaudRate.SelectedIndex;
                parityIndex = comboBoxCreateParity.SelectedIndex;
                stopBitIndex = comboBoxCreateStopBit.SelectedIndex;
            }
            else
            {
                SendMessage(textBoxEditSearchPowerSupplier.Handle, EM_SETCUEBANNER, 0, exampleText);

                comboBoxEditPowerNetwork.Items.Clear();
                comboBoxEditPowerNetwork.Items.Add("");
                comboBoxEditPowerNetwork.Items.AddRange(powerNetworks.ToArray());
                comboBoxEditPowerNetwork.SelectedItem = powerNetworks.FirstOrDefault(x => x.Id == wizSys.powerNetwork?.Id);
                if (comboBoxEditPowerNetwork.SelectedItem == null)
                {
                    comboBoxEditPowerNetwork_SelectedIndexChanged(comboBoxEditPowerNetwork, null);
                }

                textBoxEditPowerTariff.Text = wizSys.powerTariff?.SupplierName ?? "";
                textBoxEditPowerTariff.AutoCompleteCustomSource = powerTariffNames;
                comboBoxEditCustomerType.Items.Clear();
                if (wizSys.customerTypes != null)
                    comboBoxEditCustomerType.Items.AddRange(wizSys.customerTypes.Select(x => x.Value).ToArray());
                comboBoxEditCustomerType.SelectedItem = wizSys.customerTypes?.FirstOrDefault(x => x.Key == wizSys.customerType).Value;
                
                comboBoxEditBaudRate.SelectedIndex = ConfigHelpers.GetIndexFromBaudRate(baudRate);
                comboBoxEditParity.SelectedIndex = parity;
                comboBoxEditStopBit.SelectedIndex = ConfigHelpers.GetIndexFromStopBit((System.IO.Ports.StopBits)stopBit);
                comboBoxEditBaudRate.Enabled = hasRs485Config;
                comboBoxEditParity.Enabled = hasRs485Config;
                comboBoxEditStopBit.Enabled = hasRs485Config;
                checkBoxEditSetupCommunication.Checked = hasRs485Config;
                
                baudRateIndex = comboBoxEditBaudRate.SelectedIndex;
                parityIndex = comboBoxEditParity.SelectedIndex;
                stopBitIndex = comboBoxEditStopBit.SelectedIndex;
            }
            if (hasRs485Config)
            { 
                // The message appears only when RS-485 is set up and one of the three boxes has no
                // selection.
                if (baudRateIndex == -1 || parityIndex == -1 || stopBitIndex == -1)
                {
                    MessageBox.Show("Please choose a valid configuration", "Information", MessageBoxButtons.OK);
                }
            }
            return storeOk;
        }

        /// <summary>
        /// Reads the create or edit controls back into wizSys, the reverse of
        /// LoadConfigurationData, and returns false when the tariff, customer type or RS-485
        /// choices don't fit together. Every value is written to wizSys before the checks, so a
        /// false result still leaves the new values stored; LeaveWizardPage uses the result only to
        /// keep the user on the page.
        /// </summary>
        private bool StoreConfigurationData(bool createInstallation)
        {
            bool storeOk = true;
            var powerNetworks = wizSys.powerNetworks;
            int baudRate, parity, stopBit;
            bool setupCommunication;
            string powersupplier;
            KeyValuePair<CloudCustomerType, string>? customertype;
            if (createInstallation)
            {
                baudRate = ConfigHelpers.GetBaudRateFromIndex(comboBoxCreateBaudRate.SelectedIndex);
                parity = comboBoxCreateParity.SelectedIndex;
                stopBit = (int)ConfigHelpers.GetStopBitFromIndex(comboBoxCreateStopBit.SelectedIndex);
                setupCommunication = checkBoxCreateSetupCommunication.Checked;
                // "as" gives null for the empty string item or for no selection, which clears the
                // stored network.
                wizSys.powerNetwork = comboBoxCreatePowerNetwork.SelectedItem as CloudPowerNetwork;
                // The supplier text is lower-cased here and compared with lower-cased names below,
                // so matching ignores case; for example, "abc" matches a tariff named "ABC".
                powersupplier = textBoxCreatePowerTariff.Text.ToLower();
                // customertype is null only when customerTypes is null. With no matching Value,
                // FirstOrDefault returns a default pair, whose Key is the enum's default value,
                // and that is None only if None is that default.
                customertype = wizSys.customerTypes?.FirstOrDefault(x => x.Value == comboBoxCreateCustomerType.SelectedItem?.ToString());
                wizSys.customerType = customertype == null ? CloudCustomerType.None : (CloudCustomerType)customertype?.Key;
            }
            else
            {
                baudRate = ConfigHelpers.GetBaudRateFromIndex(comboBoxEditBaudRate.SelectedIndex);
                parity = comboBoxEditParity.SelectedIndex;
                stopBit = (int)ConfigHelpers.GetStopBitFromIndex(comboBoxEditStopBit.SelectedIndex);
                setupCommunication = checkBoxEditSetupCommunication.Checked;
                wizSys.powerNetwork = comboBoxEditPowerNetwork.SelectedItem as CloudPowerNetwork;
                powersupplier = textBoxEditPowerTariff.Text.ToLower();
                customertype = wizSys.customerTypes?.FirstOrDefault(x => x.Value == comboBoxEditCustomerType.SelectedItem?.ToString());
                wizSys.customerType = customertype == null ? CloudCustomerType.None : (CloudCustomerType)customertype?.Key;
            }
            // When names repeat, the first matching tariff wins. No match leaves powerTariff null.
            wizSys.powerTariff = wizSys.powerTariffs.FirstOrDefault(x => x.SupplierName.ToLower() == powersupplier);
            wizSys.BaudRate = baudRate;
            wizSys.Parity = parity;
            wizSys.StopBit = stopBit;
            wizSys.HasRs485Config = setupCommunication;
            // Empty text means no supplier and passes. Non-empty text that names no known tariff
            // is refused.
            if (!string.IsNullOrEmpty(powersupplier) && wizSys.powerTariff == null)
            {
                MessageBox.Show("Please select a known power supplier", "Information", MessageBoxButtons.OK);
                storeOk = false;
            }
            // The supplier and the customer type must both be set, or both be left empty. For
            // example, a supplier with customer type None is refused.
            bool invalidType = wizSys.powerTariff == null && wizSys.customerType != CloudCustomerType.None;
            bool unselectedType = wizSys.powerTariff != null && wizSys.customerType == CloudCustomerType.None;
            if (invalidType || unselectedType)
            {
                MessageBox.Show("Please select both a power supplier and a customer type", "Information", MessageBoxButtons.OK);
                storeOk = false;
            }
            if (setupCommunication)
            {
                // Parity is the raw index, so an unselected parity box stores -1. Baud rate and
                // stop bit hold whatever the ConfigHelpers mappings returned for their indices.
                if (wizSys.BaudRate == -1 || wizSys.Parity == -1 || wizSys.StopBit == -1)
                {
                    MessageBox.Show("Please choose a valid configuration", "Information", MessageBoxButtons.OK);
                    storeOk = false; // do not leave page yet.
                }
            }
            return storeOk;
        }

        /// <summary>
        /// Enables the edit RS-485 combo boxes only while the box is ticked. The sender must be a
        /// CheckBox, or the cast throws.
        /// </summary>
        private void checkBoxEditSetupCommunication_CheckedChanged(object sender, EventArgs e)
        {
            var sndr = (CheckBox)sender;
            comboBoxEditBaudRate.Enabled = sndr.Checked;
            comboBoxEditParity.Enabled = sndr.Checked;
            comboBoxEditStopBit.Enabled = sndr.Checked;

        }

        /// <summary>
        /// Same rule as the edit handler, applied to the create page's combo boxes.
        /// </summary>
        private void checkBoxCreateSetupCommunication_CheckedChanged(object sender, EventArgs e)
        {
            var sndr = (CheckBox)sender;
            comboBoxCreateBaudRate.Enabled = sndr.Checked;
            comboBoxCreateParity.Enabled = sndr.Checked;
            comboBoxCreateStopBit.Enabled = sndr.Checked;
        }

        /// <summary>
        /// Sets the caption above the wizard for page p. USER has a caption here although
        /// LeaveWizardPage has no case for it, and any value without a case shows "Unnamed page".
        /// </summary>
        private void SetWizCapLabel(WizardPage p)
        {
            switch (p)
            {
                case WizardPage.HOME:
                    labelWizCap.Text = "ValmeRa Installation"; break;
                case WizardPage.OPEN_INST:
                    labelWizCap.Text = "Open existing installation"; break;
                case WizardPage.NEW_INST:
                    labelWizCap.Text = "Create new installation"; break;
                case WizardPage.INSTALLATION:
                    labelWizCap.Text = "Installation"; break;
                case WizardPage.TEMPLATE:
                    labelWizCap.Text = "Template"; break;
                case WizardPage.EDIT_INST:
                    labelWizCap.Text = "Edit configuration"; break;
                case WizardPage.HC5M:
                    labelWizCap.Text = "IO-modules: SC.IM.01 / SC.IM.02"; break;
                case WizardPage.IM04:
                    labelWizCap.Text = "IO-modules: SC.IM.04 / SC.SS.01 / SC.GC.01"; break;
                case WizardPage.GH04:
                    labelWizCap.Text = "SC.GH.04"; break;
                case WizardPage.CARD_READER:
                    labelWizCap.Text = "IO-modules: CardReaders"; break;
                case WizardPage.ENOCEAN:
                    labelWizCap.Text = "EnOcean devices"; break;
                case WizardPage.ZIGBEEDEV:
                    labelWizCap.Text = "ZigBee devices"; break;
                case WizardPage.HEAT_ZONES:
                    labelWizCap.Text = "Heat control zones"; break;
                case WizardPage.MIXER:
                    labelWizCap.Text = "Mixers"; break;
                case WizardPage.HOT_WATER:
                    labelWizCap.Text = "Hot water tank"; break;
                case WizardPage.HEAT_PUMP:
                    labelWizCap.Text = "Heatpumps"; break;
                case WizardPage.VENTILATION:
                    labelWizCap.Text = "Ventilation"; break;
                case WizardPage.ON_OFF_CTRL:
                    labelWizCap.Text = "On / Off modules"; break;
                case WizardPage.PRICE_AWARE_ENERGY_SWITCH:
                    labelWizCap.Text = "Price-Aware Energy Switch"; break;
                case WizardPage.DOOR_LOCK:
                    labelWizCap.Text = "Door locks"; break;
                case WizardPage.CURTAIN:
                    labelWizCap.Text = "Curtains"; break;
                case WizardPage.SECURITY_ALARM:
                    labelWizCap.Text = "Security alarms"; break;
                case WizardPage.AUX_TEMP_SENS:
                    labelWizCap.Text = "AUX temperature measurements"; break;
                case WizardPage.AUX_MEAS_VAL:
                    labelWizCap.Text = "AUX Measured values"; break;
                case WizardPage.POWER_METER:
                    labelWizCap.Text = "Power meter"; break;
                case WizardPage.ENERGY_METER:
                    labelWizCap.Text = "Energy meter"; break;
                case WizardPage.WATER_METER:
                    labelWizCap.Text = "Water meters"; break;
                case WizardPage.STAGE_COMPONENT:
                    labelWizCap.Text = "Stage components"; break;
                case WizardPage.SURPLUS_CTRL:
                    labelWizCap.Text = "Surplus Controller"; break;
                case WizardPage.CAR_CHARGER:
                    labelWizCap.Text = "Car chargers"; break;
                case WizardPage.VIRTUAL_POWER_PLANT:
                    labelWizCap.Text = "Virtual Power Plant"; break;
                case WizardPage.UPDATE_INST:
                    labelWizCap.Text = "Update the installation"; break;
                case WizardPage.CREATE_INST:
                    labelWizCap.Text = "Create the installation"; break;
                case WizardPage.USER:
                    labelWizCap.Text = "User"; break;
                default:
                    labelWizCap.Text = "Unnamed page"; break;
            }
        }

        /// <summary>
        /// Highlights the button of the chosen wizard type. All three buttons are reset to
        /// transparent first, so at most one is green, and NONE or any other value leaves all three
        /// transparent.
        /// </summary>
        private void ShowWizType(WizardType wt)
        {
            buttonWizAdv.BackColor = System.Drawing.Color.Transparent;
            buttonWizZoe.BackColor = System.Drawing.Color.Transparent;
            buttonWizCop.BackColor = System.Drawing.Color.Transparent;
            switch (wt)
            {
                case WizardType.ADVANCED:
                    buttonWizAdv.BackColor = System.Drawing.Color.LimeGreen; break;
                case WizardType.ZOE:
                    buttonWizZoe.BackColor = System.Drawing.Color.LimeGreen;
                    break;
                case WizardType.COP:
                    buttonWizCop.BackColor = System.Drawing.Color.LimeGreen;
                    break;
                default:
                    break;
            }
        }
    }
}
