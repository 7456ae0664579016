/*
 * Lets the user edit ZigBee sensor groups, heating zones, mixers and heat pumps, and moves that
 * data between the shared wizSys model and the panels inside flow layout panels. Each Enter method
 * clears its flow panel and builds one control per model entry, up to 100. Add buttons append
 * panels, and delete handlers remove and dispose them. Each Leave method, when wizCtrl.pageLoaded
 * is set, clears the model list and refills it from the panels in their current order, so while a
 * page is open the panels are the working copy. PointCalculate gates every add and is called again
 * for each delete; the ZigBee group dialog instead merges its result straight into
 * wizSys.zbGroups.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;
using TelriVex.Models;
using System.Xml.Linq;
using TelriVex.Cloud;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using TelriVex.GuiComponents;
using TelriVex.Helpers;

namespace TelriVex
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Opens the group dialog with the EASY_AIR_SNS210 devices, the groups not marked delete
        /// and all Squidlinks, then merges the groups it returns into wizSys.zbGroups when it
        /// closes with OK.
        /// </summary>
        private void buttonZigbeeGroups_Click(object sender, EventArgs e)
        {
            FormZigbeeGroup f = new FormZigbeeGroup();
            f.Init(
                wizSys.zbDevices.Where(z => z.devType.id == ZigBeeDevTypes.ZbType.EASY_AIR_SNS210).ToList(),
                wizSys.zbGroups.Where(z => z.delete == false).ToList(),
                wizSys.squidLinks);

            // ShowDialog blocks until the dialog closes, and any result other than OK skips both
            // the merge and the refresh below.
            DialogResult res = f.ShowDialog();
            if (res == DialogResult.OK)
            {
                // Each returned group is renamed in place when it matches an existing group that
                // already has a Squidlink device and a fixed selector; a new group is added if its
                // Squidlink exists, and any other is marked delete.
                foreach (ZigBeeGroup zbg in f.GetZigBeeGroups())
                {
                    // A CompareTo result of 0 is the match test, and FirstOrDefault yields the
                    // first match or null when none matches.
                    ZigBeeGroup group = wizSys.zbGroups.Where(z => z.CompareTo(zbg) == 0).FirstOrDefault();
                    // Only a group that matches none is added, so an existing group whose
                    // Squidlink has no device, or returned with the automatic selector on, is not
                    // added a second time.
                    if (group != null &&
                        group.Squidlink.Device != null &&
                        !zbg.Squidlink.AutomaticSquidlinkSelector)
                        group.Name = zbg.Name;

                    else if (group == null && wizSys.squidLinks.Exists(s => s.Id == zbg.Squidlink.Id))
                        wizSys.zbGroups.Add(InitNewZigBeeGroup(zbg));

                    else
                        zbg.delete = true;
                }
                // Redraws the device view so renamed and added groups show up.
                ShowZigBeeDevices();
            }
        }


        /// <summary>
        /// Prepares a group returned by the dialog for adding by giving it the lowest free group
        /// index, a UTC change stamp and the type "sns210"; it changes and returns the same object.
        /// </summary>
        private ZigBeeGroup InitNewZigBeeGroup(ZigBeeGroup group)
        {
            // This runs inside the Add call's argument, so it runs before the group is in the
            // list, and the search sees only the groups already there.
            group.Idx = FindNextZbGroupIdx();
            group.LastChanged = DateTime.UtcNow;
            group.Type = "sns210";
            return group;
        }


        /// <summary>
        /// Returns the smallest group index that no group uses, counting up from 0. With used
        /// indices 0, 1 and 3 the loop passes 0 and 1 and stops at 2. With no groups the result is
        /// 0, and duplicate indices do no harm.
        /// </summary>
        private int FindNextZbGroupIdx()
        {
            int cand = 0;
            bool found = false;
            List<int> usedIndices = new List<int>();

            foreach (ZigBeeGroup z in wizSys.zbGroups)
                usedIndices.Add(z.Idx);

            while (!found)
            {
                if (usedIndices.Contains(cand))
                    cand++;
                else
                    found = true;
            }
            return cand;
        }


        /// <summary>
        /// Does the same search over the ZigBee device idx values but starts at 1, so 0 is never
        /// returned. Used indices 1 and 2 give 3, and used indices 2 and 5 give 1.
        /// </summary>
        private int FindNextZbIdx()
        {
            int cand = 1;
            bool found = false;
            List<int> usedIndices = new List<int>();

            foreach (ZigBeeDevice z in wizSys.zbDevices)
                usedIndices.Add(z.idx);

            while (!found)
            {
                bool nextCand = true;
                if (usedIndices.Contains(cand))
                    nextCand = false;

                if (nextCand)
                    found = true;
                else
                    cand++;
            }
            return cand;
        }


        /// <summary>
        /// Fills the heating zone page with one HeatCtrl1 panel per entry in wizSys.heatCtrls. The
        /// sensor, output and humidity choices are read once and shared by all panels.
        /// </summary>
        private void EnterHeatCtrlWizPage()
        {
            List<TemperatureSensor> temperatureSens = wizSys.GetTempSens();
            List<DigOut> digOuts = wizSys.GetDigOuts(1);
            List<AuxSensor> humiditySensors = wizSys.GetHumiditySensors();
            // The CSV import runs before the count and the loop, so zones it adds are counted and
            // get panels on this same entry.
            HandleCSV_Import();
            int HcCnt = wizSys.heatCtrls.Count;
            labelHcCnt.Text = HcCnt.ToString();

            flowLayoutPanelHeatCtrl1.Invalidate();
            // Clearing first means that entering the page again rebuilds the panels instead of
            // adding duplicates.
            flowLayoutPanelHeatCtrl1.Controls.Clear();
            foreach (HeatCtrl heatCtrl in wizSys.heatCtrls)
            {
                // Only the first 100 zones get panels, as many as the add button allows.
                if (flowLayoutPanelHeatCtrl1.Controls.Count >= 100) break;
                foreach (TriggerEventCnf cnf in heatCtrl.triggerEventCfg)
                {
                    // Each trigger's display name is looked up again from its idx in wizSys on
                    // every entry, so it is not taken from the stored config.
                    cnf.name = wizSys.GetTriggerName(cnf.idx);
                }
                HeatCtrl1 pnl = new HeatCtrl1(HcCnt + 1);
                pnl.cloudId = heatCtrl.cloudId;
                pnl.SetValmeRaSystem(wizSys);
                pnl.hcName = String.Format(heatCtrl.name);
                pnl.SetTempSens(temperatureSens, heatCtrl.tempInput);
                pnl.SetHeatCtrl(heatCtrl);
                pnl.SetHumiditySens(humiditySensors, heatCtrl.humidInput);
                pnl.SetDigOut(digOuts, heatCtrl.tempOutput);
                // A DockChanged event from the panel opens the single-zone delete prompt in
                // DeleteHeatCtrl.
                pnl.DockChanged += new System.EventHandler(DeleteHeatCtrl);
                pnl.Location = new System.Drawing.Point(10, 10 + HcCnt * 150);
                flowLayoutPanelHeatCtrl1.Controls.Add(pnl);
                labelHcCnt.Text = HcCnt.ToString();
                pnl.SetTriggerEventCnf(heatCtrl.triggerEventCfg);
                // Init runs last, after the panel is in the flow panel and has all its sensors,
                // outputs and triggers.
                pnl.Init();
            }
        }

        /// <summary>
        /// When the user agrees, turns each pending CSV row into a new HeatCtrl. Each device ID is
        /// matched to an EnOcean device by enoId and to a ZigBee device by eui, and an EnOcean
        /// match is tried first. A device that matches neither list is skipped without an error.
        /// </summary>
        private void HandleCSV_Import()
        {
            // With an empty list nothing happens and no prompt is shown.
            if (csvObjectList.Count > 0)
            {
                try
                {
                    DialogResult result = MessageBox.Show("Add Heatctrls from CSV?", "Add Heatctrls", MessageBoxButtons.YesNo);
                    // Answering No keeps the list, so the question comes back the next time the
                    // page is entered.
                    if (result == DialogResult.Yes)
                    {
                        for (int i = 0; i < csvObjectList.Count; i++)
                        {
                            HeatCtrl heatCtrl = new HeatCtrl();
                            heatCtrl.triggerEventCfg = new List<TriggerEventCnf>();
                            CSV_Obj csvObj = csvObjectList[i];
                            heatCtrl.name = csvObj.HeatCtrlName;
                            // -1 is the same cloudId that the add button gives to new zones.
                            heatCtrl.cloudId = -1;

                            // Actuators
                            if (csvObj.actuators.Count > 0)
                            {
                                // The first actuator becomes the zone's main output.
                                CSV_Obj.Device actuator = csvObj.actuators[0];
                                EnOceanDevices enoDev = wizSys.enOceans.Where(id => id.enoId == actuator.DeviceId).FirstOrDefault();
                                ZigBeeDevice zigDev = wizSys.zbDevices.Where(id => id.eui == actuator.DeviceIdString).FirstOrDefault();
                                if (enoDev != null)
                                {

                                    // When the row has temperature devices, the Temperatures block
                                    // below sets tempInput, so the actuator's own reading only
                                    // goes to the extra sensors; otherwise it is the zone input.
                                    // Example: EnOcean idx 7 gives 1007 as the sensor reference
                                    // and 3007 as the output.
                                    if (csvObj.temperatures.Count > 0) heatCtrl.extraTempSens.Add(enoDev.idx + 1000);
                                    else heatCtrl.tempInput = enoDev.idx + 1000;
                                    heatCtrl.tempOutput = enoDev.idx + 3000;
                                }
                                else if (zigDev != null)
                                {
                                    // ZigBee devices use 2000000 plus idx times 100 as both sensor
                                    // and output reference, so idx 3 gives 2000300.
                                    if (csvObj.temperatures.Count > 0) heatCtrl.extraTempSens.Add(2000000 + zigDev.idx * 100);
                                    else heatCtrl.tempInput = 2000000 + zigDev.idx * 100;
                                    heatCtrl.tempOutput = 2000000 + zigDev.idx * 100;
                                }
                                // Each further actuator is added both as an extra output and as an
                                // extra temperature sensor.
                                for (int j = 1; j < csvObj.actuators.Count; j++)
                                {
                                    actuator = csvObj.actuators[j];
                                    enoDev = wizSys.enOceans.Where(id => id.enoId == actuator.DeviceId).FirstOrDefault();
                                    zigDev = wizSys.zbDevices.Where(id => id.eui == actuator.DeviceIdString).FirstOrDefault();
                                    if (enoDev != null)
                                    {
                                        heatCtrl.extraOutput.Add(enoDev.idx + 3000);
                                        heatCtrl.extraTempSens.Add(enoDev.idx + 1000);
                                    }
                                    else if (zigDev != null)
                                    {
                                        heatCtrl.extraOutput.Add(2000000 + zigDev.idx * 100);
                                        heatCtrl.extraTempSens.Add(2000000 + zigDev.idx * 100);
                                    }
                                }
                            }

                            // Temperatures
                            if (csvObj.temperatures.Count > 0)
                            {
                                // The first temperature device becomes the zone's tempInput.
                                CSV_Obj.Device temperature = csvObj.temperatures[0];
                                EnOceanDevices enoDev = wizSys.enOceans.Where(id => id.enoId == temperature.DeviceId).FirstOrDefault();
                                ZigBeeDevice zigDev = wizSys.zbDevices.Where(id => id.eui == temperature.DeviceIdString).FirstOrDefault();
                                if (enoDev != null)
                                {
                                    heatCtrl.tempInput = enoDev.idx + 1000;
                                    // For EnOcean, humidity is set only when the device is an
                                    // ENOCEAN_TEMP_HYG_SENSOR, and it uses the same idx plus 1000
                                    // reference as temperature.
                                    if (enoDev.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR) // RH
                                        heatCtrl.humidInput = enoDev.idx + 1000;
                                }
                                else if (zigDev != null)
                                {
                                    // A ZigBee match sets temperature and humidity to the same
                                    // reference, with no check of the device type.
                                    heatCtrl.tempInput = 2000000 + zigDev.idx * 100;
                                    heatCtrl.humidInput = 2000000 + zigDev.idx * 100;
                                }
                                // Each further temperature device is added to the extra sensors.
                                for (int j = 1; j < csvObj.temperatures.Count; j++)
                                {
                                    temperature = csvObj.temperatures[j];
                                    enoDev = wizSys.enOceans.Where(id => id.enoId == temperature.DeviceId).FirstOrDefault();
                                    zigDev = wizSys.zbDevices.Where(id => id.eui == temperature.DeviceIdString).FirstOrDefault();
                                    if (enoDev != null)
                                        heatCtrl.extraTempSens.Add(enoDev.idx + 1000);
                                    else if (zigDev != null)
                                    {
                                        heatCtrl.extraOutput.Add(2000000 + zigDev.idx * 100);
                                        heatCtrl.extraTempSens.Add(2000000 + zigDev.idx * 100);
                                    }
                                }
                            }

                            // Block Contacts
                            if (csvObj.blockContact.Count > 0)
                            {
                                // Each block contact becomes a SUSPEND trigger of Type 0 on the
                                // zone. For ZigBee the reference is 2000001 plus idx times 100,
                                // one above that device's sensor reference: idx 3 gives 2000301.
                                // An EnOcean contact uses idx plus 1000.
                                foreach (CSV_Obj.Device blockContact in csvObj.blockContact)
                                {
                                    EnOceanDevices enoDev = wizSys.enOceans.Where(id => id.enoId == blockContact.DeviceId).FirstOrDefault();
                                    ZigBeeDevice zigDev = wizSys.zbDevices.Where(id => id.eui == blockContact.DeviceIdString).FirstOrDefault();
                                    if (enoDev != null)
                                    {
                                        TriggerEventCnf triggerEventCnf = new TriggerEventCnf
                                        {
                                            Type = 0,
                                            fnc = TriggerFunction.SUSPEND,
                                            idx = enoDev.idx + 1000
                                        };
                                        heatCtrl.triggerEventCfg.Add(triggerEventCnf);
                                    }
                                    else if (zigDev != null)
                                    {
                                        TriggerEventCnf triggerEventCnf = new TriggerEventCnf
                                        {
                                            Type = 0,
                                            fnc = TriggerFunction.SUSPEND,
                                            idx = 2000001 + zigDev.idx * 100
                                        };
                                        heatCtrl.triggerEventCfg.Add(triggerEventCnf);
                                    }
                                }
                            }
                            // The zone is added even when none of its row's devices matched.
                            wizSys.heatCtrls.Add(heatCtrl);

                        }
                        // The list is cleared only after every row is added, so a later entry does
                        // not import the rows again.
                        csvObjectList.Clear();
                    }
                }
                catch (Exception)
                {
                    // An exception from any row ends up here. Zones added before it stay in
                    // wizSys.heatCtrls, and the list is not cleared, so the prompt comes back on
                    // the next entry.
                    MessageBox.Show("Auto import failed!", "Auto import failed!", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// After OK, removes and disposes a single panel, updates the count label and returns the
        /// zone's points when feature points are loaded. The zone stays in wizSys.heatCtrls until
        /// LeaveHeatCtrlPage rebuilds the list.
        /// </summary>
        private void DeleteHeatCtrl(object sender, EventArgs e)
        {
            HeatCtrl1 heatCtrlToDelete = sender as HeatCtrl1;
            if (MessageBox.Show("Do you want to delete the selected HeatCtrl: " + heatCtrlToDelete.hcName + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelHeatCtrl1.Controls.Remove(heatCtrlToDelete);
                heatCtrlToDelete.Dispose();
                labelHcCnt.Text = flowLayoutPanelHeatCtrl1.Controls.Count.ToString();
                if (GlobalFeaturePoints.FeaturePoint != null)
                {
                    PointCalculate(FeaturePointEnum.HeatCtrl1, PointDirection.DeleteComponent);
                }
            }
        }

        /// <summary>
        /// Replaces wizSys.heatCtrls with one HeatCtrl per remaining panel, in panel order. If the
        /// page was never loaded, the model is left as it is, so leaving an unopened page cannot
        /// empty it.
        /// </summary>
        private void LeaveHeatCtrlPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.heatCtrls.Clear();
                // The foreach casts every control to HeatCtrl1, so this flow panel must hold no
                // other control type.
                foreach (HeatCtrl1 hctrl in flowLayoutPanelHeatCtrl1.Controls)
                {
                    wizSys.heatCtrls.Add(hctrl.GetHeatCtrl());
                }
            }
        }


        private void buttonHeatCtrlAdd_Click(object sender, EventArgs e)
        {
            // The point check comes first: no panel is made when feature points are not loaded or
            // when PointCalculate refuses the add.
            if (GlobalFeaturePoints.FeaturePoint == null || !PointCalculate(FeaturePointEnum.HeatCtrl1, PointDirection.AddComponent)) return;
            List<TemperatureSensor> temperatureSens = wizSys.GetTempSens();
            List<DigOut> digOuts = wizSys.GetDigOuts(1);
            List<AuxSensor> humiditySensors = wizSys.GetHumiditySensors();
            // The count comes from the panels and not from wizSys, because the panels hold the
            // current list while the page is open.
            int HcCnt = flowLayoutPanelHeatCtrl1.Controls.Count;
            if (HcCnt >= 100) return;

            HeatCtrl1 pnl = new HeatCtrl1(HcCnt + 1);
            pnl.cloudId = -1;
            pnl.hcName = string.Format("Zone {0}", HcCnt + 1);
            pnl.SetValmeRaSystem(wizSys);
            // The default sensor and output reference is 2001 plus the count, so the third zone
            // (count 2) gets 2003 for both.
            pnl.SetTempSens(temperatureSens, 2001 + HcCnt);
            pnl.SetHeatCtrl(new HeatCtrl() { cloudId = -1, name = String.Format("Zone {0}", HcCnt + 1) });

            pnl.SetHumiditySens(humiditySensors, 0);
            pnl.SetDigOut(digOuts, 2001 + HcCnt);
            pnl.Location = new Point(10, 10 + HcCnt * 150);
            pnl.DockChanged += new System.EventHandler(DeleteHeatCtrl);
            flowLayoutPanelHeatCtrl1.Controls.Add(pnl);
            labelHcCnt.Text = (HcCnt + 1).ToString();
            pnl.Init();
        }

        /// <summary>
        /// Deletes every panel flagged as selected after a single confirmation, calling
        /// PointCalculate once per removed panel.
        /// </summary>
        private void buttonDeleteTemperatureZone_Click(object sender, EventArgs e)
        {
            // The panels are collected first because removing them from Controls while the foreach
            // walks it would break the loop.
            List<Control> controlsToRemove = new List<Control>();
            foreach (HeatCtrl1 hctrl in flowLayoutPanelHeatCtrl1.Controls)
            {
                if (hctrl.selected) controlsToRemove.Add(hctrl);
            }
            int selCnt = controlsToRemove.Count();
            if (selCnt == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show(String.Format("Do you want to delete the selected {0} temperature zones?", selCnt), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                foreach (Control control in controlsToRemove)
                {
                    PointCalculate(FeaturePointEnum.HeatCtrl1, PointDirection.DeleteComponent);
                    flowLayoutPanelHeatCtrl1.Controls.Remove(control);
                    control.Dispose();
                }
            }
            // This runs on every path, so the label matches the panels even after Cancel or an
            // empty selection.
            labelHcCnt.Text = flowLayoutPanelHeatCtrl1.Controls.Count.ToString();
        }


        /// <summary>
        /// Builds one MixerGUI per wizSys.mixers entry, up to 100, with output choices from
        /// GetDigOuts(0) shared by all of them.
        /// </summary>
        private void EnterMixerWizPage()
        {
            int cnt = 0;
            List<DigOut> digOuts = wizSys.GetDigOuts(0);
            int MixerCnt = wizSys.mixers.Count();
            labelMixerCnt.Text = MixerCnt.ToString();

            flowLayoutPanelMixer.Controls.Clear();
            tabPageMixer.Update();
            // SuspendLayout holds back layout until every panel is added, so the flow panel
            // arranges them once at ResumeLayout; Update first repaints the tab, which has just
            // been cleared.
            flowLayoutPanelMixer.SuspendLayout();

            foreach (CloudMixerCfg mix in wizSys.mixers)
            {
                cnt++;
                // Only the first 100 mixers get panels, as many as the add button allows.
                if (cnt > 100) break;
                MixerGUI pnl = new MixerGUI();
                pnl.cloudId = mix.Id;
                pnl.SetMixerCtrl(mix);
                pnl.SetDigOuts(digOuts);
                pnl.DockChanged += new System.EventHandler(DeleteMixerCtrl);
                pnl.SetValmeRaSystem(wizSys);
                pnl.Location = new Point(10, 10 + MixerCnt * 150);
                flowLayoutPanelMixer.Controls.Add(pnl);
                pnl.Init();
                flowLayoutPanelMixer.Text = MixerCnt.ToString();

            }
            flowLayoutPanelMixer.ResumeLayout();
        }

        /// <summary>
        /// Refills wizSys.mixers from the panels in panel order, in the same way as the heat zone
        /// page, and logs when the number of mixers has changed.
        /// </summary>
        private void LeaveMixerPage()
        {
            if (wizCtrl.pageLoaded)
            {
                // The count is taken before Clear because the comparison below needs the old
                // value.
                int count = wizSys.mixers.Count();
                wizSys.mixers.Clear();
                foreach (MixerGUI mixer in flowLayoutPanelMixer.Controls)
                {
                    wizSys.mixers.Add(mixer.GetMixerCtrl());
                }
                if (wizSys.mixers.Count() != count)
                {
                    Log.log.Info("[Form1] LeaveMixerPage(): Mixer count changed");
                }
            }
        }


        /// <summary>
        /// Adds a mixer panel with a new config whose Id is -1 and whose pump device is named
        /// Mixer. The point check runs first and returns early, as on the zone page.
        /// </summary>
        private void buttonMixerAdd_Click(object sender, EventArgs e)
        {
            if (GlobalFeaturePoints.FeaturePoint == null || !PointCalculate(FeaturePointEnum.MixerPump, PointDirection.AddComponent)) return;
            List<TemperatureSensor> temperatureSens = wizSys.GetTempSens();
            List<DigOut> digOuts = wizSys.GetDigOuts(1);
            int MixerCnt = flowLayoutPanelMixer.Controls.Count;
            if (MixerCnt >= 100) return;

            MixerGUI pnl = new MixerGUI();
            pnl.cloudId = -1;
            pnl.mcName = string.Format("Mixer {0}", MixerCnt + 1);
            pnl.SetValmeRaSystem(wizSys);
            pnl.SetMixerCtrl(new CloudMixerCfg() { Id = -1, mixerPump = new CloudMixerPump() { Device = new CloudDevice() { Name = "Mixer" } } });
            pnl.SetDigOuts(digOuts);
            pnl.Location = new Point(10, 10 + MixerCnt * 150);
            pnl.DockChanged += new System.EventHandler(DeleteMixerCtrl);
            // Here Init runs before the panel is added to the flow panel.
            pnl.Init();
            flowLayoutPanelMixer.Controls.Add(pnl);
            labelMixerCnt.Text = (MixerCnt + 1).ToString();
        }


        /// <summary>
        /// Handles a single mixer's DockChanged after OK: removes and disposes the panel, updates
        /// the label, returns its points and sets wizCtrl.mixerDeleted.
        /// </summary>
        private void DeleteMixerCtrl(object sender, EventArgs e)
        {
            MixerGUI mixerToDelete = sender as MixerGUI;
            if (MessageBox.Show("Do you want to delete the selected module: " + mixerToDelete.mcName + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelMixer.Controls.Remove(mixerToDelete);
                mixerToDelete.Dispose();
                labelMixerCnt.Text = flowLayoutPanelMixer.Controls.Count.ToString();
                PointCalculate(FeaturePointEnum.MixerPump, PointDirection.DeleteComponent);
                wizCtrl.mixerDeleted = true;
            }
        }

        /// <summary>
        /// Deletes all selected mixers after one confirmation, collecting them before any removal
        /// and calling PointCalculate once per removed mixer.
        /// </summary>
        private void buttonMixerRemove_Click(object sender, EventArgs e)
        {
            List<Control> controlsToRemove = new List<Control>();
            foreach (MixerGUI mixer in flowLayoutPanelMixer.Controls)
            {
                if (mixer.selected) controlsToRemove.Add(mixer);
            }
            int selCnt = controlsToRemove.Count();
            if (selCnt == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show(String.Format("Do you want to delete the selected {0} mixers?", selCnt), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                foreach (Control con in controlsToRemove)
                {
                    PointCalculate(FeaturePointEnum.MixerPump, PointDirection.DeleteComponent);
                    flowLayoutPanelMixer.Controls.Remove(con);
                    con.Dispose();
                }
            }
            int MixerCnt = flowLayoutPanelMixer.Controls.Count;
            labelMixerCnt.Text = MixerCnt.ToString();
        }



        /// <summary>
        /// Builds one HeatPumpGUI per wizSys.heatPumps entry, up to 100, copying the cloud ID,
        /// address and name, and selecting the pump's type from GetHeatPumps by its idx.
        /// </summary>
        private void EnterHeatPumpWizPage()
        {
            int cnt = 0;
            List<HeatPump> types = wizSys.GetHeatPumps();
            int heatPumpCnt = wizSys.heatPumps.Count();
            label13.Text = heatPumpCnt.ToString();

            flowLayoutPanelHeatPump.Controls.Clear();
            foreach (HeatPump hp in wizSys.heatPumps)
            {
                cnt++;
                if (cnt > 100) break;
                HeatPumpGUI pnl = new HeatPumpGUI(heatPumpCnt + 1);
                pnl.cloudId = hp.cloudId;
                pnl.adr = hp.address;
                pnl.hpName = String.Format(hp.name);
                pnl.SetType(types, hp.idx);
                pnl.DockChanged += new System.EventHandler(DeleteHeatPumpCtrl);
                pnl.Location = new Point(10, 10 + heatPumpCnt * 150);
                flowLayoutPanelHeatPump.Controls.Add(pnl);
                label13.Text = heatPumpCnt.ToString();
            }
        }

        /// <summary>
        /// Handles a single pump's DockChanged after OK: removes and disposes the panel, updates
        /// the label and returns its points.
        /// </summary>
        private void DeleteHeatPumpCtrl(object sender, EventArgs e)
        {
            HeatPumpGUI heatPumpToDelete = sender as HeatPumpGUI;
            if (MessageBox.Show("Do you want to delete the selected module: " + heatPumpToDelete.hpName + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                flowLayoutPanelHeatPump.Controls.Remove(heatPumpToDelete);
                heatPumpToDelete.Dispose();
                label13.Text = flowLayoutPanelHeatPump.Controls.Count.ToString();
                PointCalculate(FeaturePointEnum.HeatPump, PointDirection.DeleteComponent);
            }
        }

        /// <summary>
        /// Refills wizSys.heatPumps with new HeatPump objects built from four panel fields, so no
        /// other HeatPump field carries over from the earlier list.
        /// </summary>
        private void LeaveHeatPumpPage()
        {
            if (wizCtrl.pageLoaded)
            {
                wizSys.heatPumps.Clear();
                foreach (HeatPumpGUI heatPump in flowLayoutPanelHeatPump.Controls)
                {
                    wizSys.heatPumps.Add(new HeatPump() { cloudId = heatPump.cloudId, idx = heatPump.GetTypeIdx(), name = heatPump.hpName, address = heatPump.adr });
                }
            }
        }

        private void buttonAddHeatPump_Click(object sender, EventArgs e)
        {
            // The point check runs before the 100 limit and before the panel is built.
            if (!PointCalculate(FeaturePointEnum.HeatPump, PointDirection.AddComponent)) return;
            List<HeatPump> types = wizSys.GetHeatPumps();
            int heatPumpCnt = flowLayoutPanelHeatPump.Controls.Count;
            if (heatPumpCnt >= 100) return;
            HeatPumpGUI pnl = new HeatPumpGUI(heatPumpCnt + 1);
            pnl.cloudId = -1;
            // New heat pumps get address 100 plus their position, or the next address above it
            // that no other pump holds, as a delete leaves the others' addresses as they are.
            pnl.adr = 100 + heatPumpCnt;
            // Example: with pumps at 100, 101 and 102, deleting the one at 100 leaves a count of
            // 2; 102 is taken, so the new pump gets 103.
            while (flowLayoutPanelHeatPump.Controls.Cast<HeatPumpGUI>().Any(h => h.adr == pnl.adr))
                pnl.adr++;
            pnl.hpName = string.Format("Heat pump {0}", heatPumpCnt + 1);
            // Type 0 selects the first entry of the list returned by GetHeatPumps.
            pnl.SetType(types, 0);
            pnl.DockChanged += new System.EventHandler(DeleteHeatPumpCtrl);
            pnl.Location = new Point(10, 10 + heatPumpCnt * 150);
            flowLayoutPanelHeatPump.Controls.Add(pnl);
            label13.Text = (heatPumpCnt + 1).ToString();
        }

        private void buttonDeleteHeatPump_Click(object sender, EventArgs e)
        {
            // selCnt always ends equal to controlsToRemove.Count.
            int selCnt = 0;
            List<Control> controlsToRemove = new List<Control>();
            foreach (HeatPumpGUI heatpump in flowLayoutPanelHeatPump.Controls)
            {
                if (heatpump.selected)
                {
                    selCnt++;
                    controlsToRemove.Add(heatpump);
                }
            }
            if (selCnt == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show(String.Format("Do you want to delete the selected {0} heat pumps?", selCnt), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                foreach (Control control in controlsToRemove)
                {
                    PointCalculate(FeaturePointEnum.HeatPump, PointDirection.DeleteComponent);
                    flowLayoutPanelHeatPump.Controls.Remove(control);
                    control.Dispose();
                }
            }
            // The label is refreshed on every path, including Cancel and an empty selection.
            label13.Text = flowLayoutPanelHeatPump.Controls.Count.ToString();
        }

    }
}
