/*
 * Drives the real main window through the new-installation wizard to each device page, adds, edits
 * and deletes entries there, then moves on and checks both the system in memory and the records
 * the fixture server stored when the wizard created them. OnPage registers a controller with a
 * fresh MAC and street for each test, so installations do not clash on the shared server. Dialogs
 * that block are answered from handlers set up around the click that opens them, since the click
 * returns only once the dialog closes. Entries are deleted through a panel's trash button, its
 * selected property and the page's delete button, or a grid row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The device pages from the I/O modules to the hot water through the real main window:
    /// add, edit, delete, kept on leaving the page and created in the cloud.
    /// </summary>
    [Collection("Cloud")]
    public class PageTestsA : IClassFixture<CloudFixture>
    {
        /// <summary>
        /// Counts up across tests, so each installation gets its own last MAC byte and street, e.g.
        /// the third call uses 02-00-00-00-0A-03 and Street 3.
        /// </summary>
        static int lastMac;
        readonly CloudServer server;

        public PageTestsA(CloudFixture fixture)
        {
            server = fixture.Server;
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        /// <summary>
        /// A new installation of a registered controller of the wizard type given, on the page.
        /// </summary>
        WizardDriver OnPage(WizardPage page, string wizTypeButton = "buttonWizAdv")
        {
            var wizard = WizardDriver.NewInstallationOfRegistered(server, 40, string.Format("02-00-00-00-0A-{0:X2}", ++lastMac), "Street " + lastMac, wizTypeButton);
            wizard.NextTo(page);
            return wizard;
        }

        /// <summary>
        /// Runs the action, answering each message box it shows with OK; their captions.
        /// </summary>
        static List<string> AnswerEachBox(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while a modal box
            // runs its own message loop inside action.
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only visible modal MessageBoxForm windows still waiting for an answer are
                    // taken; ToList copies them before DialogResult is set, and setting it closes
                    // each modal box, so each caption is recorded once.
                    foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.Visible && f.Modal && f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    {
                        captions.Add(box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            // The captions are in the order the boxes were answered.
            return captions;
        }

        /// <summary>
        /// A panel's trash button, answering its confirmation and any other message box with OK;
        /// how many there were.
        /// </summary>
        static int Trash(Control panel)
        {
            // The trash button is the last item of the panel's only ToolStrip; Single throws if
            // the panel has no strip or more than one.
            return AnswerEachBox(() => panel.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Last().PerformClick()).Count;
        }

        /// <summary>
        /// Back on the page, which shows 100 panels of the system's entries: all but the first are
        /// deleted and the wizard goes on.
        /// </summary>
        static void HundredPanelsShownAllButFirstDeleted<T>(WizardDriver wizard, string panel, Action<T> select, string deleteButton) where T : Control
        {
            // Going back shows the page again from wizard.System, so the entries the caller added
            // to the system appear as panels.
            wizard.Click("buttonWizBack");
            T[] panels = wizard.Panels<T>(panel);
            Assert.Equal(100, panels.Length);
            // The first panel stays unselected, so its entry is the only one to survive the
            // delete.
            foreach (T shown in panels.Skip(1))
                select(shown);
            wizard.DeleteSelected(deleteButton);
            wizard.Next();
        }

        [Fact]
        public void IoModules_AddEditNameIosDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.IM04))
            {
                wizard.Click("buttonIM04Add");
                wizard.Click("buttonIM04Add");
                IM04GUI[] modules = wizard.Panels<IM04GUI>("flowLayoutPanelIM04");
                // List position 1 is stored as Type 2, as the asserts after Next show.
                Ui.Find<ComboBox>(modules[0], "comboBoxType").SelectedIndex = 1;
                Ui.Find<TextBox>(modules[0], "textBoxName").Text = "Hall";
                using (Ui.When<FormIONaming>(dialog =>
                {
                    var grid = Ui.Find<DataGridView>(dialog, "dataGridViewIO");
                    // The naming grid's third row reads In 3 with the default name 3; renaming row
                    // 0 sets the name of SccIOList[0].
                    Assert.Equal(new object[] { "In 3", "3" }, new[] { grid.Rows[2].Cells[0].Value, grid.Rows[2].Cells[1].Value });
                    grid.Rows[0].Cells[1].Value = "Lamp";
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    // A double click on the panel opens the naming dialog handled above.
                    Ui.Raise(modules[0], "OnDoubleClick", EventArgs.Empty);
                }
                Trash(modules[1]);
                // After Next, the system holds only the module kept and the server has created it.
                wizard.Next();

                CloudSccIoModules kept = wizard.System.im04Modules.Single();
                Assert.Equal(("Hall", 2, "Lamp"), (kept.Name, kept.Type, kept.SccIOList[0].Name));
                // The panel holds the same module object that the system stores.
                Assert.Same(kept, modules[0].IM04);
                // Trigger 10000 is named with Hall and the channel name Lamp given in the dialog.
                Assert.Equal("SC.SS.01: Hall -> Button Lamp -> Press", wizard.System.GetTriggerName(10000));
                JObject created = wizard.Created(server, "SccIoModules").Single();
                Assert.Equal(("Hall", 2, "Lamp"), ((string)created["Name"], (int)created["Type"], (string)created["SccIOList"][0]["Name"]));
            }
        }

        /// <summary>
        /// Selects the panel and deletes it with the page's delete button, answering OK.
        /// </summary>
        static void DeleteSelected(WizardDriver wizard, Control panel, string deleteButton)
        {
            // The property is looked up ignoring case, so it is found whether a panel names it
            // selected or Selected.
            panel.GetType().GetProperty("selected", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).SetValue(panel, true);
            wizard.DeleteSelected(deleteButton);
        }

        /// <summary>
        /// A gateway on the SC.GH.04 page for each serial number given.
        /// </summary>
        static SquidLinkGUI[] AddGateways(WizardDriver wizard, params string[] euis)
        {
            // All add clicks come first and the serial numbers are typed afterwards, so gateway n
            // gets euis[n] in panel order.
            foreach (string eui in euis)
                wizard.Click("buttonSCGH04Add");
            SquidLinkGUI[] gateways = wizard.Panels<SquidLinkGUI>("flowLayoutPanelSCGH04");
            for (int n = 0; n < euis.Length; n++)
                Ui.Find<MaskedTextBox>(gateways[n], "textBoxSerialNumber").Text = euis[n];
            return gateways;
        }

        [Fact]
        public void Gateways_AddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.GH04))
            {
                SquidLinkGUI[] gateways = AddGateways(wizard, "00158D0001A2B3C4", "");
                Ui.Find<TextBox>(gateways[0], "textBoxName").Text = "Attic";
                // The second gateway, the one with an empty serial number, is the one deleted.
                DeleteSelected(wizard, gateways[1], "buttonSCGH04Delete");
                wizard.Next();

                CloudSquidLink kept = wizard.System.squidLinks.Single();
                Assert.Equal(("Attic", "00158D0001A2B3C4"), (kept.Device.Name, kept.Eui));
                JObject created = wizard.Created(server, "SquidLinks").Single();
                Assert.Equal(("Attic", "00158D0001A2B3C4"), ((string)created["Device"]["Name"], (string)created["Eui"]));
            }
        }

        [Fact]
        public void Gateways_OnlyThoseWithoutZigBeeDevicesAreDeleted()
        {
            using (var wizard = OnPage(WizardPage.GH04))
            {
                AddGateways(wizard, "00158D0001A2B3C4", "007128E41A97B545");
                wizard.NextTo(WizardPage.ZIGBEEDEV);
                AddZigBee(wizard, "00158D0002000001", "Living");
                // Gateway -1 adds Hall with no gateway, so only the first gateway has a device.
                AddZigBee(wizard, "00158D0002000002", "Hall", -1);
                // Back goes one page at a time until the gateway page shows again.
                while (wizard.Page != WizardPage.GH04)
                    wizard.Click("buttonWizBack");
                SquidLinkGUI[] gateways = wizard.Panels<SquidLinkGUI>("flowLayoutPanelSCGH04");
                // The confirmation, then "Unable to Remove SC.GH.04".
                Assert.Equal(2, Trash(gateways[0]));
                // The second gateway has no device, so only its confirmation appears and it is
                // deleted.
                Assert.Equal(1, Trash(gateways[1]));
                wizard.Next();

                Assert.Equal("00158D0001A2B3C4", wizard.System.squidLinks.Single().Eui);
            }
        }

        [Fact]
        public void CardReaders_AddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.CARD_READER))
            {
                wizard.Click("buttonCardReaderAdd");
                wizard.Click("buttonCardReaderAdd");
                CardReaderGUI[] readers = wizard.Panels<CardReaderGUI>("flowLayoutPanelCardReader");
                Ui.Find<TextBox>(readers[1], "textBoxName").Text = "Front door";
                // The address text 7 is stored as the number 7.
                Ui.Find<TextBox>(readers[1], "textBoxAdr").Text = "7";
                DeleteSelected(wizard, readers[0], "buttonCardReaderDelete");
                wizard.Next();

                CloudCardReader kept = wizard.System.cardReaders.Single();
                Assert.Equal(("Front door", 7), (kept.Name, kept.Address));
                JObject created = wizard.Created(server, "CardReaders").Single();
                // The server record also holds Type 1, which is never typed on the page.
                Assert.Equal(("Front door", 7, 1), ((string)created["Name"], (int)created["Address"], (int)created["Type"]));
            }
        }

        static void AddEnOcean(WizardDriver wizard, string id, string name, int typeIdx)
        {
            wizard.Click("buttonEnoAdd");
            // The type is picked by its position in the combo box, and Apply adds the row.
            wizard.Find<ComboBox>("comboBoxEnoType").SelectedIndex = typeIdx;
            wizard.SetText("textBoxEnoId", id);
            wizard.SetText("textBoxEnoName", name);
            wizard.Click("buttonEnoApply");
        }

        static void SelectRow(WizardDriver wizard, string grid, int row)
        {
            DataGridView view = wizard.Find<DataGridView>(grid);
            // CurrentCell must be a visible cell, so the row's first visible cell is used; setting
            // it makes that row the one the edit and delete buttons act on.
            view.CurrentCell = view.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        [Fact]
        public void EnOcean_DevicesAndRelaysAddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.ENOCEAN))
            {
                AddEnOcean(wizard, "0181A2B3", "Kitchen", 0);
                AddEnOcean(wizard, "0181A2B4", "Bath", 4);
                // In edit mode, selecting row 0 loads its values into the text boxes.
                wizard.Click("buttonEnoEdit");
                SelectRow(wizard, "dataGridViewEno", 0);
                Assert.Equal("Kitchen", wizard.Find<TextBox>("textBoxEnoName").Text);
                // A name too short is refused and leaves the row as it was.
                wizard.SetText("textBoxEnoName", "K");
                using (Ui.When<Form>(box => { }))
                {
                    wizard.Click("buttonEnoApply");
                }
                Assert.Equal("Kitchen", wizard.Find<DataGridView>("dataGridViewEno").Rows[0].Cells["ColumnEnoName"].Value);
                wizard.SetText("textBoxEnoName", "Kitchen wall");
                wizard.Click("buttonEnoApply");
                // In delete mode, selecting row 1 and pressing Apply removes Bath.
                wizard.Click("buttonEnoDelete");
                SelectRow(wizard, "dataGridViewEno", 1);
                wizard.Click("buttonEnoApply");
                wizard.SetText("textBoxEnoRelayName", "Pump");
                // Pump and Valve are added, row 0 (Pump) is deleted, then the remaining relay is
                // renamed Floor valve by Apply on its selected row.
                wizard.Click("buttonEnoRelayAdd");
                wizard.SetText("textBoxEnoRelayName", "Valve");
                wizard.Click("buttonEnoRelayAdd");
                SelectRow(wizard, "dataGridViewEnoRelays", 0);
                wizard.Click("buttonEnoRelayDelete");
                wizard.SetText("textBoxEnoRelayName", "Floor valve");
                SelectRow(wizard, "dataGridViewEnoRelays", 0);
                wizard.Click("buttonEnoRelayApply");
                wizard.Next();

                EnOceanDevices kept = wizard.System.enOceans.Single();
                // The id text 0181A2B3 is stored as the number 0x0181A2B3, and combo position 0 as
                // type 1.
                Assert.Equal(("Kitchen wall", 0x0181A2B3, 1), (kept.name, kept.enoId, kept.type));
                EnOceanRelay relay = wizard.System.enOceanRelays.Single();
                // The relay left keeps idx 1001 after the one before it was deleted.
                Assert.Equal(("Floor valve", 1001), (relay.name, relay.idx));
                JObject created = wizard.Created(server, "EnoceanScc").Single();
                Assert.Equal(("Kitchen wall", 0x0181A2B3, 1), ((string)created["Name"], (int)created["enoceanId"], (int)created["type"]));
                // Relay records are read straight from the server by installation id.
                JObject createdRelay = server.Stored("EnOceanRelays", wizard.System.instId).Single();
                Assert.Equal(("Floor valve", 1001), ((string)createdRelay["Name"], (int)createdRelay["idx"]));
            }
        }

        /// <summary>
        /// A ZigBee device through the gateway of the index given, -1 none.
        /// </summary>
        static void AddZigBee(WizardDriver wizard, string eui, string name, int gateway = 0)
        {
            using (Ui.When<FormZigBeeDev>(dialog =>
            {
                // Every device added here is an EASY_AIR_SNS210, which is why it is found in the
                // SldEasyAirSns210s records.
                dialog.type = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.EASY_AIR_SNS210];
                dialog.eui = eui;
                dialog.name = name;
                dialog.SetSquidLinkIndex(gateway);
                Ui.Click(dialog, "buttonOk");
            }))
            {
                wizard.Click("buttonZigBeeDevAdd");
            }
        }

        [Fact]
        public void ZigBee_DevicesAndGroupsAddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.GH04))
            {
                AddGateways(wizard, "00158D0001A2B3C4");
                wizard.NextTo(WizardPage.ZIGBEEDEV);
                AddZigBee(wizard, "00158D0002000001", "Living");
                AddZigBee(wizard, "00158D0002000002", "Bedroom");
                SelectRow(wizard, "dataGridViewZigBeeDev", 0);
                using (Ui.When<FormZigBeeDev>(dialog =>
                {
                    dialog.name = "Living room";
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    // A double click on row 0 opens the edit dialog for that device, handled
                    // above.
                    Ui.Raise(wizard.Find<DataGridView>("dataGridViewZigBeeDev"), "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
                }
                SelectRow(wizard, "dataGridViewZigBeeDev", 1);
                // The delete confirmation is answered Yes.
                using (Ui.When<Form>(box => box.DialogResult = DialogResult.Yes))
                {
                    wizard.Click("buttonZigBeeDevDelete");
                }
                using (Ui.When<FormZigbeeGroup>(dialog =>
                {
                    Ui.Click(dialog, "buttonNewGroup");
                    Ui.Find<TextBox>(dialog, "textBoxName").Text = "Ground floor";
                    // Only one device remains, so item 0 is Living room.
                    Ui.Find<CheckedListBox>(dialog, "checkedListBoxDevices").SetItemChecked(0, true);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    wizard.Click("buttonZigbeeGroups");
                }
                wizard.Next();

                ZigBeeDevice kept = wizard.System.zbDevices.Single();
                Assert.Equal(("Living room", "00158D0002000001"), (kept.name, kept.eui));
                ZigBeeGroup group = wizard.System.zbGroups.Single();
                Assert.Equal(("Ground floor", kept), (group.Name, group.SquidLinkDevice.Single()));
                JToken created = wizard.Created(server, "SldEasyAirSns210s").Single()["SquidLinkDevice"];
                Assert.Equal(("Living room", "00158D0002000001"), ((string)created["Name"], (string)created["Eui"]));
                JObject createdGroup = server.Stored("SquidlinkGroups", wizard.System.instId).Single();
                // The group record lists its devices by the Id of the created device record.
                Assert.Equal(("Ground floor", (int)created["Id"]), ((string)createdGroup["Name"], (int)createdGroup["squidlinkDevices"].Single()));
            }
        }

        [Fact]
        public void HeatZones_AddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.HEAT_ZONES))
            {
                wizard.Click("buttonHeatCtrlAdd");
                wizard.Click("buttonHeatCtrlAdd");
                HeatCtrl1[] zones = wizard.Panels<HeatCtrl1>("flowLayoutPanelHeatCtrl1");
                zones[1].hcName = "Kitchen";
                DeleteSelected(wizard, zones[0], "buttonDeleteTemperatureZone");
                wizard.Next();

                HeatCtrl kept = wizard.System.heatCtrls.Single();
                // The zone left gets 2002 as both its temperature input and its actuator output.
                Assert.Equal(("Kitchen", 2002, 2002), (kept.name, kept.tempInput, kept.tempOutput));
                // A system with 100 zones, as an opened one may have, shows them all again.
                wizard.System.heatCtrls.AddRange(Enumerable.Range(2, 99).Select(n => new HeatCtrl { cloudId = -1, name = "Zone " + n }));
                HundredPanelsShownAllButFirstDeleted<HeatCtrl1>(wizard, "flowLayoutPanelHeatCtrl1", zone => zone.selected = true, "buttonDeleteTemperatureZone");
                Assert.Same(kept, wizard.System.heatCtrls.Single());
                JObject created = wizard.Created(server, "HeatCtrls").Single();
                Assert.Equal(("Kitchen", 2002, 2002), ((string)created["Device"]["Name"], (int)created["TemperatureInput"], (int)created["ActuatorOutput"]));
            }
        }

        [Fact]
        public void Mixers_AddEditDeleteAndCreate()
        {
            using (var wizard = OnPage(WizardPage.MIXER))
            {
                wizard.Click("buttonMixerAdd");
                wizard.Click("buttonMixerAdd");
                MixerGUI[] mixers = wizard.Panels<MixerGUI>("flowLayoutPanelMixer");
                mixers[0].mcName = "Floor heating";
                Ui.Find<ComboBox>(mixers[0], "comboBoxType").SelectedIndex = 1;
                Trash(mixers[1]);
                wizard.Next();

                CloudMixerCfg kept = wizard.System.mixers.Single();
                Assert.Equal(("Floor heating", 6), (kept.mixerPump.Device.Name, kept.mixerPump.Type));
                // A system with more mixers than the page takes shows the first 100.
                wizard.System.mixers.AddRange(Enumerable.Range(2, 100).Select(n => new CloudMixerCfg { Id = -1, mixerPump = new CloudMixerPump { Device = new CloudDevice { Name = "Mixer " + n } } }));
                HundredPanelsShownAllButFirstDeleted<MixerGUI>(wizard, "flowLayoutPanelMixer", mixer => mixer.selected = true, "buttonMixerRemove");
                Assert.Same(kept, wizard.System.mixers.Single());
                JObject created = wizard.Created(server, "Mixers").Single();
                Assert.Equal(("Floor heating", 6), ((string)created["mixerPump"]["Device"]["Name"], (int)created["mixerPump"]["Type"]));
            }
        }

        [Fact]
        public void HotWater_NameKeptAndCreated()
        {
            // The hot water page is reached with the buttonWizZoe wizard type rather than the
            // default.
            using (var wizard = OnPage(WizardPage.HOT_WATER, "buttonWizZoe"))
            {
                wizard.SetText("textBoxHotWaterName", "Boiler");
                wizard.Next();

                Assert.Equal("Boiler", wizard.System.hotWaterName);
                Assert.Equal("Boiler", (string)wizard.Created(server, "HotWaterCtrls").Single()["Device"]["Name"]);
            }
        }

        /// <summary>
        /// The spreadsheet export: two header lines, then a heat zone a line with its actuator,
        /// temperature sensor and window contact (EnOcean, or ZigBee behind an SC.GH.04).
        /// </summary>
        [Fact]
        public void CsvImport_EnOceanAndZigBeeDevicesThenTheirHeatZones()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            // Semicolon-separated lines: two header lines (the second blank), an EnOcean zone with
            // a valve and a sensor, and a ZigBee zone whose gateway EUI is written with dashes.
            File.WriteAllLines(path, new[]
            {
                "Building;Zone;Group;Ctrl;GH04;Actuator;Id;Temperature;Id;Contact;Id;Notes;GH04 EUI;Inst;Type;Type;Type",
                "",
                "House;Living;1;1;;Living valve;01A2B3C4;Living sensor;01A2B3C5;--;--;;;0;E5;E1;",
                "House;Bedroom;2;2;GH 1;Bed valve;00158D0002000003;--;--;--;--;;0015-8D00-01A2-B3C4;0;Z2;;",
            });
            // A ZigBee product id that no device type has refuses the file.
            string unknownType = path + ".csv";
            // Keeps the two header lines and adds a single row with product Z13; this file's name
            // ends in .csv.csv.
            File.WriteAllLines(unknownType, File.ReadLines(path).Take(2).Concat(new[] { "House;Hall;3;3;GH 1;Hall sensor;00158D0002000009;--;--;--;--;;0015-8D00-01A2-B3C4;0;Z13;;" }));
            using (var wizard = OnPage(WizardPage.ENOCEAN))
            {
                List<string> captions;
                using (Ui.ChooseFile(unknownType))
                {
                    // Both boxes the refused file shows are answered and their captions recorded.
                    captions = AnswerEachBox(() => wizard.Click("buttonEnoAddCSV"));
                }
                Assert.Equal(new[] { "Unknown device type", "Import error" }, captions);
                // A refused file adds no ZigBee device.
                Assert.Empty(wizard.System.zbDevices);

                using (Ui.ChooseFile(path))
                using (Ui.When<Form>(box => { }))
                {
                    wizard.Click("buttonEnoAddCSV");
                }
                // The grid shows only the two EnOcean devices; the ZigBee row goes to the ZigBee
                // devices.
                Assert.Equal(2, wizard.Find<DataGridView>("dataGridViewEno").Rows.Count);
                // The question shown on the way to the heat zones is answered Yes; the zones
                // checked below come from the file's rows.
                using (Ui.When<Form>(box => box.DialogResult = DialogResult.Yes))
                {
                    wizard.NextTo(WizardPage.HEAT_ZONES);
                }
                wizard.Next();

                ValmeRaSystem sys = wizard.System;
                Assert.Equal(new[] { "Living valve", "Living sensor" }, sys.enOceans.Select(e => e.name));
                ZigBeeDevice valve = sys.zbDevices.Single();
                // The valve ends up on a gateway whose Eui is the file's value without dashes.
                Assert.Equal(("Bed valve", "00158D0001A2B3C4"), (valve.name, valve.cloudSquidLink.Eui));
                // The EnOcean zone gets 1002 and 3001, while the zone with the ZigBee valve gets
                // 2000100 for both.
                Assert.Equal(new[] { ("Living", 1002, 3001), ("Bedroom", 2000100, 2000100) }, sys.heatCtrls.Select(h => (h.name, h.tempInput, h.tempOutput)));
                Assert.Equal(2, wizard.Created(server, "HeatCtrls").Count);
                Assert.Equal(2, server.Stored("EnoceanScc", sys.instId).Count);
                Assert.Equal("Bed valve", (string)server.Stored("SldDanfossAllies", sys.instId).Single()["SquidLinkDevice"]["Name"]);
            }
            // Both temporary files are deleted once the asserts have passed.
            File.Delete(path);
            File.Delete(unknownType);
        }
    }
}
