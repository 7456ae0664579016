/*
 * Drives the real main window through WizardDriver against the CloudServer that CloudFixture
 * supplies. The tests cover new real, virtual and template installations, saving and reopening
 * .chs files, the customer report and point charging. They also cover opening, editing and
 * publishing a cloud installation, giving users access, and the hidden test page. The constructor
 * points every base URL at that server. Each test picks its own point account with UseAccount and
 * registers fresh controller MACs, so stored records stay apart per installation id. Results are
 * checked both in wizard.System and in server.Stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Helpers;
using TelriVex.Model.Authorization.DTO;
using TelriVex.Models;
using TelriVex.Services;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The wizard's jobs through the real main window against the cloud stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class WizardTests : IClassFixture<CloudFixture>
    {
        /// <summary>
        /// Shared by all tests of the class and only ever incremented, so each NewMac call in a run
        /// gives a new address.
        /// </summary>
        static int lastMac;
        readonly CloudServer server;

        public WizardTests(CloudFixture fixture)
        {
            server = fixture.Server;
            // The chained assignment sets three static base URLs to the fixture's server, for
            // everything in the process that reads them.
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = ManageAccount.AccountBaseUrl = server.BaseUrl;
        }

        static string NewMac()
        {
            // The first call gives 02-00-00-00-01-01; X2 pads to two hex digits, so from 256 the
            // last group widens to three digits.
            return string.Format("02-00-00-00-01-{0:X2}", ++lastMac);
        }

        /// <summary>
        /// A controller the cloud knows, as Create G120 registers it.
        /// </summary>
        static string RegisteredMac()
        {
            string mac = NewMac();
            // A failed registration fails the calling test here, before any wizard opens.
            Assert.True(CloudCom.CreateG120(mac));
            return mac;
        }

        static string TempFile()
        {
            // Random file name with the .chs extension in the temp folder; tests that use it
            // delete it at their end.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".chs");
        }

        [Fact]
        public void NewInstallation_RealController_CreatedInTheCloud()
        {
            // Account 30 with 1000 points available; the third argument is the balance, as the
            // points test shows with 65.
            WizardDriver.UseAccount(server, 30, 1000);
            string mac = RegisteredMac();
            using (var wizard = new WizardDriver())
            {
                // Virtual first, then back and a real controller: the installation is not virtual.
                wizard.NewInstallation(1);
                wizard.InstallationData("Street 5", "Town");
                Assert.Equal(WizardPage.CAR_CHARGER, wizard.Page);
                wizard.Click("buttonWizBack");
                // Two back steps return to the page with the install type combo, which still shows
                // the earlier choice.
                wizard.Click("buttonWizBack");
                Assert.Equal(1, wizard.Find<ComboBox>("comboBoxCreateInstallType").SelectedIndex);
                wizard.Find<ComboBox>("comboBoxCreateInstallType").SelectedIndex = 0;
                wizard.SetText("textBoxMac", mac);
                // button3 checks the MAC at the server and shows the result in labelMacResult.
                wizard.Click("button3");
                Assert.Equal("MAC address validated ok at server", wizard.Find<Label>("labelMacResult").Text);
                wizard.InstallationData("Street 5", "Town");
                // With a real controller, the same data leads to the template page instead of the
                // car charger page.
                Assert.Equal(WizardPage.TEMPLATE, wizard.Page);
                // Clicks the type buttons in turn and ends on buttonWizZoe before moving on.
                wizard.Click("buttonWizZoe");
                wizard.Click("buttonWizAdv");
                wizard.Click("buttonWizZoe");
                // Adds one IO module and one heat zone, each on its own page.
                wizard.NextTo(WizardPage.IM04);
                wizard.Click("buttonIM04Add");
                wizard.NextTo(WizardPage.HEAT_ZONES);
                wizard.Click("buttonHeatCtrlAdd");
                wizard.NextTo(WizardPage.CREATE_INST);
                wizard.Create();

                int inst = wizard.System.instId;
                // The cloud holds the installation under its name, with the entered MAC as its
                // SccG120.
                Assert.Equal("Street 5", (string)server.Stored("Installations", inst).Single()["Name"]);
                Assert.Equal(mac, (string)server.Stored("SccG120", inst).Single()["MacAddress"]);
                // No ValmeRaWorkers record is stored for this installation.
                Assert.Empty(server.Stored("ValmeRaWorkers", inst));
                Assert.Single(server.Stored("SccIoModules", inst));
                Assert.Single(server.Stored("HeatCtrls", inst));
                // One power meter is stored with Device.Address 1, although the test added none.
                Assert.Equal(1, (int)server.Stored("PowerMeters", inst).Single()["Device"]["Address"]);
            }
        }

        [Fact]
        public void NewInstallation_Virtual_ChargerMeterAndPowerPlantCreatedInTheCloud()
        {
            // Account 31 with 1000 points.
            WizardDriver.UseAccount(server, 31, 1000);
            using (var wizard = new WizardDriver())
            {
                wizard.NewInstallation(1);
                wizard.InstallationData("Virtual 5", "Town");
                Assert.Equal(WizardPage.CAR_CHARGER, wizard.Page);
                // Ui.When answers the next FormCarCharger with this handler while the using block
                // lasts, so only the click inside it is handled this way.
                using (Ui.When<FormCarCharger>(dialog =>
                {
                    dialog.Type = CarChargerDevTypes.VirtualCarChargerTypes[1];
                    dialog.Address = "CP-0501";
                    dialog.ChargerName1 = "Garage";
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    wizard.Click("buttonAddCarCharger");
                }
                wizard.Next();
                wizard.Click("AddPowerMeter");
                // The meter just added is the first control of the panel; its type and car charger
                // are set directly.
                var meter = (PowerMeterGUI)wizard.Find<FlowLayoutPanel>("flowLayoutPanelPowerMeter").Controls[0];
                meter.type = 31;
                // Entry 0 links the meter to the charger added above.
                Ui.Find<ComboBox>(meter, "comboBoxCarCharger").SelectedIndex = 0;
                wizard.Next();
                Assert.Equal(WizardPage.VIRTUAL_POWER_PLANT, wizard.Page);
                wizard.Click("buttonAddPowerInverter");
                using (Ui.When<FormAdvancedVPPConfig>(dialog =>
                {
                    Ui.Find<CheckBox>(dialog, "checkBoxUseExportLimit").Checked = true;
                    Ui.Find<NumericUpDown>(dialog, "numericUpDownExportLimit").Value = 4;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    // The settings dialog is answered by the handler above and closed with OK.
                    wizard.Click("buttonVirtualPowerPlantSettings");
                }
                wizard.Next();
                wizard.Create();

                int inst = wizard.System.instId;
                Assert.Equal("Virtual 5", (string)server.Stored("Installations", inst).Single()["Name"]);
                Assert.Equal("CP-0501", (string)server.Stored("CarChargers", inst).Single()["Identifier"]);
                Assert.Equal(31, (int)server.Stored("PowerMeters", inst).Single()["type"]);
                Assert.Equal(4000, (int)server.Stored("VirtualPowerPlants", inst).Single()["ExportLimit"]);
                // The inverter added on the power plant page is stored once.
                Assert.Single(server.Stored("PowerInverters", inst));
            }
        }

        [Fact]
        public void About_TheHelpMenuShowsTheProgramAndItsVersion()
        {
            // Needs no account: the About box only reads labels.
            using (var wizard = new WizardDriver())
            {
                string text = null;
                using (Ui.When<AboutBox>(box =>
                {
                    // Product name and version label are joined with a space, so the text starts
                    // with the product name followed by the version label.
                    text = Ui.Find<Label>(box, "labelProductName").Text + " " + Ui.Find<Label>(box, "labelVersion").Text;
                    Ui.Click(box, "buttonOk");
                }))
                {
                    wizard.Click("aboutToolStripMenuItem");
                }
                Assert.StartsWith("TelriVex Version ", text);
            }
        }

        [Fact]
        public void SaveAndOpen_TheChsFileGivesTheSameSystemOnTheSamePage()
        {
            // Account 32 with 1000 points.
            WizardDriver.UseAccount(server, 32, 1000);
            string path = TempFile();
            using (var wizard = new WizardDriver())
            {
                // Install type 0 with a registered MAC, that is, a real controller.
                wizard.NewInstallation(0, RegisteredMac());
                wizard.InstallationData("Saved street", "Town");
                wizard.Click("buttonWizAdv");
                wizard.NextTo(WizardPage.GH04);
                wizard.Click("buttonSCGH04Add");
                // The GH04 row's serial number is typed into its masked box.
                Ui.Find<MaskedTextBox>(wizard.Find<FlowLayoutPanel>("flowLayoutPanelSCGH04"), "textBoxSerialNumber").Text = "AB12CD34EF56AB78";
                wizard.NextTo(WizardPage.ZIGBEEDEV);
                using (Ui.When<FormZigBeeDev>(dialog =>
                {
                    dialog.type = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.EASY_AIR_SNS210];
                    dialog.eui = "00158D0002000001";
                    dialog.name = "Living";
                    // SetSquidLinkIndex(0) ties the device to the first squid link, which is
                    // checked as shared after reopening.
                    dialog.SetSquidLinkIndex(0);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    wizard.Click("buttonZigBeeDevAdd");
                }
                wizard.NextTo(WizardPage.POWER_METER);
                wizard.Click("AddPowerMeter");
                wizard.NextTo(WizardPage.SURPLUS_CTRL);
                wizard.Click("buttonAddSurplusCtrl");
                // Entry 0 links the surplus controller to the meter added above.
                Ui.Find<ComboBox>(wizard.Find<FlowLayoutPanel>("flowLayoutPanelSurplusCtrl"), "comboboxPowerMeter").SelectedIndex = 0;
                wizard.NextTo(WizardPage.CREATE_INST);
                string saved = JsonConvert.SerializeObject(wizard.System);
                // Ui.ChooseFile answers the file dialog with path for the click inside the block.
                using (Ui.ChooseFile(path))
                {
                    wizard.Click("buttonWizSave");
                }
                // After saving, the status strip names the file without its extension.
                Assert.Equal("Template: " + Path.GetFileNameWithoutExtension(path), wizard.Find<StatusStrip>("statusStrip").Items["toolStripStatusLabelFile"].Text);

                // A second main window opens the file, so nothing carries over in memory from the
                // first.
                using (var opened = new WizardDriver())
                {
                    using (Ui.ChooseFile(path))
                    {
                        opened.Click("toolStripButtonOpenSavedSystem");
                    }
                    ValmeRaSystem sys = opened.System;
                    Assert.Equal(saved, JsonConvert.SerializeObject(sys));
                    // The reopened wizard returns to the page it was saved on, and the tab control
                    // shows that page's tab.
                    Assert.Equal(WizardPage.CREATE_INST, opened.Page);
                    Assert.Same(opened.Find<TabControl>("tabControlWizard").SelectedTab, opened.Find<TabPage>("tabPageCreateInst"));
                    // Shared objects come back shared: the device's gateway and the controller's meter.
                    Assert.Same(sys.squidLinks.Single(), sys.zbDevices.Single().cloudSquidLink);
                    Assert.Same(sys.powerMeters.Single(), sys.surplusCtrls.Single().PowerMeter);
                    // Creating from the reopened system stores the device with the name Living and
                    // a link to the stored squid link's Id.
                    opened.Create();
                    JToken device = server.Stored("SldEasyAirSns210s", sys.instId).Single()["SquidLinkDevice"];
                    Assert.Equal(("Living", (int)server.Stored("SquidLinks", sys.instId).Single()["Id"]), ((string)device["Name"], (int)device["SquidLink"]["Id"]));
                }
            }
            // Runs only when every assertion above has passed.
            File.Delete(path);
        }

        [Fact]
        public void ApplyTemplate_TheTemplatesDevicesComeInAndTheInstallationKeepsItsName()
        {
            WizardDriver.UseAccount(server, 33, 0);
            // The template has its own name and wizard type; only its type and devices are
            // expected to carry over.
            var template = new ValmeRaSystem { instName = "Template", wizType = WizardType.COP };
            ModelTests.AddModule(template, CloudSccIoModuleType.SC_SS_01, 2, "Hall");
            // Id -1 marks a card reader not yet in the cloud.
            template.cardReaders.Add(new CloudCardReader { Id = -1, Idx = 1, Name = "Door", Address = 4 });
            string path = TempFile();
            // Written as a SaveSys, the same wrapper a saved file holds, with a template name.
            JsonSerialization.WriteToJsonFile(path, new SaveSys { chSys = template, wizCtrl = new WizCtrl { templateName = "Houses" } });
            using (var wizard = new WizardDriver())
            {
                // Install type 2 leads to the template page after the installation data.
                wizard.NewInstallation(2);
                wizard.InstallationData("Street 7", "Town");
                Assert.Equal(WizardPage.TEMPLATE, wizard.Page);
                using (Ui.ChooseFile(path))
                {
                    wizard.Click("toolStripButtonApplyTemplate");
                }

                ValmeRaSystem sys = wizard.System;
                // Name and city come from the entered data, and the wizard type COP comes from the
                // template.
                Assert.Equal(("Street 7", "Town", WizardType.COP), (sys.instName, sys.instCity, sys.wizType));
                Assert.Equal("Hall", sys.im04Modules.Single().Name);
                Assert.Equal("Door", sys.cardReaders.Single().Name);
                // The template's devices are charged as if added one by one, beside the controller.
                Assert.Equal(50 + 10 + 5, GlobalFeaturePoints.PointUsed);
                wizard.NextTo(WizardPage.IM04);
                // The IO module page shows one row for the template's module.
                Assert.Single(wizard.Find<FlowLayoutPanel>("flowLayoutPanelIM04").Controls);
            }
            File.Delete(path);
        }

        [Fact]
        public void Print_TheCustomerReportOfTheTouchPanels()
        {
            // Account 34 with no points.
            WizardDriver.UseAccount(server, 34, 0);
            using (var wizard = new WizardDriver())
            {
                wizard.NewInstallation(2);
                wizard.InstallationData("Street 9", "Town");
                wizard.NextTo(WizardPage.IM04);
                wizard.Click("buttonIM04Add");
                wizard.Click("buttonIM04Add");
                var modules = wizard.Find<FlowLayoutPanel>("flowLayoutPanelIM04").Controls;
                for (int n = 0; n < 2; n++)
                {
                    // Sets each row's type combo to entry 1 and names the rows Hall and Stairs,
                    // which the report lists as panels 1 and 2.
                    Ui.Find<ComboBox>(modules[n], "comboBoxType").SelectedIndex = 1;
                    Ui.Find<TextBox>(modules[n], "textBoxName").Text = new[] { "Hall", "Stairs" }[n];
                }
                wizard.Next();
                // Hall's first button: a press toggles the lamp, a long press sets the alarm.
                wizard.System.onOffCtrls.Add(new OnOffCtrl { name = "Lamp", triggerEventCfg = new List<TriggerEventCnf> { new TriggerEventCnf { idx = 10000, fnc = TriggerFunction.TOGGLE } } });
                wizard.System.securityAlarmCtrls.Add(new SecurityAlarmCtrl { name = "Alarm", triggerEventCfg = new List<TriggerEventCnf> { new TriggerEventCnf { idx = 10011, fnc = TriggerFunction.ON } } });

                List<string> rows = null;
                string message = null;
                // The handler reads the report's message and every grid row, joining five columns
                // with "|".
                using (Ui.When<CustomerRdlc>(report =>
                {
                    message = Ui.Find<Label>(report, "labelMessage").Text;
                    rows = Ui.Find<DataGridView>(report, "dataGridViewReport").Rows.Cast<DataGridViewRow>()
                        .Select(r => string.Join("|", new[] { "Report", "Id", "name", "Event_One", "Event_Two" }.Select(c => Convert.ToString(r.Cells[c].Value)))).ToList();
                }))
                {
                    wizard.Click("toolStripButtonPrint");
                }
                Assert.Equal("", message);
                // Each panel has one CustomerReport row. Each configured event adds an EventsList
                // row with its text in Event_One or Event_Two and "nodata" in the other column.
                // Stairs has no events, so no rows follow it.
                Assert.Equal(new[]
                {
                    "CustomerReport|1|Hall||",
                    "EventsList|1||Press -> Toggle : Lamp|nodata",
                    "EventsList|1||nodata|Long press -> On : Alarm",
                    "CustomerReport|2|Stairs||"
                }, rows);
            }
        }

        [Fact]
        public void Points_EachAddChargesEachDeleteRefundsAndCreateChecksTheBalance()
        {
            // Account 35 with only 65 points.
            WizardDriver.UseAccount(server, 35, 65);
            string mac = RegisteredMac();
            using (var wizard = new WizardDriver())
            {
                wizard.NewInstallation(0, mac);
                Assert.Equal((65, 0), (GlobalFeaturePoints.PointsAvailable, GlobalFeaturePoints.PointUsed));
                wizard.InstallationData("Street 11", "Town");
                // Entering the installation data charges 50 points for the controller.
                Assert.Equal(50, GlobalFeaturePoints.PointUsed);
                wizard.NextTo(WizardPage.IM04);
                wizard.Click("buttonIM04Add");
                wizard.Click("buttonIM04Add");
                // Each IO module costs 10, so two bring the total to 70, above the 65 available.
                Assert.Equal(70, GlobalFeaturePoints.PointUsed);
                wizard.NextTo(WizardPage.CREATE_INST);
                // An empty handler takes the form shown when creation is refused.
                using (Ui.When<Form>(box => { }))
                {
                    wizard.Click("buttonCreateInst");
                }
                // instId stays 0, so nothing was created.
                Assert.Equal(0, wizard.System.instId);

                while (wizard.Page != WizardPage.IM04)
                    wizard.Click("buttonWizBack");
                var modules = wizard.Find<FlowLayoutPanel>("flowLayoutPanelIM04");
                ((IM04GUI)modules.Controls[1]).Selected = true;
                // Confirms the deletion prompt with OK.
                using (Ui.When<Form>(box => box.DialogResult = DialogResult.OK))
                {
                    wizard.Click("buttonIM04Del");
                }
                // Deleting refunds 10, leaving 60, within the balance, so the next create succeeds
                // and stores one module.
                Assert.Equal(60, GlobalFeaturePoints.PointUsed);
                wizard.NextTo(WizardPage.CREATE_INST);
                wizard.Create();
                Assert.Single(server.Stored("SccIoModules", wizard.System.instId));
            }
        }

        /// <summary>
        /// A real installation made by CreateSystem, whose installer logs in as userName with the
        /// password "pw".
        /// </summary>
        ValmeRaSystem Created(string userName)
        {
            // A registered MAC and a full set of fields, so every part of the opened installation
            // can be compared.
            var sys = new ValmeRaSystem { macAddress = RegisteredMac(), instName = "Street 20", instCountry = "SE", instCity = "Town", hc5mCnt = 1, wizType = WizardType.ADVANCED, ExtraInformation = "Gate 7" };
            // The open test reads this back as baud 19200, parity 2 and stop bit 1, and the stored
            // Rs485Config keeps this text.
            sys.SetConfiguration("19200,2,8,1");
            // The lists must be loaded before picking an entry from them.
            sys.LoadPowerNetworks();
            sys.LoadPowerTariffs();
            sys.powerNetwork = sys.powerNetworks[1];
            sys.powerTariff = sys.powerTariffs[0];
            sys.customerType = CloudCustomerType.C;
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "IM");
            sys.cardReaders.Add(new CloudCardReader { Idx = 1, Name = "Door", Address = 4 });
            var zone = new HeatCtrl { name = "Living", tempInput = 5, tempOutput = 7, type = 1, regMode = 2 };
            // 10003 is input 4 of the module at Index 1, 10000 + 3.
            zone.triggerEventCfg.Add(new TriggerEventCnf { idx = 10003, name = "In 4", fnc = TriggerFunction.BOOST });
            sys.heatCtrls.Add(zone);
            sys.heatPumps.Add(new HeatPump { idx = 3, name = "HP1" });
            sys.onOffCtrls.Add(new OnOffCtrl { name = "Lamp", output1 = 3, type = 1 });
            var main = new PowerMeter { name = "Main", type = 1, adr = 2, pulseScale = 1 };
            sys.powerMeters.Add(main);
            var stage = new StageComponent { Name = "Stage", Type = 2 };
            stage.TriggerEventCfg.Add(new TriggerEventCnf { idx = 10002, fnc = TriggerFunction.BOOST });
            sys.stageComponents.Add(stage);
            // Holds the same meter object as the power meter list; the open test expects that
            // sharing after loading.
            sys.surplusCtrls.Add(new SurplusCtrl { Id = -1, Name = "Sun", AllowedPurchase = 2, PowerMeter = main });
            // CreateSystem must succeed so that instId is set for the user added next.
            Assert.True(new ValmeRaSystemCtrl().CreateSystem(sys));
            // The user gets the installer role on this installation, with the password "pw" that
            // Open types.
            server.AddUser(userName, "pw", sys.instId, "installer");
            return sys;
        }

        /// <summary>
        /// Open installation from the toolbar and log in on OPEN_INST, on to INSTALLATION.
        /// </summary>
        static void Open(WizardDriver wizard, string userName)
        {
            wizard.Click("toolStripButtonOpenInstallation");
            Assert.Equal(WizardPage.OPEN_INST, wizard.Page);
            wizard.SetText("TBUsername", userName);
            wizard.SetText("TBPassword", "pw");
            wizard.Click("BtnLogin");
            // Logging in loads the installation first, so the test waits until the INSTALLATION
            // page shows.
            wizard.WaitFor(() => wizard.Page == WizardPage.INSTALLATION);
        }

        [Fact]
        public void OpenInstallation_LoggedInTheCloudsInstallationIsEdited()
        {
            // Account 38 with 1000 points.
            WizardDriver.UseAccount(server, 38, 1000);
            ValmeRaSystem created = Created("ivan");
            using (var wizard = new WizardDriver())
            {
                Open(wizard, "ivan");
                // An opened installation is edited, not created again.
                Assert.Equal(WizCtrl.WizMode.EDIT, wizard.Wizard.mode);
                ValmeRaSystem sys = wizard.System;
                Assert.Equal((created.instId, "Street 20", "SE", "Town", created.macAddress, 1), (sys.instId, sys.instName, sys.instCountry, sys.instCity, sys.macAddress, sys.hc5mCnt));
                Assert.Equal(created.macAddress, wizard.Cloud.g120.MacAddress);
                Assert.Equal(("Door", 4), (sys.cardReaders.Single().Name, sys.cardReaders.Single().Address));
                HeatCtrl zone = sys.heatCtrls.Single();
                Assert.Equal(("Living", 5, 7, 2), (zone.name, zone.tempInput, zone.tempOutput, zone.regMode));
                Assert.Equal((10003, TriggerFunction.BOOST), (zone.triggerEventCfg.Single().idx, zone.triggerEventCfg.Single().fnc));
                Assert.Equal(("HP1", 3), (sys.heatPumps.Single().name, sys.heatPumps.Single().idx));
                Assert.Equal(("Lamp", 3), (sys.onOffCtrls.Single().name, sys.onOffCtrls.Single().output1));
                Assert.Equal(("Main", 2), (sys.powerMeters.Single().name, sys.powerMeters.Single().adr));
                // What the newer pages edit.
                Assert.Equal(("Gate 7", true, 19200, 2, 1), (sys.ExtraInformation, sys.HasRs485Config, sys.BaudRate, sys.Parity, sys.StopBit));
                Assert.Equal((created.powerNetwork.Id, created.powerTariff.Id, CloudCustomerType.C), (sys.powerNetwork.Id, sys.powerTariff.Id, sys.customerType));
                Assert.Equal(("Stage", 2, 10002), (sys.stageComponents.Single().Name, sys.stageComponents.Single().Type, sys.stageComponents.Single().TriggerEventCfg.Single().idx));
                Assert.Equal(("Sun", 2f), (sys.surplusCtrls.Single().Name, sys.surplusCtrls.Single().AllowedPurchase));
                Assert.Same(sys.powerMeters.Single(), sys.surplusCtrls.Single().PowerMeter);
                Assert.False(sys.isVirtualInstallation);
                // Each loaded device carries its cloud id.
                Assert.All(new[] { sys.im04Modules[0].Id, sys.cardReaders[0].Id, zone.cloudId, sys.heatPumps[0].cloudId, sys.onOffCtrls[0].cloudId, sys.powerMeters[0].cloudId }, id => Assert.True(id > 0));

                Assert.Equal("Street 20", wizard.Find<TextBox>("textBoxInstName").Text);
                // The installation panel can be edited.
                Assert.True(wizard.Find<Panel>("panel2").Enabled);
                wizard.Next();
                wizard.Next();
                // Two steps from INSTALLATION reach the page where the MAC is edited.
                Assert.Equal(WizardPage.EDIT_INST, wizard.Page);
                Assert.Equal(created.macAddress, wizard.Find<TextBox>("textBoxEditMac").Text);
                wizard.NextTo(WizardPage.IM04);
                Assert.Equal("IM", ((IM04GUI)wizard.Find<FlowLayoutPanel>("flowLayoutPanelIM04").Controls[0]).IM04.Name);
            }
        }

        [Fact]
        public void EditMac_AnotherControllerIsCheckedAndKept()
        {
            // Account 39 with no points; changing the MAC charges nothing that would fail here.
            WizardDriver.UseAccount(server, 39, 0);
            Created("jens");
            string mac = RegisteredMac();
            using (var wizard = new WizardDriver())
            {
                Open(wizard, "jens");
                wizard.NextTo(WizardPage.EDIT_INST);
                wizard.SetText("textBoxEditMac", mac.Replace('-', ':').ToLower());
                wizard.Click("buttonCheckEditMac");
                Assert.Equal("MAC address validated ok at server", wizard.Find<Label>("labelEditMacResult").Text);
                wizard.Next();
                Assert.Equal(mac, wizard.System.macAddress);
            }
        }

        [Fact]
        public void Publish_TheChangesReachTheCloud()
        {
            // Account 40 with 1000 points.
            WizardDriver.UseAccount(server, 40, 1000);
            int inst = Created("karl").instId;
            // Counts taken before editing, so later checks see only what publishing adds.
            int subscriptions = server.Stored("DeviceEventSubscribes", inst).Count;
            int debits = server.PointTransactions.Count(t => (int)t["PointAccountId"] == 40);
            using (var wizard = new WizardDriver())
            {
                Open(wizard, "karl");
                wizard.SetText("textBoxInstName", "Street 21");
                wizard.NextTo(WizardPage.HEAT_ZONES);
                wizard.Click("buttonHeatCtrlAdd");
                // The new zone's boost comes from input 2 of the module.
                using (Ui.When<FormEventTriggers1>(dialog =>
                {
                    // 10001 is input 2 of the module, set as the new zone's boost.
                    Ui.ChooseTrigger(dialog, 10001, TriggerFunction.BOOST);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    // Double-clicking the second zone's trigger list opens the trigger dialog that
                    // the handler answers.
                    Ui.DoubleClick(Ui.Find<ListBox>(wizard.Find<FlowLayoutPanel>("flowLayoutPanelHeatCtrl1").Controls[1], "listBoxTriggers"));
                }
                wizard.NextTo(WizardPage.HEAT_PUMP);
                wizard.Click("buttonAddHeatPump");
                wizard.NextTo(WizardPage.UPDATE_INST);
                wizard.Click("buttonPublishInst");
                // Publishing runs in the background; the label shows when it ends.
                wizard.WaitFor(() => wizard.Find<Label>("labelPublishInst").Visible);

                Assert.True(wizard.Wizard.publishedOk);
                ValmeRaSystem sys = wizard.System;
                JObject installation = server.Stored("Installations", inst).Single();
                Assert.Equal(("Street 21", "Gate 7"), ((string)installation["Name"], (string)installation["ExtraInformation"]));
                Assert.Equal((sys.powerNetwork.Id, sys.powerTariff.Id), ((int)installation["PowerNetworkId"], (int)installation["PowerTariffId"]));
                string zone = sys.heatCtrls[1].name, pump = sys.heatPumps[1].name;
                Assert.Equal(new[] { "Living", zone }, server.Stored("HeatCtrls", inst).Select(h => (string)h.SelectToken("Device.Name")));
                // The new heat pump takes the next bus address, the new zone subscribes to input 2.
                Assert.Equal(new[] { "HP1:100", pump + ":101" }, server.Stored("HeatPumps", inst).Select(h => h.SelectToken("Device.Name") + ":" + h.SelectToken("Device.Address")));
                Assert.Equal(subscriptions + 1, server.Stored("DeviceEventSubscribes", inst).Count);
                JObject subscription = server.Stored("DeviceEventSubscribes", inst).Last();
                Assert.Equal((zone, 10001), (subscription.SelectToken("Device.Name").ToString(), (int)subscription.SelectToken("dEvent.Event")));
                // Exactly two debits follow the earlier ones, one for each device added.
                Assert.Equal(new[] { "Added -HeatCtrl1", "Added - HeatPump" }, server.PointTransactions.Where(t => (int)t["PointAccountId"] == 40).Skip(debits).Select(t => (string)t["Note"]));
                // Nothing else is created again, and nothing the cloud held is lost.
                foreach (string kind in new[] { "SccIoModules", "CardReaders", "OnOffCtrls", "PowerMeters", "StageComponents", "SurplusCtrls" })
                    Assert.Single(server.Stored(kind, inst));
                // 13 device events, one for each input of the module, which shows that they were
                // not created twice.
                Assert.Equal(13, server.Stored("DeviceEvents", inst).Count);
                // The RS-485 text and the meter address stay as CreateSystem stored them.
                Assert.Equal("19200,2,8,1", (string)server.Stored("SccCnf", inst).Single()["Rs485Config"]);
                Assert.Equal(2, (int)server.Stored("PowerMeters", inst).Single().SelectToken("Device.Address"));
            }
        }

        [Fact]
        public void CreateUser_TheNewUserHasAccessToTheCreatedInstallation()
        {
            // Account 36 with 1000 points.
            WizardDriver.UseAccount(server, 36, 1000);
            using (var wizard = new WizardDriver())
            {
                // CreateInstallation leaves the wizard on the page where a user is made.
                wizard.CreateInstallation(RegisteredMac(), "Street 13");
                Assert.Equal(WizardPage.USER, wizard.Page);
                wizard.SetText("textBoxUserName", "Dora Hansen");
                wizard.SetText("textBoxUserUserName", "dora");
                wizard.SetText("textBoxUserPassword", "password13");
                wizard.SetText("textBoxUserEmail", "dora@mail.example");
                var countries = wizard.Find<ComboBox>("countryCodes_ComboBox");
                // Selects the country entry by its display text; Single fails if there is no such
                // entry or more than one.
                countries.SelectedItem = countries.Items.Cast<object>().Single(c => c.ToString() == "DK +45");
                wizard.SetText("textBoxUserCellPhone", "12345678");
                wizard.Click("buttonCreateSystem");
                // User creation runs in the background; the label shows when all is created.
                wizard.WaitFor(() => wizard.Find<Label>("labelAllCreated").Visible);

                // When the wizard ends, the new user's only installation is the created one.
                Assert.False(wizard.Wizard.ActiveWizard);
                Assert.Equal(wizard.System.instId.ToString(), Access("dora").Single());
            }
        }

        [Fact]
        public void GiveAccess_AnExistingUserGetsTheCreatedInstallation()
        {
            // Account 37 with 1000 points.
            WizardDriver.UseAccount(server, 37, 1000);
            // An existing user who already has access to installation 1.
            server.AddUser("erik", "password14", 1);
            using (var wizard = new WizardDriver())
            {
                wizard.CreateInstallation(RegisteredMac(), "Street 14");
                // The name is typed in upper case and still finds the user.
                wizard.SetText("textBoxExistingUserName", "ERIK");
                using (Ui.When<Form>(box => { }))
                {
                    wizard.Click("button1");
                    wizard.WaitFor(() => wizard.Find<Label>("labelAllCreated").Visible);
                }
                // Contains rather than Single, because the user keeps installation 1 as well.
                Assert.Contains(wizard.System.instId.ToString(), Access("erik"));
            }
        }

        /// <summary>
        /// The installations a user of the account service has access to.
        /// </summary>
        static List<string> Access(string userName)
        {
            // Task.Run with Result blocks on the async search away from the calling context;
            // Single picks the result whose user name matches exactly.
            UserDTO user = Task.Run(() => ManageAccount.SearchUserAsync(new UserSearchDTO { Username = userName })).Result.Data.Single(u => u.Username == userName);
            // Returns the identifiers of every service the user can reach.
            return user.ServiceIds.Select(s => s.Identifier).ToList();
        }

        [Fact]
        public void HiddenTestPage_CreateG120RegistersTheController()
        {
            using (var wizard = new WizardDriver())
            {
                ToolStripItem sc = wizard.Find<ToolStrip>("toolStrip").Items["toolStripButtonSC"];
                // The toolbar button is hidden, yet the driver's click still opens the test tab.
                Assert.False(sc.Visible);
                wizard.Click("toolStripButtonSC");
                Assert.Equal("tabPageTest", wizard.Find<TabControl>("tabControlWizard").SelectedTab.Name);
                string mac = NewMac();
                wizard.SetText("textBoxCreateMac", mac);
                wizard.Click("buttonCreateG120");
                // After buttonCreateG120, the server check returns 1 for the new MAC.
                Assert.Equal(1, CloudCom.CheckMacAtServer(mac));

                // button8 adds a user on the server with installation id 46.
                wizard.Click("button8");
                Assert.Equal(46, server.Users.Single(u => u.UserName == "Ged").InstallationId);
                // A second click shows a form, which the empty handler takes.
                using (Ui.When<Form>(box => { }))
                    wizard.Click("button8");
            }
        }
    }
}
