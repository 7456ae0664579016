/*
 * Drives further device pages of the wizard, one test per page. On a registered controller it
 * covers auxiliary measured values, car chargers, power meters, energy and water meters, stage
 * components and surplus controllers; the virtual power plant runs on an installation made with
 * NewInstallation(1). Each test adds panels or rows, edits one, removes another, leaves with Next,
 * and compares the kept model in wizard.System with the records the test cloud server received.
 * Several tests go back and forward once more to check that showing a page again keeps what it
 * holds. Dialogs are answered by Ui.When handlers set up before the click that opens them, and
 * nested handlers answer dialogs opened from inside a dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using TelriVex.Models.Enums;
using TelriVex.Stubs;
using TelriVex.Windows;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The device pages from the auxiliary measured values to the surplus controllers, which a
    /// controller's wizard passes, and the car chargers, power meters and virtual power plant of
    /// a virtual installation: add, edit, delete, kept on leaving the page and created in the
    /// cloud, through the real main window against the cloud stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class PageTestsC : IClassFixture<CloudFixture>
    {
        /// <summary>
        /// Counts up across this class's tests. Formatted as two hex digits, it makes each
        /// controller MAC distinct, and the 0C segment keeps these MACs apart from the 0B ones of
        /// the other page tests.
        /// </summary>
        static int lastMac;
        readonly CloudServer server;

        public PageTestsC(CloudFixture fixture)
        {
            server = fixture.Server;
            // Points both static service URLs at the shared server. These settings are shared with
            // the other classes of the Cloud collection, whose tests xUnit runs one at a time.
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        /// <summary>
        /// A new installation of a registered controller, with the ADVANCED wizard, on the page
        /// given.
        /// </summary>
        WizardDriver NewInstallationOn(WizardPage page)
        {
            // All tests share account 50, so lastMac makes both the MAC and the street unique, for
            // example 02-00-00-00-0C-01 and Street 1 on the first call.
            var wizard = WizardDriver.NewInstallationOfRegistered(server, 50, string.Format("02-00-00-00-0C-{0:X2}", ++lastMac), "Street " + lastMac, "buttonWizAdv");
            wizard.NextTo(page);
            return wizard;
        }

        [Fact]
        public void AuxMeasuredValues_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.ENOCEAN))
            {
                // An EnOcean humidity sensor, which the humidity sensors list and the temperature
                // sensors do not.
                wizard.Click("buttonEnoAdd");
                // Type entry 6 with id 0181A2C1 and name Dry. The name is how the sensor dialog
                // finds the node later.
                wizard.Find<ComboBox>("comboBoxEnoType").SelectedIndex = 6;
                wizard.SetText("textBoxEnoId", "0181A2C1");
                wizard.SetText("textBoxEnoName", "Dry");
                wizard.Click("buttonEnoApply");
                wizard.NextTo(WizardPage.AUX_MEAS_VAL);
                wizard.Click("buttonAddAuxMeasVal");
                wizard.Click("buttonAddAuxMeasVal");
                AuxMeasValGUI[] values = wizard.Panels<AuxMeasValGUI>("flowLayoutPanelAuxMeasVal");
                Ui.Find<TextBox>(values[0], "textBoxName").Text = "Bathroom";
                Ui.Find<ComboBox>(values[0], "comboBoxType").SelectedIndex = 1;
                using (Ui.When<FormSensorSelect>(dialog =>
                {
                    // Selects the node whose tag is named Dry, the EnOcean sensor just added.
                    Ui.SelectNode(Ui.Find<TreeView>(dialog, "treeViewSensors"), tag => ((TempSensNode)tag).name == "Dry");
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.Click(values[0], "buttonSensorSelect");
                }
                // The sensor box shows the source followed by the sensor's name.
                Assert.Equal("EnOcean: Dry", Ui.Find<TextBox>(values[0], "textBoxSensor").Text);
                values[1].selected = true;
                wizard.DeleteSelected("buttonDeleteAuxMeasVal");
                wizard.Next();

                CloudAuxMeasuredValue kept = Assert.Single(wizard.System.auxMeasuredValues);
                // Type entry 1 is kept as 53. The sensor reference is kept as text, 1000 plus the
                // EnOcean sensor's idx, so idx 0 gives "1000".
                Assert.Equal(("Bathroom", 53, (1000 + wizard.System.enOceans.Single().idx).ToString()), (kept.Device.Name, kept.Type, kept.Idx));
                JObject created = Assert.Single(wizard.Created(server, "AuxMeasuredValues"));
                Assert.Equal(("Bathroom", 53), ((string)created["Device"]["Name"], (int)created["Type"]));
            }
        }

        /// <summary>
        /// The car charger dialog, answered with the type, address and name given.
        /// </summary>
        static IDisposable ChargerDialog(CarChargerDevTypes.CarChargerDevType type, string address, string name)
        {
            // Returned undisposed, so the caller's using block decides which click the answer
            // applies to.
            return Ui.When<FormCarCharger>(dialog =>
            {
                dialog.Type = type;
                dialog.Address = address;
                dialog.ChargerName1 = name;
                Ui.Click(dialog, "buttonOk");
            });
        }

        [Fact]
        public void CarChargers_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.CAR_CHARGER))
            {
                // Entry 3 of the charger type list, whose id the assertions expect to be
                // CarChargerType.ABB.
                CarChargerDevTypes.CarChargerDevType abb = CarChargerDevTypes.CarChargerTypes[3];
                using (ChargerDialog(abb, "5", "Garage"))
                {
                    wizard.Click("buttonAddCarCharger");
                }
                using (ChargerDialog(abb, "6", "Carport"))
                {
                    wizard.Click("buttonAddCarCharger");
                }
                using (ChargerDialog(abb, "8", "Shed"))
                {
                    wizard.Click("buttonAddCarCharger");
                }
                var grid = wizard.Find<DataGridView>("dataGridViewCarCharger");
                // Three chargers give three rows in the order added: Garage, Carport, Shed.
                Assert.Equal(3, grid.Rows.Count);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                // With only row 0 selected, the double-click turns Garage into Drive at address 7.
                // OnCellDoubleClick is a protected member of the grid, so it is raised by name.
                using (ChargerDialog(abb, "7", "Drive"))
                {
                    Ui.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
                }
                // An ABB charger changed to OCPP becomes its first connector.
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                // Entry 1 of the type list is expected to be OCPP. Its address text CP-0801 ends
                // up as the Identifier, and the address becomes 1.
                using (ChargerDialog(CarChargerDevTypes.CarChargerTypes[1], "CP-0801", "Shed"))
                {
                    Ui.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 2));
                }
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Any form the delete opens, here the confirmation box, is answered Yes through
                // its DialogResult, so the selected Carport row goes.
                using (Ui.When<Form>(box => box.DialogResult = DialogResult.Yes))
                {
                    wizard.Click("buttonDeleteCarCharger");
                }
                wizard.Next();

                // Drive keeps an empty Identifier. The list follows the grid's order after Carport
                // left.
                Assert.Equal(new[] { ("Drive", 7, CarChargerType.ABB, ""), ("Shed", 1, CarChargerType.OCPP, "CP-0801") },
                    wizard.System.carChargers.Select(c => (c.Name, c.Address, c.Type.id, c.Identifier)));
                Assert.Equal(new[] { ("Drive", 7, (int)CarChargerType.ABB, ""), ("Shed", 1, (int)CarChargerType.OCPP, "CP-0801") },
                    wizard.Created(server, "CarChargers").Select(c => ((string)c["Device"]["Name"], (int)c["Device"]["Address"], (int)c["Type"], (string)c["Identifier"])));
            }
        }

        [Fact]
        public void PowerMeters_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.POWER_METER))
            {
                wizard.Click("AddPowerMeter");
                wizard.Click("AddPowerMeter");
                PowerMeterGUI[] meters = wizard.Panels<PowerMeterGUI>("flowLayoutPanelPowerMeter");
                // The second meter is edited and the first trashed. Type entry 2 is kept as 15,
                // the address text 7 as adr, and the index 3 as cnf1.
                Ui.Find<TextBox>(meters[1], "textBoxName").Text = "Grid";
                Ui.Find<ComboBox>(meters[1], "comboBoxType").SelectedIndex = 2;
                Ui.Find<TextBox>(meters[1], "textBoxAddress").Text = "7";
                Ui.Find<NumericUpDown>(meters[1], "numericUpDownIndex").Value = 3;
                Ui.Trash(meters[0]);
                wizard.Next();

                PowerMeter kept = Assert.Single(wizard.System.powerMeters);
                Assert.Equal(("Grid", 15, 7, 3), (kept.name, kept.type, kept.adr, kept.cnf1));
                JObject created = Assert.Single(wizard.Created(server, "PowerMeters"));
                Assert.Equal(("Grid", 15, 7, 3), ((string)created["Device"]["Name"], (int)created["type"], (int)created["Device"]["Address"], (int)created["Cnf1"]));
            }
        }

        [Fact]
        public void VirtualPowerPlant_InvertersAddEditDeleteWithAdvancedSettingsKeptAndCreated()
        {
            // Sets up account 51 for a wizard this test opens itself, instead of through
            // NewInstallationOn.
            WizardDriver.UseAccount(server, 51, 1000);
            using (var wizard = new WizardDriver())
            {
                wizard.NewInstallation(1);
                wizard.InstallationData("Virtual street", "Town");
                wizard.NextTo(WizardPage.POWER_METER);
                wizard.Click("AddPowerMeter");
                // A virtual installation's meter reads on an RS485 of its own.
                Ui.Find<TextBox>(wizard.Find<FlowLayoutPanel>("flowLayoutPanelPowerMeter"), "textBoxMacAddress").Text = "A9:B7:C5:D3:E1:F1";
                wizard.NextTo(WizardPage.VIRTUAL_POWER_PLANT);
                wizard.Click("buttonAddPowerInverter");
                wizard.Click("buttonAddPowerInverter");
                VirtualPowerPlantGUI[] inverters = wizard.Panels<VirtualPowerPlantGUI>("flowLayoutPanelVirtualPowerPlants");
                // Looked up by enum value, so the test need not know the name the combo box shows.
                InverterTypeOption growatt = wizard.System.inverterTypes.First(t => t.Type == INVERTER_TYPE.GROWATT_MOD_13KTL3_X);
                inverters[0].Controls.OfType<ComboBox>().Single().SelectedItem = growatt.Name;
                Ui.Find<TextBox>(inverters[0], "textBoxName").Text = "Roof";
                // The type list bears the address box's name too.
                inverters[0].Controls.OfType<TextBox>().Single(t => t.Name == "textBoxAddress").Text = "4";
                // The inverter's MAC, typed with colons, reaches the cloud as the RS485 MacAddress
                // without them: A9B7C5D3E1F0.
                inverters[0].MacAddress = "A9:B7:C5:D3:E1:F0";
                using (Ui.When<FormVPPGuiAdvancedSettings>(dialog =>
                {
                    // Power limit 60, later expected as UserDefinedPowerOutputLimit 60.
                    Ui.Find<NumericUpDown>(dialog, "numericUpDownPowerLimit").Value = 60;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.Find<ToolStrip>(inverters[0], "toolStrip").Items["toolStripButtonAdv"].PerformClick();
                }
                // Deleting the second inverter leaves Roof the only one.
                inverters[1].Selected = true;
                wizard.DeleteSelected("buttonDeletePowerInverter");
                // The meter added above; the plant's main meter is expected to be this very
                // object.
                PowerMeter meter = wizard.System.powerMeters.Single();
                using (Ui.When<FormAdvancedVPPConfig>(dialog =>
                {
                    Ui.Find<ComboBox>(dialog, "comboBoxPowerMeters").SelectedItem = meter;
                    Ui.Find<CheckBox>(dialog, "checkBoxUseImportLimit").Checked = true;
                    // Import 11 and export 1500 with both limits switched on. The cloud receives
                    // each value times 1000: 11000 and 1500000.
                    Ui.Find<NumericUpDown>(dialog, "numericUpDownImportLimit").Value = 11;
                    Ui.Find<CheckBox>(dialog, "checkBoxUseExportLimit").Checked = true;
                    Ui.Find<NumericUpDown>(dialog, "numericUpDownExportLimit").Value = 1500;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    wizard.Click("buttonVirtualPowerPlantSettings");
                }
                // Opened again and confirmed, the dialogs show the limits in kW and in %.
                decimal importShown = 0, exportShown = 0, powerShown = 0;
                // Reopening both dialogs reads what they show now. The plant dialog is confirmed
                // once more, and the stored limits must come out unchanged.
                using (Ui.When<FormAdvancedVPPConfig>(dialog =>
                {
                    importShown = Ui.Find<NumericUpDown>(dialog, "numericUpDownImportLimit").Value;
                    exportShown = Ui.Find<NumericUpDown>(dialog, "numericUpDownExportLimit").Value;
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    wizard.Click("buttonVirtualPowerPlantSettings");
                }
                // This handler only reads the box.
                using (Ui.When<FormVPPGuiAdvancedSettings>(dialog => powerShown = Ui.Find<NumericUpDown>(dialog, "numericUpDownPowerLimit").Value))
                {
                    Ui.Find<ToolStrip>(inverters[0], "toolStrip").Items["toolStripButtonAdv"].PerformClick();
                }
                Assert.Equal((11m, 1500m, 60m), (importShown, exportShown, powerShown));
                wizard.Next();
                // Shown again, the page keeps the inverter's limit.
                wizard.Click("buttonWizBack");
                wizard.Next();

                CloudPowerInverter kept = Assert.Single(wizard.System.virtualPowerPlant.PowerInverters);
                // Address is kept as a long, hence 4L.
                Assert.Equal(("Roof", 4L, 60f), (kept.Name, kept.Address, kept.UserDefinedPowerOutputLimit));
                Assert.Same(meter, wizard.System.virtualPowerPlant.MainPowerMeter);
                JObject plant = Assert.Single(wizard.Created(server, "VirtualPowerPlants"));
                // The main meter is sent as a reference carrying the meter's cloudId.
                Assert.Equal((11000, true, 1500000, meter.cloudId), ((int)plant["ImportLimit"], (bool)plant["ImportLimitEnabled"], (int)plant["ExportLimit"], (int)plant["MainPowerMeter"]["Id"]));
                JObject inverter = Assert.Single(server.Stored("PowerInverters", wizard.System.instId));
                Assert.Equal(("Roof", 4, (int)INVERTER_TYPE.GROWATT_MOD_13KTL3_X, 60f, "A9B7C5D3E1F0"),
                    ((string)inverter["Name"], (int)inverter["Address"], (int)inverter["Type"], (float)inverter["UserDefinedPowerOutputLimit"], (string)inverter["RS485"]["MacAddress"]));
            }
        }

        [Fact]
        public void EnergyMeters_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.ENERGY_METER))
            {
                // button30 is this page's add button.
                wizard.Click("button30");
                wizard.Click("button30");
                EnergyMeterGUI[] meters = wizard.Panels<EnergyMeterGUI>("flowLayoutPanelEnergyMeters");
                Ui.Find<TextBox>(meters[0], "textBoxName").Text = "Heating";
                Ui.Find<ComboBox>(meters[0], "comboBoxType").SelectedIndex = 5;
                // The serial text 1234 is kept as an unsigned serial and sent as the device
                // address of a HeatMeters record. Type entry 5 is kept as 10.
                Ui.Find<TextBox>(meters[0], "textBoxSerial").Text = "1234";
                meters[1].selected = true;
                wizard.DeleteSelected("buttonDeleteEnergyMeter");
                wizard.Next();

                EnergyMeter kept = Assert.Single(wizard.System.energyMeters);
                Assert.Equal(("Heating", 10, 1234u), (kept.name, kept.type, kept.serial));
                JObject created = Assert.Single(wizard.Created(server, "HeatMeters"));
                Assert.Equal(("Heating", 10, 1234), ((string)created["Device"]["Name"], (int)created["type"], (int)created["Device"]["Address"]));
            }
        }

        [Fact]
        public void WaterMeters_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.WATER_METER))
            {
                wizard.Click("buttonAddWaterMeter");
                wizard.Click("buttonAddWaterMeter");
                WaterMeterGUI[] meters = wizard.Panels<WaterMeterGUI>("flowLayoutPanelWaterMeter");
                Ui.Find<TextBox>(meters[1], "textBoxName").Text = "Hot tap";
                // Type entry 1 stays 1 in the model but is sent to the cloud as type 2.
                Ui.Find<ComboBox>(meters[1], "comboBoxType").SelectedIndex = 1;
                Ui.Find<NumericUpDown>(meters[1], "numericUpDownPulseScale").Value = 0.5m;
                // Pulse scale 0.5 and serial 4321 pass unchanged, with the serial sent as the
                // device address.
                Ui.Find<TextBox>(meters[1], "textBoxSerial").Text = "4321";
                Ui.Trash(meters[0]);
                wizard.Next();

                WaterMeter kept = Assert.Single(wizard.System.waterMeters);
                Assert.Equal(("Hot tap", 1, 0.5, 4321u), (kept.name, kept.type, kept.pulseScale, kept.serial));
                JObject created = Assert.Single(wizard.Created(server, "WaterMeters"));
                Assert.Equal(("Hot tap", 2, 0.5, 4321), ((string)created["Device"]["Name"], (int)created["type"], (double)created["pulseScale"], (int)created["Device"]["Address"]));
            }
        }

        [Fact]
        public void StageComponents_AddEditDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.STAGE_COMPONENT))
            {
                wizard.Click("buttonAddStageComponent");
                wizard.Click("buttonAddStageComponent");
                StageComponentGUI[] components = wizard.Panels<StageComponentGUI>("flowLayoutPanelStageComponent");
                Ui.Find<TextBox>(components[1], "textBoxName").Text = "Front door";
                // Type entry 1 is kept and sent as 1.
                Ui.Find<ComboBox>(components[1], "comboBoxType").SelectedIndex = 1;
                components[0].selected = true;
                wizard.DeleteSelected("buttonDeleteStageComponent");
                wizard.Next();

                StageComponent kept = Assert.Single(wizard.System.stageComponents);
                Assert.Equal(("Front door", 1), (kept.Name, kept.Type));
                JObject created = Assert.Single(wizard.Created(server, "StageComponents"));
                Assert.Equal(("Front door", 1), ((string)created["Device"]["Name"], (int)created["Type"]));
            }
        }

        [Fact]
        public void SurplusControllers_AddEditWithLoadAndConstraintDeleteKeptAndCreated()
        {
            using (var wizard = NewInstallationOn(WizardPage.IM04))
            {
                // An I/O module, whose T4 is the constraint's temperature sensor.
                wizard.Click("buttonIM04Add");
                // Evaluates to 10015, the sensor that the sensor dialog below picks and that the
                // cloud constraint's Input must equal.
                int sensor = 10000 + 3 * 5;
                wizard.NextTo(WizardPage.POWER_METER);
                // A power meter must exist so that the controller's meter combo box has an entry
                // 0.
                wizard.Click("AddPowerMeter");
                wizard.NextTo(WizardPage.SURPLUS_CTRL);
                wizard.Click("buttonAddSurplusCtrl");
                wizard.Click("buttonAddSurplusCtrl");
                SurplusCtrlGUI[] controllers = wizard.Panels<SurplusCtrlGUI>("flowLayoutPanelSurplusCtrl");
                Ui.Find<TextBox>(controllers[0], "textBoxName").Text = "Solar";
                Ui.Find<ComboBox>(controllers[0], "comboboxPowerMeter").SelectedIndex = 0;
                // Entry 0 is that meter. The effect 1500 becomes the effect of the controller's
                // first load, Surplus 1.
                Ui.Find<NumericUpDown>(controllers[0], "numericUpDownEffect").Value = 1500;
                // The advanced button opens the controller dialog. Inside it, adding a load opens
                // the load dialog, whose configuration button opens the constraint dialog, whose
                // input button opens the sensor dialog. That chain is why all three inner handlers
                // are registered before buttonAddLoad.
                using (Ui.When<FormSurplusCtrl>(dialog =>
                {
                    using (Ui.When<FormAddSurplusLoad>(load =>
                    {
                        Ui.Find<TextBox>(load, "textBoxName").Text = "Boiler";
                        Ui.Find<NumericUpDown>(load, "numericUpDownEffect").Value = 800;
                        Ui.Find<NumericUpDown>(load, "numericUpDownPriority").Value = 2;
                        Ui.Click(load, "buttonConfiguration");
                        Ui.Click(load, "buttonSave");
                    }))
                    using (Ui.When<FormAddSurplusConstraint>(constraint =>
                    {
                        Ui.Find<ComboBox>(constraint, "comboBoxType").SelectedItem = "Temperature";
                        Ui.Click(constraint, "buttonInput");
                        Ui.Find<ComboBox>(constraint, "comboBoxConstraint").SelectedItem = "Above";
                        Ui.Find<NumericUpDown>(constraint, "numericUpDownSetpoint").Value = 22;
                        Ui.Click(constraint, "buttonSave");
                    }))
                    using (Ui.When<FormSensorSelect>(select =>
                    {
                        Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => Ui.IsSensor(tag, sensor));
                        Ui.Click(select, "buttonOk");
                    }))
                    {
                        Ui.Click(dialog, "buttonAddLoad");
                    }
                    // Opened again, the constraint shows the setpoint in °C; a priority past the
                    // box's maximum, as the cloud may hold, is shown and saved as it is. The added
                    // row is picked as a mouse click picks it, by the grid's own mouse down on
                    // its cell.
                    DataGridView loads = Ui.Find<DataGridView>(dialog, "dataGridViewLoads");
                    // Row 0 holds the controller's own load; row 1 is the added Boiler.
                    DataGridViewRow boiler = loads.Rows[1];
                    System.Drawing.Rectangle cell = loads.GetCellDisplayRectangle(0, boiler.Index, false);
                    // The press lands 2 pixels inside the cell's display rectangle, so the grid's
                    // own hit test selects row 1.
                    Ui.Raise(loads, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
                    // Although the dialog took priority 2, the test expects the row's tag to hold
                    // 1 at this point.
                    Assert.Equal(1, ((CloudSurplusLoad)boiler.Tag).Priority);
                    ((CloudSurplusLoad)boiler.Tag).Priority = 120;
                    using (Ui.When<FormAddSurplusLoad>(load =>
                    {
                        Assert.Equal("Boiler", Ui.Find<TextBox>(load, "textBoxName").Text);
                        Ui.Click(load, "buttonConfiguration");
                        Ui.Click(load, "buttonSave");
                    }))
                    using (Ui.When<FormAddSurplusConstraint>(constraint => Assert.Equal(22m, Ui.Find<NumericUpDown>(constraint, "numericUpDownSetpoint").Value)))
                    {
                        Ui.Click(dialog, "buttonEditLoad");
                    }
                    Ui.Click(dialog, "buttonSave");
                }))
                {
                    Ui.Find<ToolStrip>(controllers[0], "toolStrip").Items["toolStripButtonAdv"].PerformClick();
                }
                // Trashing the second controller leaves Solar alone.
                Ui.Trash(controllers[1]);
                wizard.Next();
                // Shown again, the page keeps what it shows.
                wizard.Click("buttonWizBack");
                wizard.Next();

                SurplusCtrl kept = Assert.Single(wizard.System.surplusCtrls);
                Assert.Equal("Solar", kept.Name);
                // The first load is Surplus 1 with priority 0; Boiler keeps the 120 set on its
                // tag.
                Assert.Equal(new[] { ("Surplus 1", 0), ("Boiler", 120) }, kept.SurplusLoads.Select(l => (l.Name, l.Priority)));
                JObject created = Assert.Single(wizard.Created(server, "SurplusCtrls"));
                Assert.Equal("Solar", (string)created["Device"]["Name"]);
                Assert.Equal(new[] { 1500f, 800f }, created["SurplusLoads"].Select(l => (float)l["Effect"]));
                JToken constraintCreated = created["SurplusLoads"][1]["SurplusConstraints"].Single();
                // The setpoint entered as 22 in the dialog is stored as 295.15, which is 22 plus
                // 273.15. Input is expected to equal the 10015 chosen in the sensor dialog.
                Assert.Equal(((int)SurplusConstraintType.Temperature, (int)SurplusConstraints.Above, 295.15f, sensor), ((int)constraintCreated["Type"], (int)constraintCreated["Constraints"], (float)constraintCreated["Setpoint"], (int)constraintCreated["Input"]));
                // The controller refers to the installation's only power meter by its cloudId.
                Assert.Equal(wizard.System.powerMeters.Single().cloudId, (int)created["PowerMeter"]["Id"]);
            }
        }
    }
}
