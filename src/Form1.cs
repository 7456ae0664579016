/*
 * Drives a page-by-page setup wizard for creating a new installation or editing one loaded from
 * the cloud. A Forward or Back click first calls LeaveWizardPage for the current page in
 * wizCtrl.pageAct. That call validates the page and copies its controls into the shared wizSys
 * model. Only if it returns true does the click pick the next page, and it then calls
 * EnterWizardPage. The ZOE wizard type skips the heat pump through security alarm pages. Login
 * handlers check cloud credentials, and a background worker loads an existing installation into
 * wizSys before editing can start.
 */
using TelriVex;
using TelriVex.Cloud;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace TelriVex
{
    public partial class Form1 : Form
    {


        #region Page buttons

        #region Create installation pages


        #region General functions

        /// <summary>
        /// Validates the page being left and copies its inputs into wizSys; a false result keeps
        /// the wizard on that page. Each case first selects the page's own tab, so any message box
        /// appears over the controls it refers to. Pages with many devices hand off to their own
        /// Leave method. HOME, OPEN_INST, UPDATE_INST and CREATE_INST only select their tab and
        /// always return true.
        /// </summary>
        private bool LeaveWizardPage(WizardPage p)
        {
            bool retVal = true;
            switch (p)
            {
                case WizardPage.HOME:
                    tabControlWizard.SelectedTab = tabPageHome;
                    break;

                case WizardPage.MAC:
                    tabControlWizard.SelectedTab = tabPageMac;
                    // With "only template" unchecked, the MAC must have been checked and found OK
                    // before the wizard can move on. With it checked, validation is skipped and
                    // the ignore flag records that the configuration is kept as a template.
                    if (!checkBoxOnlyTemplate.Checked)
                    {
                        wizCtrl.ignoreMacOnlyTemplate = false;
                        if (!wizCtrl.macChecked)
                        {
                            MessageBox.Show("MAC address is not validated. Plese enter MAC address and press Check", "Information", MessageBoxButtons.OK);
                            retVal = false;
                        }
                        else
                        {
                            if (!wizCtrl.macOK)
                            {
                                MessageBox.Show("MAC address is not validated OK. Installation cannot be created, do you want to continue and store the configuration as template, then click No MAC-address", "Information", MessageBoxButtons.OK);
                                retVal = false;
                            }
                        }
                    }
                    else
                    {
                        wizCtrl.ignoreMacOnlyTemplate = true;
                    }

                    // Runs in both branches and even when validation failed, so wizSys always
                    // holds the current text box value.
                    wizSys.macAddress = textBoxMac.Text;
                    break;

                case WizardPage.OPEN_INST:
                    tabControlWizard.SelectedTab = tabPageOpenInst;
                    // Clears the form's AcceptButton so Enter no longer fires the button set while
                    // this page was active.
                    this.AcceptButton = null;
                    break;

                case WizardPage.INSTALLATION:
                    tabControlWizard.SelectedTab = tabPageInst;
                    // The name checks and the city check are separate ifs, so one leave attempt
                    // can show more than one message box; any failure returns false.
                    if (textBoxInstName.Text.Length < 2)
                    {
                        MessageBox.Show("Installation name too short, please enter a describing name for the installation", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        retVal = false;
                    }
                    else if (textBoxInstName.Text == "SampleStreet7")
                    {
                        MessageBox.Show("Installation name still the default, please enter a describing name for the installation", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        retVal = false;
                    }
                    if (!wizCtrl.cityChecked)
                    {

                        MessageBox.Show("Please enter city name and check", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        retVal = false;
                    }
                    // These fields are written even when validation failed, so wizSys follows the
                    // text boxes and the next successful leave sees the same values.
                    wizSys.instName = textBoxInstName.Text;
                    // "GB" is the fallback kept when no combo item is selected (index -1) or the
                    // index is above 4; for example SelectedIndex 2 maps to "IN".
                    wizSys.instCountry = "GB";

                    wizSys.instCity = txtcityname.Text;
                    switch (comboBoxCountry.SelectedIndex)
                    {
                        case 0:
                            wizSys.instCountry = "DK";
                            break;
                        case 1:
                            wizSys.instCountry = "GB";
                            break;
                        case 2:
                            wizSys.instCountry = "IN";
                            break;
                        case 3:
                            wizSys.instCountry = "IE";
                            break;
                        case 4:
                            wizSys.instCountry = "NO";
                            break;
                    }

                    break;

                case WizardPage.TEMPLATE:
                    tabControlWizard.SelectedTab = tabPageWizard;
                    // A wizard type must be chosen on the template page before the device pages
                    // can follow.
                    if (wizSys.wizType == WizardType.NONE)
                    {
                        MessageBox.Show("Please select a wizard type to be used for this instalaltion", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        retVal = false;
                    }
                    break;

                case WizardPage.HC5M:
                    tabControlWizard.SelectedTab = tabPageHC5M;
                    // NumericUpDown.Value is a decimal, so the cast truncates any fractional part
                    // to a whole module count.
                    wizSys.hc5mCnt = (int)numericUpDownHC5Cnt.Value;
                    break;

                case WizardPage.IM04:
                    tabControlWizard.SelectedTab = tabPageIM04;
                    LeaveIM04WizPage();
                    break;

                case WizardPage.GH04:
                    tabControlWizard.SelectedTab = tabPageSCGH04;
                    LeaveGH04WizPage();
                    break;

                case WizardPage.AUX_MEAS_VAL:
                    // AUX_MEAS_VAL and AUX_TEMP_SENS both use tabPageTempSens but call different
                    // Leave methods, so the same tab serves two wizard steps.
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    LeaveAuxMeasuredValueWizPage();
                    break;

                case WizardPage.AUX_TEMP_SENS:
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    LeaveAuxtempSensWizPage();
                    break;

                case WizardPage.POWER_METER:
                    tabControlWizard.SelectedTab = tabPagePowerMeter;
                    LeavePowerMeterWizPage();
                    break;

                case WizardPage.ENERGY_METER:
                    tabControlWizard.SelectedTab = tabPageEnergyMeter;
                    LeaveEnergyMeterWizPage();
                    break;

                case WizardPage.WATER_METER:
                    tabControlWizard.SelectedTab = tabPageWaterMeter;
                    LeaveWaterMeterWizPage();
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
                    tabControlWizard.SelectedTab = tabPageZibBeeDev;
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

                case WizardPage.UPDATE_INST:
                    tabControlWizard.SelectedTab = tabPageUpdateInst;
                    break;

                case WizardPage.CREATE_INST:
                    tabControlWizard.SelectedTab = tabPageCreateInst;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Sets the caption above the wizard to the name of page p; pages with no case here show
        /// "Unnamed page".
        /// </summary>
        private void SetWizCapLabel(WizardPage p)
        {
            switch (p)
            {
                case WizardPage.HOME:
                    labelWizCap.Text = "ValmeRa Installation";
                    break;
                case WizardPage.OPEN_INST:
                    labelWizCap.Text = "Open existing installation";
                    break;
                case WizardPage.MAC:
                    labelWizCap.Text = "Create new installation";
                    break;
                case WizardPage.INSTALLATION:
                    labelWizCap.Text = "Installation";
                    break;
                case WizardPage.TEMPLATE:
                    labelWizCap.Text = "Template";
                    break;
                case WizardPage.HC5M:
                    labelWizCap.Text = "IO-modules: SC.IM.01 / SC.IM.02";
                    break;
                case WizardPage.IM04:
                    labelWizCap.Text = "IO-modules: SC.IM.04 / SC.SS.01 / SC.GC.01";
                    break;
                case WizardPage.GH04:
                    labelWizCap.Text = "SC.GH.04";
                    break;
                case WizardPage.AUX_MEAS_VAL:
                    labelWizCap.Text = "AUX Measured values";
                    break;
                case WizardPage.AUX_TEMP_SENS:
                    labelWizCap.Text = "AUX temperature measurements";
                    break;
                case WizardPage.POWER_METER:
                    labelWizCap.Text = "Power meter";
                    break;
                case WizardPage.ENERGY_METER:
                    labelWizCap.Text = "Energy meter";
                    break;
                case WizardPage.WATER_METER:
                    labelWizCap.Text = "Water meters";
                    break;
                case WizardPage.CARD_READER:
                    labelWizCap.Text = "IO-modules: CardReaders";
                    break;
                case WizardPage.ENOCEAN:
                    labelWizCap.Text = "EnOcean devices";
                    break;
                case WizardPage.ZIGBEEDEV:
                    labelWizCap.Text = "ZigBee devices";
                    break;
                case WizardPage.HEAT_ZONES:
                    labelWizCap.Text = "Heat control zones";
                    break;
                case WizardPage.MIXER:
                    labelWizCap.Text = "Mixers";
                    break;
                case WizardPage.HOT_WATER:
                    labelWizCap.Text = "Hot water tank";
                    break;
                case WizardPage.HEAT_PUMP:
                    labelWizCap.Text = "Heatpumps";
                    break;
                case WizardPage.VENTILATION:
                    labelWizCap.Text = "Ventilation";
                    break;
                case WizardPage.ON_OFF_CTRL:
                    labelWizCap.Text = "On / Off modules";
                    break;
                case WizardPage.DOOR_LOCK:
                    labelWizCap.Text = "Door locks";
                    break;
                case WizardPage.CURTAIN:
                    labelWizCap.Text = "Curtains";
                    break;
                case WizardPage.SECURITY_ALARM:
                    labelWizCap.Text = "Security alarms";
                    break;
                case WizardPage.UPDATE_INST:
                    labelWizCap.Text = "Update the installation";
                    break;
                case WizardPage.CREATE_INST:
                    labelWizCap.Text = "Create the installation";
                    break;
                case WizardPage.USER:
                    labelWizCap.Text = "User";
                    break;
                default: labelWizCap.Text = "Unnamed page"; break;
            }
        }

        /// <summary>
        /// Highlights the button for the chosen wizard type. All three buttons are reset to
        /// transparent first, so only one stays green; NONE leaves all of them unmarked.
        /// </summary>
        private void ShowWizType(WizardType wt)
        {
            buttonWizAdv.BackColor = Color.Transparent;
            buttonWizZoe.BackColor = Color.Transparent;
            buttonWizCop.BackColor = Color.Transparent;

            switch (wt)
            {
                case WizardType.NONE:
                    break;
                case WizardType.ADVANCED:
                    buttonWizAdv.BackColor = Color.LimeGreen;
                    break;
                case WizardType.COP:
                    buttonWizCop.BackColor = Color.LimeGreen;
                    break;
                case WizardType.ZOE:
                    buttonWizZoe.BackColor = Color.LimeGreen;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Forward enables Back before validating, because every page after the first can go back.
        /// The switch holds the forward order of the pages. It runs only after a successful leave,
        /// so a failed validation leaves pageAct and the shown page unchanged.
        /// </summary>
        private void buttonWizFor_Click(object sender, EventArgs e)
        {
            buttonWizBack.Enabled = true;
            if (LeaveWizardPage(wizCtrl.pageAct))
            {
                switch (wizCtrl.pageAct)
                {
                    case WizardPage.HOME:
                        wizCtrl.pageAct = WizardPage.MAC;
                        break;
                    case WizardPage.OPEN_INST:
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        break;
                    case WizardPage.MAC:
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        break;
                    case WizardPage.INSTALLATION:
                        wizCtrl.pageAct = WizardPage.TEMPLATE;
                        break;
                    case WizardPage.TEMPLATE:
                        wizCtrl.pageAct = WizardPage.HC5M;
                        break;
                    case WizardPage.HC5M:
                        wizCtrl.pageAct = WizardPage.IM04;
                        break;
                    case WizardPage.IM04:
                        wizCtrl.pageAct = WizardPage.GH04;
                        break;
                    case WizardPage.GH04:
                        wizCtrl.pageAct = WizardPage.CARD_READER;
                        break;
                    case WizardPage.CARD_READER:
                        wizCtrl.pageAct = WizardPage.ENOCEAN;
                        break;
                    case WizardPage.ENOCEAN:
                        wizCtrl.pageAct = WizardPage.ZIGBEEDEV;
                        break;
                    case WizardPage.ZIGBEEDEV:
                        wizCtrl.pageAct = WizardPage.HEAT_ZONES;
                        break;
                    case WizardPage.HEAT_ZONES:
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    // The ZOE type goes from mixers to the hot water tank and then to AUX
                    // temperatures. It skips heat pump, ventilation, on/off, door lock, curtain
                    // and security alarm; buttonWizBack_Click follows the same branch in reverse.
                    case WizardPage.MIXER:
                        if (wizSys.wizType == WizardType.ZOE)
                            wizCtrl.pageAct = WizardPage.HOT_WATER;
                        else
                            wizCtrl.pageAct = WizardPage.HEAT_PUMP;
                        break;
                    case WizardPage.HOT_WATER:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.HEAT_PUMP:
                        wizCtrl.pageAct = WizardPage.VENTILATION;
                        break;
                    case WizardPage.VENTILATION:
                        wizCtrl.pageAct = WizardPage.ON_OFF_CTRL;
                        break;
                    case WizardPage.ON_OFF_CTRL:
                        wizCtrl.pageAct = WizardPage.DOOR_LOCK;
                        break;
                    case WizardPage.DOOR_LOCK:
                        wizCtrl.pageAct = WizardPage.CURTAIN;
                        break;
                    case WizardPage.CURTAIN:
                        wizCtrl.pageAct = WizardPage.SECURITY_ALARM;
                        break;
                    case WizardPage.SECURITY_ALARM:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.AUX_TEMP_SENS:
                        wizCtrl.pageAct = WizardPage.AUX_MEAS_VAL;
                        break;
                    case WizardPage.AUX_MEAS_VAL:
                        wizCtrl.pageAct = WizardPage.POWER_METER;
                        break;
                    case WizardPage.POWER_METER:
                        wizCtrl.pageAct = WizardPage.ENERGY_METER;
                        break;
                    case WizardPage.ENERGY_METER:
                        wizCtrl.pageAct = WizardPage.WATER_METER;
                        break;
                    // Water meters is the last device page; the mode chooses between the create
                    // and update end pages. Forward is then disabled, because those pages have no
                    // next page of their own.
                    case WizardPage.WATER_METER:
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE)
                            wizCtrl.pageAct = WizardPage.CREATE_INST;
                        else
                            wizCtrl.pageAct = WizardPage.UPDATE_INST;
                        buttonWizFor.Enabled = false;
                        break;
                    // From CREATE_INST, Forward moves to USER and disables both buttons, so the
                    // user page can't be left with these buttons.
                    case WizardPage.CREATE_INST:
                        wizCtrl.pageAct = WizardPage.USER;
                        buttonWizBack.Enabled = false;
                        buttonWizFor.Enabled = false;
                        break;
                }
                EnterWizardPage(wizCtrl.pageAct);
            }
        }

        /// <summary>
        /// Back enables Forward first, then runs the same leave validation as Forward, so an
        /// invalid page also blocks going back. EnterWizardPage is called outside the if, so after
        /// a failed validation the current page is entered again rather than left.
        /// </summary>
        private void buttonWizBack_Click(object sender, EventArgs e)
        {
            buttonWizFor.Enabled = true;
            if (LeaveWizardPage(wizCtrl.pageAct))
            {
                switch (wizCtrl.pageAct)
                {
                    // HOME, OPEN_INST and MAC are first pages: Back only disables itself and
                    // pageAct stays the same.
                    case WizardPage.HOME:
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.OPEN_INST:
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.MAC:
                        buttonWizBack.Enabled = false;
                        break;
                    // The page before INSTALLATION depends on the mode: MAC when creating,
                    // OPEN_INST when editing. Back is disabled because both of those are first
                    // pages.
                    case WizardPage.INSTALLATION:
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE)
                            wizCtrl.pageAct = WizardPage.MAC;
                        else
                            wizCtrl.pageAct = WizardPage.OPEN_INST;
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.TEMPLATE:
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        // Going back from the template page disables the toolbar apply-template
                        // button, which is only meant for the device pages that follow.
                        toolStripButtonApplyTemplate.Enabled = false;
                        break;
                    case WizardPage.HC5M:
                        wizCtrl.pageAct = WizardPage.TEMPLATE;
                        break;
                    case WizardPage.IM04:
                        wizCtrl.pageAct = WizardPage.HC5M;
                        break;
                    case WizardPage.GH04:
                        wizCtrl.pageAct = WizardPage.IM04;
                        break;
                    case WizardPage.CARD_READER:
                        wizCtrl.pageAct = WizardPage.GH04;
                        break;
                    case WizardPage.ENOCEAN:
                        wizCtrl.pageAct = WizardPage.CARD_READER;
                        break;
                    case WizardPage.ZIGBEEDEV:
                        wizCtrl.pageAct = WizardPage.ENOCEAN;
                        break;
                    case WizardPage.HEAT_ZONES:
                        wizCtrl.pageAct = WizardPage.ZIGBEEDEV;
                        break;
                    case WizardPage.MIXER:
                        wizCtrl.pageAct = WizardPage.HEAT_ZONES;
                        break;
                    case WizardPage.HOT_WATER:
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    case WizardPage.HEAT_PUMP:
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    case WizardPage.VENTILATION:
                        wizCtrl.pageAct = WizardPage.HEAT_PUMP;
                        break;
                    case WizardPage.ON_OFF_CTRL:
                        wizCtrl.pageAct = WizardPage.VENTILATION;
                        break;
                    case WizardPage.DOOR_LOCK:
                        wizCtrl.pageAct = WizardPage.ON_OFF_CTRL;
                        break;
                    case WizardPage.CURTAIN:
                        wizCtrl.pageAct = WizardPage.DOOR_LOCK;
                        break;
                    case WizardPage.SECURITY_ALARM:
                        wizCtrl.pageAct = WizardPage.CURTAIN;
                        break;
                    // The reverse of the ZOE branch in buttonWizFor_Click: ZOE returns to the hot
                    // water page and other types return to security alarms.
                    case WizardPage.AUX_TEMP_SENS:
                        if (wizSys.wizType == WizardType.ZOE)
                            wizCtrl.pageAct = WizardPage.HOT_WATER;
                        else
                            wizCtrl.pageAct = WizardPage.SECURITY_ALARM;
                        break;
                    case WizardPage.AUX_MEAS_VAL:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.POWER_METER:
                        wizCtrl.pageAct = WizardPage.AUX_MEAS_VAL;
                        break;
                    case WizardPage.ENERGY_METER:
                        wizCtrl.pageAct = WizardPage.POWER_METER;
                        break;
                    case WizardPage.WATER_METER:
                        wizCtrl.pageAct = WizardPage.ENERGY_METER;
                        break;
                    // The update and create end pages both go back to the water meter page, the
                    // last device page.
                    case WizardPage.UPDATE_INST:
                    case WizardPage.CREATE_INST:
                        wizCtrl.pageAct = WizardPage.WATER_METER;
                        break;
                }
            }
            EnterWizardPage(wizCtrl.pageAct);
        }
        #endregion
        #region Open installation functions

        private void EnterOpenInstallationPage()
        {
            // Puts the cursor in the username box, so the user can start typing the login at once
            // when the page opens.
            TBUsername.Select();
        }

        /// <summary>
        /// Puts the open-installation page back to its state before login. It shows "--"
        /// placeholders, hides the result label, disables the details panel and both wizard
        /// buttons, and shows the login panel again. RunWorkerCompleted enables these again only
        /// after a load succeeds.
        /// </summary>
        private void ResetOpenInstallation()
        {
            textBoxCloudInstName.Text = "--";
            textBoxCloudMac.Text = "--";
            label29.Visible = false;
            panel2.Enabled = false;
            buttonWizFor.Enabled = false;
            buttonWizBack.Enabled = false;
            panelLogin.Visible = true;
        }

        /// <summary>
        /// Runs the login check on the UI thread, not on a background worker. On success it swaps
        /// the login panel for the MAC check panel and hides any earlier MAC result. On failure it
        /// stays on the login panel and shows a message.
        /// </summary>
        private void btnLoginNewIns_Click_1(object sender, EventArgs e)
        {
            progressBar2.Show();
            bool isLoggedIn = validateNewUser(true);

            if (isLoggedIn)
            {
                panelcheckMAC.Visible = true;
                panelLogin.Visible = false;
                labelMacResult.Visible = false;
                pictureBoxMacResult.Visible = false;
                progressBar2.Hide();
            }
            else
            {
                progressBar2.Hide();
                MessageBox.Show("User can not be logged in", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Both the username and the password are encrypted with CloudCom's AES helper using
        /// CloudCom.DataSecurity.AES_Key. The encrypted text is URL-decoded before it is passed to
        /// LogInUser. A result of 0 or more counts as a successful login. With IsInstallerLogin,
        /// success also needs the role "installer" in GlobalUserLoginIn.Roles. That role is read
        /// from GlobalUserLoginIn, not from loggedUser.
        /// </summary>
        private bool validateNewUser(bool IsInstallerLogin = false)
        {
            var result = 0;
            CloudUser loggedUser = new CloudUser();

            result = CloudCom.LogInUser(ref loggedUser,
                System.Web.HttpUtility.UrlDecode(new CloudCom.AES_ALGORITHM().encryptMessage(TBUsernameNewIns.Text, CloudCom.DataSecurity.AES_Key)),
                System.Web.HttpUtility.UrlDecode(new CloudCom.AES_ALGORITHM().encryptMessage(TBPasswordNewIns.Text, CloudCom.DataSecurity.AES_Key))
                );

            if (result >= 0)
            {
                if (IsInstallerLogin)
                {
                    if (!GlobalUserLoginIn.Roles.Contains("installer"))
                        return false;
                    else
                        return true;
                }
                else
                {
                    return true;

                }

            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Each login starts with a new, reset ValmeRaSystem. The previous installation's data is
        /// dropped before the background load begins. A login while a load is still running is
        /// ignored, so the system is not replaced under the running worker.
        /// </summary>
        private void BtnLogin_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerGetInstallation.IsBusy)
                return;
            wizSys = new ValmeRaSystem();
            wizSys.Reset();
            ResetOpenInstallation();
            progressBarGetInstallation.Show();
            backgroundWorkerGetInstallation.RunWorkerAsync();
        }

        private void backgroundWorkerGetInstallation_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so GetInstallation must not use form controls directly. Its
            // results reach the UI through wizSys, which RunWorkerCompleted reads on the UI
            // thread.
            GetInstallation();
        }

        /// <summary>
        /// Runs on the UI thread after the load ends, with wizSys.instLoaded deciding success. On
        /// success it shows the name and MAC and refreshes the point account figures. It then
        /// enables Next and printing, while Back stays disabled because this is a first page. On
        /// failure the "--" placeholders stay and a red retry message is shown.
        /// </summary>
        private void backgroundWorkerGetInstallation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarGetInstallation.Hide();
            if (wizSys.instLoaded)
            {
                textBoxCloudInstName.Text = wizSys.instName;
                textBoxCloudMac.Text = myCloudSys.g120.MacAddress;
                label29.ForeColor = Color.Blue;
                label29.Text = "Installation found\r\nPress Next to start editing";
                label29.Visible = true;
                // Resets the points used to 0 for the new installation. It then asks the server
                // for the account balance; code 0 means success. On any other code the server
                // message is shown and PointsAvailable keeps its earlier value.
                GlobalFeaturePoints.PointUsed = 0;
                PointAccountBalance PointBalance = PointSystemCom.GetBalanceFromServer(GlobalFeaturePoints.PointAccountId);
                if (PointBalance.Code == 0)
                {
                    GlobalFeaturePoints.PointsAvailable = PointBalance.Balance;
                }
                else
                {
                    MessageBox.Show(PointBalance.Msg);
                }
                // GetInstalltionCost is called twice and negative costs are clamped. For example,
                // a cost of 12 stores 12 and a cost of -3 stores 0.
                GlobalFeaturePoints.PointInstallation = GetInstalltionCost() > 0 ? GetInstalltionCost() : 0;
                initializefromapoint();
                // The details panel and Next are enabled only on this success path;
                // ResetOpenInstallation disabled them when the login started.
                panel2.Enabled = true;
                buttonWizFor.Enabled = true;
                buttonWizBack.Enabled = false;
                toolStripButtonPrint.Enabled = true;
            }
            else
            {
                textBoxCloudInstName.Text = "--";
                textBoxCloudMac.Text = "--";
                label29.ForeColor = Color.Red;
                label29.Text = "Installation could not be loaded\r\nPlease try again";
                label29.Visible = true;
            }
        }

        #endregion
        #endregion
    }
}
