/*
 * Drives device panels and the dialogs their buttons open. Each test builds a ValmeRaSystem with
 * one module and hands the panel its lists and current settings through its Set methods. It then
 * works the named controls and dialogs and checks both the texts shown and the configuration
 * object returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The device panels and their dialogs, driven through their own controls.
    /// </summary>
    [Collection("Dialogs")]
    public class DialogTests
    {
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
                    // Two triggers chosen one after the other must leave a single entry in
                    // listBoxChosen: the later choice, 10010, replaces the earlier 10000 and
                    // becomes the constraint's Input.
                    Ui.ChooseTrigger(dialog, 10000, TriggerFunction.ON);
                    Ui.ChooseTrigger(dialog, 10010, TriggerFunction.ON);
                    Assert.Single(Ui.Find<ListBox>(dialog, "listBoxChosen").Items);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    Ui.Click(form, "buttonTrigger");
                }

                CloudSurplusConstraint constraint = form.GetSurplusConstraint();
                Assert.Equal((SurplusConstraintType.Event, 10010), (constraint.Type, constraint.Input));
                Assert.Equal("SC.SS.01: Hall -> Button 2 -> Press", form.GetTriggerEventCnf().name);

                // Temperature chosen and Event again: the trigger shown and saved is None.
                var type = Ui.Find<ComboBox>(form, "comboBoxType");
                type.SelectedItem = "Temperature";
                type.SelectedItem = "Event";
                Assert.Equal("None", Ui.Find<Button>(form, "buttonTrigger").Text);
                // Leaving Event drops the stored trigger, so the constraint now carries input 0
                // rather than the earlier 10010.
                constraint = form.GetSurplusConstraint();
                Assert.Equal((SurplusConstraintType.Event, 0), (constraint.Type, constraint.Input));
                Assert.Null(form.GetTriggerEventCnf());
            }
        }

        [Fact]
        public void Mixer_SensorAndOutputChosenThroughSelectDialogs()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 2, "IM");
            // 10000 + 100 + 2 * 5 + 1 is 10111, the sensor id the chosen tree node must carry and
            // that TempInputForward must hold afterwards.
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
                    Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => Ui.IsSensor(tag, sensor));
                    Ui.Click(select, "buttonOk");
                }))
                {
                    Ui.Click(panel, "buttonTempForwardSelect");
                }
                using (Ui.When<FormOutputSelect>(select =>
                {
                    var outputs = Ui.Find<ListBox>(select, "listBoxOutputs");
                    // The output is picked by its listed name; its id, 10102, is what GetMixerCtrl
                    // must return as DigOutOpen.
                    outputs.SelectedItem = outputs.Items.Cast<DigOut>().Single(d => d.name == "SC.IM.04: IM Out 3");
                    Ui.Click(select, "buttonOk");
                }))
                {
                    Ui.Click(panel, "buttonOutput1");
                }
                // The text box shows a name for the chosen sensor, while the configuration stores
                // its number, 10111.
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
            // This list goes to the panel and must come back as the very same object in
            // triggerEventCfg, so the panel fills it in place rather than copying it.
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
                    Ui.ChooseTrigger(dialog, 10111, TriggerFunction.APPLICATION_EVENT_UNLOCK);
                    Ui.Click(dialog, "buttonOk");
                }))
                {
                    // A double-click on the trigger list is expected to open the trigger dialog,
                    // where 10111 with the unlock function is chosen and confirmed.
                    Ui.DoubleClick(list);
                }
                Assert.Single(list.Items);

                // Cancel keeps the choice as it was.
                using (Ui.When<FormEventTriggers1>(dialog =>
                {
                    Ui.ChooseTrigger(dialog, 10100, TriggerFunction.ON);
                    Ui.Click(dialog, "buttonCancel");
                }))
                {
                    Ui.DoubleClick(list);
                }
            }

            KeyLockCtrl door = panel.GetKeyLockCtrl();
            // A single entry shows that the cancelled choice of 10100 added nothing and the unlock
            // trigger stayed as confirmed.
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
                // Output 7777 is not among the outputs given, so the button shows Custom instead
                // of an output name.
                Assert.Equal("Custom", Ui.Find<Button>(panel, "buttonOutput1").Text);
                Assert.Same(ctrl, panel.GetOnOffCnf());
                // Hosting the panel and reading its configuration must leave 7777 and index 1234
                // exactly as loaded, not reset them to a listed entry.
                Assert.Equal((7777, 1234, 1, 50f), (ctrl.output1, ctrl.conditionSelectionIdx, ctrl.conditionDirection, ctrl.conditionLimit));

                var light = Ui.Find<ComboBox>(panel, "comboBoxLight");
                light.SelectedItem = light.Items.Cast<AuxSensor>().Single(l => l.name == "SC.SS.01: Hall");
                Ui.Find<ComboBox>(panel, "comboBoxDirection").SelectedItem = "Below";
                Ui.Find<NumericUpDown>(panel, "numericUpDownLimit").Value = 200;
            }

            // The return value is ignored because ctrl itself is updated in place, as the
            // Assert.Same above shows.
            panel.GetOnOffCnf();
            // The Hall light sensor gives index 10100, Below gives direction 0 and the limit
            // becomes 200, while output1 keeps its unlisted 7777.
            Assert.Equal((7777, 10100, 0, 200f), (ctrl.output1, ctrl.conditionSelectionIdx, ctrl.conditionDirection, ctrl.conditionLimit));
        }

        [Fact]
        public void HeatZone_SensorsChosenThroughSelectDialogs()
        {
            var sys = new ValmeRaSystem();
            // The module goes straight into im04Modules; the selections below expect its sensor
            // under id 10400 in the sensor tree.
            sys.im04Modules.Add(new CloudSccIoModules { Type = (int)CloudSccIoModuleType.SC_HM_01, Index = 5, Name = "Bath" });
            // Inputs of 0 count as nothing chosen, which is why the humidity box first shows None.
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
                // The same sensor is picked through both buttons, so temperature and humidity both
                // end on id 10400.
                foreach (string button in new[] { "buttonTempSelect", "buttonHumSelect" })
                {
                    using (Ui.When<FormSensorSelect>(select =>
                    {
                        Ui.SelectNode(Ui.Find<TreeView>(select, "treeViewSensors"), tag => Ui.IsSensor(tag, 10400));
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

            // GetHeatCtrl hands back the zone object given to SetHeatCtrl, with both inputs
            // written into it.
            Assert.Same(zone, panel.GetHeatCtrl());
            Assert.Equal((10400, 10400), (zone.tempInput, zone.humidInput));
        }
    }
}
