/*
 * Runs the installation wizard of MainForm and fills its IO module, SC.GH.04 and card reader
 * pages. The Forward and Back buttons both call LeaveWizardPage on the current page. Only if that
 * call accepts do they choose a new page and call EnterWizardPage on it. The new page depends on
 * the current page, whether the installation is virtual, the wizard mode (create or edit) and the
 * wizard type. Logging in loads an installation on a BackgroundWorker; once it has loaded, the
 * point balance is fetched and the wizard steps from OPEN_INST to INSTALLATION. On the IM04, GH04
 * and card reader pages, entering builds one user control per model item in a flow panel, while
 * adding and deleting work on those controls and charge or refund feature points through
 * PointCalculate. Leaving one of these pages rebuilds the model list from the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelriVex.Models;
using TelriVex.Cloud;
using TelriVex.GuiComponents;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Net.Http;
using System.Net.Http.Headers;
using log4net;
using TelriVex.Services;

namespace TelriVex
{
public partial class MainForm : Form {

        /// <summary>
        /// Wizards the next page.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        private bool WizardNextPage() {
            // Back is turned on first; the cases for the first page after login and for
            // CREATE_INST turn it off again.
            buttonWizBack.Enabled = true;
            // If LeaveWizardPage refuses, pageAct stays the same and no page is entered. False is
            // then returned, which stops the loop in buttonWizEnd_Click.
            bool ret = LeaveWizardPage(wizCtrl.pageAct);
            if (ret) {
                switch (wizCtrl.pageAct) {
                    // After login INSTALLATION is the first page, so Back stays off there.
                    case WizardPage.OPEN_INST:
                        buttonWizBack.Enabled = false;
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        break;
                    case WizardPage.NEW_INST:
                        buttonWizBack.Enabled = true;
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        break;
                    case WizardPage.INSTALLATION:
                        // A virtual installation skips the template and most device pages. In
                        // create mode it goes straight to CAR_CHARGER; in edit mode it goes to
                        // EDIT_INST first.
                        if (wizSys.isVirtualInstallation) {
                            if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.CAR_CHARGER;
                            else wizCtrl.pageAct = WizardPage.EDIT_INST;
                        } else {
                            wizCtrl.pageAct = WizardPage.TEMPLATE;
                        }
                        break;
                    case WizardPage.TEMPLATE:
                        // In create mode the template page leads into the device pages at HC5M; in
                        // edit mode EDIT_INST comes in between.
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.HC5M;
                        else wizCtrl.pageAct = WizardPage.EDIT_INST;
                        break;
                    case WizardPage.EDIT_INST:
                        if (wizSys.isVirtualInstallation) wizCtrl.pageAct = WizardPage.CAR_CHARGER;
                        else wizCtrl.pageAct = WizardPage.HC5M;
                        break;
                    case WizardPage.HC5M:
                        wizCtrl.pageAct = WizardPage.IM04;
                        break;
                    case WizardPage.IM04:
                        wizCtrl.pageAct = WizardPage.GH04;
                        break;
                    case WizardPage.GH04:
                        wizCtrl.pageAct = WizardPage.CARD_READER;
                        break;
                    case WizardPage.CARD_READER:
                        wizCtrl.pageAct = WizardPage.ENOCEAN;
                        break;
                    case WizardPage.ENOCEAN:
                        wizCtrl.pageAct = WizardPage.ZIGBEEDEV;
                        break;
                    case WizardPage.ZIGBEEDEV:
                        wizCtrl.pageAct = WizardPage.HEAT_ZONES;
                        break;
                    case WizardPage.HEAT_ZONES:
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    case WizardPage.MIXER:
                        // For the ZOE wizard type the route runs MIXER, HOT_WATER, AUX_TEMP_SENS
                        // and skips HEAT_PUMP through SECURITY_ALARM. Other types go from
                        // HEAT_PUMP to SECURITY_ALARM, which also leads to AUX_TEMP_SENS. The Back
                        // handler mirrors this at AUX_TEMP_SENS.
                        if(wizSys.wizType == WizardType.ZOE) wizCtrl.pageAct = WizardPage.HOT_WATER;
                        else wizCtrl.pageAct = WizardPage.HEAT_PUMP;
                        break;
                    case WizardPage.HOT_WATER:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.HEAT_PUMP:
                        wizCtrl.pageAct = WizardPage.VENTILATION;
                        break;
                    case WizardPage.VENTILATION:
                        wizCtrl.pageAct = WizardPage.ON_OFF_CTRL;
                        break;
                    case WizardPage.ON_OFF_CTRL:
                        wizCtrl.pageAct = WizardPage.PRICE_AWARE_ENERGY_SWITCH;
                        break;
                    case WizardPage.PRICE_AWARE_ENERGY_SWITCH:
                        wizCtrl.pageAct = WizardPage.DOOR_LOCK;
                        break;
                    case WizardPage.DOOR_LOCK:
                        wizCtrl.pageAct = WizardPage.CURTAIN;
                        break;
                    case WizardPage.CURTAIN:
                        wizCtrl.pageAct = WizardPage.SECURITY_ALARM;
                        break;
                    case WizardPage.SECURITY_ALARM:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.AUX_TEMP_SENS:
                        wizCtrl.pageAct = WizardPage.AUX_MEAS_VAL;
                        break;
                    case WizardPage.AUX_MEAS_VAL:
                        wizCtrl.pageAct = WizardPage.CAR_CHARGER;
                        break;
                    case WizardPage.CAR_CHARGER:
                        wizCtrl.pageAct = WizardPage.POWER_METER;
                        break;
                    case WizardPage.POWER_METER:
                        // VIRTUAL_POWER_PLANT is entered from POWER_METER only for a virtual
                        // installation; a physical one continues with the meter pages.
                        if (wizSys.isVirtualInstallation) wizCtrl.pageAct = WizardPage.VIRTUAL_POWER_PLANT;
                        else wizCtrl.pageAct = WizardPage.ENERGY_METER;
                        break;
                    case WizardPage.VIRTUAL_POWER_PLANT:
                        // For a virtual installation this page ends the device route, as in
                        // virtual create mode: INSTALLATION, CAR_CHARGER, POWER_METER,
                        // VIRTUAL_POWER_PLANT, CREATE_INST. Forward and End are turned off on the
                        // final page.
                        if (wizSys.isVirtualInstallation) {
                            if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.CREATE_INST;
                            else wizCtrl.pageAct = WizardPage.UPDATE_INST;
                            buttonWizFor.Enabled = false;
                            buttonWizEnd.Enabled = false;
                        } else {
                            wizCtrl.pageAct = WizardPage.ENERGY_METER;
                        }
                        break;
                    case WizardPage.ENERGY_METER:
                        wizCtrl.pageAct = WizardPage.WATER_METER;
                        break;
                    case WizardPage.WATER_METER:
                        wizCtrl.pageAct = WizardPage.STAGE_COMPONENT;
                        break;
                    case WizardPage.STAGE_COMPONENT:
                        wizCtrl.pageAct = WizardPage.SURPLUS_CTRL;
                        break;
                    case WizardPage.SURPLUS_CTRL:      
                        // SURPLUS_CTRL is the last device page of the physical route. The final
                        // page is CREATE_INST or UPDATE_INST depending on mode, and Forward and
                        // End are disabled there.
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.CREATE_INST;
                        else wizCtrl.pageAct = WizardPage.UPDATE_INST;
                        buttonWizFor.Enabled = false;
                        buttonWizEnd.Enabled = false;
                        break;
                    case WizardPage.CREATE_INST:
                        // From CREATE_INST the wizard moves to USER with all three navigation
                        // buttons disabled.
                        wizCtrl.pageAct = WizardPage.USER;
                        buttonWizBack.Enabled = false;
                        buttonWizFor.Enabled = false;
                        buttonWizEnd.Enabled = false;
                        break;
                    // For HOME and any page not listed, pageAct is left unchanged, so the same
                    // page is entered again.
                    case WizardPage.HOME:
                        break;
                    default:
                        break;
                }
                // Runs only after a successful leave, using the page chosen above.
                EnterWizardPage(wizCtrl.pageAct);
            }
            return ret;
        }

        /// <summary>
        /// Handles the Click event of the buttonWizFor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonWizFor_Click(object sender, EventArgs e) {
            // The result is not used here; if the leave is refused, the current page stays on
            // screen.
            WizardNextPage();
        }

        /// <summary>
        /// Handles the Click event of the buttonWizEnd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonWizEnd_Click(object sender, EventArgs e) {
            // Steps forward one page at a time, running each page's leave check. It stops when the
            // create or update page is reached or when a page refuses to be left, and stays on
            // that page.
            bool ret = true;
            while (wizCtrl.pageAct != WizardPage.CREATE_INST && wizCtrl.pageAct != WizardPage.UPDATE_INST && ret) {
                ret = WizardNextPage();
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonWizBack control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonWizBack_Click(object sender, EventArgs e) {
            // Forward and End are turned on again because the final pages turn them off, and Back
            // is the way out of those pages.
            buttonWizFor.Enabled = true;
            buttonWizEnd.Enabled = true;

            // Going back also goes through LeaveWizardPage; if it refuses, the page stays and is
            // not entered again.
            if (LeaveWizardPage(wizCtrl.pageAct)) {
                switch (wizCtrl.pageAct) {
                    // These first pages have nothing before them: pageAct stays, Back is disabled
                    // and the same page is entered again.
                    case WizardPage.HOME:
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.OPEN_INST:
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.NEW_INST:
                        buttonWizBack.Enabled = false;
                        break;
                    case WizardPage.INSTALLATION:
                        // In edit mode INSTALLATION is the first page, so pageAct stays and that
                        // page is entered again.
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE) {
                            wizCtrl.pageAct = WizardPage.NEW_INST;
                            buttonWizBack.Enabled = false;
                        }
                        break;
                    case WizardPage.TEMPLATE:
                        wizCtrl.pageAct = WizardPage.INSTALLATION;
                        // Going back from the template page disables the apply-template tool
                        // button. In edit mode INSTALLATION is the first page, so Back is also
                        // turned off.
                        toolStripButtonApplyTemplate.Enabled = false;
                        if (wizCtrl.mode == WizCtrl.WizMode.EDIT) buttonWizBack.Enabled = false;
                        break;
                    // A virtual installation came to the edit page straight from INSTALLATION,
                    // which has no page before it in edit mode.
                    case WizardPage.EDIT_INST:
                        // A virtual installation reached this page straight from INSTALLATION, so
                        // it goes back there with Back off; a physical one goes back to TEMPLATE.
                        if (wizSys.isVirtualInstallation) {
                            wizCtrl.pageAct = WizardPage.INSTALLATION;
                            buttonWizBack.Enabled = false;
                        } else {
                            wizCtrl.pageAct = WizardPage.TEMPLATE;
                        }
                        break;
                    case WizardPage.HC5M:
                        // The page before HC5M follows the forward route: TEMPLATE in create mode,
                        // EDIT_INST in edit mode.
                        if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.TEMPLATE;
                        else wizCtrl.pageAct = WizardPage.EDIT_INST;
                        break;
                    case WizardPage.IM04:
                        wizCtrl.pageAct = WizardPage.HC5M;
                        break;
                    case WizardPage.GH04:
                        wizCtrl.pageAct = WizardPage.IM04;
                        break;
                    case WizardPage.CARD_READER:
                        wizCtrl.pageAct = WizardPage.GH04;
                        break;
                    case WizardPage.ENOCEAN:
                        wizCtrl.pageAct = WizardPage.CARD_READER;
                        break;
                    case WizardPage.ZIGBEEDEV:
                        wizCtrl.pageAct = WizardPage.ENOCEAN;
                        break;
                    case WizardPage.HEAT_ZONES:
                        wizCtrl.pageAct = WizardPage.ZIGBEEDEV;
                        break;
                    case WizardPage.MIXER:
                        wizCtrl.pageAct = WizardPage.HEAT_ZONES;
                        break;
                    case WizardPage.HOT_WATER:
                        // HOT_WATER (ZOE) and HEAT_PUMP (other types) are both reached from MIXER,
                        // so both lead back to it.
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    case WizardPage.HEAT_PUMP:
                        wizCtrl.pageAct = WizardPage.MIXER;
                        break;
                    case WizardPage.VENTILATION:
                        wizCtrl.pageAct = WizardPage.HEAT_PUMP;
                        break;
                    case WizardPage.ON_OFF_CTRL:
                        wizCtrl.pageAct = WizardPage.VENTILATION;
                        break;
                    case WizardPage.PRICE_AWARE_ENERGY_SWITCH:
                        wizCtrl.pageAct = WizardPage.ON_OFF_CTRL;
                        break;
                    case WizardPage.DOOR_LOCK:
                        wizCtrl.pageAct = WizardPage.PRICE_AWARE_ENERGY_SWITCH;
                        break;
                    case WizardPage.CURTAIN:
                        wizCtrl.pageAct = WizardPage.DOOR_LOCK;
                        break;
                    case WizardPage.SECURITY_ALARM:
                        wizCtrl.pageAct = WizardPage.CURTAIN;
                        break;
                    case WizardPage.AUX_TEMP_SENS:
                        // Mirrors the ZOE branch at MIXER: ZOE came here from HOT_WATER, other
                        // types from SECURITY_ALARM.
                        if (wizSys.wizType == WizardType.ZOE) {
                            wizCtrl.pageAct = WizardPage.HOT_WATER;
                        } else {
                            wizCtrl.pageAct = WizardPage.SECURITY_ALARM;
                        }
                        break;
                    case WizardPage.AUX_MEAS_VAL:
                        wizCtrl.pageAct = WizardPage.AUX_TEMP_SENS;
                        break;
                    case WizardPage.CAR_CHARGER:
                        // For a virtual installation CAR_CHARGER is the first device page, reached
                        // from INSTALLATION in create mode or from EDIT_INST in edit mode.
                        if (wizSys.isVirtualInstallation) {
                            if (wizCtrl.mode == WizCtrl.WizMode.CREATE) wizCtrl.pageAct = WizardPage.INSTALLATION;
                            else wizCtrl.pageAct = WizardPage.EDIT_INST;
                        } else {
                            wizCtrl.pageAct = WizardPage.AUX_MEAS_VAL;
                        }
                        break;
                    case WizardPage.POWER_METER:
                        wizCtrl.pageAct = WizardPage.CAR_CHARGER;
                        break;
                    case WizardPage.VIRTUAL_POWER_PLANT:
                        wizCtrl.pageAct = WizardPage.POWER_METER;
                        break;
                    case WizardPage.ENERGY_METER:
                        // A virtual installation steps back to VIRTUAL_POWER_PLANT; a physical one
                        // steps back to POWER_METER.
                        if (wizSys.isVirtualInstallation) wizCtrl.pageAct = WizardPage.VIRTUAL_POWER_PLANT;
                        else wizCtrl.pageAct = WizardPage.POWER_METER;
                        break;
                    case WizardPage.WATER_METER:
                        wizCtrl.pageAct = WizardPage.ENERGY_METER;
                        break;
                    case WizardPage.STAGE_COMPONENT:
                        wizCtrl.pageAct = WizardPage.WATER_METER;
                        break;
                    case WizardPage.SURPLUS_CTRL:
                        wizCtrl.pageAct = WizardPage.STAGE_COMPONENT;
                        break;
                    // Going back from the final page returns to the last device page of the route:
                    // VIRTUAL_POWER_PLANT for a virtual installation, SURPLUS_CTRL otherwise.
                    // Forward and End were already turned on above.
                    case WizardPage.UPDATE_INST:
                    case WizardPage.CREATE_INST:
                        if (wizSys.isVirtualInstallation) wizCtrl.pageAct = WizardPage.VIRTUAL_POWER_PLANT;
                        else wizCtrl.pageAct = WizardPage.SURPLUS_CTRL;
                        break;
                }
                // If a case left pageAct unchanged, the current page is entered again as it is.
                EnterWizardPage(wizCtrl.pageAct);
            }
        }

        /// <summary>
        /// Enter opens the installation page.
        /// </summary>
        private void EnterOpenInstallationPage() {
            // Puts keyboard focus on the user name box so the login can be typed straight away.
            TBUsername.Select();
        }

        /// <summary>
        /// Resets the open installation.
        /// </summary>
        private void ResetOpenInstallation() {
            // Puts the installation fields back to placeholders and clears csvObjectList. This
            // keeps data from an earlier installation from showing while a new one loads.
            label27.Text = "MAC address:";
            textBoxCloudInstName.Text = "--";
            textBoxCloudMac.Text = "--";
            csvObjectList.Clear();

            /* Set GUI */
            textBoxCloudInstName.Visible = true;
            pictureBoxCloud.Visible = false;
            textBoxCloudMac.Visible = true;
            label29.Visible = false;

            // The main panel and navigation stay disabled until
            // backgroundWorkerGetInstallation_RunWorkerCompleted finds an installation loaded.
            panel2.Enabled = false;
            buttonWizFor.Enabled = false;
            buttonWizEnd.Enabled = false;
            buttonWizBack.Enabled = false;

            panelLogin.Visible = true;

            toolStripButtonPrint.Enabled = false;
            toolStripButtonApplyTemplate.Enabled = false;
        }

        /// <summary>
        /// Handles the Click event of the BtnLogin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnLogin_Click(object sender, EventArgs e) {
            // A click while a load is running is ignored. RunWorkerAsync on a busy
            // BackgroundWorker would throw InvalidOperationException.
            if (!backgroundWorkerGetInstallation.IsBusy) {
                // A new system object is created before the worker starts, so the completion
                // handler checks instLoaded on the object this load fills.
                wizSys = new ValmeRaSystem();
                wizSys.Reset();
                ResetOpenInstallation();
                progressBarGetInstallation.Show();
                backgroundWorkerGetInstallation.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread. The bool from GetInstallation is dropped; success is read from
        /// wizSys.instLoaded in the completion handler.
        /// </summary>
        private void backgroundWorkerGetInstallation_DoWork(object sender, DoWorkEventArgs e) {
            GetInstallation();
        }

        /// <summary>
        /// Runs after DoWork ends, on the thread that started the worker, so it can update the
        /// form's controls.
        /// </summary>
        private void backgroundWorkerGetInstallation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            progressBarGetInstallation.Hide();
            if (wizSys.instLoaded) {
                // Points used are reset for the newly opened installation, and the balance is
                // fetched for PointAccountId. A non-zero Code means the fetch failed: its Msg is
                // shown and PointsAvailable keeps its old value.
                GlobalFeaturePoints.PointUsed = 0;
                PointAccountBalance pointAccountBalance = PointSystemCom.GetBalanceFromServer(GlobalFeaturePoints.PointAccountId);
                if (pointAccountBalance.Code == 0) {
                    GlobalFeaturePoints.PointsAvailable = pointAccountBalance.Balance;
                } else {
                    MessageBox.Show(pointAccountBalance.Msg);
                }
                // A negative installation cost is set to 0; for example, -5 gives 0 and 12 gives
                // 12. GetInstalltionCost is called twice on this line.
                GlobalFeaturePoints.PointInstallation = GetInstalltionCost() > 0 ? GetInstalltionCost() : 0;
                initializefromapoint();
                panel2.Enabled = true;
                csvObjectList.Clear();
                toolStripButtonApplyTemplate.Enabled = false;
                toolStripButtonPrint.Enabled = true;
                buttonWizFor.Enabled = true;
                buttonWizBack.Enabled = false;
                buttonWizEnd.Enabled = true;
                // Setting OPEN_INST before WizardNextPage makes the normal forward step move to
                // INSTALLATION with Back disabled.
                wizCtrl.pageAct = WizardPage.OPEN_INST;
                WizardNextPage();
            } else {
                MessageBox.Show("We are not able to open the chosen installation", "Open installation error");
            }
        }

        /// <summary>
        /// Gets the installation.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        private bool GetInstallation() {
            // wizSys and myCloudSys are passed by reference, so the loader can replace either
            // object; the form itself is passed as well.
            return InstallationLoader.GetInstallation(ref wizSys, ref myCloudSys, this);
        }

        /// <summary>
        /// Enter IO module wiz page.
        /// </summary>
        private void EnterIoModuleWizPage() {
            // NumericUpDown.Value throws ArgumentOutOfRangeException if hc5mCnt is outside the
            // control's Minimum and Maximum.
            numericUpDownHC5Cnt.Value = wizSys.hc5mCnt;
        }

        /// <summary>
        /// Enter IM04 wizard page.
        /// </summary>
        private void EnterIM04WizPage() {
            // Controls from an earlier visit are removed, and the panel is rebuilt from the model
            // each time the page is entered.
            flowLayoutPanelIM04.Controls.Clear();
            // Only modules of types 1 to 9 appear on this page; im04Modules entries of other types
            // are left alone.
            var im04s = wizSys.im04Modules.Where(c => c.Type == 1 || c.Type == 2 || c.Type == 3 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7 || c.Type == 8 || c.Type == 9);

            foreach (var im04 in im04s) {
                IM04GUI uc = new IM04GUI();
                // isEnter is true only while the module is being assigned.
                // CreateIO_SC_IM_04_SC_GC_01 runs on each module before it is bound to the
                // control.
                uc.isEnter = true;
                wizSys.CreateIO_SC_IM_04_SC_GC_01(im04);
                uc.IM04 = im04;
                // DeleteIM04 handles the control's DockChanged event, which asks to confirm and
                // then removes that control.
                uc.DockChanged += DeleteIM04;
                uc.isEnter = false;
                flowLayoutPanelIM04.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Leave IM04 wizard page.
        /// </summary>
        private void LeaveIM04WizPage() {
            // On leave the panel decides the list. All modules of types 1 to 9 are dropped and
            // added back from the controls in panel order, so modules deleted on the page
            // disappear and new ones are added. Modules of other types stay.
            wizSys.im04Modules.RemoveAll(c => c.Type == 1 || c.Type == 2 || c.Type == 3 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7 || c.Type == 8 || c.Type == 9);
            foreach (IM04GUI uc in flowLayoutPanelIM04.Controls) {
                CloudSccIoModules mod = uc.IM04;
                // New type 5 modules (Id -1, as set by buttonIM04Add_Click) get fixed Cnf1 and
                // Cnf2 values; modules that already have an Id keep theirs.
                if (mod.Type == 5 && mod.Id == -1) {
                    mod.Cnf1 = -2083247908;
                    mod.Cnf2 = 459267;
                }
                wizSys.im04Modules.Add(uc.IM04);
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonIM04Add control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonIM04Add_Click(object sender, EventArgs e) {
            // A module is added only when feature points are loaded and PointCalculate accepts the
            // charge; otherwise nothing happens.
            if(GlobalFeaturePoints.FeaturePoint != null && PointCalculate(FeaturePointEnum.IoModules, PointDirection.AddComponent)) {
                // The free index is also used as the name and address; for example, index 3 gives
                // Name "3" and Address 3. Id -1 marks the module as new, and Type 1 is its
                // starting type.
                int idx = GetNextIM04Idx();
                CloudSccIoModules newMod = new CloudSccIoModules() {
                    Index = idx,
                    Name = idx.ToString(),
                    Address = idx,
                    Type = 1,
                    Id = -1
                };
                wizSys.CreateIO_SC_IM_04_SC_GC_01(newMod);
                IM04GUI uc = new IM04GUI() {
                    IM04 = newMod
                };
                uc.DockChanged += DeleteIM04;
                flowLayoutPanelIM04.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonIM04Del control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonIM04Del_Click(object sender, EventArgs e) {

            // Selected controls are collected first, because removing them while looping over
            // Controls would change the collection during the loop.
            List<Control> lst = new List<Control>();
            foreach (IM04GUI uc in flowLayoutPanelIM04.Controls) {
                if (uc.Selected) lst.Add(uc);
            }
            int cnt = lst.Count();
            // If nothing is selected, a hint is shown and nothing is deleted.
            if (cnt == 0) {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (MessageBox.Show(String.Format("Do you want to delete the selected {0} IO-modules?", cnt), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                foreach (var uc in lst) {
                    // Each removed module gets one points refund. It leaves im04Modules only when
                    // the page is left and the list is rebuilt from the panel.
                    PointCalculate(FeaturePointEnum.IoModules, PointDirection.DeleteComponent);
                    flowLayoutPanelIM04.Controls.Remove(uc);
                    uc.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes the IM04.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DeleteIM04(object sender, EventArgs e) {
            // Deletes the single module whose control raised the event; Cancel leaves everything
            // as it was.
            IM04GUI uc = sender as IM04GUI;
            if (MessageBox.Show("Do you want to delete the selected module: " + uc.IM04?.Name + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                PointCalculate(FeaturePointEnum.IoModules, PointDirection.DeleteComponent);
                flowLayoutPanelIM04.Controls.Remove(uc);
                uc.Dispose();
            }
        }

        /// <summary>
        /// Gets the next IM04 index.
        /// </summary>
        /// <returns>System.Int32.</returns>
        private int GetNextIM04Idx() {
            // Returns the smallest positive index not yet in use; for example, used indexes 1, 2
            // and 4 give 3.
            int addr = 1;
            bool free = false;
            List<int> addresses = new List<int>();
            // Indexes are taken from both the model modules and the panel controls; type 3 is not
            // in this filter. The model is rebuilt only when the page is left, so an index freed
            // by deleting a control stays in use until then. Modules added on this page are found
            // through the panel.
            foreach (CloudSccIoModules mod in wizSys.im04Modules.Where(c => c.Type == 1 || c.Type == 2 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7 || c.Type == 8 || c.Type == 9)) {
                addresses.Add(mod.Index);
            }
            foreach (IM04GUI uc in flowLayoutPanelIM04.Controls) {
                addresses.Add(uc.Index);
            }
            // Stops after at most one more step than the number of collected indexes, since the
            // list is finite.
            while (!free) {
                if (addresses.Contains(addr)) {
                    addr++;
                } else {
                    free = true;
                }
            }
            return addr;
        }

        /// <summary>
        /// Enter GH04 wizard page.
        /// </summary>
        private void EnterGH04WizPage() {
            // The panel is rebuilt from wizSys.squidLinks each time the page is entered.
            flowLayoutPanelSCGH04.Controls.Clear();

            foreach (CloudSquidLink sq in wizSys.squidLinks) {
                SquidLinkGUI uc = new SquidLinkGUI();
                uc.SquidLink = sq;
                uc.DockChanged += DeleteSCGH04;
                flowLayoutPanelSCGH04.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Leave GH04 wizard page.
        /// </summary>
        private bool LeaveGH04WizPage() {
            // The list is rebuilt from the panel even if a serial number is invalid. In that case
            // ok is false, and one message is shown however many controls fail.
            bool ok = true;
            wizSys.squidLinks.Clear();
            foreach (SquidLinkGUI uc in flowLayoutPanelSCGH04.Controls) {
                if (!uc.SerialNumberValid) {
                    ok = false;
                }
                wizSys.squidLinks.Add(uc.SquidLink);
            }
            if (!ok) {
                MessageBox.Show("The serial number has to be set");
            }
            return ok;
        }

        /// <summary>
        /// Deletes the sc gh04.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DeleteSCGH04(object sender, EventArgs e) {
            SquidLinkGUI ctl = sender as SquidLinkGUI;
            if (MessageBox.Show("Do you want to delete the selected device: " + ctl.SquidLink?.DeviceName + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                // A gateway still used by a Zigbee device, matched by Id, is kept and no points
                // are refunded.
                if (wizSys.zbDevices.Exists(z => z.cloudSquidLink?.Id == ctl.SquidLink.Id)) {
                    MessageBox.Show("Unable to Remove SC.GH.04, because it has Zigbee devices attached");
                    return;
                }
                // The first Zigbee group on this gateway is flagged for deletion, not removed from
                // zbGroups.
                var group = wizSys.zbGroups.Where(z => z.Squidlink.Id == ctl.SquidLink.Id).FirstOrDefault();
                if (group != null) {
                    group.delete = true;
                }
                PointCalculate(FeaturePointEnum.SquidLink, PointDirection.DeleteComponent);
                flowLayoutPanelSCGH04.Controls.Remove(ctl);
                ctl.Dispose();
            }

        }

        /// <summary>
        /// Handles the Click event of the buttonSCGH04Add control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonSCGH04Add_Click(object sender, EventArgs e) {
            if (GlobalFeaturePoints.FeaturePoint != null && PointCalculate(FeaturePointEnum.SquidLink, PointDirection.AddComponent)) {
                // The default name uses the number of controls on the panel; for example, with two
                // present the new one is "SC.GH.04 no 3". After deletions a name can repeat. Eui
                // starts empty.
                CloudSquidLink squid = new CloudSquidLink() {
                    Device = new CloudDevice() {
                        Name = "SC.GH.04 no " + (flowLayoutPanelSCGH04.Controls.Count + 1).ToString(),
                    },
                    Eui = "",
                };
                SquidLinkGUI uc = new SquidLinkGUI() {
                    SquidLink = squid
                };
                uc.DockChanged += DeleteSCGH04;
                flowLayoutPanelSCGH04.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSCGH04Delete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonSCGH04Delete_Click(object sender, EventArgs e) {
            // Selected controls are collected first so the panel's Controls collection is not
            // changed during the loop.
            List<Control> lst = new List<Control>();
            foreach (SquidLinkGUI uc in flowLayoutPanelSCGH04.Controls) {
                if (uc.Selected) lst.Add(uc);
            }
            int cnt = lst.Count();
            if (cnt == 0) {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (MessageBox.Show(String.Format("Do you want to delete the selected {0} SC.GH.04?", cnt), "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                foreach (var uc in lst) {
                    var squidLink = uc as SquidLinkGUI;
                    // Each gateway with Zigbee devices attached is skipped with its own message,
                    // and the rest of the selection is still deleted.
                    if (wizSys.zbDevices.Exists(z => z.cloudSquidLink?.Id == squidLink.SquidLink.Id)) {
                        MessageBox.Show("Unable to Remove SC.GH.04, because it has Zigbee devices attached");
                        continue;
                    }
                    var group = wizSys.zbGroups.Where(z => z.Squidlink.Id == squidLink.SquidLink.Id).FirstOrDefault();
                    if (group != null) {
                        group.delete = true;
                    }
                    PointCalculate(FeaturePointEnum.SquidLink, PointDirection.DeleteComponent);
                    flowLayoutPanelSCGH04.Controls.Remove(uc);
                    uc.Dispose();
                }
            }
        }

        /// <summary>
        /// Enter card reader wiz page.
        /// </summary>
        private void EnterCardReaderWizPage() {
            // Controls.Clear does not dispose controls, so the old ones are disposed first. ToList
            // copies the collection because disposing a control removes it from the panel.
            foreach (Control ctl in flowLayoutPanelCardReader.Controls.Cast<Control>().ToList())
                ctl.Dispose();
            flowLayoutPanelCardReader.Controls.Clear();

            foreach (CloudCardReader card in wizSys.cardReaders) {
                CardReaderGUI uc = new CardReaderGUI();
                uc.CardReader = card;
                uc.DockChanged += DeleteCardReader;
                flowLayoutPanelCardReader.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Leave card reader wiz page.
        /// </summary>
        private void LeaveCardReaderWizPage() {
            // The reader list is rebuilt from the panel in panel order.
            wizSys.cardReaders.Clear();
            foreach (CardReaderGUI uc in flowLayoutPanelCardReader.Controls) {
                // Readers with a negative Id, such as the -1 set by buttonCardReaderAdd_Click, get
                // Type 1; existing readers keep their type.
                if (uc.CardReader.Id < 0) {
                    uc.CardReader.Type = 1;
                }
                wizSys.cardReaders.Add(uc.CardReader);
            }
        }

        /// <summary>
        /// Deletes the card reader.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DeleteCardReader(object sender, EventArgs e) {
            CardReaderGUI ctl = sender as CardReaderGUI;
            if (MessageBox.Show("Do you want to delete the selected module: " + ctl.CardReader?.Name + "?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                // The control is removed from the panel first, then one points refund is booked.
                flowLayoutPanelCardReader.Controls.Remove(ctl);
                PointCalculate(FeaturePointEnum.CardReader, PointDirection.DeleteComponent);
                ctl.Dispose();
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonCardReaderAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonCardReaderAdd_Click(object sender, EventArgs e) {
            if (GlobalFeaturePoints.FeaturePoint != null && PointCalculate(FeaturePointEnum.CardReader, PointDirection.AddComponent)) {
                // Address and Idx come from separate helpers, and the name is the address as text.
                CloudCardReader cardReader = new CloudCardReader() {
                    Address = GetNextCardReaderAdr(),
                    Id = -1,
                    Idx = GetNextCardReaderIdx()
                };
                cardReader.Name = cardReader.Address.ToString();
                CardReaderGUI uc = new CardReaderGUI() {
                    CardReader = cardReader
                };
                uc.DockChanged += DeleteCardReader;
                flowLayoutPanelCardReader.Controls.Add(uc);
            }
        }
    }
}
