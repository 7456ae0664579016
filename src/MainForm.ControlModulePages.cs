/*
 * Builds and maintains the wizard pages for five kinds of control module (ventilation, on/off
 * relay, price-aware energy switch, door lock and curtain), each shown as a FlowLayoutPanel of
 * per-module GUI controls. Entering a page clears its panel and creates one GUI for each entry in
 * the matching list on wizSys. While the page is open, the add and delete buttons change only the
 * panel; PointCalculate is checked before each add and run again for each removal. Leaving a page
 * while wizCtrl.pageLoaded is set clears the wizSys list and refills it from the panel's controls,
 * in panel order. Single deletions arrive through each GUI's DockChanged event, and bulk deletions
 * through the delete buttons, which act on the selected modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Models;
using TelriVex.GuiComponents;
using TelriVex.Cloud;
using Newtonsoft.Json;
using log4net;
using System.Diagnostics;
using System.Drawing;

namespace TelriVex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Fills the ventilation panel from wizSys.ventilations. For each entry it refreshes the
        /// trigger names, then builds a VentilationGUI for it and wires that GUI to
        /// DeleteVentilation. The amount label is set from the model count before any GUI exists.
        /// </summary>
        private void EnterVentilationWizPage()
        {
            var ventilations = wizSys.ventilations;
            // This list is passed to every GUI's SetType together with that entry's own type
            // value.
            List<Ventilation> lstVentilations = wizSys.GetVentilations();
            labelVentilationAmount.Text = ventilations.Count.ToString();
            // Clearing first means that re-entering the page rebuilds the panel from the model
            // instead of adding a second copy of every module.
            flowLayoutPanelVentilations.Controls.Clear();

            foreach (var ventilation in ventilations)
            {
                // Trigger names are looked up by idx again on every entry to the page, so each
                // trigger's name field matches wizSys before the GUI receives the list.
                foreach (var trigger in ventilation.triggerEventCfg)
                {
                    trigger.name = wizSys.GetTriggerName(trigger.idx);
                }

                var ventilationGUI = new GuiComponents.VentilationGUI
                {
                    Tag = ventilation,
                    VentilationName = ventilation.name,
                    Address = ventilation.address
                };
                ventilationGUI.SetType(lstVentilations, ventilation.type);
                // The GUI gets the model entry itself, so edits made through it act on the entry.
                ventilationGUI.SetVentilation(ventilation);
                ventilationGUI.SetValmeRaSystem(wizSys);
                ventilationGUI.SetTriggerEventCnf(ventilation.triggerEventCfg);
                // DockChanged is the event this page listens on for a single-module delete
                // request; the handler asks for confirmation before removing anything.
                ventilationGUI.DockChanged += DeleteVentilation;
                flowLayoutPanelVentilations.Controls.Add(ventilationGUI);
            }

        }

        /// <summary>
        /// Handles a single delete raised by a VentilationGUI. On OK the control is removed from
        /// the panel, disposed, and the label is recounted; on Cancel nothing changes.
        /// PointCalculate runs only while GlobalFeaturePoints.FeaturePoint is set. The model list
        /// is not touched here; it is rewritten from the panel in LeaveVentilationPage.
        /// </summary>
        private void DeleteVentilation(Object sender, EventArgs e)
        {
            // sender is the control that raised DockChanged, and the cast result is used directly,
            // so this handler must only be attached to VentilationGUI instances.
            VentilationGUI temp = sender as VentilationGUI;

            if (MessageBox.Show(string.Format("Do you want to delete the selected ventilation: " + temp.VentilationName + "?"),
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelVentilations.Controls.Remove(temp);

                // Removing a control from the panel does not dispose it, so it is disposed here
                // once it is no longer shown.
                temp.Dispose();

                // The count is taken from the panel after the removal, e.g. 4 modules before a
                // confirmed delete leaves the label at 3.
                labelVentilationAmount.Text = flowLayoutPanelVentilations.Controls.Count.ToString(); 

                if (GlobalFeaturePoints.FeaturePoint != null)
                {
                    PointCalculate(FeaturePointEnum.Ventilation3, PointDirection.DeleteComponent);
                }
            }


        }

        /// <summary>
        /// Adds a blank ventilation module, but only when PointCalculate allows one more
        /// Ventilation3 component; if it returns false nothing happens. The panel holds at most 100
        /// modules.
        /// </summary>
        private void buttonAddVentilation_Click(object sender, EventArgs e)
        {
            if (PointCalculate(FeaturePointEnum.Ventilation3, PointDirection.AddComponent))
            {
                List<Ventilation> lstVentilations = wizSys.GetVentilations();
                // cnt is the number of modules before the add, so the new one is number cnt + 1,
                // e.g. with 3 present it is named Ventilation 4.
                int cnt = flowLayoutPanelVentilations.Controls.Count;

                if (cnt < 100)
                {
                    VentilationGUI ctrl = new GuiComponents.VentilationGUI(cnt + 1);
                    // -1 is the cloud id given to every module created by the add buttons, whereas
                    // modules built on page entry carry their stored id.
                    ctrl.cloudId = -1;
                    // The address is the lowest from 30 up that no module on the page has, e.g.
                    // with 2 modules present the new one gets address 32, or 30 after 30 was
                    // deleted.
                    int address = 30;
                    while (flowLayoutPanelVentilations.Controls.OfType<VentilationGUI>().Any(v => v.Address == address)) address++;
                    ctrl.Address = address;
                    ctrl.SetValmeRaSystem(wizSys);
                    ctrl.VentilationName = string.Format("Ventilation {0}", cnt + 1);
                    // A new module starts with type 0, both in the type selector and in its
                    // Ventilation entry below.
                    ctrl.SetType(lstVentilations, 0);
                    ctrl.SetVentilation(new Ventilation { cloudId = -1, name = string.Format("Ventilation {0}", cnt + 1), type = 0 });
                    ctrl.DockChanged += DeleteVentilation;
                    // A FlowLayoutPanel places its children itself, so this Location is replaced
                    // by the panel's flow layout.
                    ctrl.Location = new Point(10, 10 + cnt * 150);

                    flowLayoutPanelVentilations.Controls.Add(ctrl);

                    // Shows the count after the add, which equals the panel's new control count.
                    labelVentilationAmount.Text = (cnt + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Deletes every module whose Selected flag is set, with one confirmation for all of them.
        /// Removing controls inside the foreach would change the collection being enumerated, so
        /// the selected modules are first gathered into lstRemove and removed afterwards.
        /// </summary>
        private void buttonDeleteVentilation_Click(object sender, EventArgs e)
        {
            int selected = 0;
            List<Control> lstRemove = new List<Control>();

            // The loop casts every control in the panel to VentilationGUI, so the panel must hold
            // only that type.
            foreach (VentilationGUI ventilation in flowLayoutPanelVentilations.Controls)
            {
                if (ventilation.Selected == true)
                {
                    selected++;
                    lstRemove.Add(ventilation);
                }
            }

            if (selected == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show(string.Format("Do you want to delete the {0} selected ventilation modules?", selected),
                   "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // PointCalculate runs once per removed module, e.g. three times when three
                    // modules are selected and confirmed.
                    foreach (Control module in lstRemove)
                    {
                        flowLayoutPanelVentilations.Controls.Remove(module);
                        PointCalculate(FeaturePointEnum.Ventilation3, PointDirection.DeleteComponent);
                        module.Dispose();
                    }
                }
            }
            // Runs on every path, including no selection and Cancel, and is read from the panel,
            // so it always matches the number of modules shown.
            labelVentilationAmount.Text = flowLayoutPanelVentilations.Controls.Count.ToString();
        }

        /// <summary>
        /// Writes the panel back into wizSys.ventilations: the list is cleared and refilled from
        /// each GUI's GetVentilation() in panel order. Additions and deletions made on the page
        /// reach the model only here. When wizCtrl.pageLoaded is false the model list is left as it
        /// was.
        /// </summary>
        private void LeaveVentilationPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.ventilations.Clear();
                foreach (VentilationGUI ventilation in flowLayoutPanelVentilations.Controls)
                {
                    wizSys.ventilations.Add(ventilation.GetVentilation());
                }
            }
        }

        /// <summary>
        /// Fills the on/off relay panel from wizSys.onOffCtrls. The GUIs are collected in a list
        /// and added with one AddRange call. Each GUI receives the outputs from GetDigOuts(0), with
        /// the entry's output1 as the chosen one, plus the light sensor list and the entry's
        /// configuration.
        /// </summary>
        private void EnterOnOffCtrlWizPage()
        {
            int addr = 0;
            List<DigOut> digouts = wizSys.GetDigOuts(0);
            List<AuxSensor> lightSensors = wizSys.GetLightSensors();

            int cnt = wizSys.onOffCtrls.Count();
            labelAmountOnOffCtrl.Text = cnt.ToString();
            flowLayoutPanelOnOffCtrl.Controls.Clear();
            // Update paints the tab page with its now-empty panel before the new modules are
            // built.
            tabPageOnOff.Update();

            List<OnOffCtrlGUI> modules = new List<OnOffCtrlGUI>();

            foreach (var onOffCtrl in wizSys.onOffCtrls)
            {
                addr++;
                if (cnt <= 100)
                {
                    // Trigger names are refreshed from wizSys by idx, as on the ventilation page,
                    // before the GUI receives the trigger list.
                    foreach (var trigger in onOffCtrl.triggerEventCfg)
                    {
                        trigger.name = wizSys.GetTriggerName(trigger.idx);
                    }

                    var onOffCtrlGUI = new OnOffCtrlGUI(EVENT_TRIG_TYPE.OnOffRelay, cnt + 1)
                    {
                        cloudId = onOffCtrl.cloudId,
                    };
                    onOffCtrlGUI.SetTriggerEventCnf(onOffCtrl.triggerEventCfg);
                    onOffCtrlGUI.oocName = string.Format(onOffCtrl.name);
                    onOffCtrlGUI.SetDigOut(digouts, onOffCtrl.output1);
                    onOffCtrlGUI.SetLightSensors(lightSensors);
                    onOffCtrlGUI.SetValmeRaSystem(wizSys);
                    // The panel's flow layout overrides this Location, as with every module added
                    // to these panels.
                    onOffCtrlGUI.Location = new System.Drawing.Point(10, 10 + cnt * 150);
                    onOffCtrlGUI.SetOnOffCnf(onOffCtrl);
                    onOffCtrlGUI.DockChanged += DeleteOnOffCtrl;
                    modules.Add(onOffCtrlGUI);
                }
            }
            // AddRange inserts all GUIs at once, in model order, so the panel order matches
            // wizSys.onOffCtrls.
            flowLayoutPanelOnOffCtrl.Controls.AddRange(modules.ToArray());
            labelAmountOnOffCtrl.Text = cnt.ToString();
        }

        /// <summary>
        /// Single delete for an OnOffCtrlGUI raised through DockChanged. On OK the control is
        /// removed and disposed, the label is recounted from the panel, and PointCalculate runs for
        /// one OnOffCtrl removal; Cancel leaves everything as it was.
        /// </summary>
        private void DeleteOnOffCtrl(Object sender, EventArgs e)
        {
            OnOffCtrlGUI temp = sender as OnOffCtrlGUI;

            if (MessageBox.Show("Do you want to delete the selected module: " + temp.oocName + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelOnOffCtrl.Controls.Remove(temp);

                temp.Dispose();

                labelAmountOnOffCtrl.Text = flowLayoutPanelOnOffCtrl.Controls.Count.ToString();

                PointCalculate(FeaturePointEnum.OnOffCtrl, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Same write-back as LeaveVentilationPage, for wizSys.onOffCtrls, using each GUI's
        /// GetOnOffCnf() and skipped when wizCtrl.pageLoaded is false.
        /// </summary>
        private void LeaveOnOffCtrlWizPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.onOffCtrls.Clear();
                foreach (OnOffCtrlGUI module in flowLayoutPanelOnOffCtrl.Controls)
                {
                    wizSys.onOffCtrls.Add(module.GetOnOffCnf());
                }
            }
        }

        /// <summary>
        /// Adds a new on/off module. The output and light sensor lists are fetched before the
        /// PointCalculate check, so they are read even when the add is refused.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            List<DigOut> digOuts2000 = wizSys.GetDigOuts(0);
            List<AuxSensor> lightSensors = wizSys.GetLightSensors();

            if (PointCalculate(FeaturePointEnum.OnOffCtrl, PointDirection.AddComponent))
            {
                int cnt = flowLayoutPanelOnOffCtrl.Controls.Count;
                if (cnt < 100)
                {
                    OnOffCtrlGUI module = new GuiComponents.OnOffCtrlGUI(EVENT_TRIG_TYPE.OnOffRelay, cnt + 1)
                    {
                        cloudId = -1,
                        oocName = string.Format("On/Off {0}", cnt + 1)
                    };
                    // 2001 + cnt is passed as the preselected output, e.g. the first module (cnt
                    // 0) gets 2001 and the fourth (cnt 3) gets 2004.
                    module.SetDigOut(digOuts2000, (2001 + cnt));
                    module.SetLightSensors(lightSensors);
                    module.SetValmeRaSystem(wizSys);
                    module.Location = new System.Drawing.Point(10, 10 + cnt * 150);
                    // The configuration passed to the GUI has output1, type, timeAutoOff and
                    // unitAdr at 0, cloudId -1, and the same name as oocName.
                    module.SetOnOffCnf(new OnOffCtrl { cloudId = -1, name = string.Format("On/Off {0}", cnt + 1), output1 = 0, type = 0, timeAutoOff = 0, unitAdr = 0 });
                    module.DockChanged += DeleteOnOffCtrl;

                    flowLayoutPanelOnOffCtrl.Controls.Add(module);

                    labelAmountOnOffCtrl.Text = (cnt + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Bulk delete for on/off modules. It follows the same order as
        /// buttonDeleteVentilation_Click: collect, confirm, then remove and dispose. The flag read
        /// here is the lower-case selected member.
        /// </summary>
        private void buttonDeleteOnOff_Click(object sender, EventArgs e)
        {
            int selected = 0;
            List<Control> lstRemove = new List<Control>();

            foreach (OnOffCtrlGUI onOffGUI in flowLayoutPanelOnOffCtrl.Controls)
            {
                if (onOffGUI.selected == true)
                {
                    selected++;
                    lstRemove.Add(onOffGUI);
                }
            }

            if (selected == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show(string.Format("Do you want to delete the selected {0} on/off modules?", selected),
                   "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    foreach (Control module in lstRemove)
                    {
                        flowLayoutPanelOnOffCtrl.Controls.Remove(module);
                        // Runs once per removed module, so the OnOffCtrl calculation runs as many
                        // times as modules were deleted.
                        PointCalculate(FeaturePointEnum.OnOffCtrl, PointDirection.DeleteComponent);
                        module.Dispose();
                    }
                }
            }
            labelAmountOnOffCtrl.Text = flowLayoutPanelOnOffCtrl.Controls.Count.ToString();
        }

        /// <summary>
        /// Fills the energy switch panel from wizSys.priceAwareEnergySwitches. Each GUI receives
        /// the entry's Id as its CloudId, the output list with RelayOutput as the chosen output,
        /// and the model entry itself. The GUIs are then added to the panel in one AddRange call.
        /// </summary>
        private void EnterPriceAwareEnergySwitchWizPage()
        {
            int addr = 0;
            int cnt = wizSys.priceAwareEnergySwitches.Count();
            List<DigOut> digouts = wizSys.GetDigOuts(0);
            labelAmountPriceAwareEnergySwitch.Text = cnt.ToString();
            flowLayoutPanelPriceAwareEnergySwitch.Controls.Clear();
            // Paints the cleared tab page before the modules are rebuilt, as on the on/off page.
            tabPagePriceAwareEnergySwitch.Update();

            List<PriceAwareEnergySwitchGUI> modules = new List<PriceAwareEnergySwitchGUI>();

            foreach (var priceAwareEnergySwitch in wizSys.priceAwareEnergySwitches)
            {
                addr++;
                if (cnt <= 100)
                {
                    var priceAwareEnergySwitchGUI = new PriceAwareEnergySwitchGUI()
                    {
                        CloudId = priceAwareEnergySwitch.Id,
                        Name = string.Format(priceAwareEnergySwitch.Name),
                        Location = new Point(10, 10 + cnt * 150),
                    };

                    priceAwareEnergySwitchGUI.SetDigOut(digouts, priceAwareEnergySwitch.RelayOutput);
                    priceAwareEnergySwitchGUI.SetValmeRaSystem(wizSys);
                    priceAwareEnergySwitchGUI.SetPriceAwareEnergySwitch(priceAwareEnergySwitch);
                    priceAwareEnergySwitchGUI.DockChanged += DeletePriceAwareEnergySwitch;
                    modules.Add(priceAwareEnergySwitchGUI);
                }
            }
            // Adds all GUIs at once in model order, so the panel order matches the model list.
            flowLayoutPanelPriceAwareEnergySwitch.Controls.AddRange(modules.ToArray());
            labelAmountPriceAwareEnergySwitch.Text = cnt.ToString();
        }

        /// <summary>
        /// Rewrites wizSys.priceAwareEnergySwitches from the panel at once, without the
        /// wizCtrl.pageLoaded check that LeavePriceAwareEnergySwitchWizPage applies. The bulk
        /// delete calls it so the model follows the panel right after a deletion.
        /// </summary>
        private void ReloadPriceAwareEnergySwitchWizPage()
        {
            wizSys.priceAwareEnergySwitches.Clear();
            foreach (PriceAwareEnergySwitchGUI module in flowLayoutPanelPriceAwareEnergySwitch.Controls)
            {
                wizSys.priceAwareEnergySwitches.Add(module.GetPriceAwareEnergySwitch());
            }
        }

        /// <summary>
        /// Single delete for a PriceAwareEnergySwitchGUI raised through DockChanged. On OK the
        /// control is removed, disposed and the label recounted, and PointCalculate runs for one
        /// PriceAwareEnergySwitch removal. The model is updated later, when the page is left or
        /// after a bulk delete.
        /// </summary>
        private void DeletePriceAwareEnergySwitch(Object sender, EventArgs e)
        {
            PriceAwareEnergySwitchGUI temp = sender as PriceAwareEnergySwitchGUI;

            if (MessageBox.Show("Do you want to delete the selected module: " + temp.EnergySwitchName + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelPriceAwareEnergySwitch.Controls.Remove(temp);
                temp.Dispose();
                labelAmountPriceAwareEnergySwitch.Text = flowLayoutPanelPriceAwareEnergySwitch.Controls.Count.ToString();
                PointCalculate(FeaturePointEnum.PriceAwareEnergySwitch, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Write-back on leaving the page: clears the model list and refills it from each GUI's
        /// GetPriceAwareEnergySwitch(), only when wizCtrl.pageLoaded is set.
        /// </summary>
        private void LeavePriceAwareEnergySwitchWizPage()
        {

            if (wizCtrl.pageLoaded)
            {
                wizSys.priceAwareEnergySwitches.Clear();
                foreach (PriceAwareEnergySwitchGUI module in flowLayoutPanelPriceAwareEnergySwitch.Controls)
                {
                    wizSys.priceAwareEnergySwitches.Add(module.GetPriceAwareEnergySwitch());
                }
            }
        }

        /// <summary>
        /// Adds a new energy switch when PointCalculate allows it. The display name is set through
        /// EnergySwitchName after construction, and the model entry starts with Id -1 and every
        /// numeric setting at 0.
        /// </summary>
        private void buttonAddPriceAwareEnergySwitch_Click(object sender, EventArgs e)
        {
            List<DigOut> digouts = wizSys.GetDigOuts(0);

            if (PointCalculate(FeaturePointEnum.PriceAwareEnergySwitch, PointDirection.AddComponent))
            {
                int cnt = flowLayoutPanelPriceAwareEnergySwitch.Controls.Count;
                if (cnt < 100)
                {
                    var priceAwareEnergySwitchGUI = new PriceAwareEnergySwitchGUI()
                    {
                        CloudId = -1,
                        Location = new Point(10, 10 + cnt * 150),
                    };
                    priceAwareEnergySwitchGUI.EnergySwitchName = string.Format("Energy Switch {0}", cnt + 1);
                    // Preselected output follows the same 2001 + cnt rule as the on/off add, e.g.
                    // 2003 for the third switch.
                    priceAwareEnergySwitchGUI.SetDigOut(digouts, (2001 + cnt));
                    priceAwareEnergySwitchGUI.SetValmeRaSystem(wizSys);
                    priceAwareEnergySwitchGUI.SetPriceAwareEnergySwitch(new PriceAwareEnergySwitch
                    {
                        Id = -1,
                        Name = string.Format("Energy Switch {0}", cnt + 1),
                        RelayOutput = 0,
                        CtrlMode = 0,
                        Setpoint = 0,
                        Config1 = 0,
                        Config2 = 0,
                        Config3 = 0,
                        Config4 = 0,
                        Config5 = 0,
                    });
                    priceAwareEnergySwitchGUI.DockChanged += DeletePriceAwareEnergySwitch;

                    flowLayoutPanelPriceAwareEnergySwitch.Controls.Add(priceAwareEnergySwitchGUI);

                    labelAmountPriceAwareEnergySwitch.Text = (cnt + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Bulk delete for energy switches. The selected controls are gathered into lstRemove, and
        /// the count in the prompt is taken from that list. After the prompt, whether it was
        /// confirmed or cancelled, ReloadPriceAwareEnergySwitchWizPage copies the panel into the
        /// model.
        /// </summary>
        private void buttonDeletePriceAwareEnergySwitch_Click(object sender, EventArgs e)
        {
            List<Control> lstRemove = new List<Control>();

            foreach (PriceAwareEnergySwitchGUI energyGUI in flowLayoutPanelPriceAwareEnergySwitch.Controls)
            {
                if (energyGUI.Selected == true)
                {
                    lstRemove.Add(energyGUI);
                }
            }

            int numSelected = lstRemove.Count();

            if (numSelected == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show(string.Format("Do you want to delete the selected {0} Price-Aware Energy Switches?",
                    lstRemove.Count), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    foreach (Control energySwitchModule in lstRemove)
                    {
                        flowLayoutPanelPriceAwareEnergySwitch.Controls.Remove(energySwitchModule);
                        PointCalculate(FeaturePointEnum.PriceAwareEnergySwitch, PointDirection.DeleteComponent);
                        energySwitchModule.Dispose();
                    }
                }
                // Also runs after Cancel; the panel is then unchanged, so the model is rewritten
                // from the same modules.
                ReloadPriceAwareEnergySwitchWizPage();
            }
            labelAmountPriceAwareEnergySwitch.Text = flowLayoutPanelPriceAwareEnergySwitch.Controls.Count.ToString();
        }

        /// <summary>
        /// Fills the door lock panel from wizSys.doorLockCtrls. Layout is suspended while the GUIs
        /// are added one at a time and resumed at the end, so the panel lays itself out once. Each
        /// GUI is given the entry's cloudKeyLockCtrl, whose Id becomes the GUI's cloudId.
        /// </summary>
        private void EnterDoorLockCtrlWizPage()
        {
            int addr = 0;
            List<DigOut> digOuts2000 = wizSys.GetDigOuts(0);

            int cnt = wizSys.doorLockCtrls.Count();
            labelAmountOfDoorLocks.Text = cnt.ToString();
            flowLayoutPanelDoorLocks.Controls.Clear();
            tabPageDoorLock.Update();
            flowLayoutPanelDoorLocks.SuspendLayout();

            foreach (var module in wizSys.doorLockCtrls)
            {
                addr++;
                if (cnt <= 100)
                {
                    // Refreshes trigger names by idx before the GUI receives the trigger list, as
                    // on the other pages.
                    foreach (var trigger in module.triggerEventCfg)
                    {
                        trigger.name = wizSys.GetTriggerName(trigger.idx);
                    }

                    var klGUI = new KeyLockCtrlGUI(EVENT_TRIG_TYPE.KeyLock)
                    {
                        cloudId = module.cloudKeyLockCtrl.Id,
                    };
                    klGUI.SetTriggerEventCnf(module.triggerEventCfg);
                    klGUI.SetDigOut(digOuts2000);
                    klGUI.DockChanged += DeleteDoorLockCtrl;
                    klGUI.SetValmeRaSystem(wizSys);
                    klGUI.Location = new System.Drawing.Point(10, 10 + cnt * 150);
                    klGUI.SetKeyLockCtrl(module.cloudKeyLockCtrl);
                    flowLayoutPanelDoorLocks.Controls.Add(klGUI);
                    // Init is called last, after the control is in the panel and holds its
                    // configuration; the add button also keeps Init last.
                    klGUI.Init();
                    labelAmountOfDoorLocks.Text = cnt.ToString();
                }
            }
            flowLayoutPanelDoorLocks.ResumeLayout();
        }

        /// <summary>
        /// Single delete for a KeyLockCtrlGUI raised through DockChanged. On OK the control is
        /// removed and disposed, the label is recounted, and PointCalculate runs for one
        /// KeyLockCtrl removal.
        /// </summary>
        private void DeleteDoorLockCtrl(Object sender, EventArgs e)
        {
            KeyLockCtrlGUI temp = sender as KeyLockCtrlGUI;

            if (MessageBox.Show("Do you want to delete the selected module: " + temp.klName + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelDoorLocks.Controls.Remove(temp);
                temp.Dispose();
                labelAmountOfDoorLocks.Text = flowLayoutPanelDoorLocks.Controls.Count.ToString();
                PointCalculate(FeaturePointEnum.KeyLockCtrl, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Write-back on leaving the page: wizSys.doorLockCtrls is cleared and refilled from each
        /// GUI's GetKeyLockCtrl() in panel order, only when wizCtrl.pageLoaded is set.
        /// </summary>
        private void LeaveDoorLockCtrlWizPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.doorLockCtrls.Clear();
                foreach (KeyLockCtrlGUI module in flowLayoutPanelDoorLocks.Controls)
                {
                    wizSys.doorLockCtrls.Add(module.GetKeyLockCtrl());
                }
            }
        }

        /// <summary>
        /// Adds a new door lock module when PointCalculate allows a KeyLockCtrl. Its configuration
        /// has Id -1 and a new CloudDevice whose Name is the display name, e.g. Door 3 when 2
        /// modules are present.
        /// </summary>
        private void buttonKeyLockAdd_Click(object sender, EventArgs e)
        {
            if (PointCalculate(FeaturePointEnum.KeyLockCtrl, PointDirection.AddComponent))
            {
                List<DigOut> digOuts2000 = wizSys.GetDigOuts(0);
                int cnt = flowLayoutPanelDoorLocks.Controls.Count;
                if (cnt < 100)
                {
                    KeyLockCtrlGUI module = new KeyLockCtrlGUI(EVENT_TRIG_TYPE.KeyLock);

                    var cloudKeyLockCtrl =
                        new CloudKeyLockCtrl()
                        {
                            RelayOutput = 0,
                            RelayOutput2 = 0,
                            RelayOutputPulseTime = 0,
                            AutoLockTime = 0,
                            DigInLockDelay = 30,
                            Type = 0,
                            Id = -1,
                            Device = new CloudDevice()
                        };
                    // The Device object is created in the initializer above, so it exists before
                    // its Name is set here.
                    cloudKeyLockCtrl.Device.Name = string.Format("Door {0}", cnt + 1);

                    module.SetDigOut(digOuts2000);
                    module.SetValmeRaSystem(wizSys);
                    module.DockChanged += DeleteDoorLockCtrl;
                    module.Location = new System.Drawing.Point(10, 10 + cnt * 150);

                    // Here the control is added to the panel before SetKeyLockCtrl, while on page
                    // entry the configuration is set first; in both cases Init comes after the
                    // two.
                    flowLayoutPanelDoorLocks.Controls.Add(module);

                    module.SetKeyLockCtrl(cloudKeyLockCtrl);
                    module.Init();

                    labelAmountOfDoorLocks.Text = (cnt + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Bulk delete for door lock modules, using the lower-case selected flag. It collects
        /// first, asks one confirmation, then removes, runs PointCalculate and disposes each module
        /// in turn. The label is recounted on every path.
        /// </summary>
        private void buttonDeleteDoorLockModule_Click(object sender, EventArgs e)
        {
            int selected = 0;
            List<Control> lstRemove = new List<Control>();

            foreach (KeyLockCtrlGUI doorLock in flowLayoutPanelDoorLocks.Controls)
            {
                if (doorLock.selected == true)
                {
                    selected++;
                    lstRemove.Add(doorLock);
                }
            }

            if (selected == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show(string.Format("Do you want to delete the selected {0} door lock modules?", selected),
                   "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    foreach (Control module in lstRemove)
                    {
                        flowLayoutPanelDoorLocks.Controls.Remove(module);
                        PointCalculate(FeaturePointEnum.KeyLockCtrl, PointDirection.DeleteComponent);
                        module.Dispose();
                    }
                }
            }
            labelAmountOfDoorLocks.Text = flowLayoutPanelDoorLocks.Controls.Count.ToString();
        }

        /// <summary>
        /// Fills the curtain panel from wizSys.curtainCtrls with layout suspended, in the same
        /// order as the door lock page: refresh trigger names, build the CurtainCtrlGUI with the
        /// stored Id, set its configuration, add it to the panel, then call Init.
        /// </summary>
        private void EnterCurtainCtrlWizPage()
        {
            int addr = 0;
            List<DigOut> digOuts2000 = wizSys.GetDigOuts(0);

            int cnt = wizSys.curtainCtrls.Count();
            labelCurtainsCnt.Text = cnt.ToString();
            flowLayoutPanelCurtains.Controls.Clear();
            tabPageCurtain.Update();
            flowLayoutPanelCurtains.SuspendLayout();

            foreach (var curtainCtrl in wizSys.curtainCtrls)
            {
                addr++;
                if (cnt <= 100)
                {
                    foreach (var trigger in curtainCtrl.triggerEventCfg)
                    {
                        trigger.name = wizSys.GetTriggerName(trigger.idx);
                    }

                    var ccGUI = new CurtainCtrlGUI(EVENT_TRIG_TYPE.Curtain)
                    {
                        cloudId = curtainCtrl.cloudCurtainCtrl.Id,
                    };
                    ccGUI.SetTriggerEventCnf(curtainCtrl.triggerEventCfg);
                    ccGUI.SetDigOut(digOuts2000);
                    ccGUI.DockChanged += DeleteCurtainCtrl;
                    ccGUI.SetValmeRaSystem(wizSys);
                    // The flow layout replaces this Location, so the 200 spacing here and the 300
                    // in the add button have no effect on placement.
                    ccGUI.Location = new System.Drawing.Point(10, 10 + cnt * 200);
                    ccGUI.SetCurtainCtrl(curtainCtrl.cloudCurtainCtrl);
                    flowLayoutPanelCurtains.Controls.Add(ccGUI);
                    ccGUI.Init();
                    labelCurtainsCnt.Text = cnt.ToString();
                }
            }
            flowLayoutPanelCurtains.ResumeLayout();
        }

        /// <summary>
        /// Single delete for a CurtainCtrlGUI raised through DockChanged. On OK the control is
        /// removed and disposed, the label is recounted, and PointCalculate runs for one Curtain
        /// removal.
        /// </summary>
        private void DeleteCurtainCtrl(Object sender, EventArgs e)
        {
            CurtainCtrlGUI temp = sender as CurtainCtrlGUI;

            if (MessageBox.Show("Do you want to delete the selected module: " + temp.CurtainName + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelCurtains.Controls.Remove(temp);
                temp.Dispose();
                labelCurtainsCnt.Text = flowLayoutPanelCurtains.Controls.Count.ToString();
                PointCalculate(FeaturePointEnum.Curtain, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Write-back on leaving the page: wizSys.curtainCtrls is cleared and refilled from each
        /// GUI's GetCurtainCtrl(), only when wizCtrl.pageLoaded is set.
        /// </summary>
        private void LeaveCurtainCtrlWizPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.curtainCtrls.Clear();
                foreach (CurtainCtrlGUI module in flowLayoutPanelCurtains.Controls)
                {
                    wizSys.curtainCtrls.Add(module.GetCurtainCtrl());
                }
            }
        }

        /// <summary>
        /// Adds a new curtain module when PointCalculate allows a Curtain. Its configuration has Id
        /// -1, both outputs at 0, and a device named by position, e.g. Curtain 1 when the panel is
        /// empty.
        /// </summary>
        private void buttonCurtainAdd_Click(object sender, EventArgs e)
        {
            if (PointCalculate(FeaturePointEnum.Curtain, PointDirection.AddComponent))
            {
                List<DigOut> digOuts2000 = wizSys.GetDigOuts(0);
                int cnt = flowLayoutPanelCurtains.Controls.Count;
                if (cnt < 100)
                {
                    CurtainCtrlGUI module = new CurtainCtrlGUI(EVENT_TRIG_TYPE.Curtain);

                    var cloudCurtainCtrl =
                        new CloudCurtainCtrl()
                        {
                            OutputUp = 0,
                            OutputDown = 0,
                            Type = 0,
                            Id = -1,
                            Device = new CloudDevice()
                        };
                    cloudCurtainCtrl.Device.Name = string.Format("Curtain {0}", cnt + 1);

                    module.SetDigOut(digOuts2000);
                    module.SetValmeRaSystem(wizSys);
                    module.DockChanged += DeleteCurtainCtrl;
                    module.Location = new System.Drawing.Point(10, 10 + cnt * 300);

                    // As with door locks, the control joins the panel before SetCurtainCtrl and
                    // Init are called.
                    flowLayoutPanelCurtains.Controls.Add(module);

                    module.SetCurtainCtrl(cloudCurtainCtrl);
                    module.Init();

                    labelCurtainsCnt.Text = (cnt + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Bulk delete for curtain modules. It gathers the modules with selected set, asks one
        /// confirmation, then removes each one, runs PointCalculate for it and disposes it.
        /// </summary>
        private void buttonCurtainRemove_Click(object sender, EventArgs e)
        {
            int selected = 0;
            List<Control> lstRemove = new List<Control>();

            foreach (CurtainCtrlGUI curtain in flowLayoutPanelCurtains.Controls)
            {
                if (curtain.selected == true)
                {
                    selected++;
                    lstRemove.Add(curtain);
                }
            }

            if (selected == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show(string.Format("Do you want to delete the {0} selected curtain modules?", selected),
                   "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    foreach (Control module in lstRemove)
                    {
                        flowLayoutPanelCurtains.Controls.Remove(module);
                        PointCalculate(FeaturePointEnum.Curtain, PointDirection.DeleteComponent);
                        module.Dispose();
                    }
                }
            }
            // Recounted from the panel on every path, so the label matches the curtains still
            // shown.
            labelCurtainsCnt.Text = flowLayoutPanelCurtains.Controls.Count.ToString();

        }
    }
}
