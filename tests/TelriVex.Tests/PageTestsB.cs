/*
 * Drives the wizard's device pages for heat pumps, ventilation, on/off controllers, price-aware
 * energy switches, door locks, curtains, security alarms and auxiliary temperatures, with one test
 * per page. Each test makes a fresh installation through NewInstallationOn, adds two panels, edits
 * one and removes the other, either by selection and delete or by trash, and then leaves the page
 * with Next. It then checks the kept device in wizard.System and the record the test cloud server
 * received, read through wizard.Created or server.Stored. Every dialog a click opens is answered
 * by a handler registered with Ui.When before that click, which is why each such click sits inside
 * a using block.
 */
using System;
using System.Linq;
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
    /// The device pages from heat pumps to the auxiliary temperatures, which a controller's
    /// ADVANCED or COP wizard passes: add, edit, delete, kept on leaving the page and created in
    /// the cloud, through the real main window against the cloud stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class PageTestsB : IClassFixture<CloudFixture>
    {
        /// <summary>
        /// Counts up across every test of this class, so each new installation gets its own
        /// controller MAC. Being static, it lives on through the new class instance xUnit creates
        /// for each test.
        /// </summary>
        static int lastMac;
        /// <summary>
        /// The fixture's server, one instance shared by every test of this class.
        /// </summary>
        readonly CloudServer server;

        public PageTestsB(CloudFixture fixture)
        {
            // Points both static base URLs at the shared server before any wizard runs. Because
            // these settings are static, they are shared with the other classes of the Cloud
            // collection, and xUnit does not run that collection's tests in parallel.
            server = fixture.Server;
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        /// <summary>
        /// A new installation of a registered controller, with the ADVANCED wizard, on the page
        /// given.
        /// </summary>
        WizardDriver NewInstallationOn(WizardPage page, int accountId)
        {
            // Each call takes a different account and MAC. ++lastMac formatted as two hex digits
            // gives 02-00-00-00-0B-01 on the first call and 0B-02 on the next. The account id also
            // makes the street unique. The last argument picks the ADVANCED wizard button.
            var wizard = WizardDriver.NewInstallationOfRegistered(server, accountId, string.Format("02-00-00-00-0B-{0:X2}", ++lastMac), "Street " + accountId, "buttonWizAdv");
            // An I/O module, whose inputs can trigger and whose outputs can switch.
            wizard.NextTo(WizardPage.IM04);
            wizard.Click("buttonIM04Add");
            // The module must be added before moving on, since the output and trigger dialogs used
            // below choose from it; NextTo then walks forward to the page under test.
            wizard.NextTo(page);
            return wizard;
        }

        /// <summary>
        /// Chooses the output of the index given with an output button of a panel.
        /// </summary>
        static void ChooseOutput(Button button, int idx)
        {
            // The answer is registered before the click because the click opens the dialog. The
            // handler selects the DigOut whose idx matches and confirms. Single throws, and so
            // fails the test, if the list holds no such output or more than one.
            using (Ui.When<FormOutputSelect>(dialog =>
            {
                ListBox outputs = Ui.Find<ListBox>(dialog, "listBoxOutputs");
                outputs.SelectedItem = outputs.Items.Cast<DigOut>().Single(d => d.idx == idx);
                Ui.Click(dialog, "buttonOk");
            }))
            {
                button.PerformClick();
            }
        }

        /// <summary>
        /// Chooses the first input of the I/O module as a trigger of the panel's trigger list,
        /// switching on.
        /// </summary>
        static void ChooseTrigger(Control panel)
        {
            using (Ui.When<FormEventTriggers1>(dialog =>
            {
                // Picks trigger 10000 with function ON, the values the on/off test later expects
                // in triggerEventCfg and in the cloud subscription.
                Ui.ChooseTrigger(dialog, 10000, TriggerFunction.ON);
                Ui.Click(dialog, "buttonOk");
            }))
            {
                // Double-clicking the panel's trigger list is what opens the trigger dialog.
                Ui.DoubleClick(Ui.Find<ListBox>(panel, "listBoxTriggers"));
            }
        }

        /// <summary>
        /// Returns the n-th control of the named flow panel, in the order the panels sit in it,
        /// cast to the panel type. An index past the end or a control of another type throws.
        /// </summary>
        static T Panel<T>(WizardDriver wizard, string panel, int n) where T : Control
        {
            return (T)wizard.Find<FlowLayoutPanel>(panel).Controls[n];
        }

        [Fact]
        public void HeatPumps_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.HEAT_PUMP, 40))
            {
                // Two pumps are added so that one can be edited and the other deleted; the second
                // gets the default name Heat pump 2.
                wizard.Click("buttonAddHeatPump");
                wizard.Click("buttonAddHeatPump");
                Assert.Equal("Heat pump 2", Panel<HeatPumpGUI>(wizard, "flowLayoutPanelHeatPump", 1).hpName);
                var pump = Panel<HeatPumpGUI>(wizard, "flowLayoutPanelHeatPump", 1);
                pump.hpName = "Cellar";
                Ui.Find<ComboBox>(pump, "comboBoxType").SelectedIndex = 1;
                // Selecting the first pump and pressing delete leaves only the renamed one.
                Panel<HeatPumpGUI>(wizard, "flowLayoutPanelHeatPump", 0).selected = true;
                wizard.DeleteSelected("buttonDeleteHeatPump");
                // A pump added after the delete takes an address that the kept one does not hold.
                wizard.Click("buttonAddHeatPump");
                // Cellar holds one of 101 and 102 and the new pump the other, so addresses stay
                // distinct after a delete.
                Assert.Equal(new[] { 101, 102 }, wizard.Panels<HeatPumpGUI>("flowLayoutPanelHeatPump").Select(p => p.adr));
                // The new pump is removed again, so only Cellar reaches the next page.
                Panel<HeatPumpGUI>(wizard, "flowLayoutPanelHeatPump", 1).selected = true;
                wizard.DeleteSelected("buttonDeleteHeatPump");
                wizard.Next();

                HeatPump kept = wizard.System.heatPumps.Single();
                // Type entry 1 of the combo box is kept as idx 4, which the cloud record later
                // carries as its type.
                Assert.Equal(("Cellar", 4), (kept.name, kept.idx));
                // Two heat pumps of types the list does not name, as an opened installation may
                // hold, keep each its own type through the page.
                wizard.System.heatPumps.Add(new HeatPump { cloudId = -1, idx = 2, name = "Loft", address = 101 });
                wizard.System.heatPumps.Add(new HeatPump { cloudId = -1, idx = 3, name = "Garage", address = 102 });
                // Going back and forward again makes the page show and save the list once more.
                // The two pumps added to the model must come through that round trip with idx 2
                // and 3 unchanged, listed after Cellar.
                wizard.Click("buttonWizBack");
                wizard.Next();
                Assert.Equal(new[] { 4, 2, 3 }, wizard.System.heatPumps.Select(h => h.idx));
                // The cloud receives all three in the same order, with each pump's idx sent as
                // type.
                Assert.Equal(new[] { ("Cellar", 4), ("Loft", 2), ("Garage", 3) },
                    wizard.Created(server, "HeatPumps").Select(created => ((string)created["Device"]["Name"], (int)created["type"])));
            }
        }

        [Fact]
        public void Ventilation_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.VENTILATION, 41))
            {
                wizard.Click("buttonAddVentilation");
                wizard.Click("buttonAddVentilation");
                var unit = Panel<VentilationGUI>(wizard, "flowLayoutPanelVentilations", 1);
                unit.VentilationName = "Bathroom";
                // Combo index 3 is expected to come out as type 3 in both the model and the cloud.
                Ui.Find<ComboBox>(unit, "comboBoxType").SelectedIndex = 3;
                // Trashing the first unit frees its address.
                Ui.Trash(Panel<VentilationGUI>(wizard, "flowLayoutPanelVentilations", 0));
                // A unit added after a delete takes an address that no other unit has.
                wizard.Click("buttonAddVentilation");
                // The new unit takes the freed 30 while Bathroom keeps 31. Panel order is Bathroom
                // first, then the new unit.
                Assert.Equal(new[] { 31, 30 }, wizard.Panels<VentilationGUI>("flowLayoutPanelVentilations").Select(v => v.Address));
                Ui.Trash(Panel<VentilationGUI>(wizard, "flowLayoutPanelVentilations", 1));
                // A typed address wins over the assigned one: Bathroom leaves the page with 33,
                // not 31.
                Ui.Find<TextBox>(unit, "textBoxAddress").Text = "33";
                wizard.Next();

                Ventilation kept = wizard.System.ventilations.Single();
                Assert.Equal(("Bathroom", 3, 33), (kept.name, kept.type, kept.address));
                JObject created = wizard.Created(server, "VentilationCtrls").Single();
                Assert.Equal(("Bathroom", 3, 33), ((string)created["Device"]["Name"], (int)created["type"], (int)created["Device"]["Address"]));
            }
        }

        [Fact]
        public void OnOffCtrls_AddEditDelete_KeptAndCreatedInTheCloudWithTheirEventTriggers()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.ON_OFF_CTRL, 42))
            {
                // button20 is this page's add button.
                wizard.Click("button20");
                wizard.Click("button20");
                var ctrl = Panel<OnOffCtrlGUI>(wizard, "flowLayoutPanelOnOffCtrl", 1);
                ctrl.oocName = "Garden";
                ChooseOutput(Ui.Find<Button>(ctrl, "buttonOutput1"), 2);
                // The direction Above reaches the cloud as CfgConditionDirection 1.
                Ui.Find<ComboBox>(ctrl, "comboBoxDirection").SelectedItem = "Above";
                ChooseTrigger(ctrl);
                Panel<OnOffCtrlGUI>(wizard, "flowLayoutPanelOnOffCtrl", 0).selected = true;
                wizard.DeleteSelected("buttonDeleteOnOff");
                wizard.Next();

                OnOffCtrl kept = wizard.System.onOffCtrls.Single();
                Assert.Equal(("Garden", 2, 10000), (kept.name, kept.output1, kept.triggerEventCfg.Single().idx));
                JObject created = wizard.Created(server, "OnOffCtrls").Single();
                Assert.Equal(("Garden", 2, 1), ((string)created["Device"]["Name"], (int)created["RelayOutput"], (int)created["CfgConditionDirection"]));
                // The trigger is stored as a separate DeviceEventSubscribes record of the
                // installation. It is linked to the controller by the Id the server gave the
                // created controller, and carries event 10000 and function ON as chosen.
                JObject trigger = server.Stored("DeviceEventSubscribes", wizard.System.instId).Single();
                Assert.Equal(((int)created["Device"]["Id"], 10000, (int)TriggerFunction.ON), ((int)trigger["Device"]["Id"], (int)trigger["dEvent"]["Event"], (int)trigger["EventFunction"]));
            }
        }

        [Fact]
        public void PriceAwareEnergySwitches_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.PRICE_AWARE_ENERGY_SWITCH, 43))
            {
                wizard.Click("buttonAddPriceAwareEnergySwitch");
                wizard.Click("buttonAddPriceAwareEnergySwitch");
                var energySwitch = Panel<PriceAwareEnergySwitchGUI>(wizard, "flowLayoutPanelPriceAwareEnergySwitch", 1);
                energySwitch.EnergySwitchName = "Boiler";
                ChooseOutput(Ui.Find<Button>(energySwitch, "buttonOutput1"), 2);
                // This panel exposes Selected with a capital S, unlike the selected field of the
                // other pages' panels.
                Panel<PriceAwareEnergySwitchGUI>(wizard, "flowLayoutPanelPriceAwareEnergySwitch", 0).Selected = true;
                wizard.DeleteSelected("buttonDeletePriceAwareEnergySwitch");
                wizard.Next();

                PriceAwareEnergySwitch kept = wizard.System.priceAwareEnergySwitches.Single();
                Assert.Equal(("Boiler", 2), (kept.Name, kept.RelayOutput));
                JObject created = wizard.Created(server, "PriceAwareEnergySwitches").Single();
                Assert.Equal(("Boiler", 2), ((string)created["Name"], (int)created["RelayOutput"]));
            }
        }

        [Fact]
        public void DoorLocks_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.DOOR_LOCK, 44))
            {
                wizard.Click("buttonKeyLockAdd");
                wizard.Click("buttonKeyLockAdd");
                var doorLock = Panel<KeyLockCtrlGUI>(wizard, "flowLayoutPanelDoorLocks", 1);
                doorLock.klName = "Front door";
                ChooseOutput(Ui.Find<Button>(doorLock, "buttonOutput1"), 2);
                // Double-clicking the lock panel opens its settings dialog, where the auto-lock
                // time is set to 10; model and cloud both hold it as the float 10.
                using (Ui.When<FormKeyLockCtrl>(dialog =>
                {
                    Ui.Find<NumericUpDown>(dialog, "numericUpDownAutoLockTime").Value = 10;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.DoubleClick(doorLock);
                }
                Ui.Trash(Panel<KeyLockCtrlGUI>(wizard, "flowLayoutPanelDoorLocks", 0));
                wizard.Next();

                // The kept lock's values live on its cloudKeyLockCtrl, not on the entry of
                // doorLockCtrls itself.
                CloudKeyLockCtrl kept = wizard.System.doorLockCtrls.Single().cloudKeyLockCtrl;
                Assert.Equal(("Front door", 2, 10f), (kept.Device.Name, kept.RelayOutput, kept.AutoLockTime));
                JObject created = wizard.Created(server, "KeyLockCtrls").Single();
                Assert.Equal(("Front door", 2, 10f), ((string)created["Device"]["Name"], (int)created["RelayOutput"], (float)created["AutoLockTime"]));
            }
        }

        [Fact]
        public void Curtains_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.CURTAIN, 45))
            {
                wizard.Click("buttonCurtainAdd");
                wizard.Click("buttonCurtainAdd");
                var curtain = Panel<CurtainCtrlGUI>(wizard, "flowLayoutPanelCurtains", 1);
                curtain.CurtainName = "Living room";
                // The curtain's buttons in control order: the first is expected to set OutputUp
                // and the second OutputDown, as the assertions below show.
                Button[] outputs = curtain.Controls.OfType<Button>().ToArray();
                ChooseOutput(outputs[0], 1);
                ChooseOutput(outputs[1], 2);
                Panel<CurtainCtrlGUI>(wizard, "flowLayoutPanelCurtains", 0).selected = true;
                wizard.DeleteSelected("buttonCurtainRemove");
                wizard.Next();

                CloudCurtainCtrl kept = wizard.System.curtainCtrls.Single().cloudCurtainCtrl;
                Assert.Equal(("Living room", 1, 2), (kept.Device.Name, kept.OutputUp, kept.OutputDown));
                JObject created = wizard.Created(server, "CurtainCtrls").Single();
                Assert.Equal(("Living room", 1, 2), ((string)created["Device"]["Name"], (int)created["OutputUp"], (int)created["OutputDown"]));
            }
        }

        [Fact]
        public void SecurityAlarms_AddEditDelete_KeptAndCreatedInTheCloud()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.SECURITY_ALARM, 46))
            {
                wizard.Click("buttonAddSecurityAlarm");
                wizard.Click("buttonAddSecurityAlarm");
                var alarm = Panel<SecurityAlarmGUI>(wizard, "flowLayoutPanelSecurityAlarms", 1);
                alarm.oocName = "Siren";
                // oocName sets the alarm's name, as on the on/off panel. DelayTime 45 passes to
                // the model and the cloud unchanged.
                alarm.DelayTime = 45;
                ChooseOutput(Ui.Find<Button>(alarm, "buttonOutput1"), 2);
                Ui.Trash(Panel<SecurityAlarmGUI>(wizard, "flowLayoutPanelSecurityAlarms", 0));
                wizard.Next();

                SecurityAlarmCtrl kept = wizard.System.securityAlarmCtrls.Single();
                Assert.Equal(("Siren", 2, 45), (kept.name, kept.output, kept.DelayTime));
                JObject created = wizard.Created(server, "SecurityAlarmCtrls").Single();
                Assert.Equal(("Siren", 2, 45), ((string)created["Device"]["Name"], (int)created["RelayOutput"], (int)created["DelayTime"]));
            }
        }

        [Fact]
        public void AuxTemperatures_AddEditDelete_KeptAndCreatedInTheCloudWithTheirWaterLeakage()
        {
            using (WizardDriver wizard = NewInstallationOn(WizardPage.AUX_TEMP_SENS, 47))
            {
                wizard.Click("buttonAddTempSens");
                wizard.Click("buttonAddTempSens");
                var sensor = Panel<TempSensGUI>(wizard, "flowLayoutPanelTempSens", 1);
                sensor.tsName = "Cellar";
                int input = 0;
                using (Ui.When<FormSensorSelect>(dialog =>
                {
                    // Chooses a sensor node whose tag has type 1 and records its idx, so the
                    // assertions compare against whatever input the dialog offered.
                    Ui.SelectNode(Ui.Find<TreeView>(dialog, "treeViewSensors"), tag => ((TempSensNode)tag).type == 1);
                    input = ((TempSensNode)Ui.Find<TreeView>(dialog, "treeViewSensors").SelectedNode.Tag).idx;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.Click(sensor, "buttonTempSelect");
                }
                // Enabling water leakage on the kept sensor is what yields a WaterLeakages record;
                // exactly one is expected in the cloud.
                sensor.WaterLeakageEnabled = true;
                Panel<TempSensGUI>(wizard, "flowLayoutPanelTempSens", 0).selected = true;
                wizard.DeleteSelected("buttonDeleteTempSens");
                wizard.Next();

                // The sensors are items of a single TempSens5 entry, and only the kept one is
                // active.
                TempSens5Item kept = wizard.System.tempsens5s.Single().ts5.Single(t => t.active);
                Assert.Equal(("Cellar", input), (kept.name, kept.tempInput));
                // The leakage entry refers to the very same item object, as Assert.Same checks by
                // reference.
                Assert.Same(kept, wizard.System.waterLeakages.Single().Temperature);
                JObject created = wizard.Created(server, "TemperatureSensor5s").Single();
                // The cloud keeps the name on the first data point's NamePlacement and the chosen
                // input as Temperature1Input.
                Assert.Equal(("Cellar", input), ((string)created["Device"]["DataPoints"][0]["NamePlacement"], (int)created["Temperature1Input"]));
                Assert.Single(server.Stored("WaterLeakages", wizard.System.instId));
            }
        }
    }
}
