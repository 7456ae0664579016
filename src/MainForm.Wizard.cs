using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Models;
using TelriVex.Models.Other;

namespace TelriVex
{
    /// <summary>
    /// The wizard's state, the entering of its pages, and the commands that start, open, import
    /// and print it and that check the cloud.
    /// </summary>
    public partial class MainForm
    {
        private WizCtrl wizCtrl = new WizCtrl();

        /// <summary>
        /// The installation as the cloud holds it, filled when an existing installation is
        /// opened; publishing compares the wizard's system with it.
        /// </summary>
        private CloudSys myCloudSys;

        /// <summary>
        /// The heat zones of the last CSV import, per group, until the heat zone page takes them.
        /// </summary>
        private List<CSV_Obj> csvObjectList = new List<CSV_Obj>();

        /// <summary>
        /// False while code fills a grid, so that its selection handler ignores the change.
        /// </summary>
        private bool flagdataGridViewEnoSelectChange;
        private bool flagdataGridViewZigBeeSelectChange;
        private bool flagdataGridViewCarChargerSelectChange;

        /// <summary>
        /// Whether the cloud answered the last check; the status strip shows it.
        /// </summary>
        private volatile bool cloudAvailable;
        private Task serverCheck = Task.CompletedTask;

        /// <summary>
        /// The countries a user's cell phone number can be in, as the USER page lists them.
        /// </summary>
        private List<CountriesAndCountryCode> _countriesWithCountryCode = CountriesAndCountryCode.LoadCountries();

        /// <summary>
        /// Win32 edit-control message that sets the grey placeholder (cue banner) text.
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// Start-up after InitializeComponent: the USER page's country list, the home page and the
        /// first check of the cloud.
        /// </summary>
        private void InitializeWizard()
        {
            countryCodes_ComboBox.Items.AddRange(_countriesWithCountryCode.ToArray());
            EnterWizardPage(wizCtrl.pageAct);
            CheckValmeRaServer();
        }

