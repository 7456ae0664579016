/*
 * Builds the main window of a wizard-style configuration tool. A menu, toolbar and status bar
 * surround a tab control whose pages are the wizard's steps: logging in, opening or creating an
 * installation, per-device lists, publishing, and granting user access. The constructor runs
 * InitializeComponent, which creates every control, sets its layout and wires each event to a
 * handler defined elsewhere in the class, and then runs InitializeWizard. Tab headers are shrunk
 * to a 1-pixel strip, so pages change from code, driven by the Back, Next and End buttons in the
 * bottom bar, rather than by clicking tabs. A 5-second timer, three background workers and a CSV
 * file dialog are created here as well; the timer lives in the components container that Dispose
 * releases.
 */
namespace TelriVex
{
    /// <summary>
    /// The designer part of the main window: its controls and their layout.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Both calls run on the creating thread before the form is shown, so an exception from
        /// either one leaves the form half-built and propagates to the code that wrote new
        /// MainForm().
        /// </summary>
        public MainForm()
        {
            // This also starts the server-check timer, because the timer is created with Enabled
            // set to true; its first Tick arrives about 5000 ms later, once the message loop is
            // running.
            InitializeComponent();
            // This call must stay after InitializeComponent: until that call returns, every
            // control field is still null, and any access to one of them would throw
            // NullReferenceException.
            InitializeWizard();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if disposal happens before InitializeComponent reached its first
            // statement, for example when construction failed, and the check avoids a
            // NullReferenceException in that case. disposing is false on the finalizer path, where
            // managed objects must not be touched.
            if (disposing && (components != null))
            {
                // Disposes everything registered in the container; among the components built
                // here, only the timer was created with the container, so this stops and frees it.
                components.Dispose();
            }
            // Runs whether disposing is true or false, so the base Form can always release its
            // window handle and, when disposing, its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Works in fixed phases: create every object, suspend layout on each container and call
        /// BeginInit on the grids and numeric boxes, set properties and attach handlers control by
        /// control, then resume layout for each container. ResumeLayout(false) followed by
        /// PerformLayout applies all the queued size and dock changes in one pass instead of after
        /// each property. The order of the tabControlWizard.Controls.Add calls fixes each page's
        /// index, so moving one of those lines renumbers the pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyInstallationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSavedSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCreateInstallation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenInstallation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenSavedSystem = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonApplyTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSC = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelInternetStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTopBanner = new System.Windows.Forms.Panel();
            this.labelWizCap = new System.Windows.Forms.Label();
            this.pointsPanel = new System.Windows.Forms.Panel();
            this.Arrowpanel = new System.Windows.Forms.Panel();
            this.tabControlWizard = new System.Windows.Forms.TabControl();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.label46 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonWizBack = new System.Windows.Forms.Button();
            this.buttonWizFor = new System.Windows.Forms.Button();
            this.buttonWizEnd = new System.Windows.Forms.Button();
            this.buttonWizCancel = new System.Windows.Forms.Button();
            this.buttonWizSave = new System.Windows.Forms.Button();
            this.timerValmeRaServerCheck = new System.Windows.Forms.Timer(this.components);
            this.tabPageOpenInst = new System.Windows.Forms.TabPage();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.labelLoginUsername = new System.Windows.Forms.Label();
            this.TBUsername = new System.Windows.Forms.TextBox();
            this.labelLoginPassword = new System.Windows.Forms.Label();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.BtnLogin = new System.Windows.Forms.Button();
            this.progressBarGetInstallation = new System.Windows.Forms.ProgressBar();
            this.labelCloudInstName = new System.Windows.Forms.Label();
            this.textBoxCloudInstName = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxCloudMac = new System.Windows.Forms.TextBox();
            this.pictureBoxCloud = new System.Windows.Forms.PictureBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tabPageNewInst = new System.Windows.Forms.TabPage();
            this.labelCreateInstallType = new System.Windows.Forms.Label();
            this.comboBoxCreateInstallType = new System.Windows.Forms.ComboBox();
            this.labelMac = new System.Windows.Forms.Label();
            this.textBoxMac = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBoxMacResult = new System.Windows.Forms.PictureBox();
            this.labelMacResult = new System.Windows.Forms.Label();
            this.checkBoxCreateSetupCommunication = new System.Windows.Forms.CheckBox();
            this.labelCreateBaudRate = new System.Windows.Forms.Label();
            this.comboBoxCreateBaudRate = new System.Windows.Forms.ComboBox();
            this.labelCreateParity = new System.Windows.Forms.Label();
            this.comboBoxCreateParity = new System.Windows.Forms.ComboBox();
            this.labelCreateStopBit = new System.Windows.Forms.Label();
            this.comboBoxCreateStopBit = new System.Windows.Forms.ComboBox();
            this.labelCreatePowerNetwork = new System.Windows.Forms.Label();
            this.comboBoxCreatePowerNetwork = new System.Windows.Forms.ComboBox();
            this.labelCreateSearchPowerSupplier = new System.Windows.Forms.Label();
            this.textBoxCreateSearchPowerSupplier = new System.Windows.Forms.TextBox();
            this.labelCreatePowerTariff = new System.Windows.Forms.Label();
            this.textBoxCreatePowerTariff = new System.Windows.Forms.TextBox();
            this.labelCreateCustomerType = new System.Windows.Forms.Label();
            this.comboBoxCreateCustomerType = new System.Windows.Forms.ComboBox();
            this.tabPageInst = new System.Windows.Forms.TabPage();
            this.labelInstName = new System.Windows.Forms.Label();
            this.textBoxInstName = new System.Windows.Forms.TextBox();
            this.labelInstCity = new System.Windows.Forms.Label();
            this.txtcityname = new System.Windows.Forms.TextBox();
            this.labelInstCountry = new System.Windows.Forms.Label();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.labelInstallationInformation = new System.Windows.Forms.Label();
            this.textBoxInstallationInformation = new System.Windows.Forms.TextBox();
            this.tabPageWizard = new System.Windows.Forms.TabPage();
            this.labelWizType = new System.Windows.Forms.Label();
            this.buttonWizZoe = new System.Windows.Forms.Button();
            this.buttonWizCop = new System.Windows.Forms.Button();
            this.buttonWizAdv = new System.Windows.Forms.Button();
            this.tabPageEditInst = new System.Windows.Forms.TabPage();
            this.labelEditMac = new System.Windows.Forms.Label();
            this.textBoxEditMac = new System.Windows.Forms.TextBox();
            this.buttonCheckEditMac = new System.Windows.Forms.Button();
            this.pictureBoxEditMacResult = new System.Windows.Forms.PictureBox();
            this.labelEditMacResult = new System.Windows.Forms.Label();
            this.checkBoxEditSetupCommunication = new System.Windows.Forms.CheckBox();
            this.labelEditBaudRate = new System.Windows.Forms.Label();
            this.comboBoxEditBaudRate = new System.Windows.Forms.ComboBox();
            this.labelEditParity = new System.Windows.Forms.Label();
            this.comboBoxEditParity = new System.Windows.Forms.ComboBox();
            this.labelEditStopBit = new System.Windows.Forms.Label();
            this.comboBoxEditStopBit = new System.Windows.Forms.ComboBox();
            this.labelEditPowerNetwork = new System.Windows.Forms.Label();
            this.comboBoxEditPowerNetwork = new System.Windows.Forms.ComboBox();
            this.labelEditSearchPowerSupplier = new System.Windows.Forms.Label();
            this.textBoxEditSearchPowerSupplier = new System.Windows.Forms.TextBox();
            this.labelEditPowerTariff = new System.Windows.Forms.Label();
            this.textBoxEditPowerTariff = new System.Windows.Forms.TextBox();
            this.labelEditCustomerType = new System.Windows.Forms.Label();
            this.comboBoxEditCustomerType = new System.Windows.Forms.ComboBox();
            this.tabPageHC5M = new System.Windows.Forms.TabPage();
            this.labelHC5Cnt = new System.Windows.Forms.Label();
            this.numericUpDownHC5Cnt = new System.Windows.Forms.NumericUpDown();
            this.tabPageIM04 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelIM04 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelIM04Buttons = new System.Windows.Forms.Panel();
            this.buttonIM04Add = new System.Windows.Forms.Button();
            this.buttonIM04Del = new System.Windows.Forms.Button();
            this.tabPageSCGH04 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelSCGH04 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelSCGH04Buttons = new System.Windows.Forms.Panel();
            this.buttonSCGH04Add = new System.Windows.Forms.Button();
            this.buttonSCGH04Delete = new System.Windows.Forms.Button();
            this.tabPageCardReader = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelCardReader = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCardReaderButtons = new System.Windows.Forms.Panel();
            this.buttonCardReaderAdd = new System.Windows.Forms.Button();
            this.buttonCardReaderDelete = new System.Windows.Forms.Button();
            this.tabPageEnOcean = new System.Windows.Forms.TabPage();
            this.dataGridViewEno = new System.Windows.Forms.DataGridView();
            this.ColumnEnoId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnoName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnoType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnoTypeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIdx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCnf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCloudId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonEnoAdd = new System.Windows.Forms.Button();
            this.buttonEnoEdit = new System.Windows.Forms.Button();
            this.buttonEnoDelete = new System.Windows.Forms.Button();
            this.buttonEnoCancel = new System.Windows.Forms.Button();
            this.buttonEnoApply = new System.Windows.Forms.Button();
            this.buttonEnoAddCSV = new System.Windows.Forms.Button();
            this.buttonEnoAddExecute = new System.Windows.Forms.Button();
            this.buttonEnoAddCancel = new System.Windows.Forms.Button();
            this.groupBoxEnOceanDev = new System.Windows.Forms.GroupBox();
            this.labelEnoId = new System.Windows.Forms.Label();
            this.textBoxEnoId = new System.Windows.Forms.TextBox();
            this.labelEnoName = new System.Windows.Forms.Label();
            this.textBoxEnoName = new System.Windows.Forms.TextBox();
            this.labelEnoType = new System.Windows.Forms.Label();
            this.comboBoxEnoType = new System.Windows.Forms.ComboBox();
            this.labelEnoOprState = new System.Windows.Forms.Label();
            this.labelEnoRelays = new System.Windows.Forms.Label();
            this.dataGridViewEnoRelays = new System.Windows.Forms.DataGridView();
            this.ColumnEnoRelayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnoRelayCloudId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnoRelayIdx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelEnoRelayName = new System.Windows.Forms.Label();
            this.textBoxEnoRelayName = new System.Windows.Forms.TextBox();
            this.buttonEnoRelayAdd = new System.Windows.Forms.Button();
            this.buttonEnoRelayApply = new System.Windows.Forms.Button();
            this.buttonEnoRelayDelete = new System.Windows.Forms.Button();
            this.tabPageZigBeeDev = new System.Windows.Forms.TabPage();
            this.dataGridViewZigBeeDev = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnEui = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnSquidLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelZigBeeDevButtons = new System.Windows.Forms.Panel();
            this.buttonZigBeeDevAdd = new System.Windows.Forms.Button();
            this.buttonZigBeeDevDelete = new System.Windows.Forms.Button();
            this.buttonChangeGH04 = new System.Windows.Forms.Button();
            this.buttonZigbeeGroups = new System.Windows.Forms.Button();
            this.buttonZigBeeAddCSV = new System.Windows.Forms.Button();
            this.tabPageHeatCtrl = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelHeatCtrl1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelHeatCtrlButtons = new System.Windows.Forms.Panel();
            this.labelHeatCtrlCaption = new System.Windows.Forms.Label();
            this.labelHcCnt = new System.Windows.Forms.Label();
            this.buttonHeatCtrlAdd = new System.Windows.Forms.Button();
            this.buttonDeleteTemperatureZone = new System.Windows.Forms.Button();
            this.tabPageTest = new System.Windows.Forms.TabPage();
            this.labelCreateMac = new System.Windows.Forms.Label();
            this.textBoxCreateMac = new System.Windows.Forms.TextBox();
            this.buttonCreateG120 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.labelMaskedTextBox1 = new System.Windows.Forms.Label();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.labelTextBox1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelTextBox2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.labelHeatCtrlCnt = new System.Windows.Forms.Label();
            this.numericUpDownHeatCtrlCnt = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabPageMixer = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelMixer = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMixerButtons = new System.Windows.Forms.Panel();
            this.labelMixerCaption = new System.Windows.Forms.Label();
            this.labelMixerCnt = new System.Windows.Forms.Label();
            this.buttonMixerAdd = new System.Windows.Forms.Button();
            this.buttonMixerRemove = new System.Windows.Forms.Button();
            this.tabPageHotWater = new System.Windows.Forms.TabPage();
            this.labelHotWaterName = new System.Windows.Forms.Label();
            this.textBoxHotWaterName = new System.Windows.Forms.TextBox();
            this.tabPageHeatPump = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelHeatPump = new System.Windows.Forms.FlowLayoutPanel();
            this.panelHeatPumpButtons = new System.Windows.Forms.Panel();
            this.labelHeatPumpCaption = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonAddHeatPump = new System.Windows.Forms.Button();
            this.buttonDeleteHeatPump = new System.Windows.Forms.Button();
            this.tabPageVentilation = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelVentilations = new System.Windows.Forms.FlowLayoutPanel();
            this.panelVentilationButtons = new System.Windows.Forms.Panel();
            this.labelVentilationCaption = new System.Windows.Forms.Label();
            this.labelVentilationAmount = new System.Windows.Forms.Label();
            this.buttonAddVentilation = new System.Windows.Forms.Button();
            this.buttonDeleteVentilation = new System.Windows.Forms.Button();
            this.tabPageOnOff = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelOnOffCtrl = new System.Windows.Forms.FlowLayoutPanel();
            this.panelOnOffButtons = new System.Windows.Forms.Panel();
            this.labelOnOffCaption = new System.Windows.Forms.Label();
            this.labelAmountOnOffCtrl = new System.Windows.Forms.Label();
            this.button20 = new System.Windows.Forms.Button();
            this.buttonDeleteOnOff = new System.Windows.Forms.Button();
            this.tabPagePriceAwareEnergySwitch = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelPriceAwareEnergySwitch = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPriceAwareEnergySwitchButtons = new System.Windows.Forms.Panel();
            this.labelPriceAwareEnergySwitchCaption = new System.Windows.Forms.Label();
            this.labelAmountPriceAwareEnergySwitch = new System.Windows.Forms.Label();
            this.buttonAddPriceAwareEnergySwitch = new System.Windows.Forms.Button();
            this.buttonDeletePriceAwareEnergySwitch = new System.Windows.Forms.Button();
            this.tabPageDoorLock = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelDoorLocks = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDoorLockButtons = new System.Windows.Forms.Panel();
            this.labelDoorLockCaption = new System.Windows.Forms.Label();
            this.labelAmountOfDoorLocks = new System.Windows.Forms.Label();
            this.buttonKeyLockAdd = new System.Windows.Forms.Button();
            this.buttonDeleteDoorLockModule = new System.Windows.Forms.Button();
            this.tabPageCurtain = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelCurtains = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCurtainButtons = new System.Windows.Forms.Panel();
            this.labelCurtainCaption = new System.Windows.Forms.Label();
            this.labelCurtainsCnt = new System.Windows.Forms.Label();
            this.buttonCurtainAdd = new System.Windows.Forms.Button();
            this.buttonCurtainRemove = new System.Windows.Forms.Button();
            this.tabPageSecurityAlarm = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelSecurityAlarms = new System.Windows.Forms.FlowLayoutPanel();
            this.panelSecurityAlarmButtons = new System.Windows.Forms.Panel();
            this.labelSecurityAlarmCaption = new System.Windows.Forms.Label();
            this.labelAmountOfSecurityAlarms = new System.Windows.Forms.Label();
            this.buttonAddSecurityAlarm = new System.Windows.Forms.Button();
            this.buttonDeleteSecurityAlarm = new System.Windows.Forms.Button();
            this.tabPageTempSens = new System.Windows.Forms.TabPage();
            this.panelAuxTempSens = new System.Windows.Forms.Panel();
            this.flowLayoutPanelTempSens = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTempSensButtons = new System.Windows.Forms.Panel();
            this.labelTempSensCaption = new System.Windows.Forms.Label();
            this.labelAmountOfTempSens = new System.Windows.Forms.Label();
            this.buttonAddTempSens = new System.Windows.Forms.Button();
            this.buttonDeleteTempSens = new System.Windows.Forms.Button();
            this.panelAuxMeasVal = new System.Windows.Forms.Panel();
            this.flowLayoutPanelAuxMeasVal = new System.Windows.Forms.FlowLayoutPanel();
            this.panelAuxMeasValButtons = new System.Windows.Forms.Panel();
            this.labelAuxMeasValCaption = new System.Windows.Forms.Label();
            this.labelAmountOfAuxMeasVal = new System.Windows.Forms.Label();
            this.buttonAddAuxMeasVal = new System.Windows.Forms.Button();
            this.buttonDeleteAuxMeasVal = new System.Windows.Forms.Button();
            this.tabPageCarCharger = new System.Windows.Forms.TabPage();
            this.dataGridViewCarCharger = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxCarChargerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxCarChargerTypeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxCarChargerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxCarChargerAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelCarChargerButtons = new System.Windows.Forms.Panel();
            this.labelCarChargerCaption = new System.Windows.Forms.Label();
            this.labelAmountCarCharger = new System.Windows.Forms.Label();
            this.buttonAddCarCharger = new System.Windows.Forms.Button();
            this.buttonDeleteCarCharger = new System.Windows.Forms.Button();
            this.tabPagePowerMeter = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelPowerMeter = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPowerMeterButtons = new System.Windows.Forms.Panel();
            this.labelPowerMeterCaption = new System.Windows.Forms.Label();
            this.labelAmountOfPowerMeters = new System.Windows.Forms.Label();
            this.AddPowerMeter = new System.Windows.Forms.Button();
            this.buttonDeletePowerMeter = new System.Windows.Forms.Button();
            this.tabPageVirtualPowerPlants = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelVirtualPowerPlants = new System.Windows.Forms.FlowLayoutPanel();
            this.panelVirtualPowerPlantButtons = new System.Windows.Forms.Panel();
            this.labelVirtualPowerPlantCaption = new System.Windows.Forms.Label();
            this.labelAmountOfPowerInverters = new System.Windows.Forms.Label();
            this.buttonAddPowerInverter = new System.Windows.Forms.Button();
            this.buttonDeletePowerInverter = new System.Windows.Forms.Button();
            this.buttonVirtualPowerPlantSettings = new System.Windows.Forms.Button();
            this.tabPageEnergyMeter = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelEnergyMeters = new System.Windows.Forms.FlowLayoutPanel();
            this.panelEnergyMeterButtons = new System.Windows.Forms.Panel();
            this.labelEnergyMeterCaption = new System.Windows.Forms.Label();
            this.labelAmountOfEnergyMeters = new System.Windows.Forms.Label();
            this.button30 = new System.Windows.Forms.Button();
            this.buttonDeleteEnergyMeter = new System.Windows.Forms.Button();
            this.tabPageWaterMeter = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelWaterMeter = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWaterMeterButtons = new System.Windows.Forms.Panel();
            this.labelWaterMeterCaption = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.buttonAddWaterMeter = new System.Windows.Forms.Button();
            this.buttonDeleteWaterMeter = new System.Windows.Forms.Button();
            this.tabPageStageComponent = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelStageComponent = new System.Windows.Forms.FlowLayoutPanel();
            this.panelStageComponentButtons = new System.Windows.Forms.Panel();
            this.labelStageComponentCaption = new System.Windows.Forms.Label();
            this.labelStageComponentAmount = new System.Windows.Forms.Label();
            this.buttonAddStageComponent = new System.Windows.Forms.Button();
            this.buttonDeleteStageComponent = new System.Windows.Forms.Button();
            this.tabPageSurplusCtrl = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelSurplusCtrl = new System.Windows.Forms.FlowLayoutPanel();
            this.panelSurplusCtrlButtons = new System.Windows.Forms.Panel();
            this.labelSurplusCtrlCaption = new System.Windows.Forms.Label();
            this.labelSurplusCtrlAmount = new System.Windows.Forms.Label();
            this.buttonAddSurplusCtrl = new System.Windows.Forms.Button();
            this.tabPageUpdateInst = new System.Windows.Forms.TabPage();
            this.labelPublishInstInfo = new System.Windows.Forms.Label();
            this.buttonPublishInst = new System.Windows.Forms.Button();
            this.progressBarPublishInst = new System.Windows.Forms.ProgressBar();
            this.labelPublishInst = new System.Windows.Forms.Label();
            this.buttonRestartController = new System.Windows.Forms.Button();
            this.tabPageCreateInst = new System.Windows.Forms.TabPage();
            this.labelCreateInstInfo = new System.Windows.Forms.Label();
            this.buttonCreateInst = new System.Windows.Forms.Button();
            this.progressBarCreateInst = new System.Windows.Forms.ProgressBar();
            this.labelInstCreated = new System.Windows.Forms.Label();
            this.tabPageUser = new System.Windows.Forms.TabPage();
            this.groupBoxNewUser = new System.Windows.Forms.GroupBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelUserUserName = new System.Windows.Forms.Label();
            this.textBoxUserUserName = new System.Windows.Forms.TextBox();
            this.pictureBoxUserUserNameOk = new System.Windows.Forms.PictureBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.pictureBoxUserPasswordOk = new System.Windows.Forms.PictureBox();
            this.labelUserEmail = new System.Windows.Forms.Label();
            this.textBoxUserEmail = new System.Windows.Forms.TextBox();
            this.labelUserCellPhone = new System.Windows.Forms.Label();
            this.countryCodes_ComboBox = new System.Windows.Forms.ComboBox();
            this.textBoxUserCellPhone = new System.Windows.Forms.TextBox();
            this.buttonCreateSystem = new System.Windows.Forms.Button();
            this.buttonCreateUser = new System.Windows.Forms.Button();
            this.groupBoxExistingUser = new System.Windows.Forms.GroupBox();
            this.labelExistingUserName = new System.Windows.Forms.Label();
            this.textBoxExistingUserName = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.labelAllCreated = new System.Windows.Forms.Label();
            this.backgroundWorkerGetInstallation = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCreateInst = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerPublishInst = new System.ComponentModel.BackgroundWorker();
            this.openFileDialogCSV = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panelTopBanner.SuspendLayout();
            this.tabControlWizard.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHC5Cnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnoRelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZigBeeDev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeatCtrlCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCarCharger)).BeginInit();
            this.tabPageOpenInst.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.tabPageNewInst.SuspendLayout();
            this.tabPageInst.SuspendLayout();
            this.tabPageWizard.SuspendLayout();
            this.tabPageEditInst.SuspendLayout();
            this.tabPageHC5M.SuspendLayout();
            this.tabPageIM04.SuspendLayout();
            this.panelIM04Buttons.SuspendLayout();
            this.tabPageSCGH04.SuspendLayout();
            this.panelSCGH04Buttons.SuspendLayout();
            this.tabPageCardReader.SuspendLayout();
            this.panelCardReaderButtons.SuspendLayout();
            this.tabPageEnOcean.SuspendLayout();
            this.groupBoxEnOceanDev.SuspendLayout();
            this.tabPageZigBeeDev.SuspendLayout();
            this.panelZigBeeDevButtons.SuspendLayout();
            this.tabPageHeatCtrl.SuspendLayout();
            this.panelHeatCtrlButtons.SuspendLayout();
            this.tabPageTest.SuspendLayout();
            this.tabPageMixer.SuspendLayout();
            this.panelMixerButtons.SuspendLayout();
            this.tabPageHotWater.SuspendLayout();
            this.tabPageHeatPump.SuspendLayout();
            this.panelHeatPumpButtons.SuspendLayout();
            this.tabPageVentilation.SuspendLayout();
            this.panelVentilationButtons.SuspendLayout();
            this.tabPageOnOff.SuspendLayout();
            this.panelOnOffButtons.SuspendLayout();
            this.tabPagePriceAwareEnergySwitch.SuspendLayout();
            this.panelPriceAwareEnergySwitchButtons.SuspendLayout();
            this.tabPageDoorLock.SuspendLayout();
            this.panelDoorLockButtons.SuspendLayout();
            this.tabPageCurtain.SuspendLayout();
            this.tabPageVirtualPowerPlants.SuspendLayout();
            this.panelVirtualPowerPlantButtons.SuspendLayout();
            this.tabPageTempSens.SuspendLayout();
            this.panelAuxTempSens.SuspendLayout();
            this.panelTempSensButtons.SuspendLayout();
            this.panelAuxMeasVal.SuspendLayout();
            this.panelAuxMeasValButtons.SuspendLayout();
            this.tabPageSecurityAlarm.SuspendLayout();
            this.panelSecurityAlarmButtons.SuspendLayout();
            this.panelCurtainButtons.SuspendLayout();
            this.tabPageCarCharger.SuspendLayout();
            this.panelCarChargerButtons.SuspendLayout();
            this.tabPagePowerMeter.SuspendLayout();
            this.panelPowerMeterButtons.SuspendLayout();
            this.tabPageEnergyMeter.SuspendLayout();
            this.panelEnergyMeterButtons.SuspendLayout();
            this.tabPageWaterMeter.SuspendLayout();
            this.panelWaterMeterButtons.SuspendLayout();
            this.tabPageStageComponent.SuspendLayout();
            this.panelStageComponentButtons.SuspendLayout();
            this.tabPageSurplusCtrl.SuspendLayout();
            this.panelSurplusCtrlButtons.SuspendLayout();
            this.tabPageUpdateInst.SuspendLayout();
            this.tabPageCreateInst.SuspendLayout();
            this.tabPageUser.SuspendLayout();
            this.groupBoxNewUser.SuspendLayout();
            this.groupBoxExistingUser.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.helpMenu});
            this.menuStrip.Name = "menuStrip";
            //
            // fileMenu
            //
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.modifyInstallationToolStripMenuItem,
            this.openSavedSystemToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&New installation";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            //
            // modifyInstallationToolStripMenuItem
            //
            this.modifyInstallationToolStripMenuItem.Name = "modifyInstallationToolStripMenuItem";
            this.modifyInstallationToolStripMenuItem.Text = "&Modify installation";
            this.modifyInstallationToolStripMenuItem.Click += new System.EventHandler(this.modifyInstallationToolStripMenuItem_Click);
            //
            // openSavedSystemToolStripMenuItem
            //
            this.openSavedSystemToolStripMenuItem.Name = "openSavedSystemToolStripMenuItem";
            this.openSavedSystemToolStripMenuItem.Text = "&Open saved system";
            this.openSavedSystemToolStripMenuItem.Click += new System.EventHandler(this.openSavedSystemToolStripMenuItem_Click);
            //
            // helpMenu
            //
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "&Help";
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            //
            // toolStrip
            //
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCreateInstallation,
            this.toolStripButtonOpenInstallation,
            this.toolStripButtonOpenSavedSystem,
            this.toolStripButtonApplyTemplate,
            this.toolStripButtonPrint,
            this.toolStripButtonSC});
            this.toolStrip.Name = "toolStrip";
            //
            // toolStripButtonCreateInstallation
            //
            this.toolStripButtonCreateInstallation.Name = "toolStripButtonCreateInstallation";
            this.toolStripButtonCreateInstallation.Text = "New installation";
            this.toolStripButtonCreateInstallation.Click += new System.EventHandler(this.toolStripButtonCreateInstallation_Click);
            //
            // toolStripButtonOpenInstallation
            //
            this.toolStripButtonOpenInstallation.Name = "toolStripButtonOpenInstallation";
            this.toolStripButtonOpenInstallation.Text = "Open installation";
            this.toolStripButtonOpenInstallation.Click += new System.EventHandler(this.toolStripButtonOpenInstallation_Click);
            //
            // toolStripButtonOpenSavedSystem
            //
            this.toolStripButtonOpenSavedSystem.Name = "toolStripButtonOpenSavedSystem";
            this.toolStripButtonOpenSavedSystem.Text = "Open saved system";
            this.toolStripButtonOpenSavedSystem.Click += new System.EventHandler(this.toolStripButtonOpenSavedSystem_Click);
            //
            // toolStripButtonApplyTemplate
            //
            this.toolStripButtonApplyTemplate.Enabled = false;
            this.toolStripButtonApplyTemplate.Name = "toolStripButtonApplyTemplate";
            this.toolStripButtonApplyTemplate.Text = "Apply template";
            this.toolStripButtonApplyTemplate.Click += new System.EventHandler(this.toolStripButtonApplyTemplate_Click);
            //
            // toolStripButtonPrint
            //
            this.toolStripButtonPrint.Enabled = false;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            //
            // toolStripButtonSC
            //
            this.toolStripButtonSC.Name = "toolStripButtonSC";
            this.toolStripButtonSC.Text = "SC";
            this.toolStripButtonSC.Visible = false;
            this.toolStripButtonSC.Click += new System.EventHandler(this.toolStripButtonSC_Click);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFile,
            this.toolStripStatusLabelInternetStatus});
            this.statusStrip.Name = "statusStrip";
            //
            // toolStripStatusLabelFile
            //
            this.toolStripStatusLabelFile.Name = "toolStripStatusLabelFile";
            this.toolStripStatusLabelFile.Spring = true;
            this.toolStripStatusLabelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // toolStripStatusLabelInternetStatus
            //
            this.toolStripStatusLabelInternetStatus.Name = "toolStripStatusLabelInternetStatus";
            this.toolStripStatusLabelInternetStatus.Text = "Communication to ValmeRaServer: Unable to connect";
            //
            // panelTopBanner
            //
            this.panelTopBanner.Controls.Add(this.labelWizCap);
            this.panelTopBanner.Controls.Add(this.Arrowpanel);
            this.panelTopBanner.Controls.Add(this.pointsPanel);
            this.panelTopBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBanner.Name = "panelTopBanner";
            this.panelTopBanner.Size = new System.Drawing.Size(984, 48);
            //
            // labelWizCap
            //
            this.labelWizCap.AutoSize = true;
            this.labelWizCap.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelWizCap.Location = new System.Drawing.Point(12, 12);
            this.labelWizCap.Name = "labelWizCap";
            //
            // pointsPanel
            //
            this.pointsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pointsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pointsPanel.Location = new System.Drawing.Point(940, 8);
            this.pointsPanel.Name = "pointsPanel";
            this.pointsPanel.Size = new System.Drawing.Size(32, 32);
            //
            // Arrowpanel
            //
            this.Arrowpanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Arrowpanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Arrowpanel.Location = new System.Drawing.Point(900, 8);
            this.Arrowpanel.Name = "Arrowpanel";
            this.Arrowpanel.Size = new System.Drawing.Size(32, 32);
            //
            // tabControlWizard
            //
            this.tabControlWizard.Controls.Add(this.tabPageHome);
            this.tabControlWizard.Controls.Add(this.tabPageOpenInst);
            this.tabControlWizard.Controls.Add(this.tabPageNewInst);
            this.tabControlWizard.Controls.Add(this.tabPageInst);
            this.tabControlWizard.Controls.Add(this.tabPageWizard);
            this.tabControlWizard.Controls.Add(this.tabPageEditInst);
            this.tabControlWizard.Controls.Add(this.tabPageHC5M);
            this.tabControlWizard.Controls.Add(this.tabPageIM04);
            this.tabControlWizard.Controls.Add(this.tabPageSCGH04);
            this.tabControlWizard.Controls.Add(this.tabPageCardReader);
            this.tabControlWizard.Controls.Add(this.tabPageEnOcean);
            this.tabControlWizard.Controls.Add(this.tabPageZigBeeDev);
            this.tabControlWizard.Controls.Add(this.tabPageHeatCtrl);
            this.tabControlWizard.Controls.Add(this.tabPageTest);
            this.tabControlWizard.Controls.Add(this.tabPageMixer);
            this.tabControlWizard.Controls.Add(this.tabPageHotWater);
            this.tabControlWizard.Controls.Add(this.tabPageHeatPump);
            this.tabControlWizard.Controls.Add(this.tabPageVentilation);
            this.tabControlWizard.Controls.Add(this.tabPageOnOff);
            this.tabControlWizard.Controls.Add(this.tabPagePriceAwareEnergySwitch);
            this.tabControlWizard.Controls.Add(this.tabPageDoorLock);
            this.tabControlWizard.Controls.Add(this.tabPageCurtain);
            this.tabControlWizard.Controls.Add(this.tabPageSecurityAlarm);
            this.tabControlWizard.Controls.Add(this.tabPageTempSens);
            this.tabControlWizard.Controls.Add(this.tabPageCarCharger);
            this.tabControlWizard.Controls.Add(this.tabPagePowerMeter);
            this.tabControlWizard.Controls.Add(this.tabPageVirtualPowerPlants);
            this.tabControlWizard.Controls.Add(this.tabPageEnergyMeter);
            this.tabControlWizard.Controls.Add(this.tabPageWaterMeter);
            this.tabControlWizard.Controls.Add(this.tabPageStageComponent);
            this.tabControlWizard.Controls.Add(this.tabPageSurplusCtrl);
            this.tabControlWizard.Controls.Add(this.tabPageUpdateInst);
            this.tabControlWizard.Controls.Add(this.tabPageCreateInst);
            this.tabControlWizard.Controls.Add(this.tabPageUser);
            this.tabControlWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlWizard.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControlWizard.Name = "tabControlWizard";
            this.tabControlWizard.SelectedIndex = 0;
            this.tabControlWizard.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            //
            // tabPageHome
            //
            this.tabPageHome.Controls.Add(this.label46);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHome.Text = "Home";
            this.tabPageHome.UseVisualStyleBackColor = true;
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 20);
            this.label46.Name = "label46";
            this.label46.Text = "Create a new installation or open an existing one from the File menu or the toolbar.";
            this.label46.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label46_MouseDoubleClick);
            //
            // tabPageOpenInst
            //
            this.tabPageOpenInst.Controls.Add(this.panelLogin);
            this.tabPageOpenInst.Controls.Add(this.progressBarGetInstallation);
            this.tabPageOpenInst.Controls.Add(this.labelCloudInstName);
            this.tabPageOpenInst.Controls.Add(this.textBoxCloudInstName);
            this.tabPageOpenInst.Controls.Add(this.label27);
            this.tabPageOpenInst.Controls.Add(this.textBoxCloudMac);
            this.tabPageOpenInst.Controls.Add(this.pictureBoxCloud);
            this.tabPageOpenInst.Controls.Add(this.label29);
            this.tabPageOpenInst.Name = "tabPageOpenInst";
            this.tabPageOpenInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOpenInst.Text = "Open existing installation";
            this.tabPageOpenInst.UseVisualStyleBackColor = true;
            //
            // panelLogin
            //
            this.panelLogin.Controls.Add(this.labelLoginUsername);
            this.panelLogin.Controls.Add(this.TBUsername);
            this.panelLogin.Controls.Add(this.labelLoginPassword);
            this.panelLogin.Controls.Add(this.TBPassword);
            this.panelLogin.Controls.Add(this.BtnLogin);
            this.panelLogin.Location = new System.Drawing.Point(20, 20);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(420, 110);
            //
            // labelLoginUsername
            //
            this.labelLoginUsername.AutoSize = true;
            this.labelLoginUsername.Location = new System.Drawing.Point(0, 3);
            this.labelLoginUsername.Name = "labelLoginUsername";
            this.labelLoginUsername.Text = "User name:";
            //
            // TBUsername
            //
            this.TBUsername.Location = new System.Drawing.Point(130, 0);
            this.TBUsername.Name = "TBUsername";
            this.TBUsername.Size = new System.Drawing.Size(250, 20);
            //
            // labelLoginPassword
            //
            this.labelLoginPassword.AutoSize = true;
            this.labelLoginPassword.Location = new System.Drawing.Point(0, 33);
            this.labelLoginPassword.Name = "labelLoginPassword";
            this.labelLoginPassword.Text = "Password:";
            //
            // TBPassword
            //
            this.TBPassword.Location = new System.Drawing.Point(130, 30);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.Size = new System.Drawing.Size(250, 20);
            this.TBPassword.UseSystemPasswordChar = true;
            //
            // BtnLogin
            //
            this.BtnLogin.Location = new System.Drawing.Point(130, 65);
            this.BtnLogin.Name = "BtnLogin";
            this.BtnLogin.Size = new System.Drawing.Size(100, 26);
            this.BtnLogin.Text = "Log in";
            this.BtnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
            //
            // progressBarGetInstallation
            //
            this.progressBarGetInstallation.Location = new System.Drawing.Point(20, 140);
            this.progressBarGetInstallation.Name = "progressBarGetInstallation";
            this.progressBarGetInstallation.Size = new System.Drawing.Size(400, 20);
            this.progressBarGetInstallation.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarGetInstallation.Visible = false;
            //
            // labelCloudInstName
            //
            this.labelCloudInstName.AutoSize = true;
            this.labelCloudInstName.Location = new System.Drawing.Point(20, 183);
            this.labelCloudInstName.Name = "labelCloudInstName";
            this.labelCloudInstName.Text = "Installation name:";
            //
            // textBoxCloudInstName
            //
            this.textBoxCloudInstName.Location = new System.Drawing.Point(150, 180);
            this.textBoxCloudInstName.Name = "textBoxCloudInstName";
            this.textBoxCloudInstName.ReadOnly = true;
            this.textBoxCloudInstName.Size = new System.Drawing.Size(250, 20);
            this.textBoxCloudInstName.Text = "--";
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(20, 213);
            this.label27.Name = "label27";
            this.label27.Text = "MAC address:";
            //
            // textBoxCloudMac
            //
            this.textBoxCloudMac.Location = new System.Drawing.Point(150, 210);
            this.textBoxCloudMac.Name = "textBoxCloudMac";
            this.textBoxCloudMac.ReadOnly = true;
            this.textBoxCloudMac.Size = new System.Drawing.Size(250, 20);
            this.textBoxCloudMac.Text = "--";
            //
            // pictureBoxCloud
            //
            this.pictureBoxCloud.Location = new System.Drawing.Point(420, 180);
            this.pictureBoxCloud.Name = "pictureBoxCloud";
            this.pictureBoxCloud.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxCloud.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCloud.TabStop = false;
            this.pictureBoxCloud.Visible = false;
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(20, 250);
            this.label29.Name = "label29";
            this.label29.Text = "";
            this.label29.Visible = false;
            //
            // tabPageNewInst
            //
            this.tabPageNewInst.Controls.Add(this.labelCreateInstallType);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreateInstallType);
            this.tabPageNewInst.Controls.Add(this.labelMac);
            this.tabPageNewInst.Controls.Add(this.textBoxMac);
            this.tabPageNewInst.Controls.Add(this.button3);
            this.tabPageNewInst.Controls.Add(this.pictureBoxMacResult);
            this.tabPageNewInst.Controls.Add(this.labelMacResult);
            this.tabPageNewInst.Controls.Add(this.checkBoxCreateSetupCommunication);
            this.tabPageNewInst.Controls.Add(this.labelCreateBaudRate);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreateBaudRate);
            this.tabPageNewInst.Controls.Add(this.labelCreateParity);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreateParity);
            this.tabPageNewInst.Controls.Add(this.labelCreateStopBit);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreateStopBit);
            this.tabPageNewInst.Controls.Add(this.labelCreatePowerNetwork);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreatePowerNetwork);
            this.tabPageNewInst.Controls.Add(this.labelCreateSearchPowerSupplier);
            this.tabPageNewInst.Controls.Add(this.textBoxCreateSearchPowerSupplier);
            this.tabPageNewInst.Controls.Add(this.labelCreatePowerTariff);
            this.tabPageNewInst.Controls.Add(this.textBoxCreatePowerTariff);
            this.tabPageNewInst.Controls.Add(this.labelCreateCustomerType);
            this.tabPageNewInst.Controls.Add(this.comboBoxCreateCustomerType);
            this.tabPageNewInst.Name = "tabPageNewInst";
            this.tabPageNewInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNewInst.Text = "Create new installation";
            this.tabPageNewInst.UseVisualStyleBackColor = true;
            //
            // labelCreateInstallType
            //
            this.labelCreateInstallType.AutoSize = true;
            this.labelCreateInstallType.Location = new System.Drawing.Point(20, 23);
            this.labelCreateInstallType.Name = "labelCreateInstallType";
            this.labelCreateInstallType.Text = "Installation type:";
            //
            // comboBoxCreateInstallType
            //
            this.comboBoxCreateInstallType.Items.AddRange(new object[] {
            "Real controller",
            "Virtual installation",
            "No MAC-address (template only)"});
            this.comboBoxCreateInstallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreateInstallType.FormattingEnabled = true;
            this.comboBoxCreateInstallType.Location = new System.Drawing.Point(200, 20);
            this.comboBoxCreateInstallType.Name = "comboBoxCreateInstallType";
            this.comboBoxCreateInstallType.SelectedIndex = 0;
            this.comboBoxCreateInstallType.Size = new System.Drawing.Size(250, 21);
            //
            // labelMac
            //
            this.labelMac.AutoSize = true;
            this.labelMac.Location = new System.Drawing.Point(20, 58);
            this.labelMac.Name = "labelMac";
            this.labelMac.Text = "MAC address:";
            //
            // textBoxMac
            //
            this.textBoxMac.Location = new System.Drawing.Point(200, 55);
            this.textBoxMac.Name = "textBoxMac";
            this.textBoxMac.Size = new System.Drawing.Size(150, 20);
            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(360, 52);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 26);
            this.button3.Text = "Check";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // pictureBoxMacResult
            //
            this.pictureBoxMacResult.Location = new System.Drawing.Point(450, 48);
            this.pictureBoxMacResult.Name = "pictureBoxMacResult";
            this.pictureBoxMacResult.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxMacResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMacResult.TabStop = false;
            this.pictureBoxMacResult.Visible = false;
            //
            // labelMacResult
            //
            this.labelMacResult.AutoSize = true;
            this.labelMacResult.Location = new System.Drawing.Point(490, 58);
            this.labelMacResult.Name = "labelMacResult";
            this.labelMacResult.Text = "";
            this.labelMacResult.Visible = false;
            //
            // checkBoxCreateSetupCommunication
            //
            this.checkBoxCreateSetupCommunication.AutoSize = true;
            this.checkBoxCreateSetupCommunication.Location = new System.Drawing.Point(20, 100);
            this.checkBoxCreateSetupCommunication.Name = "checkBoxCreateSetupCommunication";
            this.checkBoxCreateSetupCommunication.Text = "Set up RS485 communication";
            this.checkBoxCreateSetupCommunication.CheckedChanged += new System.EventHandler(this.checkBoxCreateSetupCommunication_CheckedChanged);
            //
            // labelCreateBaudRate
            //
            this.labelCreateBaudRate.AutoSize = true;
            this.labelCreateBaudRate.Location = new System.Drawing.Point(40, 133);
            this.labelCreateBaudRate.Name = "labelCreateBaudRate";
            this.labelCreateBaudRate.Text = "Baud rate:";
            //
            // comboBoxCreateBaudRate
            //
            this.comboBoxCreateBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxCreateBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreateBaudRate.Enabled = false;
            this.comboBoxCreateBaudRate.FormattingEnabled = true;
            this.comboBoxCreateBaudRate.Location = new System.Drawing.Point(200, 130);
            this.comboBoxCreateBaudRate.Name = "comboBoxCreateBaudRate";
            this.comboBoxCreateBaudRate.Size = new System.Drawing.Size(150, 21);
            //
            // labelCreateParity
            //
            this.labelCreateParity.AutoSize = true;
            this.labelCreateParity.Location = new System.Drawing.Point(40, 163);
            this.labelCreateParity.Name = "labelCreateParity";
            this.labelCreateParity.Text = "Parity:";
            //
            // comboBoxCreateParity
            //
            this.comboBoxCreateParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBoxCreateParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreateParity.Enabled = false;
            this.comboBoxCreateParity.FormattingEnabled = true;
            this.comboBoxCreateParity.Location = new System.Drawing.Point(200, 160);
            this.comboBoxCreateParity.Name = "comboBoxCreateParity";
            this.comboBoxCreateParity.Size = new System.Drawing.Size(150, 21);
            //
            // labelCreateStopBit
            //
            this.labelCreateStopBit.AutoSize = true;
            this.labelCreateStopBit.Location = new System.Drawing.Point(40, 193);
            this.labelCreateStopBit.Name = "labelCreateStopBit";
            this.labelCreateStopBit.Text = "Stop bits:";
            //
            // comboBoxCreateStopBit
            //
            this.comboBoxCreateStopBit.Items.AddRange(new object[] {
            "1",
            "2"});
            this.comboBoxCreateStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreateStopBit.Enabled = false;
            this.comboBoxCreateStopBit.FormattingEnabled = true;
            this.comboBoxCreateStopBit.Location = new System.Drawing.Point(200, 190);
            this.comboBoxCreateStopBit.Name = "comboBoxCreateStopBit";
            this.comboBoxCreateStopBit.Size = new System.Drawing.Size(150, 21);
            //
            // labelCreatePowerNetwork
            //
            this.labelCreatePowerNetwork.AutoSize = true;
            this.labelCreatePowerNetwork.Location = new System.Drawing.Point(20, 238);
            this.labelCreatePowerNetwork.Name = "labelCreatePowerNetwork";
            this.labelCreatePowerNetwork.Text = "Power network:";
            //
            // comboBoxCreatePowerNetwork
            //
            this.comboBoxCreatePowerNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreatePowerNetwork.FormattingEnabled = true;
            this.comboBoxCreatePowerNetwork.Location = new System.Drawing.Point(200, 235);
            this.comboBoxCreatePowerNetwork.Name = "comboBoxCreatePowerNetwork";
            this.comboBoxCreatePowerNetwork.Size = new System.Drawing.Size(250, 21);
            this.comboBoxCreatePowerNetwork.SelectedIndexChanged += new System.EventHandler(this.comboBoxCreatePowerNetwork_SelectedIndexChanged);
            //
            // labelCreateSearchPowerSupplier
            //
            this.labelCreateSearchPowerSupplier.AutoSize = true;
            this.labelCreateSearchPowerSupplier.Location = new System.Drawing.Point(20, 268);
            this.labelCreateSearchPowerSupplier.Name = "labelCreateSearchPowerSupplier";
            this.labelCreateSearchPowerSupplier.Text = "Search supplier by address:";
            //
            // textBoxCreateSearchPowerSupplier
            //
            this.textBoxCreateSearchPowerSupplier.Location = new System.Drawing.Point(200, 265);
            this.textBoxCreateSearchPowerSupplier.Name = "textBoxCreateSearchPowerSupplier";
            this.textBoxCreateSearchPowerSupplier.Size = new System.Drawing.Size(250, 20);
            //
            // labelCreatePowerTariff
            //
            this.labelCreatePowerTariff.AutoSize = true;
            this.labelCreatePowerTariff.Location = new System.Drawing.Point(20, 298);
            this.labelCreatePowerTariff.Name = "labelCreatePowerTariff";
            this.labelCreatePowerTariff.Text = "Power supplier:";
            //
            // textBoxCreatePowerTariff
            //
            this.textBoxCreatePowerTariff.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxCreatePowerTariff.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxCreatePowerTariff.Location = new System.Drawing.Point(200, 295);
            this.textBoxCreatePowerTariff.Name = "textBoxCreatePowerTariff";
            this.textBoxCreatePowerTariff.Size = new System.Drawing.Size(250, 20);
            //
            // labelCreateCustomerType
            //
            this.labelCreateCustomerType.AutoSize = true;
            this.labelCreateCustomerType.Location = new System.Drawing.Point(20, 328);
            this.labelCreateCustomerType.Name = "labelCreateCustomerType";
            this.labelCreateCustomerType.Text = "Customer type:";
            //
            // comboBoxCreateCustomerType
            //
            this.comboBoxCreateCustomerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreateCustomerType.FormattingEnabled = true;
            this.comboBoxCreateCustomerType.Location = new System.Drawing.Point(200, 325);
            this.comboBoxCreateCustomerType.Name = "comboBoxCreateCustomerType";
            this.comboBoxCreateCustomerType.Size = new System.Drawing.Size(250, 21);
            //
            // tabPageInst
            //
            this.tabPageInst.Controls.Add(this.labelInstName);
            this.tabPageInst.Controls.Add(this.textBoxInstName);
            this.tabPageInst.Controls.Add(this.labelInstCity);
            this.tabPageInst.Controls.Add(this.txtcityname);
            this.tabPageInst.Controls.Add(this.labelInstCountry);
            this.tabPageInst.Controls.Add(this.comboBoxCountry);
            this.tabPageInst.Controls.Add(this.labelInstallationInformation);
            this.tabPageInst.Controls.Add(this.textBoxInstallationInformation);
            this.tabPageInst.Name = "tabPageInst";
            this.tabPageInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInst.Text = "Installation";
            this.tabPageInst.UseVisualStyleBackColor = true;
            //
            // labelInstName
            //
            this.labelInstName.AutoSize = true;
            this.labelInstName.Location = new System.Drawing.Point(20, 23);
            this.labelInstName.Name = "labelInstName";
            this.labelInstName.Text = "Installation name:";
            //
            // textBoxInstName
            //
            this.textBoxInstName.Location = new System.Drawing.Point(200, 20);
            this.textBoxInstName.Name = "textBoxInstName";
            this.textBoxInstName.Size = new System.Drawing.Size(300, 20);
            //
            // labelInstCity
            //
            this.labelInstCity.AutoSize = true;
            this.labelInstCity.Location = new System.Drawing.Point(20, 53);
            this.labelInstCity.Name = "labelInstCity";
            this.labelInstCity.Text = "City:";
            //
            // txtcityname
            //
            this.txtcityname.Location = new System.Drawing.Point(200, 50);
            this.txtcityname.Name = "txtcityname";
            this.txtcityname.Size = new System.Drawing.Size(300, 20);
            this.txtcityname.TextChanged += new System.EventHandler(this.ValidatingCityName);
            //
            // labelInstCountry
            //
            this.labelInstCountry.AutoSize = true;
            this.labelInstCountry.Location = new System.Drawing.Point(20, 83);
            this.labelInstCountry.Name = "labelInstCountry";
            this.labelInstCountry.Text = "Country:";
            //
            // comboBoxCountry
            //
            this.comboBoxCountry.Items.AddRange(new object[] {
            "Denmark",
            "United Kingdom",
            "India",
            "Ireland",
            "Norway",
            "Netherlands",
            "Belgium"});
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.FormattingEnabled = true;
            this.comboBoxCountry.Location = new System.Drawing.Point(200, 80);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(300, 21);
            //
            // labelInstallationInformation
            //
            this.labelInstallationInformation.AutoSize = true;
            this.labelInstallationInformation.Location = new System.Drawing.Point(20, 113);
            this.labelInstallationInformation.Name = "labelInstallationInformation";
            this.labelInstallationInformation.Text = "Extra information:";
            //
            // textBoxInstallationInformation
            //
            this.textBoxInstallationInformation.Location = new System.Drawing.Point(200, 110);
            this.textBoxInstallationInformation.Multiline = true;
            this.textBoxInstallationInformation.Name = "textBoxInstallationInformation";
            this.textBoxInstallationInformation.Size = new System.Drawing.Size(300, 100);
            //
            // tabPageWizard
            //
            this.tabPageWizard.Controls.Add(this.labelWizType);
            this.tabPageWizard.Controls.Add(this.buttonWizZoe);
            this.tabPageWizard.Controls.Add(this.buttonWizCop);
            this.tabPageWizard.Controls.Add(this.buttonWizAdv);
            this.tabPageWizard.Name = "tabPageWizard";
            this.tabPageWizard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWizard.Text = "Template";
            this.tabPageWizard.UseVisualStyleBackColor = true;
            //
            // labelWizType
            //
            this.labelWizType.AutoSize = true;
            this.labelWizType.Location = new System.Drawing.Point(20, 20);
            this.labelWizType.Name = "labelWizType";
            this.labelWizType.Text = "Choose the wizard type for this installation:";
            //
            // buttonWizZoe
            //
            this.buttonWizZoe.Location = new System.Drawing.Point(20, 50);
            this.buttonWizZoe.Name = "buttonWizZoe";
            this.buttonWizZoe.Size = new System.Drawing.Size(160, 60);
            this.buttonWizZoe.Text = "ZOE";
            this.buttonWizZoe.Click += new System.EventHandler(this.buttonWizZoe_Click);
            //
            // buttonWizCop
            //
            this.buttonWizCop.Location = new System.Drawing.Point(200, 50);
            this.buttonWizCop.Name = "buttonWizCop";
            this.buttonWizCop.Size = new System.Drawing.Size(160, 60);
            this.buttonWizCop.Text = "COP";
            this.buttonWizCop.Click += new System.EventHandler(this.buttonWizCop_Click);
            //
            // buttonWizAdv
            //
            this.buttonWizAdv.Location = new System.Drawing.Point(380, 50);
            this.buttonWizAdv.Name = "buttonWizAdv";
            this.buttonWizAdv.Size = new System.Drawing.Size(160, 60);
            this.buttonWizAdv.Text = "Advanced";
            this.buttonWizAdv.Click += new System.EventHandler(this.buttonWizAdv_Click);
            //
            // tabPageEditInst
            //
            this.tabPageEditInst.Controls.Add(this.labelEditMac);
            this.tabPageEditInst.Controls.Add(this.textBoxEditMac);
            this.tabPageEditInst.Controls.Add(this.buttonCheckEditMac);
            this.tabPageEditInst.Controls.Add(this.pictureBoxEditMacResult);
            this.tabPageEditInst.Controls.Add(this.labelEditMacResult);
            this.tabPageEditInst.Controls.Add(this.checkBoxEditSetupCommunication);
            this.tabPageEditInst.Controls.Add(this.labelEditBaudRate);
            this.tabPageEditInst.Controls.Add(this.comboBoxEditBaudRate);
            this.tabPageEditInst.Controls.Add(this.labelEditParity);
            this.tabPageEditInst.Controls.Add(this.comboBoxEditParity);
            this.tabPageEditInst.Controls.Add(this.labelEditStopBit);
            this.tabPageEditInst.Controls.Add(this.comboBoxEditStopBit);
            this.tabPageEditInst.Controls.Add(this.labelEditPowerNetwork);
            this.tabPageEditInst.Controls.Add(this.comboBoxEditPowerNetwork);
            this.tabPageEditInst.Controls.Add(this.labelEditSearchPowerSupplier);
            this.tabPageEditInst.Controls.Add(this.textBoxEditSearchPowerSupplier);
            this.tabPageEditInst.Controls.Add(this.labelEditPowerTariff);
            this.tabPageEditInst.Controls.Add(this.textBoxEditPowerTariff);
            this.tabPageEditInst.Controls.Add(this.labelEditCustomerType);
            this.tabPageEditInst.Controls.Add(this.comboBoxEditCustomerType);
            this.tabPageEditInst.Name = "tabPageEditInst";
            this.tabPageEditInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEditInst.Text = "Edit configuration";
            this.tabPageEditInst.UseVisualStyleBackColor = true;
            //
            // labelEditMac
            //
            this.labelEditMac.AutoSize = true;
            this.labelEditMac.Location = new System.Drawing.Point(20, 23);
            this.labelEditMac.Name = "labelEditMac";
            this.labelEditMac.Text = "MAC address:";
            //
            // textBoxEditMac
            //
            this.textBoxEditMac.Location = new System.Drawing.Point(200, 20);
            this.textBoxEditMac.Name = "textBoxEditMac";
            this.textBoxEditMac.Size = new System.Drawing.Size(150, 20);
            //
            // buttonCheckEditMac
            //
            this.buttonCheckEditMac.Location = new System.Drawing.Point(360, 17);
            this.buttonCheckEditMac.Name = "buttonCheckEditMac";
            this.buttonCheckEditMac.Size = new System.Drawing.Size(80, 26);
            this.buttonCheckEditMac.Text = "Check";
            this.buttonCheckEditMac.Click += new System.EventHandler(this.buttonCheckEditMac_Click);
            //
            // pictureBoxEditMacResult
            //
            this.pictureBoxEditMacResult.Location = new System.Drawing.Point(450, 13);
            this.pictureBoxEditMacResult.Name = "pictureBoxEditMacResult";
            this.pictureBoxEditMacResult.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxEditMacResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxEditMacResult.TabStop = false;
            this.pictureBoxEditMacResult.Visible = false;
            //
            // labelEditMacResult
            //
            this.labelEditMacResult.AutoSize = true;
            this.labelEditMacResult.Location = new System.Drawing.Point(490, 23);
            this.labelEditMacResult.Name = "labelEditMacResult";
            this.labelEditMacResult.Text = "";
            this.labelEditMacResult.Visible = false;
            //
            // checkBoxEditSetupCommunication
            //
            this.checkBoxEditSetupCommunication.AutoSize = true;
            this.checkBoxEditSetupCommunication.Location = new System.Drawing.Point(20, 65);
            this.checkBoxEditSetupCommunication.Name = "checkBoxEditSetupCommunication";
            this.checkBoxEditSetupCommunication.Text = "Set up RS485 communication";
            this.checkBoxEditSetupCommunication.CheckedChanged += new System.EventHandler(this.checkBoxEditSetupCommunication_CheckedChanged);
            //
            // labelEditBaudRate
            //
            this.labelEditBaudRate.AutoSize = true;
            this.labelEditBaudRate.Location = new System.Drawing.Point(40, 98);
            this.labelEditBaudRate.Name = "labelEditBaudRate";
            this.labelEditBaudRate.Text = "Baud rate:";
            //
            // comboBoxEditBaudRate
            //
            this.comboBoxEditBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxEditBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditBaudRate.Enabled = false;
            this.comboBoxEditBaudRate.FormattingEnabled = true;
            this.comboBoxEditBaudRate.Location = new System.Drawing.Point(200, 95);
            this.comboBoxEditBaudRate.Name = "comboBoxEditBaudRate";
            this.comboBoxEditBaudRate.Size = new System.Drawing.Size(150, 21);
            //
            // labelEditParity
            //
            this.labelEditParity.AutoSize = true;
            this.labelEditParity.Location = new System.Drawing.Point(40, 128);
            this.labelEditParity.Name = "labelEditParity";
            this.labelEditParity.Text = "Parity:";
            //
            // comboBoxEditParity
            //
            this.comboBoxEditParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBoxEditParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditParity.Enabled = false;
            this.comboBoxEditParity.FormattingEnabled = true;
            this.comboBoxEditParity.Location = new System.Drawing.Point(200, 125);
            this.comboBoxEditParity.Name = "comboBoxEditParity";
            this.comboBoxEditParity.Size = new System.Drawing.Size(150, 21);
            //
            // labelEditStopBit
            //
            this.labelEditStopBit.AutoSize = true;
            this.labelEditStopBit.Location = new System.Drawing.Point(40, 158);
            this.labelEditStopBit.Name = "labelEditStopBit";
            this.labelEditStopBit.Text = "Stop bits:";
            //
            // comboBoxEditStopBit
            //
            this.comboBoxEditStopBit.Items.AddRange(new object[] {
            "1",
            "2"});
            this.comboBoxEditStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditStopBit.Enabled = false;
            this.comboBoxEditStopBit.FormattingEnabled = true;
            this.comboBoxEditStopBit.Location = new System.Drawing.Point(200, 155);
            this.comboBoxEditStopBit.Name = "comboBoxEditStopBit";
            this.comboBoxEditStopBit.Size = new System.Drawing.Size(150, 21);
            //
            // labelEditPowerNetwork
            //
            this.labelEditPowerNetwork.AutoSize = true;
            this.labelEditPowerNetwork.Location = new System.Drawing.Point(20, 203);
            this.labelEditPowerNetwork.Name = "labelEditPowerNetwork";
            this.labelEditPowerNetwork.Text = "Power network:";
            //
            // comboBoxEditPowerNetwork
            //
            this.comboBoxEditPowerNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditPowerNetwork.FormattingEnabled = true;
            this.comboBoxEditPowerNetwork.Location = new System.Drawing.Point(200, 200);
            this.comboBoxEditPowerNetwork.Name = "comboBoxEditPowerNetwork";
            this.comboBoxEditPowerNetwork.Size = new System.Drawing.Size(250, 21);
            this.comboBoxEditPowerNetwork.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditPowerNetwork_SelectedIndexChanged);
            //
            // labelEditSearchPowerSupplier
            //
            this.labelEditSearchPowerSupplier.AutoSize = true;
            this.labelEditSearchPowerSupplier.Location = new System.Drawing.Point(20, 233);
            this.labelEditSearchPowerSupplier.Name = "labelEditSearchPowerSupplier";
            this.labelEditSearchPowerSupplier.Text = "Search supplier by address:";
            //
            // textBoxEditSearchPowerSupplier
            //
            this.textBoxEditSearchPowerSupplier.Location = new System.Drawing.Point(200, 230);
            this.textBoxEditSearchPowerSupplier.Name = "textBoxEditSearchPowerSupplier";
            this.textBoxEditSearchPowerSupplier.Size = new System.Drawing.Size(250, 20);
            //
            // labelEditPowerTariff
            //
            this.labelEditPowerTariff.AutoSize = true;
            this.labelEditPowerTariff.Location = new System.Drawing.Point(20, 263);
            this.labelEditPowerTariff.Name = "labelEditPowerTariff";
            this.labelEditPowerTariff.Text = "Power supplier:";
            //
            // textBoxEditPowerTariff
            //
            this.textBoxEditPowerTariff.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxEditPowerTariff.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxEditPowerTariff.Location = new System.Drawing.Point(200, 260);
            this.textBoxEditPowerTariff.Name = "textBoxEditPowerTariff";
            this.textBoxEditPowerTariff.Size = new System.Drawing.Size(250, 20);
            //
            // labelEditCustomerType
            //
            this.labelEditCustomerType.AutoSize = true;
            this.labelEditCustomerType.Location = new System.Drawing.Point(20, 293);
            this.labelEditCustomerType.Name = "labelEditCustomerType";
            this.labelEditCustomerType.Text = "Customer type:";
            //
            // comboBoxEditCustomerType
            //
            this.comboBoxEditCustomerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditCustomerType.FormattingEnabled = true;
            this.comboBoxEditCustomerType.Location = new System.Drawing.Point(200, 290);
            this.comboBoxEditCustomerType.Name = "comboBoxEditCustomerType";
            this.comboBoxEditCustomerType.Size = new System.Drawing.Size(250, 21);
            //
            // tabPageHC5M
            //
            this.tabPageHC5M.Controls.Add(this.labelHC5Cnt);
            this.tabPageHC5M.Controls.Add(this.numericUpDownHC5Cnt);
            this.tabPageHC5M.Name = "tabPageHC5M";
            this.tabPageHC5M.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHC5M.Text = "IO-modules: SC.IM.01 / SC.IM.02";
            this.tabPageHC5M.UseVisualStyleBackColor = true;
            this.tabPageHC5M.Leave += new System.EventHandler(this.tabPageHC5M_Leave);
            //
            // labelHC5Cnt
            //
            this.labelHC5Cnt.AutoSize = true;
            this.labelHC5Cnt.Location = new System.Drawing.Point(20, 23);
            this.labelHC5Cnt.Name = "labelHC5Cnt";
            this.labelHC5Cnt.Text = "Number of SC.IM.01 / SC.IM.02 modules:";
            //
            // numericUpDownHC5Cnt
            //
            this.numericUpDownHC5Cnt.Location = new System.Drawing.Point(280, 20);
            this.numericUpDownHC5Cnt.Name = "numericUpDownHC5Cnt";
            this.numericUpDownHC5Cnt.Size = new System.Drawing.Size(80, 20);
            //
            // tabPageIM04
            //
            this.tabPageIM04.Controls.Add(this.flowLayoutPanelIM04);
            this.tabPageIM04.Controls.Add(this.panelIM04Buttons);
            this.tabPageIM04.Name = "tabPageIM04";
            this.tabPageIM04.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIM04.Text = "IO-modules: SC.IM.04 / SC.SS.01 / SC.GC.01";
            this.tabPageIM04.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelIM04
            //
            this.flowLayoutPanelIM04.AutoScroll = true;
            this.flowLayoutPanelIM04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelIM04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelIM04.Name = "flowLayoutPanelIM04";
            //
            // panelIM04Buttons
            //
            this.panelIM04Buttons.Controls.Add(this.buttonIM04Add);
            this.panelIM04Buttons.Controls.Add(this.buttonIM04Del);
            this.panelIM04Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelIM04Buttons.Name = "panelIM04Buttons";
            this.panelIM04Buttons.Size = new System.Drawing.Size(970, 40);
            //
            // buttonIM04Add
            //
            this.buttonIM04Add.Location = new System.Drawing.Point(8, 7);
            this.buttonIM04Add.Name = "buttonIM04Add";
            this.buttonIM04Add.Size = new System.Drawing.Size(160, 26);
            this.buttonIM04Add.Text = "Add module";
            this.buttonIM04Add.Click += new System.EventHandler(this.buttonIM04Add_Click);
            //
            // buttonIM04Del
            //
            this.buttonIM04Del.Location = new System.Drawing.Point(174, 7);
            this.buttonIM04Del.Name = "buttonIM04Del";
            this.buttonIM04Del.Size = new System.Drawing.Size(160, 26);
            this.buttonIM04Del.Text = "Delete module";
            this.buttonIM04Del.Click += new System.EventHandler(this.buttonIM04Del_Click);
            //
            // tabPageSCGH04
            //
            this.tabPageSCGH04.Controls.Add(this.flowLayoutPanelSCGH04);
            this.tabPageSCGH04.Controls.Add(this.panelSCGH04Buttons);
            this.tabPageSCGH04.Name = "tabPageSCGH04";
            this.tabPageSCGH04.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSCGH04.Text = "SC.GH.04";
            this.tabPageSCGH04.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelSCGH04
            //
            this.flowLayoutPanelSCGH04.AutoScroll = true;
            this.flowLayoutPanelSCGH04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelSCGH04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSCGH04.Name = "flowLayoutPanelSCGH04";
            //
            // panelSCGH04Buttons
            //
            this.panelSCGH04Buttons.Controls.Add(this.buttonSCGH04Add);
            this.panelSCGH04Buttons.Controls.Add(this.buttonSCGH04Delete);
            this.panelSCGH04Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSCGH04Buttons.Name = "panelSCGH04Buttons";
            this.panelSCGH04Buttons.Size = new System.Drawing.Size(970, 40);
            //
            // buttonSCGH04Add
            //
            this.buttonSCGH04Add.Location = new System.Drawing.Point(8, 7);
            this.buttonSCGH04Add.Name = "buttonSCGH04Add";
            this.buttonSCGH04Add.Size = new System.Drawing.Size(160, 26);
            this.buttonSCGH04Add.Text = "Add SC.GH.04";
            this.buttonSCGH04Add.Click += new System.EventHandler(this.buttonSCGH04Add_Click);
            //
            // buttonSCGH04Delete
            //
            this.buttonSCGH04Delete.Location = new System.Drawing.Point(174, 7);
            this.buttonSCGH04Delete.Name = "buttonSCGH04Delete";
            this.buttonSCGH04Delete.Size = new System.Drawing.Size(160, 26);
            this.buttonSCGH04Delete.Text = "Delete SC.GH.04";
            this.buttonSCGH04Delete.Click += new System.EventHandler(this.buttonSCGH04Delete_Click);
            //
            // tabPageCardReader
            //
            this.tabPageCardReader.Controls.Add(this.flowLayoutPanelCardReader);
            this.tabPageCardReader.Controls.Add(this.panelCardReaderButtons);
            this.tabPageCardReader.Name = "tabPageCardReader";
            this.tabPageCardReader.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCardReader.Text = "IO-modules: CardReaders";
            this.tabPageCardReader.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelCardReader
            //
            this.flowLayoutPanelCardReader.AutoScroll = true;
            this.flowLayoutPanelCardReader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelCardReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelCardReader.Name = "flowLayoutPanelCardReader";
            //
            // panelCardReaderButtons
            //
            this.panelCardReaderButtons.Controls.Add(this.buttonCardReaderAdd);
            this.panelCardReaderButtons.Controls.Add(this.buttonCardReaderDelete);
            this.panelCardReaderButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCardReaderButtons.Name = "panelCardReaderButtons";
            this.panelCardReaderButtons.Size = new System.Drawing.Size(970, 40);
            //
            // buttonCardReaderAdd
            //
            this.buttonCardReaderAdd.Location = new System.Drawing.Point(8, 7);
            this.buttonCardReaderAdd.Name = "buttonCardReaderAdd";
            this.buttonCardReaderAdd.Size = new System.Drawing.Size(160, 26);
            this.buttonCardReaderAdd.Text = "Add card reader";
            this.buttonCardReaderAdd.Click += new System.EventHandler(this.buttonCardReaderAdd_Click);
            //
            // buttonCardReaderDelete
            //
            this.buttonCardReaderDelete.Location = new System.Drawing.Point(174, 7);
            this.buttonCardReaderDelete.Name = "buttonCardReaderDelete";
            this.buttonCardReaderDelete.Size = new System.Drawing.Size(160, 26);
            this.buttonCardReaderDelete.Text = "Delete card reader";
            this.buttonCardReaderDelete.Click += new System.EventHandler(this.buttonCardReaderDelete_Click);
            //
            // tabPageEnOcean
            //
            this.tabPageEnOcean.Controls.Add(this.dataGridViewEno);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoAdd);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoEdit);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoDelete);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoCancel);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoApply);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoAddCSV);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoAddExecute);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoAddCancel);
            this.tabPageEnOcean.Controls.Add(this.groupBoxEnOceanDev);
            this.tabPageEnOcean.Controls.Add(this.labelEnoOprState);
            this.tabPageEnOcean.Controls.Add(this.labelEnoRelays);
            this.tabPageEnOcean.Controls.Add(this.dataGridViewEnoRelays);
            this.tabPageEnOcean.Controls.Add(this.labelEnoRelayName);
            this.tabPageEnOcean.Controls.Add(this.textBoxEnoRelayName);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoRelayAdd);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoRelayApply);
            this.tabPageEnOcean.Controls.Add(this.buttonEnoRelayDelete);
            this.tabPageEnOcean.Name = "tabPageEnOcean";
            this.tabPageEnOcean.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnOcean.Text = "EnOcean devices";
            this.tabPageEnOcean.UseVisualStyleBackColor = true;
            //
            // dataGridViewEno
            //
            this.dataGridViewEno.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnEnoId,
            this.ColumnEnoName,
            this.ColumnEnoType,
            this.ColumnEnoTypeInt,
            this.ColumnIdx,
            this.ColumnCnf,
            this.ColumnCloudId});
            this.dataGridViewEno.AllowUserToAddRows = false;
            this.dataGridViewEno.AllowUserToDeleteRows = false;
            this.dataGridViewEno.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewEno.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEno.Location = new System.Drawing.Point(8, 8);
            this.dataGridViewEno.MultiSelect = false;
            this.dataGridViewEno.Name = "dataGridViewEno";
            this.dataGridViewEno.ReadOnly = true;
            this.dataGridViewEno.RowHeadersVisible = false;
            this.dataGridViewEno.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEno.Size = new System.Drawing.Size(600, 230);
            this.dataGridViewEno.SelectionChanged += new System.EventHandler(this.dataGridViewEno_SelectionChanged);
            //
            // ColumnEnoId
            //
            this.ColumnEnoId.HeaderText = "EnOcean ID";
            this.ColumnEnoId.Name = "ColumnEnoId";
            this.ColumnEnoId.Width = 100;
            //
            // ColumnEnoName
            //
            this.ColumnEnoName.HeaderText = "Name";
            this.ColumnEnoName.Name = "ColumnEnoName";
            this.ColumnEnoName.Width = 250;
            //
            // ColumnEnoType
            //
            this.ColumnEnoType.HeaderText = "Type";
            this.ColumnEnoType.Name = "ColumnEnoType";
            this.ColumnEnoType.Width = 230;
            //
            // ColumnEnoTypeInt
            //
            this.ColumnEnoTypeInt.HeaderText = "Type number";
            this.ColumnEnoTypeInt.Name = "ColumnEnoTypeInt";
            this.ColumnEnoTypeInt.Visible = false;
            //
            // ColumnIdx
            //
            this.ColumnIdx.HeaderText = "Index";
            this.ColumnIdx.Name = "ColumnIdx";
            this.ColumnIdx.Visible = false;
            //
            // ColumnCnf
            //
            this.ColumnCnf.HeaderText = "Configuration";
            this.ColumnCnf.Name = "ColumnCnf";
            this.ColumnCnf.Visible = false;
            //
            // ColumnCloudId
            //
            this.ColumnCloudId.HeaderText = "Cloud id";
            this.ColumnCloudId.Name = "ColumnCloudId";
            this.ColumnCloudId.Visible = false;
            //
            // buttonEnoAdd
            //
            this.buttonEnoAdd.Location = new System.Drawing.Point(8, 246);
            this.buttonEnoAdd.Name = "buttonEnoAdd";
            this.buttonEnoAdd.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoAdd.Text = "Add";
            this.buttonEnoAdd.Click += new System.EventHandler(this.buttonEnoAdd_Click);
            //
            // buttonEnoEdit
            //
            this.buttonEnoEdit.Location = new System.Drawing.Point(94, 246);
            this.buttonEnoEdit.Name = "buttonEnoEdit";
            this.buttonEnoEdit.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoEdit.Text = "Edit";
            this.buttonEnoEdit.Click += new System.EventHandler(this.buttonEnoEdit_Click);
            //
            // buttonEnoDelete
            //
            this.buttonEnoDelete.Location = new System.Drawing.Point(180, 246);
            this.buttonEnoDelete.Name = "buttonEnoDelete";
            this.buttonEnoDelete.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoDelete.Text = "Delete";
            this.buttonEnoDelete.Click += new System.EventHandler(this.buttonEnoDelete_Click);
            //
            // buttonEnoCancel
            //
            this.buttonEnoCancel.Enabled = false;
            this.buttonEnoCancel.Location = new System.Drawing.Point(266, 246);
            this.buttonEnoCancel.Name = "buttonEnoCancel";
            this.buttonEnoCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoCancel.Text = "Cancel";
            //
            // buttonEnoApply
            //
            this.buttonEnoApply.Enabled = false;
            this.buttonEnoApply.Location = new System.Drawing.Point(352, 246);
            this.buttonEnoApply.Name = "buttonEnoApply";
            this.buttonEnoApply.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoApply.Text = "Apply";
            this.buttonEnoApply.Click += new System.EventHandler(this.buttonEnoApply_Click);
            //
            // buttonEnoAddCSV
            //
            this.buttonEnoAddCSV.Location = new System.Drawing.Point(488, 246);
            this.buttonEnoAddCSV.Name = "buttonEnoAddCSV";
            this.buttonEnoAddCSV.Size = new System.Drawing.Size(120, 26);
            this.buttonEnoAddCSV.Text = "Import CSV";
            this.buttonEnoAddCSV.Click += new System.EventHandler(this.buttonEnoAddCSV_Click);
            //
            // buttonEnoAddExecute
            //
            this.buttonEnoAddExecute.Location = new System.Drawing.Point(620, 200);
            this.buttonEnoAddExecute.Name = "buttonEnoAddExecute";
            this.buttonEnoAddExecute.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoAddExecute.Text = "Add";
            this.buttonEnoAddExecute.Visible = false;
            this.buttonEnoAddExecute.Click += new System.EventHandler(this.buttonEnoAddExecute_Click);
            //
            // buttonEnoAddCancel
            //
            this.buttonEnoAddCancel.Location = new System.Drawing.Point(706, 200);
            this.buttonEnoAddCancel.Name = "buttonEnoAddCancel";
            this.buttonEnoAddCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonEnoAddCancel.Text = "Cancel";
            this.buttonEnoAddCancel.Visible = false;
            this.buttonEnoAddCancel.Click += new System.EventHandler(this.buttonEnoAddCancel_Click);
            //
            // groupBoxEnOceanDev
            //
            this.groupBoxEnOceanDev.Controls.Add(this.labelEnoId);
            this.groupBoxEnOceanDev.Controls.Add(this.textBoxEnoId);
            this.groupBoxEnOceanDev.Controls.Add(this.labelEnoName);
            this.groupBoxEnOceanDev.Controls.Add(this.textBoxEnoName);
            this.groupBoxEnOceanDev.Controls.Add(this.labelEnoType);
            this.groupBoxEnOceanDev.Controls.Add(this.comboBoxEnoType);
            this.groupBoxEnOceanDev.Enabled = false;
            this.groupBoxEnOceanDev.Location = new System.Drawing.Point(620, 8);
            this.groupBoxEnOceanDev.Name = "groupBoxEnOceanDev";
            this.groupBoxEnOceanDev.Size = new System.Drawing.Size(340, 120);
            this.groupBoxEnOceanDev.Text = "EnOcean device information";
            //
            // labelEnoId
            //
            this.labelEnoId.AutoSize = true;
            this.labelEnoId.Location = new System.Drawing.Point(12, 28);
            this.labelEnoId.Name = "labelEnoId";
            this.labelEnoId.Text = "EnOcean ID:";
            //
            // textBoxEnoId
            //
            this.textBoxEnoId.Location = new System.Drawing.Point(110, 25);
            this.textBoxEnoId.MaxLength = 8;
            this.textBoxEnoId.Name = "textBoxEnoId";
            this.textBoxEnoId.Size = new System.Drawing.Size(210, 20);
            this.textBoxEnoId.TextChanged += new System.EventHandler(this.textBoxEnoId_TextChanged);
            //
            // labelEnoName
            //
            this.labelEnoName.AutoSize = true;
            this.labelEnoName.Location = new System.Drawing.Point(12, 58);
            this.labelEnoName.Name = "labelEnoName";
            this.labelEnoName.Text = "Name:";
            //
            // textBoxEnoName
            //
            this.textBoxEnoName.Location = new System.Drawing.Point(110, 55);
            this.textBoxEnoName.Name = "textBoxEnoName";
            this.textBoxEnoName.Size = new System.Drawing.Size(210, 20);
            this.textBoxEnoName.TextChanged += new System.EventHandler(this.textBoxEnoName_TextChanged);
            //
            // labelEnoType
            //
            this.labelEnoType.AutoSize = true;
            this.labelEnoType.Location = new System.Drawing.Point(12, 88);
            this.labelEnoType.Name = "labelEnoType";
            this.labelEnoType.Text = "Type:";
            //
            // comboBoxEnoType
            //
            this.comboBoxEnoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnoType.FormattingEnabled = true;
            this.comboBoxEnoType.Location = new System.Drawing.Point(110, 85);
            this.comboBoxEnoType.Name = "comboBoxEnoType";
            this.comboBoxEnoType.Size = new System.Drawing.Size(210, 21);
            this.comboBoxEnoType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnoType_SelectedIndexChanged);
            //
            // labelEnoOprState
            //
            this.labelEnoOprState.AutoSize = true;
            this.labelEnoOprState.Location = new System.Drawing.Point(620, 140);
            this.labelEnoOprState.Name = "labelEnoOprState";
            this.labelEnoOprState.Text = "";
            //
            // labelEnoRelays
            //
            this.labelEnoRelays.AutoSize = true;
            this.labelEnoRelays.Location = new System.Drawing.Point(8, 284);
            this.labelEnoRelays.Name = "labelEnoRelays";
            this.labelEnoRelays.Text = "EnOcean relays:";
            //
            // dataGridViewEnoRelays
            //
            this.dataGridViewEnoRelays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnEnoRelayName,
            this.ColumnEnoRelayCloudId,
            this.ColumnEnoRelayIdx});
            this.dataGridViewEnoRelays.AllowUserToAddRows = false;
            this.dataGridViewEnoRelays.AllowUserToDeleteRows = false;
            this.dataGridViewEnoRelays.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewEnoRelays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEnoRelays.Location = new System.Drawing.Point(8, 302);
            this.dataGridViewEnoRelays.MultiSelect = false;
            this.dataGridViewEnoRelays.Name = "dataGridViewEnoRelays";
            this.dataGridViewEnoRelays.ReadOnly = true;
            this.dataGridViewEnoRelays.RowHeadersVisible = false;
            this.dataGridViewEnoRelays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEnoRelays.Size = new System.Drawing.Size(600, 170);
            //
            // ColumnEnoRelayName
            //
            this.ColumnEnoRelayName.HeaderText = "Relay name";
            this.ColumnEnoRelayName.Name = "ColumnEnoRelayName";
            this.ColumnEnoRelayName.Width = 580;
            //
            // ColumnEnoRelayCloudId
            //
            this.ColumnEnoRelayCloudId.HeaderText = "Cloud id";
            this.ColumnEnoRelayCloudId.Name = "ColumnEnoRelayCloudId";
            this.ColumnEnoRelayCloudId.Visible = false;
            //
            // ColumnEnoRelayIdx
            //
            this.ColumnEnoRelayIdx.HeaderText = "Output";
            this.ColumnEnoRelayIdx.Name = "ColumnEnoRelayIdx";
            this.ColumnEnoRelayIdx.Visible = false;
            //
            // labelEnoRelayName
            //
            this.labelEnoRelayName.AutoSize = true;
            this.labelEnoRelayName.Location = new System.Drawing.Point(620, 305);
            this.labelEnoRelayName.Name = "labelEnoRelayName";
            this.labelEnoRelayName.Text = "Relay name:";
            //
            // textBoxEnoRelayName
            //
            this.textBoxEnoRelayName.Location = new System.Drawing.Point(720, 302);
            this.textBoxEnoRelayName.Name = "textBoxEnoRelayName";
            this.textBoxEnoRelayName.Size = new System.Drawing.Size(240, 20);
            //
            // buttonEnoRelayAdd
            //
            this.buttonEnoRelayAdd.Location = new System.Drawing.Point(720, 335);
            this.buttonEnoRelayAdd.Name = "buttonEnoRelayAdd";
            this.buttonEnoRelayAdd.Size = new System.Drawing.Size(117, 26);
            this.buttonEnoRelayAdd.Text = "Add relay";
            this.buttonEnoRelayAdd.Click += new System.EventHandler(this.buttonEnoRelayAdd_Click);
            //
            // buttonEnoRelayApply
            //
            this.buttonEnoRelayApply.Location = new System.Drawing.Point(843, 335);
            this.buttonEnoRelayApply.Name = "buttonEnoRelayApply";
            this.buttonEnoRelayApply.Size = new System.Drawing.Size(117, 26);
            this.buttonEnoRelayApply.Text = "Apply";
            this.buttonEnoRelayApply.Click += new System.EventHandler(this.buttonEnoRelayApply_Click);
            //
            // buttonEnoRelayDelete
            //
            this.buttonEnoRelayDelete.Location = new System.Drawing.Point(720, 367);
            this.buttonEnoRelayDelete.Name = "buttonEnoRelayDelete";
            this.buttonEnoRelayDelete.Size = new System.Drawing.Size(117, 26);
            this.buttonEnoRelayDelete.Text = "Delete relay";
            this.buttonEnoRelayDelete.Click += new System.EventHandler(this.buttonEnoRelayDelete_Click);
            //
            // tabPageZigBeeDev
            //
            this.tabPageZigBeeDev.Controls.Add(this.dataGridViewZigBeeDev);
            this.tabPageZigBeeDev.Controls.Add(this.panelZigBeeDevButtons);
            this.tabPageZigBeeDev.Name = "tabPageZigBeeDev";
            this.tabPageZigBeeDev.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageZigBeeDev.Text = "ZigBee devices";
            this.tabPageZigBeeDev.UseVisualStyleBackColor = true;
            //
            // dataGridViewZigBeeDev
            //
            this.dataGridViewZigBeeDev.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnType,
            this.dataGridViewTextBoxColumnEui,
            this.dataGridViewTextBoxColumnName,
            this.DataGridViewTextBoxColumnGroup,
            this.dataGridViewTextBoxColumnSquidLink});
            this.dataGridViewZigBeeDev.AllowUserToAddRows = false;
            this.dataGridViewZigBeeDev.AllowUserToDeleteRows = false;
            this.dataGridViewZigBeeDev.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewZigBeeDev.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewZigBeeDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewZigBeeDev.MultiSelect = true;
            this.dataGridViewZigBeeDev.Name = "dataGridViewZigBeeDev";
            this.dataGridViewZigBeeDev.ReadOnly = true;
            this.dataGridViewZigBeeDev.RowHeadersVisible = false;
            this.dataGridViewZigBeeDev.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewZigBeeDev.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewZigBeeDev_CellDoubleClick);
            //
            // dataGridViewTextBoxColumnType
            //
            this.dataGridViewTextBoxColumnType.HeaderText = "Type";
            this.dataGridViewTextBoxColumnType.Name = "dataGridViewTextBoxColumnType";
            this.dataGridViewTextBoxColumnType.Width = 180;
            //
            // dataGridViewTextBoxColumnEui
            //
            this.dataGridViewTextBoxColumnEui.HeaderText = "EUI";
            this.dataGridViewTextBoxColumnEui.Name = "dataGridViewTextBoxColumnEui";
            this.dataGridViewTextBoxColumnEui.Width = 200;
            //
            // dataGridViewTextBoxColumnName
            //
            this.dataGridViewTextBoxColumnName.HeaderText = "Name";
            this.dataGridViewTextBoxColumnName.Name = "dataGridViewTextBoxColumnName";
            this.dataGridViewTextBoxColumnName.Width = 220;
            //
            // DataGridViewTextBoxColumnGroup
            //
            this.DataGridViewTextBoxColumnGroup.HeaderText = "Group";
            this.DataGridViewTextBoxColumnGroup.Name = "DataGridViewTextBoxColumnGroup";
            this.DataGridViewTextBoxColumnGroup.Width = 150;
            //
            // dataGridViewTextBoxColumnSquidLink
            //
            this.dataGridViewTextBoxColumnSquidLink.HeaderText = "SC.GH.04";
            this.dataGridViewTextBoxColumnSquidLink.Name = "dataGridViewTextBoxColumnSquidLink";
            this.dataGridViewTextBoxColumnSquidLink.Width = 180;
            //
            // panelZigBeeDevButtons
            //
            this.panelZigBeeDevButtons.Controls.Add(this.buttonZigBeeDevAdd);
            this.panelZigBeeDevButtons.Controls.Add(this.buttonZigBeeDevDelete);
            this.panelZigBeeDevButtons.Controls.Add(this.buttonChangeGH04);
            this.panelZigBeeDevButtons.Controls.Add(this.buttonZigbeeGroups);
            this.panelZigBeeDevButtons.Controls.Add(this.buttonZigBeeAddCSV);
            this.panelZigBeeDevButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelZigBeeDevButtons.Name = "panelZigBeeDevButtons";
            this.panelZigBeeDevButtons.Size = new System.Drawing.Size(970, 40);
            //
            // buttonZigBeeDevAdd
            //
            this.buttonZigBeeDevAdd.Location = new System.Drawing.Point(8, 7);
            this.buttonZigBeeDevAdd.Name = "buttonZigBeeDevAdd";
            this.buttonZigBeeDevAdd.Size = new System.Drawing.Size(100, 26);
            this.buttonZigBeeDevAdd.Text = "Add";
            this.buttonZigBeeDevAdd.Click += new System.EventHandler(this.buttonZigBeeDevAdd_Click);
            //
            // buttonZigBeeDevDelete
            //
            this.buttonZigBeeDevDelete.Location = new System.Drawing.Point(114, 7);
            this.buttonZigBeeDevDelete.Name = "buttonZigBeeDevDelete";
            this.buttonZigBeeDevDelete.Size = new System.Drawing.Size(100, 26);
            this.buttonZigBeeDevDelete.Text = "Delete";
            this.buttonZigBeeDevDelete.Click += new System.EventHandler(this.buttonZigBeeDevDelete_Click);
            //
            // buttonChangeGH04
            //
            this.buttonChangeGH04.Location = new System.Drawing.Point(220, 7);
            this.buttonChangeGH04.Name = "buttonChangeGH04";
            this.buttonChangeGH04.Size = new System.Drawing.Size(130, 26);
            this.buttonChangeGH04.Text = "Change SC.GH.04";
            this.buttonChangeGH04.Click += new System.EventHandler(this.buttonChangeGH04_Click);
            //
            // buttonZigbeeGroups
            //
            this.buttonZigbeeGroups.Location = new System.Drawing.Point(356, 7);
            this.buttonZigbeeGroups.Name = "buttonZigbeeGroups";
            this.buttonZigbeeGroups.Size = new System.Drawing.Size(100, 26);
            this.buttonZigbeeGroups.Text = "Groups";
            this.buttonZigbeeGroups.Click += new System.EventHandler(this.buttonZigbeeGroups_Click);
            //
            // buttonZigBeeAddCSV
            //
            this.buttonZigBeeAddCSV.Location = new System.Drawing.Point(462, 7);
            this.buttonZigBeeAddCSV.Name = "buttonZigBeeAddCSV";
            this.buttonZigBeeAddCSV.Size = new System.Drawing.Size(100, 26);
            this.buttonZigBeeAddCSV.Text = "Import CSV";
            this.buttonZigBeeAddCSV.Click += new System.EventHandler(this.buttonZigBeeAddCSV_Click);
            //
            // tabPageHeatCtrl
            //
            this.tabPageHeatCtrl.Controls.Add(this.flowLayoutPanelHeatCtrl1);
            this.tabPageHeatCtrl.Controls.Add(this.panelHeatCtrlButtons);
            this.tabPageHeatCtrl.Name = "tabPageHeatCtrl";
            this.tabPageHeatCtrl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHeatCtrl.Text = "Heat control zones";
            this.tabPageHeatCtrl.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelHeatCtrl1
            //
            this.flowLayoutPanelHeatCtrl1.AutoScroll = true;
            this.flowLayoutPanelHeatCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelHeatCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelHeatCtrl1.Name = "flowLayoutPanelHeatCtrl1";
            //
            // panelHeatCtrlButtons
            //
            this.panelHeatCtrlButtons.Controls.Add(this.labelHeatCtrlCaption);
            this.panelHeatCtrlButtons.Controls.Add(this.labelHcCnt);
            this.panelHeatCtrlButtons.Controls.Add(this.buttonHeatCtrlAdd);
            this.panelHeatCtrlButtons.Controls.Add(this.buttonDeleteTemperatureZone);
            this.panelHeatCtrlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHeatCtrlButtons.Name = "panelHeatCtrlButtons";
            this.panelHeatCtrlButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelHeatCtrlCaption
            //
            this.labelHeatCtrlCaption.AutoSize = true;
            this.labelHeatCtrlCaption.Location = new System.Drawing.Point(8, 14);
            this.labelHeatCtrlCaption.Name = "labelHeatCtrlCaption";
            this.labelHeatCtrlCaption.Text = "Heat zones:";
            //
            // labelHcCnt
            //
            this.labelHcCnt.AutoSize = true;
            this.labelHcCnt.Location = new System.Drawing.Point(140, 14);
            this.labelHcCnt.Name = "labelHcCnt";
            this.labelHcCnt.Text = "0";
            //
            // buttonHeatCtrlAdd
            //
            this.buttonHeatCtrlAdd.Location = new System.Drawing.Point(180, 7);
            this.buttonHeatCtrlAdd.Name = "buttonHeatCtrlAdd";
            this.buttonHeatCtrlAdd.Size = new System.Drawing.Size(160, 26);
            this.buttonHeatCtrlAdd.Text = "Add heat zone";
            this.buttonHeatCtrlAdd.Click += new System.EventHandler(this.buttonHeatCtrlAdd_Click);
            //
            // buttonDeleteTemperatureZone
            //
            this.buttonDeleteTemperatureZone.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteTemperatureZone.Name = "buttonDeleteTemperatureZone";
            this.buttonDeleteTemperatureZone.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteTemperatureZone.Text = "Delete heat zone";
            this.buttonDeleteTemperatureZone.Click += new System.EventHandler(this.buttonDeleteTemperatureZone_Click);
            //
            // tabPageTest
            //
            this.tabPageTest.Controls.Add(this.labelCreateMac);
            this.tabPageTest.Controls.Add(this.textBoxCreateMac);
            this.tabPageTest.Controls.Add(this.buttonCreateG120);
            this.tabPageTest.Controls.Add(this.button8);
            this.tabPageTest.Controls.Add(this.button9);
            this.tabPageTest.Controls.Add(this.comboBox1);
            this.tabPageTest.Controls.Add(this.label52);
            this.tabPageTest.Controls.Add(this.comboBox2);
            this.tabPageTest.Controls.Add(this.label53);
            this.tabPageTest.Controls.Add(this.button10);
            this.tabPageTest.Controls.Add(this.labelMaskedTextBox1);
            this.tabPageTest.Controls.Add(this.maskedTextBox1);
            this.tabPageTest.Controls.Add(this.labelTextBox1);
            this.tabPageTest.Controls.Add(this.textBox1);
            this.tabPageTest.Controls.Add(this.labelTextBox2);
            this.tabPageTest.Controls.Add(this.textBox2);
            this.tabPageTest.Controls.Add(this.labelHeatCtrlCnt);
            this.tabPageTest.Controls.Add(this.numericUpDownHeatCtrlCnt);
            this.tabPageTest.Controls.Add(this.panel3);
            this.tabPageTest.Name = "tabPageTest";
            this.tabPageTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTest.Text = "Test";
            this.tabPageTest.UseVisualStyleBackColor = true;
            //
            // labelCreateMac
            //
            this.labelCreateMac.AutoSize = true;
            this.labelCreateMac.Location = new System.Drawing.Point(250, 23);
            this.labelCreateMac.Name = "labelCreateMac";
            this.labelCreateMac.Text = "MAC address:";
            //
            // textBoxCreateMac
            //
            this.textBoxCreateMac.Location = new System.Drawing.Point(340, 20);
            this.textBoxCreateMac.Name = "textBoxCreateMac";
            this.textBoxCreateMac.Size = new System.Drawing.Size(150, 20);
            //
            // buttonCreateG120
            //
            this.buttonCreateG120.Location = new System.Drawing.Point(500, 17);
            this.buttonCreateG120.Name = "buttonCreateG120";
            this.buttonCreateG120.Size = new System.Drawing.Size(110, 26);
            this.buttonCreateG120.Text = "Create G120";
            this.buttonCreateG120.Click += new System.EventHandler(this.buttonCreateG120_Click);
            //
            // button8
            //
            this.button8.Location = new System.Drawing.Point(250, 57);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(110, 26);
            this.button8.Text = "Create test user";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            //
            // button9
            //
            this.button9.Location = new System.Drawing.Point(250, 97);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(110, 26);
            this.button9.Text = "Fill combos";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // comboBox1
            //
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(370, 98);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 21);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            //
            // label52
            //
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(530, 101);
            this.label52.Name = "label52";
            this.label52.Text = "";
            //
            // comboBox2
            //
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(370, 128);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(150, 21);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            //
            // label53
            //
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(530, 131);
            this.label53.Name = "label53";
            this.label53.Text = "";
            //
            // button10
            //
            this.button10.Location = new System.Drawing.Point(250, 167);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(110, 26);
            this.button10.Text = "Add group box";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            //
            // labelMaskedTextBox1
            //
            this.labelMaskedTextBox1.AutoSize = true;
            this.labelMaskedTextBox1.Location = new System.Drawing.Point(250, 213);
            this.labelMaskedTextBox1.Name = "labelMaskedTextBox1";
            this.labelMaskedTextBox1.Text = "Hex digits:";
            //
            // maskedTextBox1
            //
            this.maskedTextBox1.Location = new System.Drawing.Point(370, 210);
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(150, 20);
            this.maskedTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.maskedTextBox1_KeyPress);
            //
            // labelTextBox1
            //
            this.labelTextBox1.AutoSize = true;
            this.labelTextBox1.Location = new System.Drawing.Point(250, 243);
            this.labelTextBox1.Name = "labelTextBox1";
            this.labelTextBox1.Text = "Text:";
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(370, 240);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            //
            // labelTextBox2
            //
            this.labelTextBox2.AutoSize = true;
            this.labelTextBox2.Location = new System.Drawing.Point(250, 273);
            this.labelTextBox2.Name = "labelTextBox2";
            this.labelTextBox2.Text = "Digits:";
            //
            // textBox2
            //
            this.textBox2.Location = new System.Drawing.Point(370, 270);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(150, 20);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            //
            // labelHeatCtrlCnt
            //
            this.labelHeatCtrlCnt.AutoSize = true;
            this.labelHeatCtrlCnt.Location = new System.Drawing.Point(250, 303);
            this.labelHeatCtrlCnt.Name = "labelHeatCtrlCnt";
            this.labelHeatCtrlCnt.Text = "Heat zones:";
            //
            // numericUpDownHeatCtrlCnt
            //
            this.numericUpDownHeatCtrlCnt.Location = new System.Drawing.Point(370, 300);
            this.numericUpDownHeatCtrlCnt.Name = "numericUpDownHeatCtrlCnt";
            this.numericUpDownHeatCtrlCnt.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownHeatCtrlCnt.ValueChanged += new System.EventHandler(this.numericUpDownHeatCtrlCnt_ValueChanged);
            //
            // panel3
            //
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(250, 340);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(270, 60);
            this.panel3.MouseEnter += new System.EventHandler(this.panel3_MouseEnter);
            //
            // tabPageMixer
            //
            this.tabPageMixer.Controls.Add(this.flowLayoutPanelMixer);
            this.tabPageMixer.Controls.Add(this.panelMixerButtons);
            this.tabPageMixer.Name = "tabPageMixer";
            this.tabPageMixer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMixer.Text = "Mixers";
            this.tabPageMixer.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelMixer
            //
            this.flowLayoutPanelMixer.AutoScroll = true;
            this.flowLayoutPanelMixer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelMixer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMixer.Name = "flowLayoutPanelMixer";
            //
            // panelMixerButtons
            //
            this.panelMixerButtons.Controls.Add(this.labelMixerCaption);
            this.panelMixerButtons.Controls.Add(this.labelMixerCnt);
            this.panelMixerButtons.Controls.Add(this.buttonMixerAdd);
            this.panelMixerButtons.Controls.Add(this.buttonMixerRemove);
            this.panelMixerButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMixerButtons.Name = "panelMixerButtons";
            this.panelMixerButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelMixerCaption
            //
            this.labelMixerCaption.AutoSize = true;
            this.labelMixerCaption.Location = new System.Drawing.Point(8, 14);
            this.labelMixerCaption.Name = "labelMixerCaption";
            this.labelMixerCaption.Text = "Mixers:";
            //
            // labelMixerCnt
            //
            this.labelMixerCnt.AutoSize = true;
            this.labelMixerCnt.Location = new System.Drawing.Point(140, 14);
            this.labelMixerCnt.Name = "labelMixerCnt";
            this.labelMixerCnt.Text = "0";
            //
            // buttonMixerAdd
            //
            this.buttonMixerAdd.Location = new System.Drawing.Point(180, 7);
            this.buttonMixerAdd.Name = "buttonMixerAdd";
            this.buttonMixerAdd.Size = new System.Drawing.Size(160, 26);
            this.buttonMixerAdd.Text = "Add mixer";
            this.buttonMixerAdd.Click += new System.EventHandler(this.buttonMixerAdd_Click);
            //
            // buttonMixerRemove
            //
            this.buttonMixerRemove.Location = new System.Drawing.Point(346, 7);
            this.buttonMixerRemove.Name = "buttonMixerRemove";
            this.buttonMixerRemove.Size = new System.Drawing.Size(160, 26);
            this.buttonMixerRemove.Text = "Delete mixer";
            this.buttonMixerRemove.Click += new System.EventHandler(this.buttonMixerRemove_Click);
            //
            // tabPageHotWater
            //
            this.tabPageHotWater.Controls.Add(this.labelHotWaterName);
            this.tabPageHotWater.Controls.Add(this.textBoxHotWaterName);
            this.tabPageHotWater.Name = "tabPageHotWater";
            this.tabPageHotWater.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHotWater.Text = "Hot water tank";
            this.tabPageHotWater.UseVisualStyleBackColor = true;
            //
            // labelHotWaterName
            //
            this.labelHotWaterName.AutoSize = true;
            this.labelHotWaterName.Location = new System.Drawing.Point(20, 23);
            this.labelHotWaterName.Name = "labelHotWaterName";
            this.labelHotWaterName.Text = "Name of the hot water tank:";
            //
            // textBoxHotWaterName
            //
            this.textBoxHotWaterName.Location = new System.Drawing.Point(200, 20);
            this.textBoxHotWaterName.Name = "textBoxHotWaterName";
            this.textBoxHotWaterName.Size = new System.Drawing.Size(300, 20);
            //
            // tabPageHeatPump
            //
            this.tabPageHeatPump.Controls.Add(this.flowLayoutPanelHeatPump);
            this.tabPageHeatPump.Controls.Add(this.panelHeatPumpButtons);
            this.tabPageHeatPump.Name = "tabPageHeatPump";
            this.tabPageHeatPump.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHeatPump.Text = "Heatpumps";
            this.tabPageHeatPump.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelHeatPump
            //
            this.flowLayoutPanelHeatPump.AutoScroll = true;
            this.flowLayoutPanelHeatPump.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelHeatPump.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelHeatPump.Name = "flowLayoutPanelHeatPump";
            //
            // panelHeatPumpButtons
            //
            this.panelHeatPumpButtons.Controls.Add(this.labelHeatPumpCaption);
            this.panelHeatPumpButtons.Controls.Add(this.label13);
            this.panelHeatPumpButtons.Controls.Add(this.buttonAddHeatPump);
            this.panelHeatPumpButtons.Controls.Add(this.buttonDeleteHeatPump);
            this.panelHeatPumpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHeatPumpButtons.Name = "panelHeatPumpButtons";
            this.panelHeatPumpButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelHeatPumpCaption
            //
            this.labelHeatPumpCaption.AutoSize = true;
            this.labelHeatPumpCaption.Location = new System.Drawing.Point(8, 14);
            this.labelHeatPumpCaption.Name = "labelHeatPumpCaption";
            this.labelHeatPumpCaption.Text = "Heat pumps:";
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(140, 14);
            this.label13.Name = "label13";
            this.label13.Text = "0";
            //
            // buttonAddHeatPump
            //
            this.buttonAddHeatPump.Location = new System.Drawing.Point(180, 7);
            this.buttonAddHeatPump.Name = "buttonAddHeatPump";
            this.buttonAddHeatPump.Size = new System.Drawing.Size(160, 26);
            this.buttonAddHeatPump.Text = "Add heat pump";
            this.buttonAddHeatPump.Click += new System.EventHandler(this.buttonAddHeatPump_Click);
            //
            // buttonDeleteHeatPump
            //
            this.buttonDeleteHeatPump.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteHeatPump.Name = "buttonDeleteHeatPump";
            this.buttonDeleteHeatPump.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteHeatPump.Text = "Delete heat pump";
            this.buttonDeleteHeatPump.Click += new System.EventHandler(this.buttonDeleteHeatPump_Click);
            //
            // tabPageVentilation
            //
            this.tabPageVentilation.Controls.Add(this.flowLayoutPanelVentilations);
            this.tabPageVentilation.Controls.Add(this.panelVentilationButtons);
            this.tabPageVentilation.Name = "tabPageVentilation";
            this.tabPageVentilation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVentilation.Text = "Ventilation";
            this.tabPageVentilation.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelVentilations
            //
            this.flowLayoutPanelVentilations.AutoScroll = true;
            this.flowLayoutPanelVentilations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelVentilations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelVentilations.Name = "flowLayoutPanelVentilations";
            //
            // panelVentilationButtons
            //
            this.panelVentilationButtons.Controls.Add(this.labelVentilationCaption);
            this.panelVentilationButtons.Controls.Add(this.labelVentilationAmount);
            this.panelVentilationButtons.Controls.Add(this.buttonAddVentilation);
            this.panelVentilationButtons.Controls.Add(this.buttonDeleteVentilation);
            this.panelVentilationButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelVentilationButtons.Name = "panelVentilationButtons";
            this.panelVentilationButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelVentilationCaption
            //
            this.labelVentilationCaption.AutoSize = true;
            this.labelVentilationCaption.Location = new System.Drawing.Point(8, 14);
            this.labelVentilationCaption.Name = "labelVentilationCaption";
            this.labelVentilationCaption.Text = "Ventilations:";
            //
            // labelVentilationAmount
            //
            this.labelVentilationAmount.AutoSize = true;
            this.labelVentilationAmount.Location = new System.Drawing.Point(140, 14);
            this.labelVentilationAmount.Name = "labelVentilationAmount";
            this.labelVentilationAmount.Text = "0";
            //
            // buttonAddVentilation
            //
            this.buttonAddVentilation.Location = new System.Drawing.Point(180, 7);
            this.buttonAddVentilation.Name = "buttonAddVentilation";
            this.buttonAddVentilation.Size = new System.Drawing.Size(160, 26);
            this.buttonAddVentilation.Text = "Add ventilation";
            this.buttonAddVentilation.Click += new System.EventHandler(this.buttonAddVentilation_Click);
            //
            // buttonDeleteVentilation
            //
            this.buttonDeleteVentilation.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteVentilation.Name = "buttonDeleteVentilation";
            this.buttonDeleteVentilation.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteVentilation.Text = "Delete ventilation";
            this.buttonDeleteVentilation.Click += new System.EventHandler(this.buttonDeleteVentilation_Click);
            //
            // tabPageOnOff
            //
            this.tabPageOnOff.Controls.Add(this.flowLayoutPanelOnOffCtrl);
            this.tabPageOnOff.Controls.Add(this.panelOnOffButtons);
            this.tabPageOnOff.Name = "tabPageOnOff";
            this.tabPageOnOff.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnOff.Text = "On / Off modules";
            this.tabPageOnOff.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelOnOffCtrl
            //
            this.flowLayoutPanelOnOffCtrl.AutoScroll = true;
            this.flowLayoutPanelOnOffCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelOnOffCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelOnOffCtrl.Name = "flowLayoutPanelOnOffCtrl";
            //
            // panelOnOffButtons
            //
            this.panelOnOffButtons.Controls.Add(this.labelOnOffCaption);
            this.panelOnOffButtons.Controls.Add(this.labelAmountOnOffCtrl);
            this.panelOnOffButtons.Controls.Add(this.button20);
            this.panelOnOffButtons.Controls.Add(this.buttonDeleteOnOff);
            this.panelOnOffButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOnOffButtons.Name = "panelOnOffButtons";
            this.panelOnOffButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelOnOffCaption
            //
            this.labelOnOffCaption.AutoSize = true;
            this.labelOnOffCaption.Location = new System.Drawing.Point(8, 14);
            this.labelOnOffCaption.Name = "labelOnOffCaption";
            this.labelOnOffCaption.Text = "On / Off modules:";
            //
            // labelAmountOnOffCtrl
            //
            this.labelAmountOnOffCtrl.AutoSize = true;
            this.labelAmountOnOffCtrl.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOnOffCtrl.Name = "labelAmountOnOffCtrl";
            this.labelAmountOnOffCtrl.Text = "0";
            //
            // button20
            //
            this.button20.Location = new System.Drawing.Point(180, 7);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(160, 26);
            this.button20.Text = "Add on / off module";
            this.button20.Click += new System.EventHandler(this.button20_Click);
            //
            // buttonDeleteOnOff
            //
            this.buttonDeleteOnOff.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteOnOff.Name = "buttonDeleteOnOff";
            this.buttonDeleteOnOff.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteOnOff.Text = "Delete on / off module";
            this.buttonDeleteOnOff.Click += new System.EventHandler(this.buttonDeleteOnOff_Click);
            //
            // tabPagePriceAwareEnergySwitch
            //
            this.tabPagePriceAwareEnergySwitch.Controls.Add(this.flowLayoutPanelPriceAwareEnergySwitch);
            this.tabPagePriceAwareEnergySwitch.Controls.Add(this.panelPriceAwareEnergySwitchButtons);
            this.tabPagePriceAwareEnergySwitch.Name = "tabPagePriceAwareEnergySwitch";
            this.tabPagePriceAwareEnergySwitch.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePriceAwareEnergySwitch.Text = "Price-Aware Energy Switch";
            this.tabPagePriceAwareEnergySwitch.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelPriceAwareEnergySwitch
            //
            this.flowLayoutPanelPriceAwareEnergySwitch.AutoScroll = true;
            this.flowLayoutPanelPriceAwareEnergySwitch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelPriceAwareEnergySwitch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPriceAwareEnergySwitch.Name = "flowLayoutPanelPriceAwareEnergySwitch";
            //
            // panelPriceAwareEnergySwitchButtons
            //
            this.panelPriceAwareEnergySwitchButtons.Controls.Add(this.labelPriceAwareEnergySwitchCaption);
            this.panelPriceAwareEnergySwitchButtons.Controls.Add(this.labelAmountPriceAwareEnergySwitch);
            this.panelPriceAwareEnergySwitchButtons.Controls.Add(this.buttonAddPriceAwareEnergySwitch);
            this.panelPriceAwareEnergySwitchButtons.Controls.Add(this.buttonDeletePriceAwareEnergySwitch);
            this.panelPriceAwareEnergySwitchButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPriceAwareEnergySwitchButtons.Name = "panelPriceAwareEnergySwitchButtons";
            this.panelPriceAwareEnergySwitchButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelPriceAwareEnergySwitchCaption
            //
            this.labelPriceAwareEnergySwitchCaption.AutoSize = true;
            this.labelPriceAwareEnergySwitchCaption.Location = new System.Drawing.Point(8, 14);
            this.labelPriceAwareEnergySwitchCaption.Name = "labelPriceAwareEnergySwitchCaption";
            this.labelPriceAwareEnergySwitchCaption.Text = "Switches:";
            //
            // labelAmountPriceAwareEnergySwitch
            //
            this.labelAmountPriceAwareEnergySwitch.AutoSize = true;
            this.labelAmountPriceAwareEnergySwitch.Location = new System.Drawing.Point(140, 14);
            this.labelAmountPriceAwareEnergySwitch.Name = "labelAmountPriceAwareEnergySwitch";
            this.labelAmountPriceAwareEnergySwitch.Text = "0";
            //
            // buttonAddPriceAwareEnergySwitch
            //
            this.buttonAddPriceAwareEnergySwitch.Location = new System.Drawing.Point(180, 7);
            this.buttonAddPriceAwareEnergySwitch.Name = "buttonAddPriceAwareEnergySwitch";
            this.buttonAddPriceAwareEnergySwitch.Size = new System.Drawing.Size(160, 26);
            this.buttonAddPriceAwareEnergySwitch.Text = "Add switch";
            this.buttonAddPriceAwareEnergySwitch.Click += new System.EventHandler(this.buttonAddPriceAwareEnergySwitch_Click);
            //
            // buttonDeletePriceAwareEnergySwitch
            //
            this.buttonDeletePriceAwareEnergySwitch.Location = new System.Drawing.Point(346, 7);
            this.buttonDeletePriceAwareEnergySwitch.Name = "buttonDeletePriceAwareEnergySwitch";
            this.buttonDeletePriceAwareEnergySwitch.Size = new System.Drawing.Size(160, 26);
            this.buttonDeletePriceAwareEnergySwitch.Text = "Delete switch";
            this.buttonDeletePriceAwareEnergySwitch.Click += new System.EventHandler(this.buttonDeletePriceAwareEnergySwitch_Click);
            //
            // tabPageDoorLock
            //
            this.tabPageDoorLock.Controls.Add(this.flowLayoutPanelDoorLocks);
            this.tabPageDoorLock.Controls.Add(this.panelDoorLockButtons);
            this.tabPageDoorLock.Name = "tabPageDoorLock";
            this.tabPageDoorLock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDoorLock.Text = "Door locks";
            this.tabPageDoorLock.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelDoorLocks
            //
            this.flowLayoutPanelDoorLocks.AutoScroll = true;
            this.flowLayoutPanelDoorLocks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelDoorLocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelDoorLocks.Name = "flowLayoutPanelDoorLocks";
            //
            // panelDoorLockButtons
            //
            this.panelDoorLockButtons.Controls.Add(this.labelDoorLockCaption);
            this.panelDoorLockButtons.Controls.Add(this.labelAmountOfDoorLocks);
            this.panelDoorLockButtons.Controls.Add(this.buttonKeyLockAdd);
            this.panelDoorLockButtons.Controls.Add(this.buttonDeleteDoorLockModule);
            this.panelDoorLockButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDoorLockButtons.Name = "panelDoorLockButtons";
            this.panelDoorLockButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelDoorLockCaption
            //
            this.labelDoorLockCaption.AutoSize = true;
            this.labelDoorLockCaption.Location = new System.Drawing.Point(8, 14);
            this.labelDoorLockCaption.Name = "labelDoorLockCaption";
            this.labelDoorLockCaption.Text = "Door locks:";
            //
            // labelAmountOfDoorLocks
            //
            this.labelAmountOfDoorLocks.AutoSize = true;
            this.labelAmountOfDoorLocks.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfDoorLocks.Name = "labelAmountOfDoorLocks";
            this.labelAmountOfDoorLocks.Text = "0";
            //
            // buttonKeyLockAdd
            //
            this.buttonKeyLockAdd.Location = new System.Drawing.Point(180, 7);
            this.buttonKeyLockAdd.Name = "buttonKeyLockAdd";
            this.buttonKeyLockAdd.Size = new System.Drawing.Size(160, 26);
            this.buttonKeyLockAdd.Text = "Add door lock";
            this.buttonKeyLockAdd.Click += new System.EventHandler(this.buttonKeyLockAdd_Click);
            //
            // buttonDeleteDoorLockModule
            //
            this.buttonDeleteDoorLockModule.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteDoorLockModule.Name = "buttonDeleteDoorLockModule";
            this.buttonDeleteDoorLockModule.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteDoorLockModule.Text = "Delete door lock";
            this.buttonDeleteDoorLockModule.Click += new System.EventHandler(this.buttonDeleteDoorLockModule_Click);
            //
            // tabPageCurtain
            //
            this.tabPageCurtain.Controls.Add(this.flowLayoutPanelCurtains);
            this.tabPageCurtain.Controls.Add(this.panelCurtainButtons);
            this.tabPageCurtain.Name = "tabPageCurtain";
            this.tabPageCurtain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCurtain.Text = "Curtains";
            this.tabPageCurtain.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelCurtains
            //
            this.flowLayoutPanelCurtains.AutoScroll = true;
            this.flowLayoutPanelCurtains.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelCurtains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelCurtains.Name = "flowLayoutPanelCurtains";
            //
            // panelCurtainButtons
            //
            this.panelCurtainButtons.Controls.Add(this.labelCurtainCaption);
            this.panelCurtainButtons.Controls.Add(this.labelCurtainsCnt);
            this.panelCurtainButtons.Controls.Add(this.buttonCurtainAdd);
            this.panelCurtainButtons.Controls.Add(this.buttonCurtainRemove);
            this.panelCurtainButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCurtainButtons.Name = "panelCurtainButtons";
            this.panelCurtainButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelCurtainCaption
            //
            this.labelCurtainCaption.AutoSize = true;
            this.labelCurtainCaption.Location = new System.Drawing.Point(8, 14);
            this.labelCurtainCaption.Name = "labelCurtainCaption";
            this.labelCurtainCaption.Text = "Curtains:";
            //
            // labelCurtainsCnt
            //
            this.labelCurtainsCnt.AutoSize = true;
            this.labelCurtainsCnt.Location = new System.Drawing.Point(140, 14);
            this.labelCurtainsCnt.Name = "labelCurtainsCnt";
            this.labelCurtainsCnt.Text = "0";
            //
            // buttonCurtainAdd
            //
            this.buttonCurtainAdd.Location = new System.Drawing.Point(180, 7);
            this.buttonCurtainAdd.Name = "buttonCurtainAdd";
            this.buttonCurtainAdd.Size = new System.Drawing.Size(160, 26);
            this.buttonCurtainAdd.Text = "Add curtain";
            this.buttonCurtainAdd.Click += new System.EventHandler(this.buttonCurtainAdd_Click);
            //
            // buttonCurtainRemove
            //
            this.buttonCurtainRemove.Location = new System.Drawing.Point(346, 7);
            this.buttonCurtainRemove.Name = "buttonCurtainRemove";
            this.buttonCurtainRemove.Size = new System.Drawing.Size(160, 26);
            this.buttonCurtainRemove.Text = "Delete curtain";
            this.buttonCurtainRemove.Click += new System.EventHandler(this.buttonCurtainRemove_Click);
            //
            // tabPageSecurityAlarm
            //
            this.tabPageSecurityAlarm.Controls.Add(this.flowLayoutPanelSecurityAlarms);
            this.tabPageSecurityAlarm.Controls.Add(this.panelSecurityAlarmButtons);
            this.tabPageSecurityAlarm.Name = "tabPageSecurityAlarm";
            this.tabPageSecurityAlarm.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSecurityAlarm.Text = "Security alarms";
            this.tabPageSecurityAlarm.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelSecurityAlarms
            //
            this.flowLayoutPanelSecurityAlarms.AutoScroll = true;
            this.flowLayoutPanelSecurityAlarms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelSecurityAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSecurityAlarms.Name = "flowLayoutPanelSecurityAlarms";
            //
            // panelSecurityAlarmButtons
            //
            this.panelSecurityAlarmButtons.Controls.Add(this.labelSecurityAlarmCaption);
            this.panelSecurityAlarmButtons.Controls.Add(this.labelAmountOfSecurityAlarms);
            this.panelSecurityAlarmButtons.Controls.Add(this.buttonAddSecurityAlarm);
            this.panelSecurityAlarmButtons.Controls.Add(this.buttonDeleteSecurityAlarm);
            this.panelSecurityAlarmButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSecurityAlarmButtons.Name = "panelSecurityAlarmButtons";
            this.panelSecurityAlarmButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelSecurityAlarmCaption
            //
            this.labelSecurityAlarmCaption.AutoSize = true;
            this.labelSecurityAlarmCaption.Location = new System.Drawing.Point(8, 14);
            this.labelSecurityAlarmCaption.Name = "labelSecurityAlarmCaption";
            this.labelSecurityAlarmCaption.Text = "Security alarms:";
            //
            // labelAmountOfSecurityAlarms
            //
            this.labelAmountOfSecurityAlarms.AutoSize = true;
            this.labelAmountOfSecurityAlarms.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfSecurityAlarms.Name = "labelAmountOfSecurityAlarms";
            this.labelAmountOfSecurityAlarms.Text = "0";
            //
            // buttonAddSecurityAlarm
            //
            this.buttonAddSecurityAlarm.Location = new System.Drawing.Point(180, 7);
            this.buttonAddSecurityAlarm.Name = "buttonAddSecurityAlarm";
            this.buttonAddSecurityAlarm.Size = new System.Drawing.Size(160, 26);
            this.buttonAddSecurityAlarm.Text = "Add security alarm";
            this.buttonAddSecurityAlarm.Click += new System.EventHandler(this.buttonAddSecurityAlarm_Click);
            //
            // buttonDeleteSecurityAlarm
            //
            this.buttonDeleteSecurityAlarm.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteSecurityAlarm.Name = "buttonDeleteSecurityAlarm";
            this.buttonDeleteSecurityAlarm.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteSecurityAlarm.Text = "Delete security alarm";
            this.buttonDeleteSecurityAlarm.Click += new System.EventHandler(this.buttonDeleteSecurityAlarm_Click);
            //
            // tabPageTempSens
            //
            this.tabPageTempSens.Controls.Add(this.panelAuxTempSens);
            this.tabPageTempSens.Controls.Add(this.panelAuxMeasVal);
            this.tabPageTempSens.Name = "tabPageTempSens";
            this.tabPageTempSens.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTempSens.Text = "AUX temperature measurements";
            this.tabPageTempSens.UseVisualStyleBackColor = true;
            //
            // panelAuxTempSens
            //
            this.panelAuxTempSens.Controls.Add(this.flowLayoutPanelTempSens);
            this.panelAuxTempSens.Controls.Add(this.panelTempSensButtons);
            this.panelAuxTempSens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAuxTempSens.Name = "panelAuxTempSens";
            //
            // flowLayoutPanelTempSens
            //
            this.flowLayoutPanelTempSens.AutoScroll = true;
            this.flowLayoutPanelTempSens.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelTempSens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelTempSens.Name = "flowLayoutPanelTempSens";
            //
            // panelTempSensButtons
            //
            this.panelTempSensButtons.Controls.Add(this.labelTempSensCaption);
            this.panelTempSensButtons.Controls.Add(this.labelAmountOfTempSens);
            this.panelTempSensButtons.Controls.Add(this.buttonAddTempSens);
            this.panelTempSensButtons.Controls.Add(this.buttonDeleteTempSens);
            this.panelTempSensButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTempSensButtons.Name = "panelTempSensButtons";
            this.panelTempSensButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelTempSensCaption
            //
            this.labelTempSensCaption.AutoSize = true;
            this.labelTempSensCaption.Location = new System.Drawing.Point(8, 14);
            this.labelTempSensCaption.Name = "labelTempSensCaption";
            this.labelTempSensCaption.Text = "Temperatures:";
            //
            // labelAmountOfTempSens
            //
            this.labelAmountOfTempSens.AutoSize = true;
            this.labelAmountOfTempSens.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfTempSens.Name = "labelAmountOfTempSens";
            this.labelAmountOfTempSens.Text = "0";
            //
            // buttonAddTempSens
            //
            this.buttonAddTempSens.Location = new System.Drawing.Point(180, 7);
            this.buttonAddTempSens.Name = "buttonAddTempSens";
            this.buttonAddTempSens.Size = new System.Drawing.Size(160, 26);
            this.buttonAddTempSens.Text = "Add temperature";
            this.buttonAddTempSens.Click += new System.EventHandler(this.buttonAddTempSens_Click);
            //
            // buttonDeleteTempSens
            //
            this.buttonDeleteTempSens.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteTempSens.Name = "buttonDeleteTempSens";
            this.buttonDeleteTempSens.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteTempSens.Text = "Delete temperature";
            this.buttonDeleteTempSens.Click += new System.EventHandler(this.buttonDeleteTempSens_Click);
            //
            // panelAuxMeasVal
            //
            this.panelAuxMeasVal.Controls.Add(this.flowLayoutPanelAuxMeasVal);
            this.panelAuxMeasVal.Controls.Add(this.panelAuxMeasValButtons);
            this.panelAuxMeasVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAuxMeasVal.Name = "panelAuxMeasVal";
            //
            // flowLayoutPanelAuxMeasVal
            //
            this.flowLayoutPanelAuxMeasVal.AutoScroll = true;
            this.flowLayoutPanelAuxMeasVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelAuxMeasVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelAuxMeasVal.Name = "flowLayoutPanelAuxMeasVal";
            //
            // panelAuxMeasValButtons
            //
            this.panelAuxMeasValButtons.Controls.Add(this.labelAuxMeasValCaption);
            this.panelAuxMeasValButtons.Controls.Add(this.labelAmountOfAuxMeasVal);
            this.panelAuxMeasValButtons.Controls.Add(this.buttonAddAuxMeasVal);
            this.panelAuxMeasValButtons.Controls.Add(this.buttonDeleteAuxMeasVal);
            this.panelAuxMeasValButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAuxMeasValButtons.Name = "panelAuxMeasValButtons";
            this.panelAuxMeasValButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelAuxMeasValCaption
            //
            this.labelAuxMeasValCaption.AutoSize = true;
            this.labelAuxMeasValCaption.Location = new System.Drawing.Point(8, 14);
            this.labelAuxMeasValCaption.Name = "labelAuxMeasValCaption";
            this.labelAuxMeasValCaption.Text = "Measured values:";
            //
            // labelAmountOfAuxMeasVal
            //
            this.labelAmountOfAuxMeasVal.AutoSize = true;
            this.labelAmountOfAuxMeasVal.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfAuxMeasVal.Name = "labelAmountOfAuxMeasVal";
            this.labelAmountOfAuxMeasVal.Text = "0";
            //
            // buttonAddAuxMeasVal
            //
            this.buttonAddAuxMeasVal.Location = new System.Drawing.Point(180, 7);
            this.buttonAddAuxMeasVal.Name = "buttonAddAuxMeasVal";
            this.buttonAddAuxMeasVal.Size = new System.Drawing.Size(160, 26);
            this.buttonAddAuxMeasVal.Text = "Add measured value";
            this.buttonAddAuxMeasVal.Click += new System.EventHandler(this.buttonAddAuxMeasVal_Click);
            //
            // buttonDeleteAuxMeasVal
            //
            this.buttonDeleteAuxMeasVal.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteAuxMeasVal.Name = "buttonDeleteAuxMeasVal";
            this.buttonDeleteAuxMeasVal.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteAuxMeasVal.Text = "Delete measured value";
            this.buttonDeleteAuxMeasVal.Click += new System.EventHandler(this.buttonDeleteAuxMeasVal_Click);
            //
            // tabPageCarCharger
            //
            this.tabPageCarCharger.Controls.Add(this.dataGridViewCarCharger);
            this.tabPageCarCharger.Controls.Add(this.panelCarChargerButtons);
            this.tabPageCarCharger.Name = "tabPageCarCharger";
            this.tabPageCarCharger.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCarCharger.Text = "Car chargers";
            this.tabPageCarCharger.UseVisualStyleBackColor = true;
            //
            // dataGridViewCarCharger
            //
            this.dataGridViewCarCharger.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxCarChargerType,
            this.dataGridViewTextBoxCarChargerTypeInt,
            this.dataGridViewTextBoxCarChargerName,
            this.dataGridViewTextBoxCarChargerAddress});
            this.dataGridViewCarCharger.AllowUserToAddRows = false;
            this.dataGridViewCarCharger.AllowUserToDeleteRows = false;
            this.dataGridViewCarCharger.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewCarCharger.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCarCharger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCarCharger.MultiSelect = true;
            this.dataGridViewCarCharger.Name = "dataGridViewCarCharger";
            this.dataGridViewCarCharger.ReadOnly = true;
            this.dataGridViewCarCharger.RowHeadersVisible = false;
            this.dataGridViewCarCharger.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCarCharger.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCarCharger_CellDoubleClick);
            //
            // dataGridViewTextBoxCarChargerType
            //
            this.dataGridViewTextBoxCarChargerType.HeaderText = "Type";
            this.dataGridViewTextBoxCarChargerType.Name = "dataGridViewTextBoxCarChargerType";
            this.dataGridViewTextBoxCarChargerType.Width = 180;
            //
            // dataGridViewTextBoxCarChargerTypeInt
            //
            this.dataGridViewTextBoxCarChargerTypeInt.HeaderText = "Type number";
            this.dataGridViewTextBoxCarChargerTypeInt.Name = "dataGridViewTextBoxCarChargerTypeInt";
            this.dataGridViewTextBoxCarChargerTypeInt.Visible = false;
            //
            // dataGridViewTextBoxCarChargerName
            //
            this.dataGridViewTextBoxCarChargerName.HeaderText = "Name";
            this.dataGridViewTextBoxCarChargerName.Name = "dataGridViewTextBoxCarChargerName";
            this.dataGridViewTextBoxCarChargerName.Width = 250;
            //
            // dataGridViewTextBoxCarChargerAddress
            //
            this.dataGridViewTextBoxCarChargerAddress.HeaderText = "Address";
            this.dataGridViewTextBoxCarChargerAddress.Name = "dataGridViewTextBoxCarChargerAddress";
            this.dataGridViewTextBoxCarChargerAddress.Width = 200;
            //
            // panelCarChargerButtons
            //
            this.panelCarChargerButtons.Controls.Add(this.labelCarChargerCaption);
            this.panelCarChargerButtons.Controls.Add(this.labelAmountCarCharger);
            this.panelCarChargerButtons.Controls.Add(this.buttonAddCarCharger);
            this.panelCarChargerButtons.Controls.Add(this.buttonDeleteCarCharger);
            this.panelCarChargerButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCarChargerButtons.Name = "panelCarChargerButtons";
            this.panelCarChargerButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelCarChargerCaption
            //
            this.labelCarChargerCaption.AutoSize = true;
            this.labelCarChargerCaption.Location = new System.Drawing.Point(8, 14);
            this.labelCarChargerCaption.Name = "labelCarChargerCaption";
            this.labelCarChargerCaption.Text = "Car chargers:";
            //
            // labelAmountCarCharger
            //
            this.labelAmountCarCharger.AutoSize = true;
            this.labelAmountCarCharger.Location = new System.Drawing.Point(140, 14);
            this.labelAmountCarCharger.Name = "labelAmountCarCharger";
            this.labelAmountCarCharger.Text = "0";
            //
            // buttonAddCarCharger
            //
            this.buttonAddCarCharger.Location = new System.Drawing.Point(180, 7);
            this.buttonAddCarCharger.Name = "buttonAddCarCharger";
            this.buttonAddCarCharger.Size = new System.Drawing.Size(160, 26);
            this.buttonAddCarCharger.Text = "Add car charger";
            this.buttonAddCarCharger.Click += new System.EventHandler(this.buttonAddCarCharger_Click);
            //
            // buttonDeleteCarCharger
            //
            this.buttonDeleteCarCharger.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteCarCharger.Name = "buttonDeleteCarCharger";
            this.buttonDeleteCarCharger.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteCarCharger.Text = "Delete car charger";
            this.buttonDeleteCarCharger.Click += new System.EventHandler(this.buttonDeleteCarCharger_Click);
            //
            // tabPagePowerMeter
            //
            this.tabPagePowerMeter.Controls.Add(this.flowLayoutPanelPowerMeter);
            this.tabPagePowerMeter.Controls.Add(this.panelPowerMeterButtons);
            this.tabPagePowerMeter.Name = "tabPagePowerMeter";
            this.tabPagePowerMeter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePowerMeter.Text = "Power meter";
            this.tabPagePowerMeter.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelPowerMeter
            //
            this.flowLayoutPanelPowerMeter.AutoScroll = true;
            this.flowLayoutPanelPowerMeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelPowerMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPowerMeter.Name = "flowLayoutPanelPowerMeter";
            this.flowLayoutPanelPowerMeter.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.HandlePowerMeterSmappeeChanges);
            //
            // panelPowerMeterButtons
            //
            this.panelPowerMeterButtons.Controls.Add(this.labelPowerMeterCaption);
            this.panelPowerMeterButtons.Controls.Add(this.labelAmountOfPowerMeters);
            this.panelPowerMeterButtons.Controls.Add(this.AddPowerMeter);
            this.panelPowerMeterButtons.Controls.Add(this.buttonDeletePowerMeter);
            this.panelPowerMeterButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPowerMeterButtons.Name = "panelPowerMeterButtons";
            this.panelPowerMeterButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelPowerMeterCaption
            //
            this.labelPowerMeterCaption.AutoSize = true;
            this.labelPowerMeterCaption.Location = new System.Drawing.Point(8, 14);
            this.labelPowerMeterCaption.Name = "labelPowerMeterCaption";
            this.labelPowerMeterCaption.Text = "Power meters:";
            //
            // labelAmountOfPowerMeters
            //
            this.labelAmountOfPowerMeters.AutoSize = true;
            this.labelAmountOfPowerMeters.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfPowerMeters.Name = "labelAmountOfPowerMeters";
            this.labelAmountOfPowerMeters.Text = "0";
            //
            // AddPowerMeter
            //
            this.AddPowerMeter.Location = new System.Drawing.Point(180, 7);
            this.AddPowerMeter.Name = "AddPowerMeter";
            this.AddPowerMeter.Size = new System.Drawing.Size(160, 26);
            this.AddPowerMeter.Text = "Add power meter";
            this.AddPowerMeter.Click += new System.EventHandler(this.AddPowerMeter_Click);
            //
            // buttonDeletePowerMeter
            //
            this.buttonDeletePowerMeter.Location = new System.Drawing.Point(346, 7);
            this.buttonDeletePowerMeter.Name = "buttonDeletePowerMeter";
            this.buttonDeletePowerMeter.Size = new System.Drawing.Size(160, 26);
            this.buttonDeletePowerMeter.Text = "Delete power meter";
            this.buttonDeletePowerMeter.Click += new System.EventHandler(this.buttonDeletePowerMeter_Click);
            //
            // tabPageVirtualPowerPlants
            //
            this.tabPageVirtualPowerPlants.Controls.Add(this.flowLayoutPanelVirtualPowerPlants);
            this.tabPageVirtualPowerPlants.Controls.Add(this.panelVirtualPowerPlantButtons);
            this.tabPageVirtualPowerPlants.Name = "tabPageVirtualPowerPlants";
            this.tabPageVirtualPowerPlants.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVirtualPowerPlants.Text = "Virtual Power Plant";
            this.tabPageVirtualPowerPlants.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelVirtualPowerPlants
            //
            this.flowLayoutPanelVirtualPowerPlants.AutoScroll = true;
            this.flowLayoutPanelVirtualPowerPlants.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelVirtualPowerPlants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelVirtualPowerPlants.Name = "flowLayoutPanelVirtualPowerPlants";
            //
            // panelVirtualPowerPlantButtons
            //
            this.panelVirtualPowerPlantButtons.Controls.Add(this.labelVirtualPowerPlantCaption);
            this.panelVirtualPowerPlantButtons.Controls.Add(this.labelAmountOfPowerInverters);
            this.panelVirtualPowerPlantButtons.Controls.Add(this.buttonAddPowerInverter);
            this.panelVirtualPowerPlantButtons.Controls.Add(this.buttonDeletePowerInverter);
            this.panelVirtualPowerPlantButtons.Controls.Add(this.buttonVirtualPowerPlantSettings);
            this.panelVirtualPowerPlantButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelVirtualPowerPlantButtons.Name = "panelVirtualPowerPlantButtons";
            this.panelVirtualPowerPlantButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelVirtualPowerPlantCaption
            //
            this.labelVirtualPowerPlantCaption.AutoSize = true;
            this.labelVirtualPowerPlantCaption.Location = new System.Drawing.Point(8, 14);
            this.labelVirtualPowerPlantCaption.Name = "labelVirtualPowerPlantCaption";
            this.labelVirtualPowerPlantCaption.Text = "Power inverters:";
            //
            // labelAmountOfPowerInverters
            //
            this.labelAmountOfPowerInverters.AutoSize = true;
            this.labelAmountOfPowerInverters.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfPowerInverters.Name = "labelAmountOfPowerInverters";
            this.labelAmountOfPowerInverters.Text = "0";
            //
            // buttonAddPowerInverter
            //
            this.buttonAddPowerInverter.Location = new System.Drawing.Point(180, 7);
            this.buttonAddPowerInverter.Name = "buttonAddPowerInverter";
            this.buttonAddPowerInverter.Size = new System.Drawing.Size(160, 26);
            this.buttonAddPowerInverter.Text = "Add power inverter";
            this.buttonAddPowerInverter.Click += new System.EventHandler(this.buttonAddPowerInverter_Click);
            //
            // buttonDeletePowerInverter
            //
            this.buttonDeletePowerInverter.Location = new System.Drawing.Point(346, 7);
            this.buttonDeletePowerInverter.Name = "buttonDeletePowerInverter";
            this.buttonDeletePowerInverter.Size = new System.Drawing.Size(160, 26);
            this.buttonDeletePowerInverter.Text = "Delete power inverter";
            this.buttonDeletePowerInverter.Click += new System.EventHandler(this.buttonDeletePowerInverter_Click);
            //
            // buttonVirtualPowerPlantSettings
            //
            this.buttonVirtualPowerPlantSettings.Location = new System.Drawing.Point(512, 7);
            this.buttonVirtualPowerPlantSettings.Name = "buttonVirtualPowerPlantSettings";
            this.buttonVirtualPowerPlantSettings.Size = new System.Drawing.Size(160, 26);
            this.buttonVirtualPowerPlantSettings.Text = "Advanced settings";
            this.buttonVirtualPowerPlantSettings.Click += new System.EventHandler(this.buttonVirtualPowerPlantSettings_Click);
            //
            // tabPageEnergyMeter
            //
            this.tabPageEnergyMeter.Controls.Add(this.flowLayoutPanelEnergyMeters);
            this.tabPageEnergyMeter.Controls.Add(this.panelEnergyMeterButtons);
            this.tabPageEnergyMeter.Name = "tabPageEnergyMeter";
            this.tabPageEnergyMeter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnergyMeter.Text = "Energy meter";
            this.tabPageEnergyMeter.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelEnergyMeters
            //
            this.flowLayoutPanelEnergyMeters.AutoScroll = true;
            this.flowLayoutPanelEnergyMeters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelEnergyMeters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelEnergyMeters.Name = "flowLayoutPanelEnergyMeters";
            //
            // panelEnergyMeterButtons
            //
            this.panelEnergyMeterButtons.Controls.Add(this.labelEnergyMeterCaption);
            this.panelEnergyMeterButtons.Controls.Add(this.labelAmountOfEnergyMeters);
            this.panelEnergyMeterButtons.Controls.Add(this.button30);
            this.panelEnergyMeterButtons.Controls.Add(this.buttonDeleteEnergyMeter);
            this.panelEnergyMeterButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEnergyMeterButtons.Name = "panelEnergyMeterButtons";
            this.panelEnergyMeterButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelEnergyMeterCaption
            //
            this.labelEnergyMeterCaption.AutoSize = true;
            this.labelEnergyMeterCaption.Location = new System.Drawing.Point(8, 14);
            this.labelEnergyMeterCaption.Name = "labelEnergyMeterCaption";
            this.labelEnergyMeterCaption.Text = "Energy meters:";
            //
            // labelAmountOfEnergyMeters
            //
            this.labelAmountOfEnergyMeters.AutoSize = true;
            this.labelAmountOfEnergyMeters.Location = new System.Drawing.Point(140, 14);
            this.labelAmountOfEnergyMeters.Name = "labelAmountOfEnergyMeters";
            this.labelAmountOfEnergyMeters.Text = "0";
            //
            // button30
            //
            this.button30.Location = new System.Drawing.Point(180, 7);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(160, 26);
            this.button30.Text = "Add energy meter";
            this.button30.Click += new System.EventHandler(this.button30_Click);
            //
            // buttonDeleteEnergyMeter
            //
            this.buttonDeleteEnergyMeter.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteEnergyMeter.Name = "buttonDeleteEnergyMeter";
            this.buttonDeleteEnergyMeter.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteEnergyMeter.Text = "Delete energy meter";
            this.buttonDeleteEnergyMeter.Click += new System.EventHandler(this.buttonDeleteEnergyMeter_Click);
            //
            // tabPageWaterMeter
            //
            this.tabPageWaterMeter.Controls.Add(this.flowLayoutPanelWaterMeter);
            this.tabPageWaterMeter.Controls.Add(this.panelWaterMeterButtons);
            this.tabPageWaterMeter.Name = "tabPageWaterMeter";
            this.tabPageWaterMeter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWaterMeter.Text = "Water meters";
            this.tabPageWaterMeter.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelWaterMeter
            //
            this.flowLayoutPanelWaterMeter.AutoScroll = true;
            this.flowLayoutPanelWaterMeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelWaterMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelWaterMeter.Name = "flowLayoutPanelWaterMeter";
            //
            // panelWaterMeterButtons
            //
            this.panelWaterMeterButtons.Controls.Add(this.labelWaterMeterCaption);
            this.panelWaterMeterButtons.Controls.Add(this.label32);
            this.panelWaterMeterButtons.Controls.Add(this.buttonAddWaterMeter);
            this.panelWaterMeterButtons.Controls.Add(this.buttonDeleteWaterMeter);
            this.panelWaterMeterButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWaterMeterButtons.Name = "panelWaterMeterButtons";
            this.panelWaterMeterButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelWaterMeterCaption
            //
            this.labelWaterMeterCaption.AutoSize = true;
            this.labelWaterMeterCaption.Location = new System.Drawing.Point(8, 14);
            this.labelWaterMeterCaption.Name = "labelWaterMeterCaption";
            this.labelWaterMeterCaption.Text = "Water meters:";
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(140, 14);
            this.label32.Name = "label32";
            this.label32.Text = "0";
            //
            // buttonAddWaterMeter
            //
            this.buttonAddWaterMeter.Location = new System.Drawing.Point(180, 7);
            this.buttonAddWaterMeter.Name = "buttonAddWaterMeter";
            this.buttonAddWaterMeter.Size = new System.Drawing.Size(160, 26);
            this.buttonAddWaterMeter.Text = "Add water meter";
            this.buttonAddWaterMeter.Click += new System.EventHandler(this.buttonAddWaterMeter_Click);
            //
            // buttonDeleteWaterMeter
            //
            this.buttonDeleteWaterMeter.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteWaterMeter.Name = "buttonDeleteWaterMeter";
            this.buttonDeleteWaterMeter.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteWaterMeter.Text = "Delete water meter";
            this.buttonDeleteWaterMeter.Click += new System.EventHandler(this.buttonDeleteWaterMeter_Click);
            //
            // tabPageStageComponent
            //
            this.tabPageStageComponent.Controls.Add(this.flowLayoutPanelStageComponent);
            this.tabPageStageComponent.Controls.Add(this.panelStageComponentButtons);
            this.tabPageStageComponent.Name = "tabPageStageComponent";
            this.tabPageStageComponent.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStageComponent.Text = "Stage components";
            this.tabPageStageComponent.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelStageComponent
            //
            this.flowLayoutPanelStageComponent.AutoScroll = true;
            this.flowLayoutPanelStageComponent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelStageComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelStageComponent.Name = "flowLayoutPanelStageComponent";
            //
            // panelStageComponentButtons
            //
            this.panelStageComponentButtons.Controls.Add(this.labelStageComponentCaption);
            this.panelStageComponentButtons.Controls.Add(this.labelStageComponentAmount);
            this.panelStageComponentButtons.Controls.Add(this.buttonAddStageComponent);
            this.panelStageComponentButtons.Controls.Add(this.buttonDeleteStageComponent);
            this.panelStageComponentButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStageComponentButtons.Name = "panelStageComponentButtons";
            this.panelStageComponentButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelStageComponentCaption
            //
            this.labelStageComponentCaption.AutoSize = true;
            this.labelStageComponentCaption.Location = new System.Drawing.Point(8, 14);
            this.labelStageComponentCaption.Name = "labelStageComponentCaption";
            this.labelStageComponentCaption.Text = "Stage components:";
            //
            // labelStageComponentAmount
            //
            this.labelStageComponentAmount.AutoSize = true;
            this.labelStageComponentAmount.Location = new System.Drawing.Point(140, 14);
            this.labelStageComponentAmount.Name = "labelStageComponentAmount";
            this.labelStageComponentAmount.Text = "0";
            //
            // buttonAddStageComponent
            //
            this.buttonAddStageComponent.Location = new System.Drawing.Point(180, 7);
            this.buttonAddStageComponent.Name = "buttonAddStageComponent";
            this.buttonAddStageComponent.Size = new System.Drawing.Size(160, 26);
            this.buttonAddStageComponent.Text = "Add stage component";
            this.buttonAddStageComponent.Click += new System.EventHandler(this.buttonAddStageComponent_Click);
            //
            // buttonDeleteStageComponent
            //
            this.buttonDeleteStageComponent.Location = new System.Drawing.Point(346, 7);
            this.buttonDeleteStageComponent.Name = "buttonDeleteStageComponent";
            this.buttonDeleteStageComponent.Size = new System.Drawing.Size(160, 26);
            this.buttonDeleteStageComponent.Text = "Delete stage component";
            this.buttonDeleteStageComponent.Click += new System.EventHandler(this.buttonDeleteStageComponent_Click);
            //
            // tabPageSurplusCtrl
            //
            this.tabPageSurplusCtrl.Controls.Add(this.flowLayoutPanelSurplusCtrl);
            this.tabPageSurplusCtrl.Controls.Add(this.panelSurplusCtrlButtons);
            this.tabPageSurplusCtrl.Name = "tabPageSurplusCtrl";
            this.tabPageSurplusCtrl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSurplusCtrl.Text = "Surplus Controller";
            this.tabPageSurplusCtrl.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanelSurplusCtrl
            //
            this.flowLayoutPanelSurplusCtrl.AutoScroll = true;
            this.flowLayoutPanelSurplusCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelSurplusCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSurplusCtrl.Name = "flowLayoutPanelSurplusCtrl";
            //
            // panelSurplusCtrlButtons
            //
            this.panelSurplusCtrlButtons.Controls.Add(this.labelSurplusCtrlCaption);
            this.panelSurplusCtrlButtons.Controls.Add(this.labelSurplusCtrlAmount);
            this.panelSurplusCtrlButtons.Controls.Add(this.buttonAddSurplusCtrl);
            this.panelSurplusCtrlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSurplusCtrlButtons.Name = "panelSurplusCtrlButtons";
            this.panelSurplusCtrlButtons.Size = new System.Drawing.Size(970, 40);
            //
            // labelSurplusCtrlCaption
            //
            this.labelSurplusCtrlCaption.AutoSize = true;
            this.labelSurplusCtrlCaption.Location = new System.Drawing.Point(8, 14);
            this.labelSurplusCtrlCaption.Name = "labelSurplusCtrlCaption";
            this.labelSurplusCtrlCaption.Text = "Surplus controllers:";
            //
            // labelSurplusCtrlAmount
            //
            this.labelSurplusCtrlAmount.AutoSize = true;
            this.labelSurplusCtrlAmount.Location = new System.Drawing.Point(140, 14);
            this.labelSurplusCtrlAmount.Name = "labelSurplusCtrlAmount";
            this.labelSurplusCtrlAmount.Text = "0";
            //
            // buttonAddSurplusCtrl
            //
            this.buttonAddSurplusCtrl.Location = new System.Drawing.Point(180, 7);
            this.buttonAddSurplusCtrl.Name = "buttonAddSurplusCtrl";
            this.buttonAddSurplusCtrl.Size = new System.Drawing.Size(160, 26);
            this.buttonAddSurplusCtrl.Text = "Add surplus controller";
            this.buttonAddSurplusCtrl.Click += new System.EventHandler(this.buttonAddSurplusCtrl_Click);
            //
            // tabPageUpdateInst
            //
            this.tabPageUpdateInst.Controls.Add(this.labelPublishInstInfo);
            this.tabPageUpdateInst.Controls.Add(this.buttonPublishInst);
            this.tabPageUpdateInst.Controls.Add(this.progressBarPublishInst);
            this.tabPageUpdateInst.Controls.Add(this.labelPublishInst);
            this.tabPageUpdateInst.Controls.Add(this.buttonRestartController);
            this.tabPageUpdateInst.Name = "tabPageUpdateInst";
            this.tabPageUpdateInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpdateInst.Text = "Update the installation";
            this.tabPageUpdateInst.UseVisualStyleBackColor = true;
            //
            // labelPublishInstInfo
            //
            this.labelPublishInstInfo.AutoSize = true;
            this.labelPublishInstInfo.Location = new System.Drawing.Point(20, 20);
            this.labelPublishInstInfo.Name = "labelPublishInstInfo";
            this.labelPublishInstInfo.Text = "Press Publish to update the installation in the cloud.";
            //
            // buttonPublishInst
            //
            this.buttonPublishInst.Location = new System.Drawing.Point(20, 50);
            this.buttonPublishInst.Name = "buttonPublishInst";
            this.buttonPublishInst.Size = new System.Drawing.Size(160, 30);
            this.buttonPublishInst.Text = "Publish";
            this.buttonPublishInst.Click += new System.EventHandler(this.buttonPublishInst_Click);
            //
            // progressBarPublishInst
            //
            this.progressBarPublishInst.Location = new System.Drawing.Point(20, 95);
            this.progressBarPublishInst.Name = "progressBarPublishInst";
            this.progressBarPublishInst.Size = new System.Drawing.Size(400, 20);
            this.progressBarPublishInst.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarPublishInst.Visible = false;
            //
            // labelPublishInst
            //
            this.labelPublishInst.AutoSize = true;
            this.labelPublishInst.Location = new System.Drawing.Point(20, 125);
            this.labelPublishInst.Name = "labelPublishInst";
            this.labelPublishInst.Text = "";
            this.labelPublishInst.Visible = false;
            //
            // buttonRestartController
            //
            this.buttonRestartController.Location = new System.Drawing.Point(20, 175);
            this.buttonRestartController.Name = "buttonRestartController";
            this.buttonRestartController.Size = new System.Drawing.Size(160, 30);
            this.buttonRestartController.Text = "Restart controller";
            this.buttonRestartController.Visible = false;
            //
            // tabPageCreateInst
            //
            this.tabPageCreateInst.Controls.Add(this.labelCreateInstInfo);
            this.tabPageCreateInst.Controls.Add(this.buttonCreateInst);
            this.tabPageCreateInst.Controls.Add(this.progressBarCreateInst);
            this.tabPageCreateInst.Controls.Add(this.labelInstCreated);
            this.tabPageCreateInst.Name = "tabPageCreateInst";
            this.tabPageCreateInst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCreateInst.Text = "Create the installation";
            this.tabPageCreateInst.UseVisualStyleBackColor = true;
            //
            // labelCreateInstInfo
            //
            this.labelCreateInstInfo.AutoSize = true;
            this.labelCreateInstInfo.Location = new System.Drawing.Point(20, 20);
            this.labelCreateInstInfo.Name = "labelCreateInstInfo";
            this.labelCreateInstInfo.Text = "Press Create installation to create the installation in the cloud.";
            //
            // buttonCreateInst
            //
            this.buttonCreateInst.Location = new System.Drawing.Point(20, 50);
            this.buttonCreateInst.Name = "buttonCreateInst";
            this.buttonCreateInst.Size = new System.Drawing.Size(160, 30);
            this.buttonCreateInst.Text = "Create installation";
            this.buttonCreateInst.Click += new System.EventHandler(this.buttonCreateInst_Click);
            //
            // progressBarCreateInst
            //
            this.progressBarCreateInst.Location = new System.Drawing.Point(20, 95);
            this.progressBarCreateInst.Name = "progressBarCreateInst";
            this.progressBarCreateInst.Size = new System.Drawing.Size(400, 20);
            this.progressBarCreateInst.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarCreateInst.Visible = false;
            //
            // labelInstCreated
            //
            this.labelInstCreated.AutoSize = true;
            this.labelInstCreated.Location = new System.Drawing.Point(20, 125);
            this.labelInstCreated.Name = "labelInstCreated";
            this.labelInstCreated.Text = "";
            this.labelInstCreated.Visible = false;
            //
            // tabPageUser
            //
            this.tabPageUser.Controls.Add(this.groupBoxNewUser);
            this.tabPageUser.Controls.Add(this.groupBoxExistingUser);
            this.tabPageUser.Controls.Add(this.labelAllCreated);
            this.tabPageUser.Name = "tabPageUser";
            this.tabPageUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUser.Text = "User";
            this.tabPageUser.UseVisualStyleBackColor = true;
            //
            // groupBoxNewUser
            //
            this.groupBoxNewUser.Controls.Add(this.labelUserName);
            this.groupBoxNewUser.Controls.Add(this.textBoxUserName);
            this.groupBoxNewUser.Controls.Add(this.labelUserUserName);
            this.groupBoxNewUser.Controls.Add(this.textBoxUserUserName);
            this.groupBoxNewUser.Controls.Add(this.pictureBoxUserUserNameOk);
            this.groupBoxNewUser.Controls.Add(this.labelUserPassword);
            this.groupBoxNewUser.Controls.Add(this.textBoxUserPassword);
            this.groupBoxNewUser.Controls.Add(this.pictureBoxUserPasswordOk);
            this.groupBoxNewUser.Controls.Add(this.labelUserEmail);
            this.groupBoxNewUser.Controls.Add(this.textBoxUserEmail);
            this.groupBoxNewUser.Controls.Add(this.labelUserCellPhone);
            this.groupBoxNewUser.Controls.Add(this.countryCodes_ComboBox);
            this.groupBoxNewUser.Controls.Add(this.textBoxUserCellPhone);
            this.groupBoxNewUser.Controls.Add(this.buttonCreateSystem);
            this.groupBoxNewUser.Controls.Add(this.buttonCreateUser);
            this.groupBoxNewUser.Location = new System.Drawing.Point(20, 15);
            this.groupBoxNewUser.Name = "groupBoxNewUser";
            this.groupBoxNewUser.Size = new System.Drawing.Size(520, 235);
            this.groupBoxNewUser.Text = "Create a new user account";
            //
            // labelUserName
            //
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(15, 30);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "Full name:";
            //
            // textBoxUserName
            //
            this.textBoxUserName.Location = new System.Drawing.Point(150, 27);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(250, 20);
            //
            // labelUserUserName
            //
            this.labelUserUserName.AutoSize = true;
            this.labelUserUserName.Location = new System.Drawing.Point(15, 60);
            this.labelUserUserName.Name = "labelUserUserName";
            this.labelUserUserName.Text = "User name:";
            //
            // textBoxUserUserName
            //
            this.textBoxUserUserName.Location = new System.Drawing.Point(150, 57);
            this.textBoxUserUserName.Name = "textBoxUserUserName";
            this.textBoxUserUserName.Size = new System.Drawing.Size(250, 20);
            //
            // pictureBoxUserUserNameOk
            //
            this.pictureBoxUserUserNameOk.Location = new System.Drawing.Point(410, 55);
            this.pictureBoxUserUserNameOk.Name = "pictureBoxUserUserNameOk";
            this.pictureBoxUserUserNameOk.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxUserUserNameOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxUserUserNameOk.TabStop = false;
            this.pictureBoxUserUserNameOk.Visible = false;
            //
            // labelUserPassword
            //
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(15, 90);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Text = "Password:";
            //
            // textBoxUserPassword
            //
            this.textBoxUserPassword.Location = new System.Drawing.Point(150, 87);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.Size = new System.Drawing.Size(250, 20);
            this.textBoxUserPassword.UseSystemPasswordChar = true;
            //
            // pictureBoxUserPasswordOk
            //
            this.pictureBoxUserPasswordOk.Location = new System.Drawing.Point(410, 85);
            this.pictureBoxUserPasswordOk.Name = "pictureBoxUserPasswordOk";
            this.pictureBoxUserPasswordOk.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxUserPasswordOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxUserPasswordOk.TabStop = false;
            this.pictureBoxUserPasswordOk.Visible = false;
            //
            // labelUserEmail
            //
            this.labelUserEmail.AutoSize = true;
            this.labelUserEmail.Location = new System.Drawing.Point(15, 120);
            this.labelUserEmail.Name = "labelUserEmail";
            this.labelUserEmail.Text = "E-mail:";
            //
            // textBoxUserEmail
            //
            this.textBoxUserEmail.Location = new System.Drawing.Point(150, 117);
            this.textBoxUserEmail.Name = "textBoxUserEmail";
            this.textBoxUserEmail.Size = new System.Drawing.Size(250, 20);
            //
            // labelUserCellPhone
            //
            this.labelUserCellPhone.AutoSize = true;
            this.labelUserCellPhone.Location = new System.Drawing.Point(15, 150);
            this.labelUserCellPhone.Name = "labelUserCellPhone";
            this.labelUserCellPhone.Text = "Cell phone:";
            //
            // countryCodes_ComboBox
            //
            this.countryCodes_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCodes_ComboBox.FormattingEnabled = true;
            this.countryCodes_ComboBox.Location = new System.Drawing.Point(150, 147);
            this.countryCodes_ComboBox.Name = "countryCodes_ComboBox";
            this.countryCodes_ComboBox.Size = new System.Drawing.Size(90, 21);
            //
            // textBoxUserCellPhone
            //
            this.textBoxUserCellPhone.Location = new System.Drawing.Point(246, 147);
            this.textBoxUserCellPhone.Name = "textBoxUserCellPhone";
            this.textBoxUserCellPhone.Size = new System.Drawing.Size(154, 20);
            //
            // buttonCreateSystem
            //
            this.buttonCreateSystem.Location = new System.Drawing.Point(150, 185);
            this.buttonCreateSystem.Name = "buttonCreateSystem";
            this.buttonCreateSystem.Size = new System.Drawing.Size(120, 28);
            this.buttonCreateSystem.Text = "Create user";
            this.buttonCreateSystem.Click += new System.EventHandler(this.buttonCreateSystem_Click);
            //
            // buttonCreateUser
            //
            this.buttonCreateUser.Location = new System.Drawing.Point(280, 185);
            this.buttonCreateUser.Name = "buttonCreateUser";
            this.buttonCreateUser.Size = new System.Drawing.Size(120, 28);
            this.buttonCreateUser.Text = "Create user";
            this.buttonCreateUser.Visible = false;
            this.buttonCreateUser.Click += new System.EventHandler(this.buttonCreateUser_Click);
            //
            // groupBoxExistingUser
            //
            this.groupBoxExistingUser.Controls.Add(this.labelExistingUserName);
            this.groupBoxExistingUser.Controls.Add(this.textBoxExistingUserName);
            this.groupBoxExistingUser.Controls.Add(this.button1);
            this.groupBoxExistingUser.Location = new System.Drawing.Point(20, 265);
            this.groupBoxExistingUser.Name = "groupBoxExistingUser";
            this.groupBoxExistingUser.Size = new System.Drawing.Size(520, 105);
            this.groupBoxExistingUser.Text = "Give an existing user access to the installation";
            //
            // labelExistingUserName
            //
            this.labelExistingUserName.AutoSize = true;
            this.labelExistingUserName.Location = new System.Drawing.Point(15, 33);
            this.labelExistingUserName.Name = "labelExistingUserName";
            this.labelExistingUserName.Text = "User name:";
            //
            // textBoxExistingUserName
            //
            this.textBoxExistingUserName.Location = new System.Drawing.Point(150, 30);
            this.textBoxExistingUserName.Name = "textBoxExistingUserName";
            this.textBoxExistingUserName.Size = new System.Drawing.Size(250, 20);
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(150, 62);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 28);
            this.button1.Text = "Give access";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // labelAllCreated
            //
            this.labelAllCreated.AutoSize = true;
            this.labelAllCreated.ForeColor = System.Drawing.Color.Green;
            this.labelAllCreated.Location = new System.Drawing.Point(20, 385);
            this.labelAllCreated.Name = "labelAllCreated";
            this.labelAllCreated.Text = "Done: the user has access to the installation.";
            this.labelAllCreated.Visible = false;
            //
            // backgroundWorkerGetInstallation
            //
            this.backgroundWorkerGetInstallation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGetInstallation_DoWork);
            this.backgroundWorkerGetInstallation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGetInstallation_RunWorkerCompleted);
            //
            // backgroundWorkerCreateInst
            //
            this.backgroundWorkerCreateInst.WorkerReportsProgress = true;
            this.backgroundWorkerCreateInst.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCreateInst_DoWork);
            this.backgroundWorkerCreateInst.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerCreateInst_ProgressChanged);
            this.backgroundWorkerCreateInst.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCreateInst_RunWorkerCompleted);
            //
            // backgroundWorkerPublishInst
            //
            this.backgroundWorkerPublishInst.WorkerReportsProgress = true;
            this.backgroundWorkerPublishInst.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPublishInst_DoWork);
            this.backgroundWorkerPublishInst.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerPublishInst_ProgressChanged);
            this.backgroundWorkerPublishInst.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPublishInst_RunWorkerCompleted);
            //
            // panel2
            //
            this.panel2.Controls.Add(this.buttonWizBack);
            this.panel2.Controls.Add(this.buttonWizFor);
            this.panel2.Controls.Add(this.buttonWizEnd);
            this.panel2.Controls.Add(this.buttonWizSave);
            this.panel2.Controls.Add(this.buttonWizCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Enabled = false;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 44);
            //
            // buttonWizBack
            //
            this.buttonWizBack.Location = new System.Drawing.Point(12, 9);
            this.buttonWizBack.Name = "buttonWizBack";
            this.buttonWizBack.Size = new System.Drawing.Size(90, 26);
            this.buttonWizBack.Text = "< Back";
            this.buttonWizBack.Click += new System.EventHandler(this.buttonWizBack_Click);
            //
            // buttonWizFor
            //
            this.buttonWizFor.Location = new System.Drawing.Point(108, 9);
            this.buttonWizFor.Name = "buttonWizFor";
            this.buttonWizFor.Size = new System.Drawing.Size(90, 26);
            this.buttonWizFor.Text = "Next >";
            this.buttonWizFor.Click += new System.EventHandler(this.buttonWizFor_Click);
            //
            // buttonWizEnd
            //
            this.buttonWizEnd.Location = new System.Drawing.Point(204, 9);
            this.buttonWizEnd.Name = "buttonWizEnd";
            this.buttonWizEnd.Size = new System.Drawing.Size(90, 26);
            this.buttonWizEnd.Text = "End >>";
            this.buttonWizEnd.Click += new System.EventHandler(this.buttonWizEnd_Click);
            //
            // buttonWizSave
            //
            this.buttonWizSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonWizSave.Location = new System.Drawing.Point(786, 9);
            this.buttonWizSave.Name = "buttonWizSave";
            this.buttonWizSave.Size = new System.Drawing.Size(90, 26);
            this.buttonWizSave.Text = "Save";
            this.buttonWizSave.Click += new System.EventHandler(this.buttonWizSave_Click);
            //
            // buttonWizCancel
            //
            this.buttonWizCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonWizCancel.Location = new System.Drawing.Point(882, 9);
            this.buttonWizCancel.Name = "buttonWizCancel";
            this.buttonWizCancel.Size = new System.Drawing.Size(90, 26);
            this.buttonWizCancel.Text = "Cancel";
            this.buttonWizCancel.Click += new System.EventHandler(this.buttonWizCancel_Click);
            //
            // timerValmeRaServerCheck
            //
            this.timerValmeRaServerCheck.Enabled = true;
            this.timerValmeRaServerCheck.Interval = 5000;
            this.timerValmeRaServerCheck.Tick += new System.EventHandler(this.timerValmeRaServerCheck_Tick);
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.tabControlWizard);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelTopBanner);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelriVex";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panelTopBanner.ResumeLayout(false);
            this.panelTopBanner.PerformLayout();
            this.tabControlWizard.ResumeLayout(false);
            this.tabPageHome.ResumeLayout(false);
            this.tabPageHome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHC5Cnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnoRelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZigBeeDev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeatCtrlCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCarCharger)).EndInit();
            this.tabPageOpenInst.ResumeLayout(false);
            this.tabPageOpenInst.PerformLayout();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.tabPageNewInst.ResumeLayout(false);
            this.tabPageNewInst.PerformLayout();
            this.tabPageInst.ResumeLayout(false);
            this.tabPageInst.PerformLayout();
            this.tabPageWizard.ResumeLayout(false);
            this.tabPageWizard.PerformLayout();
            this.tabPageEditInst.ResumeLayout(false);
            this.tabPageEditInst.PerformLayout();
            this.tabPageHC5M.ResumeLayout(false);
            this.tabPageHC5M.PerformLayout();
            this.tabPageIM04.ResumeLayout(false);
            this.tabPageIM04.PerformLayout();
            this.panelIM04Buttons.ResumeLayout(false);
            this.panelIM04Buttons.PerformLayout();
            this.tabPageSCGH04.ResumeLayout(false);
            this.tabPageSCGH04.PerformLayout();
            this.panelSCGH04Buttons.ResumeLayout(false);
            this.panelSCGH04Buttons.PerformLayout();
            this.tabPageCardReader.ResumeLayout(false);
            this.tabPageCardReader.PerformLayout();
            this.panelCardReaderButtons.ResumeLayout(false);
            this.panelCardReaderButtons.PerformLayout();
            this.tabPageEnOcean.ResumeLayout(false);
            this.tabPageEnOcean.PerformLayout();
            this.groupBoxEnOceanDev.ResumeLayout(false);
            this.groupBoxEnOceanDev.PerformLayout();
            this.tabPageZigBeeDev.ResumeLayout(false);
            this.tabPageZigBeeDev.PerformLayout();
            this.panelZigBeeDevButtons.ResumeLayout(false);
            this.panelZigBeeDevButtons.PerformLayout();
            this.tabPageHeatCtrl.ResumeLayout(false);
            this.tabPageHeatCtrl.PerformLayout();
            this.panelHeatCtrlButtons.ResumeLayout(false);
            this.panelHeatCtrlButtons.PerformLayout();
            this.tabPageTest.ResumeLayout(false);
            this.tabPageTest.PerformLayout();
            this.tabPageMixer.ResumeLayout(false);
            this.tabPageMixer.PerformLayout();
            this.panelMixerButtons.ResumeLayout(false);
            this.panelMixerButtons.PerformLayout();
            this.tabPageHotWater.ResumeLayout(false);
            this.tabPageHotWater.PerformLayout();
            this.tabPageHeatPump.ResumeLayout(false);
            this.tabPageHeatPump.PerformLayout();
            this.panelHeatPumpButtons.ResumeLayout(false);
            this.panelHeatPumpButtons.PerformLayout();
            this.tabPageVentilation.ResumeLayout(false);
            this.tabPageVentilation.PerformLayout();
            this.panelVentilationButtons.ResumeLayout(false);
            this.panelVentilationButtons.PerformLayout();
            this.tabPageOnOff.ResumeLayout(false);
            this.tabPageOnOff.PerformLayout();
            this.panelOnOffButtons.ResumeLayout(false);
            this.panelOnOffButtons.PerformLayout();
            this.tabPagePriceAwareEnergySwitch.ResumeLayout(false);
            this.tabPagePriceAwareEnergySwitch.PerformLayout();
            this.panelPriceAwareEnergySwitchButtons.ResumeLayout(false);
            this.panelPriceAwareEnergySwitchButtons.PerformLayout();
            this.tabPageDoorLock.ResumeLayout(false);
            this.tabPageDoorLock.PerformLayout();
            this.panelDoorLockButtons.ResumeLayout(false);
            this.panelDoorLockButtons.PerformLayout();
            this.tabPageSecurityAlarm.ResumeLayout(false);
            this.panelSecurityAlarmButtons.ResumeLayout(false);
            this.panelSecurityAlarmButtons.PerformLayout();
            this.tabPageTempSens.ResumeLayout(false);
            this.panelAuxTempSens.ResumeLayout(false);
            this.panelTempSensButtons.ResumeLayout(false);
            this.panelTempSensButtons.PerformLayout();
            this.panelAuxMeasVal.ResumeLayout(false);
            this.panelAuxMeasValButtons.ResumeLayout(false);
            this.panelAuxMeasValButtons.PerformLayout();
            this.tabPageVirtualPowerPlants.ResumeLayout(false);
            this.panelVirtualPowerPlantButtons.ResumeLayout(false);
            this.panelVirtualPowerPlantButtons.PerformLayout();
            this.tabPageCurtain.ResumeLayout(false);
            this.tabPageCurtain.PerformLayout();
            this.panelCurtainButtons.ResumeLayout(false);
            this.panelCurtainButtons.PerformLayout();
            this.tabPageCarCharger.ResumeLayout(false);
            this.tabPageCarCharger.PerformLayout();
            this.panelCarChargerButtons.ResumeLayout(false);
            this.panelCarChargerButtons.PerformLayout();
            this.tabPagePowerMeter.ResumeLayout(false);
            this.tabPagePowerMeter.PerformLayout();
            this.panelPowerMeterButtons.ResumeLayout(false);
            this.panelPowerMeterButtons.PerformLayout();
            this.tabPageEnergyMeter.ResumeLayout(false);
            this.tabPageEnergyMeter.PerformLayout();
            this.panelEnergyMeterButtons.ResumeLayout(false);
            this.panelEnergyMeterButtons.PerformLayout();
            this.tabPageWaterMeter.ResumeLayout(false);
            this.tabPageWaterMeter.PerformLayout();
            this.panelWaterMeterButtons.ResumeLayout(false);
            this.panelWaterMeterButtons.PerformLayout();
            this.tabPageStageComponent.ResumeLayout(false);
            this.tabPageStageComponent.PerformLayout();
            this.panelStageComponentButtons.ResumeLayout(false);
            this.panelStageComponentButtons.PerformLayout();
            this.tabPageSurplusCtrl.ResumeLayout(false);
            this.tabPageSurplusCtrl.PerformLayout();
            this.panelSurplusCtrlButtons.ResumeLayout(false);
            this.panelSurplusCtrlButtons.PerformLayout();
            this.tabPageUpdateInst.ResumeLayout(false);
            this.tabPageUpdateInst.PerformLayout();
            this.tabPageCreateInst.ResumeLayout(false);
            this.tabPageCreateInst.PerformLayout();
            this.tabPageUser.ResumeLayout(false);
            this.tabPageUser.PerformLayout();
            this.groupBoxNewUser.ResumeLayout(false);
            this.groupBoxNewUser.PerformLayout();
            this.groupBoxExistingUser.ResumeLayout(false);
            this.groupBoxExistingUser.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// This strip is assigned to MainMenuStrip, so keyboard access goes to it; the &amp; in
        /// item texts marks the mnemonic, so Alt+F opens File and N then picks New installation.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyInstallationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openSavedSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Its buttons repeat the menu commands and add Apply template and Print, which both start
        /// disabled, and SC, which starts hidden.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonCreateInstallation;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenInstallation;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenSavedSystem;
        private System.Windows.Forms.ToolStripButton toolStripButtonApplyTemplate;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonSC;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Spring is true, so this label takes all the status-bar width left over after the
        /// connection label, which pushes the connection label to the right end.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFile;
        /// <summary>
        /// Starts with the cannot-connect text, so the bar reports no connection until a handler
        /// overwrites it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInternetStatus;
        private System.Windows.Forms.Panel panelTopBanner;
        private System.Windows.Forms.Label labelWizCap;
        /// <summary>
        /// Anchored top and right at x 940 with width 32 in the 984-wide banner, so it keeps a
        /// 12-pixel right margin (984 − 940 − 32) as the window resizes. Arrowpanel at x 900 keeps
        /// 52 pixels. Zoom scales any background image into the 32×32 box.
        /// </summary>
        private System.Windows.Forms.Panel pointsPanel;
        private System.Windows.Forms.Panel Arrowpanel;
        /// <summary>
        /// Page indices follow the Add order: Home is 0, open-installation is 1, create is 2, Test
        /// is 13, and User is 33, for 34 pages in all. Any code that navigates by SelectedIndex
        /// changes meaning if a page is inserted, removed or reordered.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlWizard;
        private System.Windows.Forms.TabPage tabPageHome;
        private System.Windows.Forms.Label label46;
        /// <summary>
        /// The wizard bar starts with Enabled set to false. While the panel is disabled, Back,
        /// Next, End, Save and Cancel cannot be used either, whatever their own Enabled values are.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonWizBack;
        private System.Windows.Forms.Button buttonWizFor;
        private System.Windows.Forms.Button buttonWizEnd;
        private System.Windows.Forms.Button buttonWizCancel;
        private System.Windows.Forms.Button buttonWizSave;
        /// <summary>
        /// Interval 5000 gives one Tick every 5 s, raised through the message loop on the UI
        /// thread. Ticks therefore never overlap, but a handler that blocks on the network freezes
        /// the whole window for as long as it waits.
        /// </summary>
        private System.Windows.Forms.Timer timerValmeRaServerCheck;
        private System.Windows.Forms.TabPage tabPageOpenInst;
        private System.Windows.Forms.Panel panelLogin;
        private System.Windows.Forms.Label labelLoginUsername;
        /// <summary>
        /// Declared internal rather than private, so other types in the same assembly can read or
        /// set the login name and, through TBPassword, the masked password text.
        /// </summary>
        internal System.Windows.Forms.TextBox TBUsername;
        private System.Windows.Forms.Label labelLoginPassword;
        internal System.Windows.Forms.TextBox TBPassword;
        private System.Windows.Forms.Button BtnLogin;
        /// <summary>
        /// Marquee style shows an indeterminate animation in which Value plays no part; the bar
        /// starts hidden and is meant to be shown while the installation is fetched.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarGetInstallation;
        private System.Windows.Forms.Label labelCloudInstName;
        private System.Windows.Forms.TextBox textBoxCloudInstName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxCloudMac;
        private System.Windows.Forms.PictureBox pictureBoxCloud;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TabPage tabPageNewInst;
        private System.Windows.Forms.Label labelCreateInstallType;
        /// <summary>
        /// SelectedIndex 0 is assigned after the three items are added; that order matters, because
        /// setting an index on an empty list throws ArgumentOutOfRangeException. The page therefore
        /// opens with the first entry selected.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCreateInstallType;
        private System.Windows.Forms.Label labelMac;
        private System.Windows.Forms.TextBox textBoxMac;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBoxMacResult;
        private System.Windows.Forms.Label labelMacResult;
        private System.Windows.Forms.CheckBox checkBoxCreateSetupCommunication;
        private System.Windows.Forms.Label labelCreateBaudRate;
        /// <summary>
        /// Items are strings such as "9600", so the selection must be parsed to get a number. Like
        /// the parity and stop-bit lists, this list starts disabled and unselected (SelectedIndex
        /// −1).
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCreateBaudRate;
        private System.Windows.Forms.Label labelCreateParity;
        private System.Windows.Forms.ComboBox comboBoxCreateParity;
        private System.Windows.Forms.Label labelCreateStopBit;
        private System.Windows.Forms.ComboBox comboBoxCreateStopBit;
        private System.Windows.Forms.Label labelCreatePowerNetwork;
        private System.Windows.Forms.ComboBox comboBoxCreatePowerNetwork;
        private System.Windows.Forms.Label labelCreateSearchPowerSupplier;
        private System.Windows.Forms.TextBox textBoxCreateSearchPowerSupplier;
        private System.Windows.Forms.Label labelCreatePowerTariff;
        /// <summary>
        /// With SuggestAppend and CustomSource, suggestions come only from this box's
        /// AutoCompleteCustomSource collection. That collection is empty after construction, so
        /// nothing is suggested until it is filled; textBoxEditPowerTariff works the same way.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCreatePowerTariff;
        private System.Windows.Forms.Label labelCreateCustomerType;
        private System.Windows.Forms.ComboBox comboBoxCreateCustomerType;
        private System.Windows.Forms.TabPage tabPageInst;
        private System.Windows.Forms.Label labelInstName;
        private System.Windows.Forms.TextBox textBoxInstName;
        private System.Windows.Forms.Label labelInstCity;
        /// <summary>
        /// Its TextChanged event is wired to ValidatingCityName, so that handler runs on every
        /// keystroke and on every Text assignment from code, not only when focus leaves the box.
        /// </summary>
        private System.Windows.Forms.TextBox txtcityname;
        private System.Windows.Forms.Label labelInstCountry;
        /// <summary>
        /// DropDownList accepts only the seven listed countries, and no entry is selected at start,
        /// so SelectedIndex is −1 and SelectedItem is null until one is chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCountry;
        private System.Windows.Forms.Label labelInstallationInformation;
        private System.Windows.Forms.TextBox textBoxInstallationInformation;
        private System.Windows.Forms.TabPage tabPageWizard;
        private System.Windows.Forms.Label labelWizType;
        private System.Windows.Forms.Button buttonWizZoe;
        private System.Windows.Forms.Button buttonWizCop;
        private System.Windows.Forms.Button buttonWizAdv;
        private System.Windows.Forms.TabPage tabPageEditInst;
        private System.Windows.Forms.Label labelEditMac;
        private System.Windows.Forms.TextBox textBoxEditMac;
        private System.Windows.Forms.Button buttonCheckEditMac;
        private System.Windows.Forms.PictureBox pictureBoxEditMacResult;
        private System.Windows.Forms.Label labelEditMacResult;
        private System.Windows.Forms.CheckBox checkBoxEditSetupCommunication;
        private System.Windows.Forms.Label labelEditBaudRate;
        private System.Windows.Forms.ComboBox comboBoxEditBaudRate;
        private System.Windows.Forms.Label labelEditParity;
        private System.Windows.Forms.ComboBox comboBoxEditParity;
        private System.Windows.Forms.Label labelEditStopBit;
        private System.Windows.Forms.ComboBox comboBoxEditStopBit;
        private System.Windows.Forms.Label labelEditPowerNetwork;
        private System.Windows.Forms.ComboBox comboBoxEditPowerNetwork;
        private System.Windows.Forms.Label labelEditSearchPowerSupplier;
        private System.Windows.Forms.TextBox textBoxEditSearchPowerSupplier;
        private System.Windows.Forms.Label labelEditPowerTariff;
        private System.Windows.Forms.TextBox textBoxEditPowerTariff;
        private System.Windows.Forms.Label labelEditCustomerType;
        private System.Windows.Forms.ComboBox comboBoxEditCustomerType;
        /// <summary>
        /// A Leave handler is attached, so work tied to this page runs when focus moves from a
        /// control on the page to one outside it.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageHC5M;
        private System.Windows.Forms.Label labelHC5Cnt;
        /// <summary>
        /// No range is set, so the NumericUpDown defaults apply: Minimum 0, Maximum 100, Value 0
        /// and Increment 1. A typed 150 is clamped to 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownHC5Cnt;
        private System.Windows.Forms.TabPage tabPageIM04;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIM04;
        private System.Windows.Forms.Panel panelIM04Buttons;
        private System.Windows.Forms.Button buttonIM04Add;
        private System.Windows.Forms.Button buttonIM04Del;
        private System.Windows.Forms.TabPage tabPageSCGH04;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSCGH04;
        private System.Windows.Forms.Panel panelSCGH04Buttons;
        private System.Windows.Forms.Button buttonSCGH04Add;
        private System.Windows.Forms.Button buttonSCGH04Delete;
        private System.Windows.Forms.TabPage tabPageCardReader;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCardReader;
        private System.Windows.Forms.Panel panelCardReaderButtons;
        private System.Windows.Forms.Button buttonCardReaderAdd;
        private System.Windows.Forms.Button buttonCardReaderDelete;
        private System.Windows.Forms.TabPage tabPageEnOcean;
        /// <summary>
        /// ReadOnly, with user adding and deleting turned off and MultiSelect false, so rows change
        /// only from code and at most one full row is selected at a time; SelectionChanged reacts
        /// to each change of that row.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewEno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoType;
        /// <summary>
        /// This column and the next three (type number, index, configuration, cloud id) are hidden
        /// but still hold a value per row. Code that reads them by column name depends on the Name
        /// values set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoTypeInt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIdx;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCnf;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCloudId;
        private System.Windows.Forms.Button buttonEnoAdd;
        private System.Windows.Forms.Button buttonEnoEdit;
        private System.Windows.Forms.Button buttonEnoDelete;
        private System.Windows.Forms.Button buttonEnoCancel;
        private System.Windows.Forms.Button buttonEnoApply;
        private System.Windows.Forms.Button buttonEnoAddCSV;
        private System.Windows.Forms.Button buttonEnoAddExecute;
        private System.Windows.Forms.Button buttonEnoAddCancel;
        private System.Windows.Forms.GroupBox groupBoxEnOceanDev;
        private System.Windows.Forms.Label labelEnoId;
        /// <summary>
        /// MaxLength 8 caps typed or pasted input at 8 characters; text assigned to the Text
        /// property from code is not limited by it.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxEnoId;
        private System.Windows.Forms.Label labelEnoName;
        private System.Windows.Forms.TextBox textBoxEnoName;
        private System.Windows.Forms.Label labelEnoType;
        private System.Windows.Forms.ComboBox comboBoxEnoType;
        private System.Windows.Forms.Label labelEnoOprState;
        private System.Windows.Forms.Label labelEnoRelays;
        /// <summary>
        /// Read-only with single selection like the device grid. Only the relay-name column is
        /// visible, 580 wide in the 600-wide grid, while the cloud-id and output columns are
        /// hidden.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewEnoRelays;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoRelayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoRelayCloudId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnoRelayIdx;
        private System.Windows.Forms.Label labelEnoRelayName;
        private System.Windows.Forms.TextBox textBoxEnoRelayName;
        private System.Windows.Forms.Button buttonEnoRelayAdd;
        private System.Windows.Forms.Button buttonEnoRelayApply;
        private System.Windows.Forms.Button buttonEnoRelayDelete;
        private System.Windows.Forms.TabPage tabPageZigBeeDev;
        /// <summary>
        /// MultiSelect is true here, unlike the EnOcean grid, so several full rows can be selected
        /// at once. CellDoubleClick also fires when a column header is double-clicked, and its
        /// RowIndex is then −1.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewZigBeeDev;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnEui;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumnGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnSquidLink;
        private System.Windows.Forms.Panel panelZigBeeDevButtons;
        private System.Windows.Forms.Button buttonZigBeeDevAdd;
        private System.Windows.Forms.Button buttonZigBeeDevDelete;
        private System.Windows.Forms.Button buttonChangeGH04;
        private System.Windows.Forms.Button buttonZigbeeGroups;
        private System.Windows.Forms.Button buttonZigBeeAddCSV;
        private System.Windows.Forms.TabPage tabPageHeatCtrl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelHeatCtrl1;
        private System.Windows.Forms.Panel panelHeatCtrlButtons;
        private System.Windows.Forms.Label labelHeatCtrlCaption;
        private System.Windows.Forms.Label labelHcCnt;
        private System.Windows.Forms.Button buttonHeatCtrlAdd;
        private System.Windows.Forms.Button buttonDeleteTemperatureZone;
        /// <summary>
        /// The Test page sits at index 13 between the heat-zone and mixer pages, so it is reached
        /// only when code selects it.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTest;
        private System.Windows.Forms.Label labelCreateMac;
        private System.Windows.Forms.TextBox textBoxCreateMac;
        private System.Windows.Forms.Button buttonCreateG120;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label labelMaskedTextBox1;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Label labelTextBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label labelTextBox2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label labelHeatCtrlCnt;
        /// <summary>
        /// Uses the same 0 to 100 default range. ValueChanged fires for changes made from code as
        /// well as by the user.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownHeatCtrlCnt;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabPage tabPageMixer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMixer;
        private System.Windows.Forms.Panel panelMixerButtons;
        private System.Windows.Forms.Label labelMixerCaption;
        private System.Windows.Forms.Label labelMixerCnt;
        private System.Windows.Forms.Button buttonMixerAdd;
        private System.Windows.Forms.Button buttonMixerRemove;
        private System.Windows.Forms.TabPage tabPageHotWater;
        private System.Windows.Forms.Label labelHotWaterName;
        private System.Windows.Forms.TextBox textBoxHotWaterName;
        private System.Windows.Forms.TabPage tabPageHeatPump;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelHeatPump;
        private System.Windows.Forms.Panel panelHeatPumpButtons;
        private System.Windows.Forms.Label labelHeatPumpCaption;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button buttonAddHeatPump;
        private System.Windows.Forms.Button buttonDeleteHeatPump;
        private System.Windows.Forms.TabPage tabPageVentilation;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelVentilations;
        private System.Windows.Forms.Panel panelVentilationButtons;
        private System.Windows.Forms.Label labelVentilationCaption;
        private System.Windows.Forms.Label labelVentilationAmount;
        private System.Windows.Forms.Button buttonAddVentilation;
        private System.Windows.Forms.Button buttonDeleteVentilation;
        private System.Windows.Forms.TabPage tabPageOnOff;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelOnOffCtrl;
        private System.Windows.Forms.Panel panelOnOffButtons;
        private System.Windows.Forms.Label labelOnOffCaption;
        private System.Windows.Forms.Label labelAmountOnOffCtrl;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button buttonDeleteOnOff;
        private System.Windows.Forms.TabPage tabPagePriceAwareEnergySwitch;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPriceAwareEnergySwitch;
        private System.Windows.Forms.Panel panelPriceAwareEnergySwitchButtons;
        private System.Windows.Forms.Label labelPriceAwareEnergySwitchCaption;
        private System.Windows.Forms.Label labelAmountPriceAwareEnergySwitch;
        private System.Windows.Forms.Button buttonAddPriceAwareEnergySwitch;
        private System.Windows.Forms.Button buttonDeletePriceAwareEnergySwitch;
        private System.Windows.Forms.TabPage tabPageDoorLock;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDoorLocks;
        private System.Windows.Forms.Panel panelDoorLockButtons;
        private System.Windows.Forms.Label labelDoorLockCaption;
        private System.Windows.Forms.Label labelAmountOfDoorLocks;
        private System.Windows.Forms.Button buttonKeyLockAdd;
        private System.Windows.Forms.Button buttonDeleteDoorLockModule;
        private System.Windows.Forms.TabPage tabPageCurtain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCurtains;
        private System.Windows.Forms.Panel panelCurtainButtons;
        private System.Windows.Forms.Label labelCurtainCaption;
        private System.Windows.Forms.Label labelCurtainsCnt;
        private System.Windows.Forms.Button buttonCurtainAdd;
        private System.Windows.Forms.Button buttonCurtainRemove;
        private System.Windows.Forms.TabPage tabPageSecurityAlarm;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSecurityAlarms;
        private System.Windows.Forms.Panel panelSecurityAlarmButtons;
        private System.Windows.Forms.Label labelSecurityAlarmCaption;
        private System.Windows.Forms.Label labelAmountOfSecurityAlarms;
        private System.Windows.Forms.Button buttonAddSecurityAlarm;
        private System.Windows.Forms.Button buttonDeleteSecurityAlarm;
        private System.Windows.Forms.TabPage tabPageTempSens;
        private System.Windows.Forms.Panel panelAuxTempSens;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTempSens;
        private System.Windows.Forms.Panel panelTempSensButtons;
        private System.Windows.Forms.Label labelTempSensCaption;
        private System.Windows.Forms.Label labelAmountOfTempSens;
        private System.Windows.Forms.Button buttonAddTempSens;
        private System.Windows.Forms.Button buttonDeleteTempSens;
        private System.Windows.Forms.Panel panelAuxMeasVal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAuxMeasVal;
        private System.Windows.Forms.Panel panelAuxMeasValButtons;
        private System.Windows.Forms.Label labelAuxMeasValCaption;
        private System.Windows.Forms.Label labelAmountOfAuxMeasVal;
        private System.Windows.Forms.Button buttonAddAuxMeasVal;
        private System.Windows.Forms.Button buttonDeleteAuxMeasVal;
        private System.Windows.Forms.TabPage tabPageCarCharger;
        /// <summary>
        /// Read-only, multi-select and full-row like the device grid; the hidden type-number column
        /// carries a value next to the visible type text in each row.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewCarCharger;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxCarChargerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxCarChargerTypeInt;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxCarChargerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxCarChargerAddress;
        private System.Windows.Forms.Panel panelCarChargerButtons;
        private System.Windows.Forms.Label labelCarChargerCaption;
        private System.Windows.Forms.Label labelAmountCarCharger;
        private System.Windows.Forms.Button buttonAddCarCharger;
        private System.Windows.Forms.Button buttonDeleteCarCharger;
        private System.Windows.Forms.TabPage tabPagePowerMeter;
        private System.Windows.Forms.Panel panelPowerMeterButtons;
        private System.Windows.Forms.Label labelPowerMeterCaption;
        /// <summary>
        /// The click handler for this button is AddPowerMeter_Click. The power-meter flow panel's
        /// ControlRemoved handler runs whenever any child is removed from that panel, including
        /// removals made from code.
        /// </summary>
        private System.Windows.Forms.Button AddPowerMeter;
        private System.Windows.Forms.Button buttonDeletePowerMeter;
        private System.Windows.Forms.TabPage tabPageVirtualPowerPlants;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelVirtualPowerPlants;
        private System.Windows.Forms.Panel panelVirtualPowerPlantButtons;
        private System.Windows.Forms.Label labelVirtualPowerPlantCaption;
        private System.Windows.Forms.Label labelAmountOfPowerInverters;
        private System.Windows.Forms.Button buttonAddPowerInverter;
        private System.Windows.Forms.Button buttonDeletePowerInverter;
        private System.Windows.Forms.Button buttonVirtualPowerPlantSettings;
        private System.Windows.Forms.TabPage tabPageEnergyMeter;
        private System.Windows.Forms.Panel panelEnergyMeterButtons;
        private System.Windows.Forms.Label labelEnergyMeterCaption;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Button buttonDeleteEnergyMeter;
        private System.Windows.Forms.TabPage tabPageWaterMeter;
        private System.Windows.Forms.Panel panelWaterMeterButtons;
        private System.Windows.Forms.Label labelWaterMeterCaption;
        private System.Windows.Forms.Button buttonAddWaterMeter;
        private System.Windows.Forms.Button buttonDeleteWaterMeter;
        private System.Windows.Forms.TabPage tabPageStageComponent;
        private System.Windows.Forms.Panel panelStageComponentButtons;
        private System.Windows.Forms.Label labelStageComponentCaption;
        private System.Windows.Forms.Button buttonAddStageComponent;
        private System.Windows.Forms.Button buttonDeleteStageComponent;
        private System.Windows.Forms.TabPage tabPageSurplusCtrl;
        private System.Windows.Forms.Panel panelSurplusCtrlButtons;
        private System.Windows.Forms.Label labelSurplusCtrlCaption;
        private System.Windows.Forms.Button buttonAddSurplusCtrl;
        private System.Windows.Forms.TabPage tabPageUpdateInst;
        private System.Windows.Forms.Label labelPublishInstInfo;
        private System.Windows.Forms.Button buttonPublishInst;
        /// <summary>
        /// Marquee style; the publish worker reports progress separately, so this bar only shows
        /// that work is running, not how far it has got.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarPublishInst;
        private System.Windows.Forms.Label labelPublishInst;
        private System.Windows.Forms.Button buttonRestartController;
        private System.Windows.Forms.TabPage tabPageCreateInst;
        private System.Windows.Forms.Label labelCreateInstInfo;
        private System.Windows.Forms.Button buttonCreateInst;
        private System.Windows.Forms.ProgressBar progressBarCreateInst;
        private System.Windows.Forms.Label labelInstCreated;
        private System.Windows.Forms.TabPage tabPageUser;
        private System.Windows.Forms.GroupBox groupBoxNewUser;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelUserUserName;
        private System.Windows.Forms.TextBox textBoxUserUserName;
        private System.Windows.Forms.PictureBox pictureBoxUserUserNameOk;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.PictureBox pictureBoxUserPasswordOk;
        private System.Windows.Forms.Label labelUserEmail;
        private System.Windows.Forms.TextBox textBoxUserEmail;
        private System.Windows.Forms.Label labelUserCellPhone;
        private System.Windows.Forms.ComboBox countryCodes_ComboBox;
        private System.Windows.Forms.TextBox textBoxUserCellPhone;
        /// <summary>
        /// Both this button and buttonCreateUser show the text "Create user" at the same row, but
        /// they have different Click handlers, and only this one is visible at start.
        /// </summary>
        private System.Windows.Forms.Button buttonCreateSystem;
        private System.Windows.Forms.Button buttonCreateUser;
        private System.Windows.Forms.GroupBox groupBoxExistingUser;
        private System.Windows.Forms.Label labelExistingUserName;
        private System.Windows.Forms.TextBox textBoxExistingUserName;
        /// <summary>
        /// The "Give access" button in the existing-user group; its Click handler is button1_Click.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Green text, hidden at start, meant to be shown once the user has access to the
        /// installation.
        /// </summary>
        private System.Windows.Forms.Label labelAllCreated;
        /// <summary>
        /// WorkerReportsProgress is left false, so its DoWork must not call ReportProgress, which
        /// would throw InvalidOperationException; only DoWork and RunWorkerCompleted are wired.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerGetInstallation;
        /// <summary>
        /// Reports progress. ProgressChanged and RunWorkerCompleted are raised through the
        /// synchronization context of the thread that called RunWorkerAsync, which is the UI thread
        /// here, so those handlers may touch controls while DoWork must not.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerCreateInst;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPublishInst;
        /// <summary>
        /// No Filter, Title or initial folder is set in InitializeComponent, so the library
        /// defaults apply unless code sets them before ShowDialog.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogCSV;
    }
}
