using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using TelriVex.Models.Enums;
using TelriVex.Windows;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The device panels and their dialogs, driven through their own controls.
    /// </summary>
    [Collection("Dialogs")]
    public class DialogTests
    {
        static bool IsSensor(object tag, int idx)
        {
            return tag is TempSensNode node && node.type == 1 && node.idx == idx;
        }

        static void ChooseTrigger(Form dialog, int idx, TriggerFunction function)
        {
            Ui.SelectNode(Ui.Find<TreeView>(dialog, "treeViewTriggers"), tag => ((TriggerEvent)tag).idx == idx);
            Ui.Find<ComboBox>(dialog, "comboBoxFunction").SelectedItem = function;
            Ui.Click(dialog, "buttonAdd");
        }

        /// <summary>
        /// A user's double-click on the control.
        /// </summary>
        static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SurplusCtrl_LoadWithTemperatureConstraintKeepsSetpointInKelvin()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM");
            int sensor = 10000 + 100 + 3 * 5;
            var ctrl = new SurplusCtrl { Name = "Solar", SurplusLoads = new List<CloudSurplusLoad> { new CloudSurplusLoad { Name = "Heater", Priority = 0 } } };
            using (var form = new FormSurplusCtrl())
            {
                form.SetValmeRaSystem(sys);
                form.SetDigOuts(sys.GetDigOuts(DigOutType.SurplusController));
                form.SetSurplusCtrl(ctrl);
                form.SetPowerMeters(new List<PowerMeter>(), null);
                form.Show();

                using (Ui.When<FormAddSurplusLoad>(load =>
                {
                    Ui.Find<TextBox>(load, "textBoxName").Text = "Boiler";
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
                    Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => IsSensor(tag, sensor));
                    Ui.Click(select, "buttonOk");
                }))
                {
                    Ui.Click(form, "buttonAddLoad");
                }

                SurplusCtrl result = form.GetSurplusCtrl();
                CloudSurplusLoad boiler = result.SurplusLoads.Single(l => l.Name == "Boiler");
                Assert.Equal(1, boiler.Priority);
                CloudSurplusConstraint temperature = Assert.Single(boiler.SurplusConstraints);
                Assert.Equal((SurplusConstraintType.Temperature, SurplusConstraints.Above, sensor), (temperature.Type, temperature.Constraints, temperature.Input));
                Assert.Equal(295.15f, temperature.Setpoint, 2);
                Assert.Equal(new[] { "Heater", "Boiler" }, Ui.Find<DataGridView>(form, "dataGridViewLoads").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

                // Opened again, the constraint shows the setpoint in °C.
                decimal shown = 0;
                Ui.Find<DataGridView>(form, "dataGridViewLoads").Rows[1].Selected = true;
                using (Ui.When<FormAddSurplusLoad>(load => Ui.Click(load, "buttonConfiguration")))
                using (Ui.When<FormAddSurplusConstraint>(constraint => shown = Ui.Find<NumericUpDown>(constraint, "numericUpDownSetpoint").Value))
                {
                    Ui.Click(form, "buttonEditLoad");
                }
                Assert.Equal(22m, shown);
            }
        }

        [Fact]
        public void SurplusConstraint_EventKeepsOnlyTheLastChosenTrigger()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 1, "Hall");
            using (var form = new FormAddSurplusConstraint())
            {
                form.SetValmeRaSystem(sys);
                form.SetSurplusConstraint(new CloudSurplusConstraint { Type = SurplusConstraintType.None }, new List<DigOut>(), null);
                form.Show();
                Ui.Find<ComboBox>(form, "comboBoxType").SelectedItem = "Event";
                using (Ui.When<FormEventTriggers1>(dialog =>
                {
                    ChooseTrigger(dialog, 10000, TriggerFunction.ON);
                    ChooseTrigger(dialog, 10010, TriggerFunction.ON);
                    Assert.Single(Ui.Find<ListBox>(dialog, "listBoxChosen").Items);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.Click(form, "buttonTrigger");
                }

                CloudSurplusConstraint constraint = form.GetSurplusConstraint();
                Assert.Equal((SurplusConstraintType.Event, 10010), (constraint.Type, constraint.Input));
                Assert.Equal("SC.SS.01: Hall -> Button 2 -> Press", form.GetTriggerEventCnf().name);
            }
        }

        [Fact]
        public void Mixer_SensorAndOutputChosenThroughSelectDialogs()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM");
            int sensor = 10000 + 100 + 2 * 5 + 1;
            var mixer = new CloudMixerCfg { mixerPump = new CloudMixerPump { Device = new CloudDevice { Name = "Floor" } } };
            var panel = new MixerGUI();
            panel.SetMixerCtrl(mixer);
            panel.SetDigOuts(sys.GetDigOuts());
            panel.SetValmeRaSystem(sys);
            using (Ui.Host(panel))
            {
                panel.Init();
                using (Ui.When<FormSensorSelect>(select =>
                {
                    Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => IsSensor(tag, sensor));
                    Ui.Click(select, "buttonOk");
                }))
                {
                    Ui.Click(panel, "buttonTempForwardSelect");
                }
                using (Ui.When<FormOutputSelect>(select =>
                {
                    var outputs = Ui.Find<ListBox>(select, "listBoxOutputs");
                    outputs.SelectedItem = outputs.Items.Cast<DigOut>().Single(d => d.name == "SC.IM.04: IM Out 3");
                    Ui.Click(select, "buttonOk");
                }))
                {
                    Ui.Click(panel, "buttonOutput1");
                }
                Assert.Equal("SC.IM.04: IM -> T2.3", Ui.Find<TextBox>(panel, "textBoxTempForward").Text);
            }

            CloudMixerCfg result = panel.GetMixerCtrl();
            Assert.Equal((sensor, 10102), (result.TempInputForward, result.DigOutOpen));
        }

        [Fact]
        public void DoorLock_TriggerEventsChosen()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 2, "Hall");
            var triggers = new List<TriggerEventCnf>();
            var panel = new KeyLockCtrlGUI(EVENT_TRIG_TYPE.KeyLock);
            panel.SetTriggerEventCnf(triggers);
            panel.SetDigOut(sys.GetDigOuts(0));
            panel.SetValmeRaSystem(sys);
            panel.SetKeyLockCtrl(new CloudKeyLockCtrl { Id = -1, Device = new CloudDevice { Name = "Door 1" }, DigInLockDelay = 30 });
            using (Ui.Host(panel))
            {
                panel.Init();
                var list = Ui.Find<ListBox>(panel, "listBoxTriggers");
                using (Ui.When<FormEventTriggers1>(dialog =>
                {
                    ChooseTrigger(dialog, 10111, TriggerFunction.APPLICATION_EVENT_UNLOCK);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    DoubleClick(list);
                }
                Assert.Single(list.Items);

                // Cancel keeps the choice as it was.
                using (Ui.When<FormEventTriggers1>(dialog =>
                {
                    ChooseTrigger(dialog, 10100, TriggerFunction.ON);
                    Ui.Click(dialog, "buttonCancel");
                }))
                {
                    DoubleClick(list);
                }
            }

            KeyLockCtrl door = panel.GetKeyLockCtrl();
            TriggerEventCnf unlock = Assert.Single(door.triggerEventCfg);
            Assert.Same(triggers, door.triggerEventCfg);
            Assert.Equal((10111, TriggerFunction.APPLICATION_EVENT_UNLOCK, "SC.SS.01: Hall -> Button 2 -> Long press"), (unlock.idx, unlock.fnc, unlock.name));
        }

        [Fact]
        public void OnOffCtrl_LightConditionChosenAndUnlistedIndexesKept()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 2, "Hall");
            // An output and a light sensor the lists no longer hold, as from the cloud.
            var ctrl = new OnOffCtrl { name = "Garden", output1 = 7777, conditionSelectionIdx = 1234, conditionDirection = 1, conditionLimit = 50 };
            var panel = new OnOffCtrlGUI(EVENT_TRIG_TYPE.OnOffRelay, 1);
            panel.SetDigOut(sys.GetDigOuts(0), ctrl.output1);
            panel.SetLightSensors(sys.GetLightSensors());
            panel.SetValmeRaSystem(sys);
            panel.SetOnOffCnf(ctrl);
            using (Ui.Host(panel))
            {
                Assert.Equal("Custom", Ui.Find<Button>(panel, "buttonOutput1").Text);
                Assert.Same(ctrl, panel.GetOnOffCnf());
                Assert.Equal((7777, 1234, 1, 50f), (ctrl.output1, ctrl.conditionSelectionIdx, ctrl.conditionDirection, ctrl.conditionLimit));

                var light = Ui.Find<ComboBox>(panel, "comboBoxLight");
                light.SelectedItem = light.Items.Cast<AuxSensor>().Single(l => l.name == "SC.SS.01: Hall");
                Ui.Find<ComboBox>(panel, "comboBoxDirection").SelectedItem = "Below";
                Ui.Find<NumericUpDown>(panel, "numericUpDownLimit").Value = 200;
            }

            panel.GetOnOffCnf();
            Assert.Equal((7777, 10100, 0, 200f), (ctrl.output1, ctrl.conditionSelectionIdx, ctrl.conditionDirection, ctrl.conditionLimit));
        }

        [Fact]
        public void HeatZone_SensorsChosenThroughSelectDialogs()
        {
            var sys = new ValmeRaSystem();
            sys.im04Modules.Add(new CloudSccIoModules { Type = (int)CloudSccIoModuleType.SC_HM_01, Index = 5, Name = "Bath" });
            var zone = new HeatCtrl { name = "Bath", tempInput = 0, humidInput = 0 };
            var panel = new HeatCtrl1(1);
            panel.SetValmeRaSystem(sys);
            panel.SetTempSens(sys.GetTempSens(), zone.tempInput);
            panel.SetHeatCtrl(zone);
            panel.SetHumiditySens(sys.GetHumiditySensors(), zone.humidInput);
            panel.SetDigOut(sys.GetDigOuts(1), zone.tempOutput);
            using (Ui.Host(panel))
            {
                panel.Init();
                Assert.Equal("None", Ui.Find<TextBox>(panel, "textBoxHumidity").Text);
                foreach (string button in new[] { "buttonTempSelect", "buttonHumSelect" })
                {
                    using (Ui.When<FormSensorSelect>(select =>
                    {
                        Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => IsSensor(tag, 10400));
                        Ui.Click(select, "buttonOk");
                    }))
                    {
                        Ui.Click(panel, button);
                    }
                }
                // The page's temperature list lacks the SC.SM.02; the sensor tree names it.
                Assert.Equal("SC.SM.02: Bath", Ui.Find<TextBox>(panel, "textBoxTemperature").Text);
                Assert.Equal("SC.SM.02: Bath", Ui.Find<TextBox>(panel, "textBoxHumidity").Text);
            }

            Assert.Same(zone, panel.GetHeatCtrl());
            Assert.Equal((10400, 10400), (zone.tempInput, zone.humidInput));
        }

        [Fact]
        public void IM04_InputsAndOutputsNamed()
        {
            var sys = new ValmeRaSystem();
            CloudSccIoModules module = ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "Kitchen");
            var panel = new IM04GUI { isEnter = true };
            panel.IM04 = module;
            panel.isEnter = false;
            using (Ui.Host(panel))
            using (Ui.When<FormIONaming>(dialog =>
            {
                var grid = Ui.Find<DataGridView>(dialog, "dataGridViewIO");
                Assert.Equal(new object[] { "Out 3", "3" }, new[] { grid.Rows[2].Cells[0].Value, grid.Rows[2].Cells[1].Value });
                grid.Rows[2].Cells[1].Value = "Lamp";
                grid.Rows[8].Cells[1].Value = "Door";
                Ui.Click(dialog, "buttonOk");
            }))
            {
                DoubleClick(panel);
            }

            Assert.Same(module, panel.IM04);
            Assert.Contains(sys.GetDigOuts(), d => d.idx == 10002 && d.name == "SC.IM.04: Kitchen Out Lamp");
            Assert.Equal("SC.IM.04: Kitchen -> In Door", sys.GetTriggerName(10000));
        }

        [Fact]
        public void Vpp_PlantLimitsAndInverterPowerLimit()
        {
            var meter = new PowerMeter { name = "Main" };
            var plant = new VirtualPowerPlant { ExportLimit = 2500, ExportLimitEnabled = true };
            using (var form = new FormAdvancedVPPConfig())
            {
                form.PowerMeters = new List<PowerMeter> { meter };
                form.VirtualPowerPlant = plant;
                form.Show();
                Assert.Equal(2.5m, Ui.Find<NumericUpDown>(form, "numericUpDownExportLimit").Value);
                Ui.Find<ComboBox>(form, "comboBoxPowerMeters").SelectedItem = meter;
                Ui.Find<CheckBox>(form, "checkBoxUseImportLimit").Checked = true;
                Ui.Find<NumericUpDown>(form, "numericUpDownImportLimit").Value = 11;
                Ui.Click(form, "buttonOk");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Same(plant, form.VirtualPowerPlant);
            }
            Assert.Equal((meter, 2500, true, 11000, true), (plant.MainPowerMeter, plant.ExportLimit, plant.ExportLimitEnabled, plant.ImportLimit, plant.ImportLimitEnabled));

            // A Growatt inverter's power limit, through its panel's advanced button.
            var sys = new ValmeRaSystem();
            sys.LoadInverterTypes();
            var panel = new VirtualPowerPlantGUI(sys);
            panel.PowerInverter = new CloudPowerInverter { Name = "Roof", Type = (int)INVERTER_TYPE.GROWATT_MOD_13KTL3_X, Address = 1, UserDefinedPowerOutputLimit = 80 };
            decimal shown = 0;
            using (Ui.Host(panel))
            using (Ui.When<FormVPPGuiAdvancedSettings>(dialog =>
            {
                var limit = Ui.Find<NumericUpDown>(dialog, "numericUpDownPowerLimit");
                shown = limit.Value;
                limit.Value = 60;
                Ui.Click(dialog, "buttonOk");
            }))
            {
                Ui.Find<ToolStrip>(panel, "toolStrip").Items["toolStripButtonAdv"].PerformClick();
            }
            Assert.Equal(80m, shown);
            Assert.Equal(60f, panel.PowerInverter.UserDefinedPowerOutputLimit);
        }
    }
}
