/*
 * Keeps several wizard lists of wizSys as rows of user controls inside FlowLayoutPanels, and the
 * panel is the working copy while a page is open. Each Enter method clears its panel and builds
 * one control per model item. Add buttons first ask PointCalculate to charge the feature and add a
 * control only when it agrees. Delete buttons and each control's DockChanged event remove
 * controls, mostly through DeletePanel or DeleteSelectedPanels, which refund the points. The Leave
 * methods rebuild the wizSys lists from the controls in panel order, and only when
 * wizCtrl.pageLoaded is set. The plant and power meter pages also recheck address overlaps or
 * duplicate indexes after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// The pages of security alarms, auxiliary temperatures, auxiliary measured values, the
    /// virtual power plant and the power meters' entering, built like their sibling pages: a
    /// panel per item, added and deleted with the page's buttons, written back into wizSys on
    /// leaving.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Removes one item's panel after asking, when its own delete button is pressed, and
        /// refunds its points.
        /// </summary>
        private void DeletePanel(FlowLayoutPanel panel, Label amount, Control item, string name, FeaturePointEnum feature)
        {
            // On Cancel nothing changes. On OK the points are refunded once, after the control has
            // left the panel.
            if (MessageBox.Show("Do you want to delete the selected module: " + name + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The control is removed before the count is read, so with three panels the label
                // becomes "2".
                panel.Controls.Remove(item);
                item.Dispose();
                amount.Text = panel.Controls.Count.ToString();
                PointCalculate(feature, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Removes the selected panels after asking, refunding each one's points when the item
        /// costs any.
        /// </summary>
        private void DeleteSelectedPanels<T>(FlowLayoutPanel panel, Label amount, Func<T, bool> isSelected, FeaturePointEnum? feature, string what) where T : Control
        {
            // The matches are copied into a list first, so the removals below do not change the
            // sequence that is being filtered.
            List<T> lstRemove = panel.Controls.OfType<T>().Where(isSelected).ToList();
            // With nothing selected only the hint is shown, and no points move.
            if (lstRemove.Count == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (MessageBox.Show(string.Format("Do you want to delete the selected {0} {1}?", lstRemove.Count, what),
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                foreach (T item in lstRemove)
                {
                    panel.Controls.Remove(item);
                    // A null feature means these items cost no points, so nothing is refunded.
                    // Otherwise each removed item refunds once: three selected items make three
                    // calls.
                    if (feature != null)
                        PointCalculate(feature.Value, PointDirection.DeleteComponent);
                    item.Dispose();
                }
            }
            // This runs on every path, including Cancel and an empty selection, so the label
            // always matches the panel.
            amount.Text = panel.Controls.Count.ToString();
        }

        #region Security alarms

        private void EnterSecurityAlarmCtrlWizPage()
        {
            // The output list is fetched once and shared by every alarm panel built below.
            List<DigOut> digOuts = wizSys.GetDigOuts(0);
            // Clearing first keeps a second entry into the page from adding the alarms twice.
            flowLayoutPanelSecurityAlarms.Controls.Clear();
            foreach (SecurityAlarmCtrl securityAlarmCtrl in wizSys.securityAlarmCtrls)
            {
                // Trigger names are looked up again by idx before the configuration is handed to
                // the control, so the panel shows the names wizSys holds now.
                foreach (TriggerEventCnf trigger in securityAlarmCtrl.triggerEventCfg)
                {
                    trigger.name = wizSys.GetTriggerName(trigger.idx);
                }
                // The number passed is the panel's 1-based position. The first alarm loaded gets
                // 1.
                SecurityAlarmGUI securityAlarmGUI = new SecurityAlarmGUI(EVENT_TRIG_TYPE.OnOffRelay, flowLayoutPanelSecurityAlarms.Controls.Count + 1)
                {
                    cloudId = securityAlarmCtrl.cloudId,
                    oocName = securityAlarmCtrl.name,
                    DelayTime = securityAlarmCtrl.DelayTime
                };
                securityAlarmGUI.SetValmeRaSystem(wizSys);
                securityAlarmGUI.SetDigOut(digOuts, securityAlarmCtrl.output);
                securityAlarmGUI.SetTriggerEventCnf(securityAlarmCtrl.triggerEventCfg);
                // DockChanged is how the control signals its own delete button.
                // DeleteSecurityAlarmCtrl handles it.
                securityAlarmGUI.DockChanged += DeleteSecurityAlarmCtrl;
                flowLayoutPanelSecurityAlarms.Controls.Add(securityAlarmGUI);
            }
            labelAmountOfSecurityAlarms.Text = flowLayoutPanelSecurityAlarms.Controls.Count.ToString();
        }

        private void LeaveSecurityAlarmCtrlWizPage()
        {
            // When the page was not loaded, wizSys keeps its alarms untouched.
            if (wizCtrl.pageLoaded)
            {
                // The list is replaced, not merged. Each alarm keeps the cloudId its control was
                // built with, and the order follows the panel.
                wizSys.securityAlarmCtrls.Clear();
                foreach (SecurityAlarmGUI securityAlarmGUI in flowLayoutPanelSecurityAlarms.Controls)
                {
                    wizSys.securityAlarmCtrls.Add(new SecurityAlarmCtrl
                    {
                        cloudId = securityAlarmGUI.cloudId,
                        name = securityAlarmGUI.oocName,
                        output = securityAlarmGUI.GetOutputIdx(),
                        DelayTime = securityAlarmGUI.DelayTime,
                        triggerEventCfg = securityAlarmGUI.GetTriggerEventCnf()
                    });
                }
            }
        }

        private void buttonAddSecurityAlarm_Click(object sender, EventArgs e)
        {
            // When PointCalculate refuses, no control is added and the count stays the same.
            if (PointCalculate(FeaturePointEnum.SecurityAlarmCtrl, PointDirection.AddComponent))
            {
                // The count is read before the add, so with two panels the new one is "Security
                // alarm 3". After deleting one of three alarms, the next add is named "Security
                // alarm 3" again.
                int cnt = flowLayoutPanelSecurityAlarms.Controls.Count;
                SecurityAlarmGUI securityAlarmGUI = new SecurityAlarmGUI(EVENT_TRIG_TYPE.OnOffRelay, cnt + 1)
                {
                    oocName = string.Format("Security alarm {0}", cnt + 1)
                };
                securityAlarmGUI.SetValmeRaSystem(wizSys);
                // A new alarm starts with output index 0.
                securityAlarmGUI.SetDigOut(wizSys.GetDigOuts(0), 0);
                securityAlarmGUI.DockChanged += DeleteSecurityAlarmCtrl;
                flowLayoutPanelSecurityAlarms.Controls.Add(securityAlarmGUI);
                labelAmountOfSecurityAlarms.Text = (cnt + 1).ToString();
            }
        }

        private void buttonDeleteSecurityAlarm_Click(object sender, EventArgs e)
        {
            // Only controls whose selected flag is set are removed, and each refunds one
            // SecurityAlarmCtrl point.
            DeleteSelectedPanels<SecurityAlarmGUI>(flowLayoutPanelSecurityAlarms, labelAmountOfSecurityAlarms, s => s.selected, FeaturePointEnum.SecurityAlarmCtrl, "security alarms");
        }

        private void DeleteSecurityAlarmCtrl(object sender, EventArgs e)
        {
            SecurityAlarmGUI securityAlarmGUI = sender as SecurityAlarmGUI;
            DeletePanel(flowLayoutPanelSecurityAlarms, labelAmountOfSecurityAlarms, securityAlarmGUI, securityAlarmGUI.oocName, FeaturePointEnum.SecurityAlarmCtrl);
        }

        #endregion

        #region AUX temperatures and measured values

        /// <summary>
        /// One panel per active input of the five-input temperature groups. The page shares its
        /// tab with the measured values, so it shows its own panel and hides theirs.
        /// </summary>
        private void EnterAuxtempSensWizPage()
        {
            panelAuxMeasVal.Visible = false;
            panelAuxTempSens.Visible = true;
            flowLayoutPanelTempSens.Controls.Clear();
            // All groups are flattened and only active slots get a panel. The inactive filler
            // slots made on leaving never show.
            foreach (TempSens5Item item in wizSys.tempsens5s.SelectMany(t => t.ts5).Where(t => t.active))
            {
                TempSensGUI tempSensGUI = new TempSensGUI(item);
                tempSensGUI.SetValmeRaSystem(wizSys);
                tempSensGUI.Init();
                // The checkbox is set when a water leakage that is not marked Delete names this
                // input. Two inputs with the same name would both show it.
                tempSensGUI.WaterLeakageEnabled = wizSys.waterLeakages.Any(w => !w.Delete && w.Temperature?.name == item.name);
                tempSensGUI.DockChanged += DeleteTempSens;
                flowLayoutPanelTempSens.Controls.Add(tempSensGUI);
            }
            labelAmountOfTempSens.Text = flowLayoutPanelTempSens.Controls.Count.ToString();
        }

        /// <summary>
        /// A group already in the cloud keeps its five inputs, those whose panel was deleted no
        /// longer active; the other inputs fill new groups of five. A water leakage belongs to an
        /// input by its name: one in the cloud whose input no longer has it is marked for
        /// deletion.
        /// </summary>
        private void LeaveAuxtempSensWizPage()
        {
            if (wizCtrl.pageLoaded)
            {
                // GetTs supplies the items. The Contains tests below depend on how TempSens5Item
                // compares for equality.
                List<TempSensGUI> tempSensGUIs = flowLayoutPanelTempSens.Controls.OfType<TempSensGUI>().ToList();
                List<TempSens5Item> items = tempSensGUIs.Select(t => t.GetTs()).ToList();
                // Groups with a negative Id are dropped. Their items still on the page land in
                // newItems and are regrouped, so these groups are rebuilt on every leave.
                wizSys.tempsens5s.RemoveAll(t => t.Id < 0);
                foreach (TempSens5Item item in wizSys.tempsens5s.SelectMany(t => t.ts5))
                {
                    // A slot stays active only while a panel still holds its item. A deleted panel
                    // leaves its slot inactive in the group.
                    item.active = items.Contains(item);
                }
                // These are the items no remaining group holds: panels added on this page and
                // those of the dropped groups.
                List<TempSens5Item> newItems = items.Where(i => !wizSys.tempsens5s.Any(t => t.ts5.Contains(i))).ToList();
                // The loop steps by five. With seven new items the first group takes items 1–5 and
                // the second takes 6–7 plus three fillers.
                for (int i = 0; i < newItems.Count; i += 5)
                {
                    TempSens5Ctrl tempSens5Ctrl = new TempSens5Ctrl();
                    tempSens5Ctrl.ts5.AddRange(newItems.Skip(i).Take(5));
                    while (tempSens5Ctrl.ts5.Count < 5)
                    {
                        // Fillers have an empty name and are inactive, so they always fill a group
                        // to five without producing a panel.
                        tempSens5Ctrl.ts5.Add(new TempSens5Item { name = "", active = false });
                    }
                    wizSys.tempsens5s.Add(tempSens5Ctrl);
                }

                // Leakages without a cloudWaterLeakage are discarded and rebuilt from the
                // checkboxes. Those with one are all marked Delete here and unmarked below when an
                // enabled input still names them.
                wizSys.waterLeakages.RemoveAll(w => w.cloudWaterLeakage == null);
                foreach (WaterLeakage waterLeakage in wizSys.waterLeakages)
                {
                    waterLeakage.Delete = true;
                }
                foreach (TempSensGUI tempSensGUI in tempSensGUIs.Where(t => t.WaterLeakageEnabled))
                {
                    TempSens5Item item = tempSensGUI.GetTs();
                    // The match is by name and takes the first hit. When nothing matches, a new
                    // leakage is added for this input.
                    WaterLeakage waterLeakage = wizSys.waterLeakages.FirstOrDefault(w => w.Temperature?.name == item.name);
                    if (waterLeakage != null)
                        waterLeakage.Delete = false;
                    else
                        wizSys.waterLeakages.Add(new WaterLeakage { Temperature = item });
                }
            }
        }

        private void buttonAddTempSens_Click(object sender, EventArgs e)
        {
            if (PointCalculate(FeaturePointEnum.TempetureSensor5, PointDirection.AddComponent))
            {
                int cnt = flowLayoutPanelTempSens.Controls.Count;
                // A new input is active at once, so on leaving it counts as a member and lands in
                // newItems.
                TempSensGUI tempSensGUI = new TempSensGUI(new TempSens5Item { name = string.Format("Temperature {0}", cnt + 1), active = true });
                tempSensGUI.SetValmeRaSystem(wizSys);
                tempSensGUI.Init();
                tempSensGUI.DockChanged += DeleteTempSens;
                flowLayoutPanelTempSens.Controls.Add(tempSensGUI);
                labelAmountOfTempSens.Text = (cnt + 1).ToString();
            }
        }

        private void buttonDeleteTempSens_Click(object sender, EventArgs e)
        {
            DeleteSelectedPanels<TempSensGUI>(flowLayoutPanelTempSens, labelAmountOfTempSens, t => t.selected, FeaturePointEnum.TempetureSensor5, "temperature measurements");
        }

        private void DeleteTempSens(object sender, EventArgs e)
        {
            TempSensGUI tempSensGUI = sender as TempSensGUI;
            // The name shown in the prompt is the control's current tsName, so it reflects any
            // edit.
            DeletePanel(flowLayoutPanelTempSens, labelAmountOfTempSens, tempSensGUI, tempSensGUI.tsName, FeaturePointEnum.TempetureSensor5);
        }

        private void EnterAuxMeasuredValueWizPage()
        {
            panelAuxTempSens.Visible = false;
            panelAuxMeasVal.Visible = true;
            // The measured values share the tab with the temperatures, so this page swaps the
            // panels before rebuilding its own.
            flowLayoutPanelAuxMeasVal.Controls.Clear();
            foreach (CloudAuxMeasuredValue auxMeasuredValue in wizSys.auxMeasuredValues)
            {
                AddAuxMeasValGUI(auxMeasuredValue);
            }
            labelAmountOfAuxMeasVal.Text = flowLayoutPanelAuxMeasVal.Controls.Count.ToString();
        }

        /// <summary>
        /// The page entry and the add button both use this, so every control gets the same setup
        /// and delete handler.
        /// </summary>
        private void AddAuxMeasValGUI(CloudAuxMeasuredValue auxMeasuredValue)
        {
            AuxMeasValGUI auxMeasValGUI = new AuxMeasValGUI(auxMeasuredValue);
            auxMeasValGUI.SetValmeRaSystem(wizSys);
            auxMeasValGUI.Init();
            auxMeasValGUI.DockChanged += DeleteAuxMeasVal;
            flowLayoutPanelAuxMeasVal.Controls.Add(auxMeasValGUI);
        }

        private void LeaveAuxMeasuredValueWizPage()
        {
            if (wizCtrl.pageLoaded)
            {
                // The list is rebuilt from each control's GetAuxMeasuredValue in panel order, and
                // deleted panels drop out.
                wizSys.auxMeasuredValues.Clear();
                foreach (AuxMeasValGUI auxMeasValGUI in flowLayoutPanelAuxMeasVal.Controls)
                {
                    wizSys.auxMeasuredValues.Add(auxMeasValGUI.GetAuxMeasuredValue());
                }
            }
        }

        private void buttonAddAuxMeasVal_Click(object sender, EventArgs e)
        {
            if (PointCalculate(FeaturePointEnum.AuxMeasuredValue, PointDirection.AddComponent))
            {
                int cnt = flowLayoutPanelAuxMeasVal.Controls.Count;
                CloudAuxMeasuredValue auxMeasuredValue = new CloudAuxMeasuredValue();
                // The default name takes the count before the add: with one panel present it
                // becomes "Measured value 2".
                auxMeasuredValue.Device.Name = string.Format("Measured value {0}", cnt + 1);
                AddAuxMeasValGUI(auxMeasuredValue);
                labelAmountOfAuxMeasVal.Text = (cnt + 1).ToString();
            }
        }

        private void buttonDeleteAuxMeasVal_Click(object sender, EventArgs e)
        {
            DeleteSelectedPanels<AuxMeasValGUI>(flowLayoutPanelAuxMeasVal, labelAmountOfAuxMeasVal, a => a.selected, FeaturePointEnum.AuxMeasuredValue, "measured values");
        }

        private void DeleteAuxMeasVal(object sender, EventArgs e)
        {
            AuxMeasValGUI auxMeasValGUI = sender as AuxMeasValGUI;
            // The prompt reads the name from the control's current value, so it shows edits made
            // on the page.
            DeletePanel(flowLayoutPanelAuxMeasVal, labelAmountOfAuxMeasVal, auxMeasValGUI, auxMeasValGUI.GetAuxMeasuredValue().Device.Name, FeaturePointEnum.AuxMeasuredValue);
        }

        #endregion

        #region Virtual power plant

        /// <summary>
        /// One panel per power inverter of the plant.
        /// </summary>
        private void EnterVPPWizPage()
        {
            flowLayoutPanelVirtualPowerPlants.Controls.Clear();
            // With no plant the page shows no panels and the count is 0.
            foreach (CloudPowerInverter powerInverter in wizSys.virtualPowerPlant?.PowerInverters ?? new List<CloudPowerInverter>())
            {
                AddVirtualPowerPlantGUI(powerInverter);
            }
            labelAmountOfPowerInverters.Text = flowLayoutPanelVirtualPowerPlants.Controls.Count.ToString();
            // Overlaps in the loaded data are marked as soon as the page opens.
            HandleMicroInverterOverlaps();
        }

        private void AddVirtualPowerPlantGUI(CloudPowerInverter powerInverter)
        {
            VirtualPowerPlantGUI virtualPowerPlantGUI = new VirtualPowerPlantGUI(wizSys)
            {
                PowerInverter = powerInverter
            };
            // A panel raises MicroInverterOverlaps when its addressing changes, and then every
            // panel is checked again.
            virtualPowerPlantGUI.MicroInverterOverlaps += HandleMicroInverterOverlaps;
            virtualPowerPlantGUI.DockChanged += DeletePowerInverter;
            flowLayoutPanelVirtualPowerPlants.Controls.Add(virtualPowerPlantGUI);
        }

        /// <summary>
        /// The page cannot be left while inverter addresses overlap.
        /// </summary>
        private bool LeaveVPPWizPage()
        {
            List<VirtualPowerPlantGUI> virtualPowerPlantGUIs = flowLayoutPanelVirtualPowerPlants.Controls.OfType<VirtualPowerPlantGUI>().ToList();
            // This check runs even when the page was not loaded. Returning false keeps the wizard
            // on this page.
            if (virtualPowerPlantGUIs.Any(v => v.Alarm))
            {
                MessageBox.Show("The addresses of a micro inverter overlap those of another inverter", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (wizCtrl.pageLoaded && wizSys.virtualPowerPlant != null)
            {
                // The plant's list becomes the panels' PowerInverter objects in panel order, so
                // deleted panels' inverters drop out.
                wizSys.virtualPowerPlant.PowerInverters = virtualPowerPlantGUIs.Select(v => v.PowerInverter).ToList();
            }
            return true;
        }

        /// <summary>
        /// A micro inverter takes one address per inverter from its own on. Panels on the same
        /// RS485 whose addresses overlap one of those are marked.
        /// </summary>
        private void HandleMicroInverterOverlaps()
        {
            List<VirtualPowerPlantGUI> virtualPowerPlantGUIs = flowLayoutPanelVirtualPowerPlants.Controls.OfType<VirtualPowerPlantGUI>().ToList();
            // A micro inverter covers InverterAmount addresses and any other inverter covers one.
            Func<VirtualPowerPlantGUI, int> addressCount = v => v.IsMicroInverter ? v.InverterAmount : 1;
            foreach (VirtualPowerPlantGUI v in virtualPowerPlantGUIs)
            {
                // Two address ranges [Address, Address + count) must intersect on the same
                // MacAddress, and at least one side must be a micro inverter. A micro at 10 with 4
                // inverters covers 10–13, so a single inverter at 12 marks both, while one at 14
                // does not. Two plain inverters are never marked.
                bool overlap = virtualPowerPlantGUIs.Any(o => o != v && (o.IsMicroInverter || v.IsMicroInverter) && o.MacAddress == v.MacAddress
                    && o.Address < v.Address + addressCount(v) && v.Address < o.Address + addressCount(o));
                // Alarm is assigned only when the result differs from its current value.
                if (v.Alarm != overlap)
                    v.Alarm = overlap;
            }
        }

        /// <summary>
        /// The plant is made, and charged, with its first inverter or settings.
        /// </summary>
        private bool CreateVirtualPowerPlant()
        {
            // The && means PointCalculate runs only while no plant exists, so the plant is charged
            // once. When it refuses, the result is false and callers do nothing.
            if (wizSys.virtualPowerPlant == null && PointCalculate(FeaturePointEnum.VirtualPowerPlant, PointDirection.AddComponent))
            {
                wizSys.virtualPowerPlant = new VirtualPowerPlant();
            }
            return wizSys.virtualPowerPlant != null;
        }

        private void buttonAddPowerInverter_Click(object sender, EventArgs e)
        {
            if (CreateVirtualPowerPlant())
            {
                AddVirtualPowerPlantGUI(new CloudPowerInverter());
                labelAmountOfPowerInverters.Text = flowLayoutPanelVirtualPowerPlants.Controls.Count.ToString();
            }
        }

        private void buttonDeletePowerInverter_Click(object sender, EventArgs e)
        {
            // Power inverters cost no points of their own, so null is passed. Overlaps are checked
            // again because removed panels may have caused them.
            DeleteSelectedPanels<VirtualPowerPlantGUI>(flowLayoutPanelVirtualPowerPlants, labelAmountOfPowerInverters, v => v.Selected, null, "power inverters");
            HandleMicroInverterOverlaps();
        }

        private void DeletePowerInverter(object sender, EventArgs e)
        {
            VirtualPowerPlantGUI virtualPowerPlantGUI = sender as VirtualPowerPlantGUI;
            // This follows DeletePanel's steps without a refund and then checks overlaps again.
            if (MessageBox.Show("Do you want to delete the selected module: " + virtualPowerPlantGUI.PowerInverter.Name + "?",
                "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelVirtualPowerPlants.Controls.Remove(virtualPowerPlantGUI);
                virtualPowerPlantGUI.Dispose();
                labelAmountOfPowerInverters.Text = flowLayoutPanelVirtualPowerPlants.Controls.Count.ToString();
                HandleMicroInverterOverlaps();
            }
        }

        /// <summary>
        /// The plant's main power meter and its export, import and price limits.
        /// </summary>
        private void buttonVirtualPowerPlantSettings_Click(object sender, EventArgs e)
        {
            if (CreateVirtualPowerPlant())
            {
                // The using block disposes the dialog on every path. A plant created just before
                // stays even when the dialog is cancelled.
                using (FormAdvancedVPPConfig form = new FormAdvancedVPPConfig())
                {
                    // The dialog can offer every power meter when choosing the plant's main meter.
                    form.PowerMeters = GetAllPowerMeters();
                    form.VirtualPowerPlant = wizSys.virtualPowerPlant;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The plant is taken back from the dialog only on OK.
                        wizSys.virtualPowerPlant = form.VirtualPowerPlant;
                    }
                }
            }
        }

        #endregion

        #region Car chargers

        /// <summary>
        /// A new car charger from its dialog. An OCPP charger is one entry per connector, sharing
        /// its identifier, as the double-click edit keeps them; each entry is charged.
        /// </summary>
        private void buttonAddCarCharger_Click(object sender, EventArgs e)
        {
            // The dialog gets the existing chargers and the installation's virtual flag and
            // instId.
            FormCarCharger frmCarCharger = new FormCarCharger(wizSys.carChargers, wizSys.isVirtualInstallation, wizSys.instId);
            if (frmCarCharger.ShowDialog() == DialogResult.OK)
            {
                bool ocpp = frmCarCharger.Type.id == CarChargerType.OCPP;
                // Other chargers always make one entry. For OCPP, a Connectors text that does not
                // parse gives 0, so no entry is added.
                int connectors = 1;
                if (ocpp)
                    int.TryParse(frmCarCharger.Connectors, out connectors);
                // PointCalculate sits in the loop condition, so charging stops at the first
                // refusal. With four connectors and points for two, only connectors 1 and 2 are
                // added.
                for (int connector = 1; connector <= connectors && PointCalculate(FeaturePointEnum.CarCharger, PointDirection.AddComponent); connector++)
                {
                    // An OCPP entry keeps the dialog's address as Identifier and its connector
                    // number as Address. Other types have an empty Identifier and an Address
                    // converted by AddressHelpers according to the type.
                    wizSys.carChargers.Add(new CarCharger()
                    {
                        Id = -1,
                        Type = frmCarCharger.Type,
                        Identifier = ocpp ? frmCarCharger.Address : "",
                        Address = ocpp ? connector : AddressHelpers.AddressToInt(frmCarCharger.Address, frmCarCharger.Type.id),
                        Name = frmCarCharger.GetChargerName(connector)
                    });
                }
                // The charger display is refreshed once after all entries are added.
                ShowCarChargers();
            }
        }

        #endregion

        #region Power meters

        private void EnterPowerMeterWizPage()
        {
            flowLayoutPanelPowerMeter.Controls.Clear();
            foreach (PowerMeter pm in wizSys.powerMeters)
            {
                // The count is taken before each add, so meters are numbered 1..n, and the third
                // one is placed at y = 10 + 2 × 150 = 310.
                int amountOfPowerMeters = flowLayoutPanelPowerMeter.Controls.Count;
                PowerMeterGUI powerMeter = new PowerMeterGUI(amountOfPowerMeters + 1, wizSys.isVirtualInstallation);
                powerMeter.ValmeRaSystem = wizSys;
                powerMeter.CarChargers = wizSys.carChargers;
                // Without a plant the meter is offered an empty inverter list.
                powerMeter.PowerInverters = wizSys.virtualPowerPlant?.PowerInverters ?? new List<CloudPowerInverter>();
                powerMeter.PowerMeter = pm;
                powerMeter.SmappeeChanges += HandlePowerMeterSmappeeChanges;
                powerMeter.PowerInverterChanges += HandlePowerMeterPowerInverterChanges;
                powerMeter.DockChanged += new EventHandler(DeletePowerMeter);
                powerMeter.Location = new System.Drawing.Point(10, 10 + amountOfPowerMeters * 150);
                flowLayoutPanelPowerMeter.Controls.Add(powerMeter);
            }
            labelAmountOfPowerMeters.Text = flowLayoutPanelPowerMeter.Controls.Count.ToString();
            // The duplicate-index check is run once over the loaded meters, before any index is
            // changed.
            HandlePowerMeterSmappeeChanges(this, EventArgs.Empty);
        }

        /// <summary>
        /// A power meter's own delete button deletes it alone, with the checks of the delete
        /// button.
        /// </summary>
        private void DeletePowerMeter(object sender, EventArgs e)
        {
            foreach (PowerMeterGUI powerMeter in flowLayoutPanelPowerMeter.Controls)
            {
                // Only the sender stays selected and any earlier selection is cleared. The delete
                // button's handler then removes just this meter.
                powerMeter.selected = powerMeter == sender;
            }
            buttonDeletePowerMeter_Click(sender, e);
        }

        /// <summary>
        /// Two meters with the same Smappee index above 0 are a conflict, which keeps the page
        /// open. Runs when an index or priority changes and when a meter is removed.
        /// </summary>
        private void HandlePowerMeterSmappeeChanges(object sender, EventArgs e)
        {
            // Indexes of 0 or below are ignored. For indexes 1, 2, 2, 0 the list is [1, 2, 2] with
            // 2 distinct values, so there is a conflict; for 1, 0, 0 there is none.
            List<decimal> indexes = flowLayoutPanelPowerMeter.Controls.OfType<PowerMeterGUI>().Select(p => p.Index).Where(i => i > 0).ToList();
            _smappeeConflictFound = indexes.Count != indexes.Distinct().Count();
        }

        /// <summary>
        /// The meter takes the inverter chosen at once, so that what reads the meter sees it.
        /// </summary>
        private void HandlePowerMeterPowerInverterChanges(object sender, EventArgs e)
        {
            PowerMeterGUI powerMeter = sender as PowerMeterGUI;
            // The panel's selection is copied into the meter model right away, without waiting for
            // the page to be left.
            powerMeter.PowerMeter.powerInverter = powerMeter.SelectedPowerInverter;
        }

        #endregion
    }
}
