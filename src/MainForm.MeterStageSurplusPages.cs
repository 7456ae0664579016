/*
 * Runs the power meter, energy meter, water meter, stage component and surplus controller pages of
 * the MainForm wizard. Each Enter method clears a page's flow panel and builds one editor control
 * per item in the matching wizSys list. The add and delete handlers change the panel and call
 * PointCalculate with AddComponent or DeleteComponent. Each Leave method clears that wizSys list
 * and rebuilds it from the panel's controls, in panel order. While a page is open the panel is the
 * working state, so a Leave call must run before wizSys is read; GetAllPowerMeters, for one, sees
 * the power meters as the last LeavePowerMeterWizPage left them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// While true, LeavePowerMeterWizPage refuses to leave with an index conflict message, but
        /// only after the other three checks have passed.
        /// </summary>
        private bool _smappeeConflictFound = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shows the number of water meters; the water meter methods below keep it in step with
        /// flowLayoutPanelWaterMeter.
        /// </summary>
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWaterMeter;
        /// <summary>
        /// Each count label is paired with the flow panel after it and is rewritten by that page's
        /// add, delete and enter code.
        /// </summary>
        private System.Windows.Forms.Label labelAmountOfPowerMeters;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPowerMeter;
        private System.Windows.Forms.Label labelAmountOfEnergyMeters;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEnergyMeters;
        private System.Windows.Forms.Label labelStageComponentAmount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStageComponent;
        private System.Windows.Forms.Label labelSurplusCtrlAmount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSurplusCtrl;


        /// <summary>
        /// The system the wizard edits; every Enter, Leave, add and delete method here reads or
        /// writes its lists, so it must be set before any of these pages is used.
        /// </summary>
        private TelriVex.Models.ValmeRaSystem wizSys;


        /// <summary>
        /// Always rewrites wizSys.powerMeters from the panel, even when a check fails, and then
        /// returns false if any check failed.
        /// </summary>
        private bool LeavePowerMeterWizPage()
        {
            bool leaveOk = true;
            bool carChargerMissing = false;
            bool invalidMacAddr = false;
            bool invalidPowerInverter = false;

            // Clearing first leaves the list holding exactly the panel's meters, in panel order,
            // so deleted controls drop out.
            wizSys.powerMeters.Clear();
            foreach (TelriVex.GuiComponents.PowerMeterGUI pm in this.flowLayoutPanelPowerMeter.Controls)
            {
                // Reuses the control's own PowerMeter object rather than building a new one; this
                // is why the delete handler can find the virtual power plant's meter by reference.
                TelriVex.Models.PowerMeter powerMeter = pm.PowerMeter;
                powerMeter.cloudId = pm.cloudId;
                powerMeter.name = pm.pmName;
                powerMeter.input = pm.input;
                powerMeter.pulseScale = pm.pulseScale;
                powerMeter.type = pm.type;
                powerMeter.adr = pm.adr;
                // The two values are summed and then cast: with Index 3 and Priority 16, cnf1
                // becomes 19.
                powerMeter.cnf1 = (int)(pm.Index + pm.Priority);
                powerMeter.carCharger = pm.SelectedCarCharger;
                powerMeter.powerInverter = pm.SelectedPowerInverter;

                // MessageBox msg if car charger == null && pm.type == 31
                if (powerMeter.type == 31 && powerMeter.carCharger == null)
                {
                    carChargerMissing = true;
                }

                // RS485 is not set in this loop, so its value comes from the control's PowerMeter.
                // On a virtual installation, meters of types 0, 15, 16, 17, 18 or 33 without it
                // fail the check.
                if(powerMeter.RS485 == null && wizSys.isVirtualInstallation)
                {
                    if(powerMeter.type == 0 || powerMeter.type == 17 || powerMeter.type == 15 || powerMeter.type == 16 || powerMeter.type == 33 || powerMeter.type == 18)
                    {
                        invalidMacAddr = true;
                    }
                }
                // Reads type and inverter from the control, which hold the same values just copied
                // into powerMeter.
                if (pm.type == 32 && pm.SelectedPowerInverter == null)
                {
                    invalidPowerInverter = true;
                }

                // Added whatever the checks found, so edits survive a refused leave and show again
                // next time.
                wizSys.powerMeters.Add(powerMeter);
            }

            // Only the first failing check is reported: a missing car charger together with a bad
            // RS485 entry gives just the car charger message.
            if (carChargerMissing)
            {
                System.Windows.Forms.MessageBox.Show("No car charger is selected for the power meter");
                leaveOk = false;
            }
            else if(invalidMacAddr)
            {
                System.Windows.Forms.MessageBox.Show("You must enter a valid mac-address for your RS485 on virtual installations, eg. A9:B7:C5:D3:E1:F0.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                leaveOk = false;
            }
            else if (invalidPowerInverter)
            {
                System.Windows.Forms.MessageBox.Show("You must select a power inverter for powermeters of type Powermeter through inverter", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                leaveOk = false;
            }
            else if(_smappeeConflictFound)
            {
                System.Windows.Forms.MessageBox.Show("Index conflict with another power meter!");
                leaveOk = false;
            }
            return leaveOk;
        }

        /// <summary>
        /// Limited to 8 meters. Because of the short-circuit, PointCalculate is not called once 8
        /// exist; when it returns false, nothing is added.
        /// </summary>
        private void AddPowerMeter_Click(object sender, EventArgs e)
        {
            int amountOfPowerMeters = flowLayoutPanelPowerMeter.Controls.Count;
            if (amountOfPowerMeters >= 8 || PointCalculate(TelriVex.Cloud.FeaturePointEnum.PowerMeter, TelriVex.Cloud.PointDirection.AddComponent) == false)
                return;

            // The number passed is the meter's 1-based position: with 2 meters present, the new
            // one gets 3.
            TelriVex.GuiComponents.PowerMeterGUI newPowerMeter = new TelriVex.GuiComponents.PowerMeterGUI(amountOfPowerMeters + 1, wizSys.isVirtualInstallation);

            newPowerMeter.ValmeRaSystem = wizSys;
            newPowerMeter.CarChargers = wizSys.carChargers;
            // With no virtual power plant, the control gets an empty inverter list instead of
            // null.
            newPowerMeter.PowerInverters = wizSys.virtualPowerPlant?.PowerInverters ?? new List<TelriVex.Cloud.CloudPowerInverter>();

            newPowerMeter.SmappeeChanges += HandlePowerMeterSmappeeChanges;
            newPowerMeter.PowerInverterChanges += HandlePowerMeterPowerInverterChanges;

            // -1 is the id every component added by these handlers starts with, whereas controls
            // built from wizSys carry the stored cloud id.
            newPowerMeter.cloudId = -1;
            newPowerMeter.type = 0;
            newPowerMeter.pmName = string.Format("Power meter {0}", amountOfPowerMeters + 1);

            // DockChanged is the event these pages use on their item controls to request deletion
            // of that single item.
            newPowerMeter.DockChanged += new EventHandler(DeletePowerMeter);
            // A FlowLayoutPanel positions its children in the order they are added, so the add
            // order, not this point, decides where the control appears.
            newPowerMeter.Location = new System.Drawing.Point(10, 10 + amountOfPowerMeters * 150);

            flowLayoutPanelPowerMeter.Controls.Add(newPowerMeter);
            labelAmountOfPowerMeters.Text = (amountOfPowerMeters + 1).ToString();
        }

        /// <summary>
        /// Deletes every power meter whose control is marked selected, except meters another part
        /// of the system still points to.
        /// </summary>
        private void buttonDeletePowerMeter_Click(object sender, EventArgs e)
        {
            int amountToDelete = 0;
            List<Control> objectsToDelete = new List<Control>();
            // Controls are gathered first and removed afterwards, since removing them while
            // enumerating the panel's Controls would change the collection being walked.
            foreach (TelriVex.GuiComponents.PowerMeterGUI obj in flowLayoutPanelPowerMeter.Controls)
            {
                if (obj.selected)
                {
                    amountToDelete++;
                    objectsToDelete.Add(obj);
                }
            }

            if (amountToDelete == 0)
            {
                System.Windows.Forms.MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string question = string.Format("Do you want to delete the selected {0} power meters?", amountToDelete);
                DialogResult res = System.Windows.Forms.MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == DialogResult.OK)
                {
                    foreach (Control obj in objectsToDelete)
                    {
                        if (obj is TelriVex.GuiComponents.PowerMeterGUI powerMeterGUI)
                        {
                            // Null when there is no carChargerCommon or no PowerTotal; a null id
                            // then never equals the meter's cloudId, and this check lets the meter
                            // through.
                            var totalLoadId = wizSys.carChargerCommon?.PowerTotal?.cloudId;
                            // A meter still in use is skipped with a message and stays in the
                            // panel, while the other selected meters are still deleted.
                            if (totalLoadId == powerMeterGUI.cloudId)
                            {
                                MessageBox.Show($"The Power Meter {powerMeterGUI.pmName} is used for total power usage for the car chargers", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                continue;
                            }
                            else if (wizSys.carChargers.Any(x => x.PowerMeterId == powerMeterGUI.cloudId))
                            {
                                MessageBox.Show($"A car charger is connected to the Power Meter {powerMeterGUI.pmName}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                continue;
                            }
                            else if ((object)wizSys.virtualPowerPlant?.MainPowerMeter == (object)powerMeterGUI.PowerMeter)
                            {
                                MessageBox.Show($"The virtual powerplant is connected to the Power Meter {powerMeterGUI.pmName}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                continue;
                            }
                            flowLayoutPanelPowerMeter.Controls.Remove(obj);
                            obj.Dispose();
                            // One DeleteComponent call for each meter actually removed; skipped
                            // meters give no points back.
                            PointCalculate(TelriVex.Cloud.FeaturePointEnum.PowerMeter, TelriVex.Cloud.PointDirection.DeleteComponent);
                        }
                    }
                }
            }
            // Counted from the panel afterwards, so skipped meters are still included.
            labelAmountOfPowerMeters.Text = flowLayoutPanelPowerMeter.Controls.Count.ToString();
        }

        /// <summary>
        /// Builds controls for at most the first five energy meters, while the label shows the full
        /// count. With 7 stored meters, 5 controls appear under a label of 7, and
        /// LeaveEnergyMeterWizPage then writes back only those 5.
        /// </summary>
        private void EnterEnergyMeterWizPage()
        {
            int index = 0;
            int amountOfEnergyMeters = wizSys.energyMeters.Count();
            labelAmountOfEnergyMeters.Text = amountOfEnergyMeters.ToString();
            flowLayoutPanelEnergyMeters.Controls.Clear();

            foreach (TelriVex.Models.EnergyMeter em in wizSys.energyMeters)
            {
                // index is 1-based and counts every meter, including the ones past the fifth that
                // are skipped.
                index++;
                if (index > 5)
                {
                    continue;
                }

                TelriVex.GuiComponents.EnergyMeterGUI energyMeter = new TelriVex.GuiComponents.EnergyMeterGUI(index);
                energyMeter.cloudId = em.cloudId;
                energyMeter.emName = String.Format(em.name);
                // The stored type is turned into the control's list index here, and GetDbTypeIdx
                // turns it back when the page is left.
                energyMeter.type = energyMeter.GetListTypeIdx(em.type);
                energyMeter.serial = em.serial;
                energyMeter.DockChanged += new EventHandler(DeleteEnergyMeter);
                // The first control is placed at y 10, the second at 160, following the same
                // 150-pixel step as the add handlers.
                energyMeter.Location = new System.Drawing.Point(10, 10 + (index - 1) * 150);
                this.flowLayoutPanelEnergyMeters.Controls.Add(energyMeter);
                labelAmountOfEnergyMeters.Text = (amountOfEnergyMeters).ToString();
            }
        }

        /// <summary>
        /// Reached through an energy meter control's DockChanged. It asks once for that single
        /// module and, on OK, removes and disposes it, updates the count and returns one HeatMeter
        /// point.
        /// </summary>
        private void DeleteEnergyMeter(object sender, EventArgs e)
        {
            TelriVex.GuiComponents.EnergyMeterGUI energyMeter = sender as TelriVex.GuiComponents.EnergyMeterGUI;
            const string message = "Do you want to delete the selected module: ";
            string question = message + energyMeter.emName + "?";
            DialogResult res = MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                this.flowLayoutPanelEnergyMeters.Controls.Remove(energyMeter);
                energyMeter.Dispose();
                labelAmountOfEnergyMeters.Text = this.flowLayoutPanelEnergyMeters.Controls.Count.ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.HeatMeter, TelriVex.Cloud.PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Builds new EnergyMeter objects from the panel's controls; cloudId is carried over, so
        /// meters added here keep -1.
        /// </summary>
        private void LeaveEnergyMeterWizPage()
        {
            wizSys.energyMeters.Clear();
            foreach (TelriVex.GuiComponents.EnergyMeterGUI tmp in this.flowLayoutPanelEnergyMeters.Controls)
            {
                TelriVex.Models.EnergyMeter energyMeter = new TelriVex.Models.EnergyMeter();
                energyMeter.cloudId = tmp.cloudId;
                energyMeter.name = tmp.emName;
                energyMeter.serial = tmp.serial;
                energyMeter.type = tmp.GetDbTypeIdx();

                wizSys.energyMeters.Add(energyMeter);
            }
        }
        /// <summary>
        /// Adds an energy meter while fewer than 5 exist. Here the point call comes after the
        /// control is added, and its return value is not used.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            int amountOfEnergyMeters = flowLayoutPanelEnergyMeters.Controls.Count;
            if (amountOfEnergyMeters < 5)
            {
                // The new meter's number is its position: with 2 meters present, it becomes 3 and
                // is named "Energy meter 3".
                TelriVex.GuiComponents.EnergyMeterGUI newEnergyMeter = new TelriVex.GuiComponents.EnergyMeterGUI(amountOfEnergyMeters + 1);

                newEnergyMeter.cloudId = -1;
                newEnergyMeter.emName = string.Format("Energy meter {0}", amountOfEnergyMeters + 1);
                newEnergyMeter.DockChanged += new EventHandler(DeleteEnergyMeter);
                newEnergyMeter.Location = new System.Drawing.Point(10, 10 + amountOfEnergyMeters * 150);
                this.flowLayoutPanelEnergyMeters.Controls.Add(newEnergyMeter);
                labelAmountOfEnergyMeters.Text = (amountOfEnergyMeters + 1).ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.HeatMeter, TelriVex.Cloud.PointDirection.AddComponent);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Can not have more than 5 energy meters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Deletes all marked energy meters after one confirmation, with one HeatMeter point
        /// returned for each; unlike power meters, no meter is held back.
        /// </summary>
        private void buttonDeleteEnergyMeter_Click(object sender, EventArgs e)
        {
            int amountToDelete = 0;
            List<Control> objectsToDelete = new List<Control>();
            // Marked controls are collected before any removal, because the panel's Controls
            // cannot change during this loop.
            foreach (TelriVex.GuiComponents.EnergyMeterGUI obj in this.flowLayoutPanelEnergyMeters.Controls)
            {
                if (obj.selected)
                {
                    amountToDelete++;
                    objectsToDelete.Add(obj);
                }
            }

            if (amountToDelete == 0)
            {
                System.Windows.Forms.MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string question = string.Format("Do you want to delete the selected {0} energy meters?", amountToDelete);
                DialogResult res = System.Windows.Forms.MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == DialogResult.OK)
                {
                    foreach (Control obj in objectsToDelete)
                    {
                        this.flowLayoutPanelEnergyMeters.Controls.Remove(obj);
                        obj.Dispose();
                        PointCalculate(TelriVex.Cloud.FeaturePointEnum.HeatMeter, TelriVex.Cloud.PointDirection.DeleteComponent);
                    }
                }
            }
            // Runs even when nothing was deleted, so the label always ends up matching the panel.
            labelAmountOfEnergyMeters.Text = this.flowLayoutPanelEnergyMeters.Controls.Count.ToString();
        }

        private bool ValidateEnergyMeterSerial()
        {
            return true;
        }

        /// <summary>
        /// Like the energy meter page, this shows at most the first five water meters, while
        /// label32 shows the full stored count.
        /// </summary>
        private void EnterWaterMeterWizPage()
        {
            int index = 0;
            int amountOfWaterMeters = wizSys.waterMeters.Count();
            label32.Text = amountOfWaterMeters.ToString();
            flowLayoutPanelWaterMeter.Controls.Clear();

            foreach (TelriVex.Models.WaterMeter wm in wizSys.waterMeters)
            {
                index++;
                if (index > 5)
                {
                    continue;
                }

                TelriVex.GuiComponents.WaterMeterGUI waterMeter = new TelriVex.GuiComponents.WaterMeterGUI(index);
                waterMeter.cloudId = wm.cloudId;
                waterMeter.wmName = String.Format(wm.name);
                // Input, type and pulse scale are passed over unchanged, with no index conversion
                // as on the energy meter page.
                waterMeter.input = wm.input;
                waterMeter.type = wm.type;
                waterMeter.pulseScale = wm.pulseScale;
                waterMeter.DockChanged += new EventHandler(DeleteWaterMeter);
                waterMeter.serial = wm.serial;
                waterMeter.Location = new System.Drawing.Point(10, 10 + (index - 1) * 150);
                this.flowLayoutPanelWaterMeter.Controls.Add(waterMeter);
                label32.Text = amountOfWaterMeters.ToString();
            }
        }

        /// <summary>
        /// Reached through a water meter control's DockChanged; on OK it removes that one meter and
        /// returns one WaterMeter point.
        /// </summary>
        private void DeleteWaterMeter(object sender, EventArgs e)
        {
            TelriVex.GuiComponents.WaterMeterGUI waterMeter = sender as TelriVex.GuiComponents.WaterMeterGUI;
            const string message = "Do you want to delete the selected module: ";
            string question = message + waterMeter.wmName + "?";
            DialogResult res = MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                this.flowLayoutPanelWaterMeter.Controls.Remove(waterMeter);
                waterMeter.Dispose();
                label32.Text = this.flowLayoutPanelWaterMeter.Controls.Count.ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.WaterMeter, TelriVex.Cloud.PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Rebuilds wizSys.waterMeters as new objects from the panel, in panel order; cloudId -1
        /// stays on meters added on this page.
        /// </summary>
        private void LeaveWaterMeterWizPage()
        {
            wizSys.waterMeters.Clear();
            foreach (TelriVex.GuiComponents.WaterMeterGUI tmp in this.flowLayoutPanelWaterMeter.Controls)
            {
                TelriVex.Models.WaterMeter waterMeter = new TelriVex.Models.WaterMeter();
                waterMeter.cloudId = tmp.cloudId;
                waterMeter.name = tmp.wmName;
                waterMeter.input = tmp.input;
                waterMeter.pulseScale = tmp.pulseScale;
                waterMeter.serial = tmp.serial;
                waterMeter.type = tmp.type;

                wizSys.waterMeters.Add(waterMeter);
            }
        }

        /// <summary>
        /// Adds a water meter while fewer than 5 exist, naming it by position, e.g. "Water meter 3"
        /// when 2 are present; the point call follows the add.
        /// </summary>
        private void buttonAddWaterMeter_Click(object sender, EventArgs e)
        {
            int amountOfWaterMeters = flowLayoutPanelWaterMeter.Controls.Count;
            if (amountOfWaterMeters < 5)
            {
                TelriVex.GuiComponents.WaterMeterGUI newWaterMeter = new TelriVex.GuiComponents.WaterMeterGUI(amountOfWaterMeters + 1);

                newWaterMeter.cloudId = -1;
                newWaterMeter.wmName = string.Format("Water meter {0}", amountOfWaterMeters + 1);
                newWaterMeter.DockChanged += new EventHandler(DeleteWaterMeter);
                newWaterMeter.Location = new System.Drawing.Point(10, 10 + amountOfWaterMeters * 150);
                this.flowLayoutPanelWaterMeter.Controls.Add(newWaterMeter);
                label32.Text = (amountOfWaterMeters+1).ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.WaterMeter, TelriVex.Cloud.PointDirection.AddComponent);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Can not have more than 5 water meters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same flow as the energy meter delete: collect the marked controls, confirm once, then
        /// remove each with one WaterMeter point.
        /// </summary>
        private void buttonDeleteWaterMeter_Click(object sender, EventArgs e)
        {
            int amountToDelete = 0;
            List<Control> objectsToDelete = new List<Control>();
            foreach (TelriVex.GuiComponents.WaterMeterGUI obj in flowLayoutPanelWaterMeter.Controls)
            {
                if (obj.selected)
                {
                    amountToDelete++;
                    objectsToDelete.Add(obj);
                }
            }

            if (amountToDelete == 0)
            {
                System.Windows.Forms.MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string question = string.Format("Do you want to delete the selected {0} water meters?", amountToDelete);
                DialogResult res = System.Windows.Forms.MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == DialogResult.OK)
                {
                    foreach (Control obj in objectsToDelete)
                    {
                        flowLayoutPanelWaterMeter.Controls.Remove(obj);
                        obj.Dispose();
                        PointCalculate(TelriVex.Cloud.FeaturePointEnum.WaterMeter, TelriVex.Cloud.PointDirection.DeleteComponent);
                    }
                }
            }
            label32.Text = flowLayoutPanelWaterMeter.Controls.Count.ToString();
        }

        /// <summary>
        /// Builds one control per stored stage component, with no limit on their number. Each
        /// control gets the type choices from GetStageComponent and its triggers with refreshed
        /// names.
        /// </summary>
        private void EnterStageComponentWizPage()
        {
            List<TelriVex.Models.StageComponent> stageComponentList;
            int index;
            stageComponentList = wizSys.GetStageComponent();
            // Here index is the stored count shown in the label, not a position; each control's
            // position comes from the panel count.
            index = wizSys.stageComponents.Count();
            labelStageComponentAmount.Text = index.ToString();
            flowLayoutPanelStageComponent.Controls.Clear();
            foreach (TelriVex.Models.StageComponent sc in wizSys.stageComponents)
            {
                foreach (TelriVex.Models.TriggerEventCnf triggerEventCnf in sc.TriggerEventCfg)
                {
                    // The trigger names are rewritten in place on wizSys's own objects, looked up
                    // by idx, before the list is handed to the control.
                    triggerEventCnf.name = wizSys.GetTriggerName(triggerEventCnf.idx);
                }
                // The number is the panel count plus one, so the first control gets 1, the second
                // 2.
                TelriVex.GuiComponents.StageComponentGUI stageComponent = new TelriVex.GuiComponents.StageComponentGUI(this.flowLayoutPanelStageComponent.Controls.Count + 1);
                stageComponent.CloudId = sc.Id;
                stageComponent.StageComponentName = sc.Name;
                stageComponent.Location = new System.Drawing.Point(10, 10 + this.flowLayoutPanelStageComponent.Controls.Count * 150);
                stageComponent.SetValmeRaSystem(wizSys);
                stageComponent.SetType(stageComponentList, sc.Type);
                stageComponent.SetTriggerEventCnf(sc.TriggerEventCfg);
                stageComponent.DockChanged += new EventHandler(DeleteGuiStageComponent);
                this.flowLayoutPanelStageComponent.Controls.Add(stageComponent);
                labelStageComponentAmount.Text = index.ToString();
            }
        }

        /// <summary>
        /// Reached through a stage component control's DockChanged; on OK it removes that control
        /// and returns one StageComponent point.
        /// </summary>
        private void DeleteGuiStageComponent(object sender, EventArgs e)
        {
            TelriVex.GuiComponents.StageComponentGUI stageComponent = sender as TelriVex.GuiComponents.StageComponentGUI;
            const string message = "Do you want to delete the selected module: ";
            string question = message + stageComponent.StageComponentName + "?";
            DialogResult res = MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                this.flowLayoutPanelStageComponent.Controls.Remove(stageComponent);
                stageComponent.Dispose();
                labelStageComponentAmount.Text = this.flowLayoutPanelStageComponent.Controls.Count.ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.StageComponent, TelriVex.Cloud.PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Rebuilds wizSys.stageComponents as new objects from the panel's controls, keeping each
        /// control's CloudId, which is -1 for components added on this page.
        /// </summary>
        private void LeaveStageComponentWizPage()
        {
            wizSys.stageComponents.Clear();
            foreach (TelriVex.GuiComponents.StageComponentGUI tmp in this.flowLayoutPanelStageComponent.Controls)
            {
                TelriVex.Models.StageComponent item = new TelriVex.Models.StageComponent();
                item.Id = tmp.CloudId;
                item.Name = tmp.StageComponentName;
                item.Type = tmp.GetTypeIdx();
                item.TriggerEventCfg = tmp.GetTriggerEventCnf();


                wizSys.stageComponents.Add(item);
            }
        }

        /// <summary>
        /// Adds a stage component only when PointCalculate allows it and fewer than 100 are on the
        /// panel.
        /// </summary>
        private void buttonAddStageComponent_Click(object sender, EventArgs e)
        {
            wizSys.GetDigOuts(0);
            List<TelriVex.Models.StageComponent> stageComponentList = wizSys.GetStageComponent();
            if (this.PointCalculate(TelriVex.Cloud.FeaturePointEnum.StageComponent, TelriVex.Cloud.PointDirection.AddComponent) == true)
            {
                int index = this.flowLayoutPanelStageComponent.Controls.Count;
                if (index < 100)
                {
                    TelriVex.GuiComponents.StageComponentGUI stageComponent = new TelriVex.GuiComponents.StageComponentGUI(index + 1);

                    stageComponent.CloudId = -1;
                    // A new component is named by its position as text: the fourth one added
                    // becomes "4".
                    stageComponent.StageComponentName = (index + 1).ToString();
                    stageComponent.SetValmeRaSystem(wizSys);
                    // New components start at type 0 of the choices from GetStageComponent.
                    stageComponent.SetType(stageComponentList, 0);
                    stageComponent.DockChanged += new EventHandler(DeleteGuiStageComponent);
                    stageComponent.Location = new System.Drawing.Point(10, 10 + index * 150);
                    this.flowLayoutPanelStageComponent.Controls.Add(stageComponent);
                    labelStageComponentAmount.Text = (index+1).ToString();
                }
            }
        }

        /// <summary>
        /// Deletes the marked stage components after one confirmation, then always writes the panel
        /// back into wizSys, even when nothing was deleted.
        /// </summary>
        private void buttonDeleteStageComponent_Click(object sender, EventArgs e)
        {
            int amountToDelete = 0;
            List<Control> objectsToDelete = new List<Control>();
            foreach (TelriVex.GuiComponents.StageComponentGUI obj in this.flowLayoutPanelStageComponent.Controls)
            {
                if (obj.selected)
                {
                    amountToDelete++;
                    objectsToDelete.Add(obj);
                }
            }

            if (amountToDelete == 0)
            {
                System.Windows.Forms.MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string question = string.Format("Do you want to delete the selected {0} stage components?", amountToDelete);
                DialogResult res = System.Windows.Forms.MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == DialogResult.OK)
                {
                    foreach (Control obj in objectsToDelete)
                    {
                        this.flowLayoutPanelStageComponent.Controls.Remove(obj);
                        // One StageComponent point is returned per removed control, before the
                        // control is disposed.
                        PointCalculate(TelriVex.Cloud.FeaturePointEnum.StageComponent, TelriVex.Cloud.PointDirection.DeleteComponent);
                        obj.Dispose();
                    }
                }
            }
            this.labelStageComponentAmount.Text = this.flowLayoutPanelStageComponent.Controls.Count.ToString();
            // Unlike the other delete handlers, this one keeps wizSys.stageComponents in step with
            // the panel straight away.
            LeaveStageComponentWizPage();
        }

        /// <summary>
        /// Builds one control per stored surplus controller. Each control gets the digital outputs
        /// of the SurplusController kind, the power meters from GetAllPowerMeters, and its
        /// controller's own load and trigger lists.
        /// </summary>
        private void EnterSurplusCtrlWizPage()
        {
            List<TelriVex.Models.DigOut> outputs = wizSys.GetDigOuts(TelriVex.Cloud.DigOutType.SurplusController);
            int index = wizSys.surplusCtrls.Count();
            this.labelSurplusCtrlAmount.Text = index.ToString();
            this.flowLayoutPanelSurplusCtrl.Controls.Clear();

            foreach (TelriVex.Models.SurplusCtrl sc in wizSys.surplusCtrls)
            {
                foreach (TelriVex.Models.TriggerEventCnf triggerEventCnf in sc.TriggerEventCnf)
                {
                    triggerEventCnf.name = wizSys.GetTriggerName(triggerEventCnf.idx);
                }
                TelriVex.GuiComponents.SurplusCtrlGUI surplusCtl = new TelriVex.GuiComponents.SurplusCtrlGUI(this.flowLayoutPanelSurplusCtrl.Controls.Count + 1);
                surplusCtl.AllowedPurchase = sc.AllowedPurchase;
                surplusCtl.Id = sc.Id;
                surplusCtl.DeviceName = sc.Name;
                surplusCtl.Location = new System.Drawing.Point(10, 10 + this.flowLayoutPanelSurplusCtrl.Controls.Count * 150);
                surplusCtl.TriggerEventCnf = sc.TriggerEventCnf;
                surplusCtl.Type = sc.Type;
                surplusCtl.Config = sc.Config;
                surplusCtl.PowerMeter = sc.PowerMeter;

                // Ensure there's always a surplus load by default

                var surplusLoads = sc.SurplusLoads;
                // Without a load, FirstOrDefault below would give null and reading load.Output
                // would throw. The placeholder, with Id -1 and no constraints, is added to the
                // controller's own list in wizSys.
                if (!surplusLoads.Any())
                {
                    surplusLoads.Add(new TelriVex.Cloud.CloudSurplusLoad()
                    {
                        Id = -1,
                        SurplusConstraints = new List<TelriVex.Cloud.CloudSurplusConstraint>()
                    });
                }

                // The stored meter is passed as the current choice among all meters from this
                // system and siblingPowerMeters.
                surplusCtl.SetPowerMeters(GetAllPowerMeters(), sc.PowerMeter);
                var load = surplusLoads.FirstOrDefault();
                // Only the first load's output is handed to SetDigOut.
                surplusCtl.SetDigOut(outputs, load.Output);
                // The control gets the controller's list itself, so changes to the loads made
                // through the control land in the same list that ReloadSurplusCtrlWizPage later
                // puts back.
                surplusCtl.SurplusLoads = surplusLoads;
                surplusCtl.SetValmeRaSystem(wizSys);
                surplusCtl.DockChanged += new EventHandler(DeleteGuiSurplusCtrl);
                this.flowLayoutPanelSurplusCtrl.Controls.Add(surplusCtl);
                this.labelSurplusCtrlAmount.Text = index.ToString();
            }
        }

        /// <summary>
        /// Enumerates all powermeters in system, - to be used for meters to follow
        /// </summary>
        /// <returns></returns>
        public List<TelriVex.Models.PowerMeter> GetAllPowerMeters()
        {
            // This system's meters come first, then siblingPowerMeters. A null list is skipped,
            // and with wizSys null the result is an empty list, never null.
            List<TelriVex.Models.PowerMeter> res = new List<TelriVex.Models.PowerMeter>();

            if (wizSys?.powerMeters != null)
            {
                res.AddRange(wizSys.powerMeters);
            }
            if (wizSys?.siblingPowerMeters != null)
                res.AddRange(wizSys.siblingPowerMeters);

            return res;
        }

        /// <summary>
        /// Reached through a surplus controller control's DockChanged; on OK it removes that
        /// controller and returns one SurplusCtrl point.
        /// </summary>
        private void DeleteGuiSurplusCtrl(object sender, EventArgs e)
        {
            TelriVex.GuiComponents.SurplusCtrlGUI surplusCtrl = sender as TelriVex.GuiComponents.SurplusCtrlGUI;
            const string message = "Do you want to delete the selected module: ";
            string question = message + surplusCtrl.DeviceName + "?";
            DialogResult res = MessageBox.Show(question, "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                this.flowLayoutPanelSurplusCtrl.Controls.Remove(surplusCtrl);
                surplusCtrl.Dispose();
                labelSurplusCtrlAmount.Text = this.flowLayoutPanelSurplusCtrl.Controls.Count.ToString();
                PointCalculate(TelriVex.Cloud.FeaturePointEnum.SurplusCtrl, TelriVex.Cloud.PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Rebuilds wizSys.surplusCtrls from the panel and returns false if any controller has no
        /// power meter; such controllers are still written back.
        /// </summary>
        private bool ReloadSurplusCtrlWizPage(bool showMessage)
        {
            bool leaveOk = true;

            wizSys.surplusCtrls.Clear();
            foreach (TelriVex.GuiComponents.SurplusCtrlGUI sc in this.flowLayoutPanelSurplusCtrl.Controls)
            {
                // The message appears once per controller without a meter: two such controllers
                // give two message boxes.
                if (sc.PowerMeter == null)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a PowerMeter for all Surplus Controllers");
                    leaveOk = false;
                }

                // SurplusLoads, TriggerEventCnf and PowerMeter are taken from the control as they
                // are, so the new item shares those objects with the control.
                TelriVex.Models.SurplusCtrl item = new TelriVex.Models.SurplusCtrl
                {
                    Id = sc.Id,
                    AllowedPurchase = sc.AllowedPurchase,
                    Name = sc.DeviceName,
                    Type = sc.Type,
                    PowerMeter = sc.PowerMeter,
                    SurplusLoads = sc.SurplusLoads,
                    TriggerEventCnf = sc.TriggerEventCnf,
                    Config = sc.Config
                };

                wizSys.surplusCtrls.Add(item);
            }

            return leaveOk;
        }

        /// <summary>
        /// Leaving the page is a reload that reports a missing power meter; its result decides
        /// whether the page may be left.
        /// </summary>
        private bool LeaveSurplusCtrlWizPage()
        {
            return ReloadSurplusCtrlWizPage(true);
        }

        /// <summary>
        /// Adds a surplus controller only when PointCalculate allows it and fewer than 100 exist.
        /// The defaults are an allowed purchase of 500, the Summation type, no power meter, and a
        /// single load named "Surplus 1".
        /// </summary>
        private void buttonAddSurplusCtrl_Click(object sender, EventArgs e)
        {
            var outputs = wizSys.GetDigOuts(TelriVex.Cloud.DigOutType.SurplusController);
            if (this.PointCalculate(TelriVex.Cloud.FeaturePointEnum.SurplusCtrl, TelriVex.Cloud.PointDirection.AddComponent) == true)
            {
                int index = this.flowLayoutPanelSurplusCtrl.Controls.Count;
                if (index < 100)
                {
                    TelriVex.GuiComponents.SurplusCtrlGUI surplusCtl = new TelriVex.GuiComponents.SurplusCtrlGUI(index + 1)
                    {
                        Id = -1,
                        AllowedPurchase = 500,
                        DeviceName = (index + 1).ToString(),
                        Type = TelriVex.Cloud.SurplusCtrlType.Summation,
                        Location = new System.Drawing.Point(10, 10 + index * 150),
                        PowerMeter = null,
                        TriggerEventCnf = new List<TelriVex.Models.TriggerEventCnf>(),
                        Config = ""
                    };

                    // -1 selects no output, matching the default load's Output of -1 below.
                    surplusCtl.SetDigOut(outputs, -1);

                    surplusCtl.SetValmeRaSystem(wizSys);
                    // With no meter preselected, ReloadSurplusCtrlWizPage refuses to leave the
                    // page until one is chosen for this controller.
                    surplusCtl.SetPowerMeters(GetAllPowerMeters(), null);
                    surplusCtl.SurplusLoads = new List<TelriVex.Cloud.CloudSurplusLoad>()
                    {
                        new TelriVex.Cloud.CloudSurplusLoad()
                        {
                            // Id -1 marks a load made here rather than loaded from wizSys, just as
                            // the controller's own Id does; it starts with an effect of 2000 and a
                            // hysteresis time of 60.
                            Id = -1,
                            Name = "Surplus 1",
                            Effect = 2000,
                            HysteresisTime = 60,
                            Output = -1,
                            Phases = TelriVex.Cloud.SurplusPhase.NA,
                            Priority = 0,
                            Type = TelriVex.Cloud.SurplusLoadType.Simple,
                            Config = "",
                            SurplusConstraints = new List<TelriVex.Cloud.CloudSurplusConstraint>()
                        }

                    };

                    surplusCtl.DockChanged += new EventHandler(DeleteGuiSurplusCtrl);
                    this.flowLayoutPanelSurplusCtrl.Controls.Add(surplusCtl);
                    // The count shown is the new position: with 3 controllers present, the label
                    // becomes 4.
                    labelSurplusCtrlAmount.Text = (index+1).ToString();
                }
            }
        }
    }
}