        private void EnterWizardPage(WizardPage p)
        {
            // Cleared before any page setup so that handlers that check pageLoaded can tell
            // control changes made while the page is being filled in from changes the user makes.
            // It is set again only after the page-specific setup has finished.
            wizCtrl.pageLoaded = false;
            SetWizCapLabel(p);
            // Pumps the message queue so the new caption is drawn before the page-specific setup
            // runs, which may take a moment. Any click queued at this point is handled now, while
            // pageLoaded is still false.
            Application.DoEvents();
            switch (p)
            {
                case WizardPage.HOME:
                    tabControlWizard.SelectedTab = tabPageHome;
                    break;

                case WizardPage.OPEN_INST:
                    tabControlWizard.SelectedTab = tabPageOpenInst;
                    EnterOpenInstallationPage();
                    // While this page is shown, Enter triggers the login button. LeaveWizardPage
                    // for OPEN_INST clears this again.
                    this.AcceptButton = BtnLogin;
                    break;

                case WizardPage.NEW_INST:
                    tabControlWizard.SelectedTab = tabPageNewInst;
                    textBoxMac.Text = wizSys.macAddress;
                    // The previous check result stays visible only while wizCtrl still records
                    // that the MAC address was checked.
                    if (!wizCtrl.macChecked)
                    {
                        pictureBoxMacResult.Visible = false;
                        labelMacResult.Visible = false;
                    }
                    // Restores the installation type from wizCtrl and wizSys, so coming back to
                    // this page shows the same choice that LeaveWizardPage stored.
                    if (wizCtrl.ignoreMacOnlyTemplate)
                        comboBoxCreateInstallType.SelectedIndex = 2;
                    else if (wizSys.isVirtualInstallation)
                        comboBoxCreateInstallType.SelectedIndex = 1;
                    else
                        comboBoxCreateInstallType.SelectedIndex = 0;
                    LoadConfigurationData(true);
                    break;

                case WizardPage.EDIT_INST:
                    tabControlWizard.SelectedTab = tabPageEditInst;
                    textBoxEditMac.Text = wizSys.macAddress;
                    if (!wizCtrl.macChecked)
                    {
                        pictureBoxEditMacResult.Visible = false;
                        labelEditMacResult.Visible = false;
                    }
                    LoadConfigurationData(false);
                    break;

                case WizardPage.INSTALLATION:
                    tabControlWizard.SelectedTab = tabPageInst;
                    textBoxInstName.Text = wizSys.instName;
                    txtcityname.Text = wizSys.instCity;
                    textBoxInstallationInformation.Text = wizSys.ExtraInformation;
                    // A country code not listed here leaves the combo on its previous selection.
                    // Null falls back to index 0, which is "DK". Keep this order the same as the
                    // mapping in LeaveWizardPage for INSTALLATION.
                    switch (wizSys.instCountry)
                    {
                        case "DK":
                            comboBoxCountry.SelectedIndex = 0;
                            break;
                        case "GB":
                            comboBoxCountry.SelectedIndex = 1;
                            break;
                        case "IN":
                            comboBoxCountry.SelectedIndex = 2;
                            break;
                        case "IE":
                            comboBoxCountry.SelectedIndex = 3;
                            break;
                        case "NO":
                            comboBoxCountry.SelectedIndex = 4;
                            break;
                        case "NL":
                            comboBoxCountry.SelectedIndex = 5;
                            break;
                        case "BE":
                            comboBoxCountry.SelectedIndex = 6;
                            break;
                        case null: comboBoxCountry.SelectedIndex = 0; break;

                    }
                    // Runs the city check for the city that was just filled in, so that
                    // cityChecked reflects this text before the user tries to leave the page.
                    ValidatingCityName();
                    break;

                case WizardPage.TEMPLATE:
                    tabControlWizard.SelectedTab = tabPageWizard;
                    toolStripButtonApplyTemplate.Enabled = true;
                    tabControlWizard.Focus();
                    ShowWizType(wizSys.wizType);
                    break;

                case WizardPage.HC5M:
                    tabControlWizard.SelectedTab = tabPageHC5M;
                    tabControlWizard.Focus();
                    EnterIoModuleWizPage();
                    break;

                case WizardPage.IM04:
                    tabControlWizard.SelectedTab = tabPageIM04;
                    tabControlWizard.Focus();
                    EnterIM04WizPage();
                    break;

                case WizardPage.GH04:
                    tabControlWizard.SelectedTab = tabPageSCGH04;
                    tabControlWizard.Focus();
                    EnterGH04WizPage();
                    break;

                case WizardPage.AUX_MEAS_VAL:
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    tabControlWizard.Focus();
                    EnterAuxMeasuredValueWizPage();
                    break;

                case WizardPage.AUX_TEMP_SENS:
                    tabControlWizard.SelectedTab = tabPageTempSens;
                    tabControlWizard.Focus();
                    EnterAuxtempSensWizPage();
                    break;

                case WizardPage.POWER_METER:
                    tabControlWizard.SelectedTab = tabPagePowerMeter;
                    tabControlWizard.Focus();
                    EnterPowerMeterWizPage();
                    break;

                case WizardPage.VIRTUAL_POWER_PLANT:
                    tabControlWizard.SelectedTab = tabPageVirtualPowerPlants;
                    tabControlWizard.Focus();
                    EnterVPPWizPage();
                    break;

                case WizardPage.CAR_CHARGER:
                    tabControlWizard.SelectedTab = tabPageCarCharger;
                    tabControlWizard.Focus();
                    ShowCarChargers();
                    break;

                case WizardPage.ENERGY_METER:
                    tabControlWizard.SelectedTab = tabPageEnergyMeter;
                    tabControlWizard.Focus();
                    EnterEnergyMeterWizPage();
                    break;

                case WizardPage.WATER_METER:
                    tabControlWizard.SelectedTab = tabPageWaterMeter;
                    tabControlWizard.Focus();
                    EnterWaterMeterWizPage();
                    break;

                case WizardPage.STAGE_COMPONENT:
                    tabControlWizard.SelectedTab = tabPageStageComponent;
                    tabControlWizard.Focus();
                    EnterStageComponentWizPage();
                    break;

                case WizardPage.SURPLUS_CTRL:
                    tabControlWizard.SelectedTab = tabPageSurplusCtrl;
                    tabControlWizard.Focus();
                    EnterSurplusCtrlWizPage();
                    break;

                case WizardPage.CARD_READER:
                    tabControlWizard.SelectedTab = tabPageCardReader;
                    tabControlWizard.Focus();
                    EnterCardReaderWizPage();
                    break;

                case WizardPage.ENOCEAN:
                    tabControlWizard.SelectedTab = tabPageEnOcean;
                    tabControlWizard.Focus();
                    EnterEnOceanWizPage();
                    break;

                case WizardPage.ZIGBEEDEV:
                    tabControlWizard.SelectedTab = tabPageZigBeeDev;
                    tabControlWizard.Focus();
                    EnterZigBeeDevPage();
                    break;

                case WizardPage.HEAT_ZONES:
                    tabControlWizard.SelectedTab = tabPageHeatCtrl;
                    tabControlWizard.Focus();
                    EnterHeatCtrlWizPage();
                    break;

                case WizardPage.HOT_WATER:
                    tabControlWizard.SelectedTab = tabPageHotWater;
                    tabControlWizard.Focus();
                    textBoxHotWaterName.Text = wizSys.hotWaterName;
                    break;

                case WizardPage.HEAT_PUMP:
                    tabControlWizard.SelectedTab = tabPageHeatPump;
                    tabControlWizard.Focus();
                    EnterHeatPumpWizPage();
                    break;

                case WizardPage.MIXER:
                    tabControlWizard.SelectedTab = tabPageMixer;
                    tabControlWizard.Focus();
                    EnterMixerWizPage();
                    break;

                case WizardPage.VENTILATION:
                    tabControlWizard.SelectedTab = tabPageVentilation;
                    tabControlWizard.Focus();
                    EnterVentilationWizPage();
                    break;

                case WizardPage.ON_OFF_CTRL:
                    tabControlWizard.SelectedTab = tabPageOnOff;
                    tabControlWizard.Focus();
                    EnterOnOffCtrlWizPage();
                    break;

                case WizardPage.PRICE_AWARE_ENERGY_SWITCH:
                    tabControlWizard.SelectedTab = tabPagePriceAwareEnergySwitch;
                    tabControlWizard.Focus();
                    EnterPriceAwareEnergySwitchWizPage();
                    break;

                case WizardPage.DOOR_LOCK:
                    tabControlWizard.SelectedTab = tabPageDoorLock;
                    tabControlWizard.Focus();
                    EnterDoorLockCtrlWizPage();
                    break;
                // Unlike the other device pages, the page setup runs before the tab is selected.
                case WizardPage.CURTAIN:
                    EnterCurtainCtrlWizPage();
                    tabControlWizard.SelectedTab = tabPageCurtain;
                    tabControlWizard.Focus();
                    break;
                case WizardPage.SECURITY_ALARM:
                    tabControlWizard.SelectedTab = tabPageSecurityAlarm;
                    tabControlWizard.Focus();
                    EnterSecurityAlarmCtrlWizPage();
                    break;

                // Each time this page is entered, the restart button and the published label are
                // hidden again and publishing is enabled, so a second visit starts from a fresh
                // state.
                case WizardPage.UPDATE_INST:
                    tabControlWizard.SelectedTab = tabPageUpdateInst;
                    tabControlWizard.Focus();
                    buttonRestartController.Visible = false;
                    labelPublishInst.Visible = false;
                    buttonPublishInst.Enabled = true;
                    break;

                case WizardPage.CREATE_INST:
                    tabControlWizard.SelectedTab = tabPageCreateInst;
                    tabControlWizard.Focus();
                    labelInstCreated.Visible = false;
                    break;

                case WizardPage.USER:
                    pictureBoxUserUserNameOk.Visible = false;
                    pictureBoxUserPasswordOk.Visible = false;
                    labelAllCreated.Visible = false;
                    tabControlWizard.SelectedTab = tabPageUser;
                    tabControlWizard.Focus();
                    break;
            }
            // From here on, control events count as user edits again. Every branch of the switch
            // falls through to this line, including pages that have no case.
            wizCtrl.pageLoaded = true;
        }

        /// <summary>
        /// The city counts as checked once a name is entered. Runs when the INSTALLATION page is
        /// entered and whenever the city text changes.
        /// </summary>
        private void ValidatingCityName(object sender = null, EventArgs e = null)
        {
            wizCtrl.cityChecked = txtcityname.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Starts the wizard for a new installation on the NEW_INST page, with a fresh system and
        /// no points used yet.
        /// </summary>
        private void StartWizard()
        {
            wizSys = new ValmeRaSystem();
            wizSys.Reset();
            wizCtrl.Reset();
            wizCtrl.mode = WizCtrl.WizMode.CREATE;
            wizCtrl.ActiveWizard = true;
            csvObjectList.Clear();
            GetPointBalance();
            GlobalFeaturePoints.PointUsed = 0;
            GlobalFeaturePoints.PointInstallation = 0;
            initializefromapoint();
            ShowWizard();
        }

        /// <summary>
        /// Goes on with a saved system on the page it was saved on. Its devices are charged as a
        /// whole while it is still to be created.
        /// </summary>
        private void StartWizardWithSys(SaveSys save)
        {
            wizSys = save.chSys;
            wizCtrl = save.wizCtrl;
            csvObjectList.Clear();
            GetPointBalance();
            GlobalFeaturePoints.PointInstallation = GetInstalltionCost();
            GlobalFeaturePoints.PointUsed = wizCtrl.mode == WizCtrl.WizMode.CREATE && !wizCtrl.instCreated ? GlobalFeaturePoints.PointInstallation : 0;
            initializefromapoint();
            ShowWizard();
        }

        /// <summary>
        /// The feature costs and the balance from the points service, so that devices are charged
        /// as they are added; on a failure the last balance stays.
        /// </summary>
        private void GetPointBalance()
        {
            PointAccountBalance pointBalance = PointSystemCom.GetBalanceFromServer(GlobalFeaturePoints.PointAccountId);
            if (pointBalance.Code == 0)
            {
                GlobalFeaturePoints.PointsAvailable = pointBalance.Balance;
            }
        }

        /// <summary>
        /// Shows the wizard on the current page with its buttons enabled.
        /// </summary>
        private void ShowWizard()
        {
            panel2.Enabled = true;
            buttonWizBack.Enabled = wizCtrl.pageAct != WizardPage.NEW_INST;
            // As on the way there, the create and update pages end the way forward.
            buttonWizFor.Enabled = wizCtrl.pageAct != WizardPage.CREATE_INST && wizCtrl.pageAct != WizardPage.UPDATE_INST;
            buttonWizEnd.Enabled = buttonWizFor.Enabled;
            labelInstCreated.Visible = false;
            toolStripButtonPrint.Enabled = true;
            toolStripStatusLabelFile.Text = "Template: " + wizCtrl.templateName;
            EnterWizardPage(wizCtrl.pageAct);
        }

        /// <summary>
        /// Takes the device configuration of a template into the current installation, which
        /// keeps its own name, place, controller and power settings. The points follow the
        /// change in cost.
        /// </summary>
        private void ImportTemplate(SaveSys save)
        {
            int costBefore = GetInstalltionCost();
            ValmeRaSystem template = save.chSys;
            template.instLoaded = wizSys.instLoaded;
            template.instId = wizSys.instId;
            template.macAddress = wizSys.macAddress;
            template.g120Type = wizSys.g120Type;
            template.isVirtualInstallation = wizSys.isVirtualInstallation;
            template.valmeRaWorker = wizSys.valmeRaWorker;
            template.instName = wizSys.instName;
            template.instCity = wizSys.instCity;
            template.instCountry = wizSys.instCountry;
            template.ExtraInformation = wizSys.ExtraInformation;
            template.powerNetworks = wizSys.powerNetworks;
            template.powerNetwork = wizSys.powerNetwork;
            template.powerTariffs = wizSys.powerTariffs;
            template.powerTariff = wizSys.powerTariff;
            template.customerTypes = wizSys.customerTypes;
            template.customerType = wizSys.customerType;
            template.BaudRate = wizSys.BaudRate;
            template.Parity = wizSys.Parity;
            template.StopBit = wizSys.StopBit;
            template.HasRs485Config = wizSys.HasRs485Config;
            wizSys = template;
            wizCtrl.templateName = save.wizCtrl.templateName;
            int change = GetInstalltionCost() - costBefore;
            GlobalFeaturePoints.PointUsed += change;
            GlobalFeaturePoints.PointInstallation += change;
            initializefromapoint();
            toolStripStatusLabelFile.Text = "Template: " + wizCtrl.templateName;
            EnterWizardPage(wizCtrl.pageAct);
        }

        private void toolStripButtonApplyTemplate_Click(object sender, EventArgs e)
        {
            LoadSys(1);
        }

        /// <summary>
        /// The customer report of the system in the wizard: its touch panels and their button
        /// events.
        /// </summary>
        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            using (CustomerRdlc report = new CustomerRdlc(wizSys))
            {
                report.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the login of the OPEN_INST page; the wizard goes on in edit mode once the
        /// installation is loaded.
        /// </summary>
        private Task OpenExistingInstallationAsync()
        {
            wizCtrl.ResetExistingInstallation();
            wizCtrl.pageAct = WizardPage.OPEN_INST;
            wizCtrl.ActiveWizard = true;
            ResetOpenInstallation();
            labelInstCreated.Visible = false;
            EnterWizardPage(wizCtrl.pageAct);
            return Task.CompletedTask;
        }

        /// <summary>
        /// True while an installation is being loaded from the cloud; no other wizard starts then.
        /// </summary>
        private bool OpenInstallationInProgress()
        {
            return backgroundWorkerGetInstallation.IsBusy;
        }

        /// <summary>
        /// The points the system's controller and devices cost, as creating it in the cloud
        /// charges them; 0 while the feature costs are unknown.
        /// </summary>
        private int GetInstalltionCost()
        {
            if (GlobalFeaturePoints.FeaturePoint == null)
                return 0;
            Func<FeaturePointEnum, int, int> cost = (feature, count) => count == 0 ? 0 : PointSysemLoic.GetPerUnitCost(feature) * count;
            return cost(FeaturePointEnum.SccG120, wizSys.isVirtualInstallation ? 0 : 1)
                + cost(FeaturePointEnum.EnOceanDevice, wizSys.enOceans.Count)
                + cost(FeaturePointEnum.IoModules, wizSys.im04Modules.Count)
                + cost(FeaturePointEnum.SquidLink, wizSys.squidLinks.Count)
                + cost(FeaturePointEnum.CardReader, wizSys.cardReaders.Count)
                + cost(FeaturePointEnum.ZigBeeDevice, wizSys.zbDevices.Count)
                + cost(FeaturePointEnum.HeatCtrl1, wizSys.heatCtrls.Count)
                + cost(FeaturePointEnum.StageComponent, wizSys.stageComponents.Count)
                + cost(FeaturePointEnum.MixerPump, wizSys.mixers.Count)
                + cost(FeaturePointEnum.HeatPump, wizSys.heatPumps.Count)
                + cost(FeaturePointEnum.Ventilation3, wizSys.ventilations.Count)
                + cost(FeaturePointEnum.OnOffCtrl, wizSys.onOffCtrls.Count)
                + cost(FeaturePointEnum.PriceAwareEnergySwitch, wizSys.priceAwareEnergySwitches.Count)
                + cost(FeaturePointEnum.KeyLockCtrl, wizSys.doorLockCtrls.Count)
                + cost(FeaturePointEnum.Curtain, wizSys.curtainCtrls.Count)
                + cost(FeaturePointEnum.SecurityAlarmCtrl, wizSys.securityAlarmCtrls.Count)
                + cost(FeaturePointEnum.TempetureSensor5, wizSys.tempsens5s.Sum(t => t.ActiveCnt()))
                + cost(FeaturePointEnum.WaterLeakage, wizSys.waterLeakages.Count(w => !w.Delete))
                + cost(FeaturePointEnum.AuxMeasuredValue, wizSys.auxMeasuredValues.Count)
                + cost(FeaturePointEnum.HeatMeter, wizSys.energyMeters.Count)
                + cost(FeaturePointEnum.WaterMeter, wizSys.waterMeters.Count)
                + cost(FeaturePointEnum.CarCharger, wizSys.carChargers.Count)
                + cost(FeaturePointEnum.PowerMeter, wizSys.powerMeters.Count)
                + cost(FeaturePointEnum.VirtualPowerPlant, wizSys.virtualPowerPlant == null ? 0 : 1)
                + cost(FeaturePointEnum.PowerNetwork, wizSys.powerNetwork == null ? 0 : 1)
                + cost(FeaturePointEnum.SurplusCtrl, wizSys.surplusCtrls.Count);
        }

        /// <summary>
        /// Shows the points: green coins while the points used fit the balance, red otherwise; the
        /// arrow points up while points are being used and down when more were refunded.
        /// </summary>
        private void initializefromapoint()
        {
            if (GlobalFeaturePoints.PointUsed <= GlobalFeaturePoints.PointsAvailable) pointsPanel.BackgroundImage = Properties.Resources.coinssgreen;
            else pointsPanel.BackgroundImage = Properties.Resources.coinssred;

            if (GlobalFeaturePoints.PointUsed >= 0) Arrowpanel.BackgroundImage = Properties.Resources.linearrow1;
            else Arrowpanel.BackgroundImage = Properties.Resources.linearrowd;
        }

        /// <summary>
        /// The supplier search serves to find a power network, so it is open while none is chosen.
        /// </summary>
        private void comboBoxCreatePowerNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxCreateSearchPowerSupplier.Enabled = !(comboBoxCreatePowerNetwork.SelectedItem is CloudPowerNetwork);
        }

        private void comboBoxEditPowerNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxEditSearchPowerSupplier.Enabled = !(comboBoxEditPowerNetwork.SelectedItem is CloudPowerNetwork);
        }

        /// <summary>
        /// Asks the cloud for its power networks in the background, unless the last check is still
        /// running; cloudAvailable tells whether it answered.
        /// </summary>
        private void CheckValmeRaServer()
        {
            if (!serverCheck.IsCompleted)
                return;
            serverCheck = Task.Run(() =>
            {
                List<CloudPowerNetwork> powerNetworks = null;
                cloudAvailable = CloudCom.GetPowerNetworks(ref powerNetworks) == 0;
            });
        }
    }
}
