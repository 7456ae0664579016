/*
 * Backs several parts of the main form: deleting card reader modules, handing out free card reader
 * indexes and addresses, keeping the feature-point totals and their indicator images, running the
 * EnOcean page of the wizard, and importing a semicolon-separated CSV into csvObjectList. The
 * EnOcean page works as a load, edit and save cycle. EnterEnOceanWizPage copies wizSys.enOceans
 * and wizSys.enOceanRelays into two grids. The add, edit and delete buttons move wizCtrl.enoState
 * between IDLE, ADDING, EDIT and DELETE, and EnOceanUpdateButtonsAndInfo redraws the buttons for
 * each state. LeaveEnOceanWizPage rebuilds both wizSys lists from the grids, giving an index and
 * configuration number to every row still marked -1. Adding or deleting a component calls
 * PointCalculate, which changes the shared GlobalFeaturePoints counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelriVex.Models;
using TelriVex.GuiComponents;
using System.IO;
using System.IO.Ports;
using System.Timers;
using log4net;
using TelriVex.Cloud;
using System.Dynamic;
using Newtonsoft.Json;
using Microsoft.CSharp;
using TelriVex.Properties;
using Newtonsoft.Json.Linq;

namespace TelriVex
{
    public partial class MainForm : Form
    {
        




        /// <summary>
        /// Deletes the card reader modules selected in the panel after the user confirms, and gives
        /// back the points for each one.
        /// </summary>
        private void buttonCardReaderDelete_Click(object sender, EventArgs e)
        {
            // Selected modules are collected first and removed in a second loop, because removing
            // controls while enumerating flowLayoutPanelCardReader.Controls would change the
            // collection under the foreach.
            List<Control> modulesToRemove = new List<Control>();
            // The cast in the foreach expects every control in this panel to be a CardReaderGUI;
            // any other control type would throw InvalidCastException.
            foreach (CardReaderGUI module in flowLayoutPanelCardReader.Controls)
            {
                if (module.Selected)
                {
                    modulesToRemove.Add(module);
                }
            }
            int ctr = modulesToRemove.Count();
            if (ctr == 0)
            {
                MessageBox.Show("No modules selected, if you want to delete, please press shift and select modules, and click delete again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show($"Do you want to delete the selected {ctr} card reader?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // PointCalculate runs once per module, so deleting three readers subtracts three
                // per-unit costs.
                foreach (Control conId in modulesToRemove)
                {
                    PointCalculate(FeaturePointEnum.CardReader, PointDirection.DeleteComponent);
                    flowLayoutPanelCardReader.Controls.Remove(conId);
                    // The removed control is disposed here, so a module must not be used again
                    // once it has been deleted.
                    conId.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the lowest card reader Idx, starting at 0, that no module in the panel uses. For
        /// example, used indexes {0, 1, 3} give 2, and an empty panel gives 0.
        /// </summary>
        private int GetNextCardReaderIdx()
        {
            int idx = 0;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (CardReaderGUI module in flowLayoutPanelCardReader.Controls)
            {
                usedIdxs.Add(module.CardReader.Idx);
            }
            while (!free)
            {
                if (usedIdxs.Contains(idx))
                    idx++;
                else
                    free = true;
            }
            return idx;
        }
        /// <summary>
        /// Returns the lowest bus address from 8 upward that no card reader uses, so addresses
        /// below 8 are never handed out. For example, used addresses {8, 9, 12} give 10.
        /// </summary>
        private int GetNextCardReaderAdr()
        {
            int idx = 8;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (CardReaderGUI module in flowLayoutPanelCardReader.Controls)
            {
                usedIdxs.Add(module.CardReader.Address);
            }
            while (!free)
            {
                if (usedIdxs.Contains(idx))
                    idx++;
                else
                    free = true;
            }
            return idx;
        }




        /// <summary>
        /// Calculates feature points
        /// </summary>
        /// <returns>
        /// true if the points were updated otherwise false
        /// </returns>
        public bool PointCalculate(FeaturePointEnum FeaturePointEnum, PointDirection type)
        {
            // Any exception from the cost lookup or the image updates is swallowed below and the
            // method returns false, as it does for a direction that is neither add nor delete.
            try
            {
                int PointsToBeUsed = PointSysemLoic.GetPerUnitCost(FeaturePointEnum);


                // Adding raises both PointInstallation and PointUsed by the per-unit cost.
                // PointsAvailable keeps its value.
                if (type == PointDirection.AddComponent)
                {
                    int temppoints = GlobalFeaturePoints.PointsAvailable;
                    GlobalFeaturePoints.PointsAvailable = temppoints;
                    GlobalFeaturePoints.PointInstallation += PointsToBeUsed;
                    GlobalFeaturePoints.PointUsed += PointsToBeUsed;
                    // initializefromapoint runs after the counters change and before the indicator
                    // images are picked.
                    initializefromapoint();


                    // The arrow image depends only on the sign of PointUsed, not on how it
                    // compares with the available points.
                    if (GlobalFeaturePoints.PointUsed >= 0) Arrowpanel.BackgroundImage = Properties.Resources.linearrow1;
                    else Arrowpanel.BackgroundImage = Properties.Resources.linearrowd;

                    // Both the green and the red branch return true. A true result therefore means
                    // the counters were updated, not that enough points remain. For example, with
                    // 10 available and PointUsed rising to 12, the coins turn red but the method
                    // still returns true.
                    if (temppoints >= 0 && GlobalFeaturePoints.PointUsed <= temppoints)
                    {
                        pointsPanel.BackgroundImage = Properties.Resources.coinssgreen;
                        return true;
                    }
                    else
                    {
                        pointsPanel.BackgroundImage = Properties.Resources.coinssred;
                        return true;
                    }
                }
                else if (type == PointDirection.DeleteComponent)
                {
                    // Deleting is the mirror of adding: both counters drop by the same per-unit
                    // cost, so an add followed by a delete of the same feature restores them.
                    GlobalFeaturePoints.PointUsed -= PointsToBeUsed;
                    GlobalFeaturePoints.PointInstallation -= PointsToBeUsed;


                    // Green when usage fits within PointsAvailable, red otherwise. Here the image
                    // is chosen before initializefromapoint runs, the reverse of the order in the
                    // add branch.
                    if (GlobalFeaturePoints.PointUsed <= GlobalFeaturePoints.PointsAvailable) pointsPanel.BackgroundImage = Properties.Resources.coinssgreen;
                    else pointsPanel.BackgroundImage = Properties.Resources.coinssred;

                    if (GlobalFeaturePoints.PointUsed >= 0) Arrowpanel.BackgroundImage = Properties.Resources.linearrow1;
                    else Arrowpanel.BackgroundImage = Properties.Resources.linearrowd;

                    initializefromapoint();

                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }



        #region EnOcean


        /// <summary>
        /// Loads the EnOcean page from wizSys: it fills the type combo from EnoceanDefs, builds one
        /// grid row per device and per relay, and sets the page to IDLE.
        /// </summary>
        private void EnterEnOceanWizPage()
        {
            // The flag is held false while rows are added and set back to true only when both
            // grids are full.
            flagdataGridViewEnoSelectChange = false;
            wizCtrl.enoState = WizCtrl.EnoState.IDLE;
            comboBoxEnoType.Items.Clear();


            // The combo box order follows EnoceanTypesAll. EnOceanAddDevice later maps
            // SelectedIndex back to a type code through EnoceanDefs.idxToType, and
            // HandleSmartAckEnoId tests fixed positions in this list.
            foreach (int i in EnoceanDefs.EnoceanTypesAll)
            {
                comboBoxEnoType.Items.Add(EnoceanDefs.typeString(i));
            }

            // Setting SelectedIndex raises SelectedIndexChanged, which runs HandleSmartAckEnoId
            // for the first type. The state was set to IDLE just before, so the ID text is not
            // overwritten.
            comboBoxEnoType.SelectedIndex = 0;

            // devices
            dataGridViewEno.Rows.Clear();
            foreach (EnOceanDevices enoDev in wizSys.enOceans)
            {
                int index;
                index = dataGridViewEno.Rows.Add();
                DataGridViewRow row = dataGridViewEno.Rows[index];

                // The ID is shown as exactly eight upper-case hex digits with leading zeros, for
                // example 0x1A2B becomes "00001A2B". A negative int comes out in two's complement,
                // for example -1 becomes "FFFFFFFF". LeaveEnOceanWizPage parses this text back
                // with int.Parse as hex, which gives the original value.
                row.Cells["ColumnEnoId"].Value = String.Format("{0:X08}", enoDev.enoId);       //dev ENocean  Id
                row.Cells["ColumnEnoName"].Value = enoDev.name;           // name, type      type 0x65 for heatctrl
                // The numeric type is kept in a separate column so that the save step and the
                // index allocators can read it without parsing the display string.
                row.Cells["ColumnEnoTypeInt"].Value = enoDev.type;
                row.Cells["ColumnEnoType"].Value = EnoceanDefs.typeString(enoDev.type); ;
                row.Cells["ColumnIdx"].Value = enoDev.idx;            //used for special types like switches
                row.Cells["ColumnCnf"].Value = enoDev.cnf;            //used for sub type of a  type
                row.Cells["ColumnCloudId"].Value = enoDev.id;         //cloud Id
            }
            // relays
            dataGridViewEnoRelays.Rows.Clear();
            foreach (EnOceanRelay enoRelay in wizSys.enOceanRelays)
            {
                int index;
                index = dataGridViewEnoRelays.Rows.Add();
                DataGridViewRow row = dataGridViewEnoRelays.Rows[index];


                row.Cells["ColumnEnoRelayName"].Value = enoRelay.name;            //relay name
                row.Cells["ColumnEnoRelayCloudId"].Value = enoRelay.id;           //Cloud ID
                row.Cells["ColumnEnoRelayIdx"].Value = enoRelay.idx;              //used for output 
            }



            // The flag goes back to true only now; EnOceanUpdateButtonsAndInfo then clears the
            // grid selection for the IDLE state.
            flagdataGridViewEnoSelectChange = true;
            EnOceanUpdateButtonsAndInfo();
        }


        /// <summary>
        /// Saves the grids back into wizSys, replacing both lists. Rows still holding -1 for index
        /// or configuration get a free value, which is written back into the row cell. Because of
        /// that write-back, the allocators reading the grid see each new value when the next row is
        /// handled, so two new rows never receive the same index.
        /// </summary>
        private void LeaveEnOceanWizPage()
        {

            int lIdx = 1;
            // Nothing in the device loop is guarded. A missing cell value or an ID that is not hex
            // throws out of this method after the list has been cleared, leaving wizSys.enOceans
            // only partly rebuilt.
            wizSys.enOceans.Clear();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                EnOceanDevices enoDev = new EnOceanDevices();
                string sEnoId = row.Cells["ColumnEnoId"].Value.ToString();


                int lEnoId = int.Parse(sEnoId, System.Globalization.NumberStyles.HexNumber);
                enoDev.enoId = lEnoId;

                enoDev.type = (int)row.Cells["ColumnEnoTypeInt"].Value;
                lIdx = (int)row.Cells["ColumnIdx"].Value;

                // Index -1 marks a device added in this session. Type 0x04 takes four consecutive
                // ordinary indexes. Types 0x0B and 0x12 take one or two indexes from the range
                // starting at 0x1FD. Type 0x0E takes a slot from 20000 upward in steps of 10.
                // Every other type takes one ordinary index.
                if (lIdx < 0)
                {
                    if (enoDev.type == 0x04)
                        lIdx = FindNextIdx(4);
                    else if (enoDev.type == 0x0B)
                        lIdx = FindNextSmartAckIdx(1);
                    else if (enoDev.type == 0x12)
                        lIdx = FindNextSmartAckIdx(2);
                    else if (enoDev.type == 0x0E)
                        lIdx = FindNextMultipleOutputIdx();
                    else
                        lIdx = FindNextIdx(1);
                }

                enoDev.idx = lIdx;
                row.Cells["ColumnIdx"].Value = lIdx;

                // lIdx is reused for the configuration number. Only type 0x09 gets a free value;
                // any other new device gets 0.
                lIdx = (int)row.Cells["ColumnCnf"].Value;
                if (lIdx < 0)
                {
                    if (enoDev.type == 0x09)
                        lIdx = FindNextType9Cnf();
                    else
                        lIdx = 0;
                }

                enoDev.cnf = lIdx;
                row.Cells["ColumnCnf"].Value = lIdx;

                enoDev.name = row.Cells["ColumnEnoName"].Value.ToString();          //dev name
                // The cloud ID is copied as is, so a newly added device keeps -1 here.
                enoDev.id = (int)row.Cells["ColumnCloudId"].Value;            // cloudid

                wizSys.enOceans.Add(enoDev);
            }


            wizSys.enOceanRelays.Clear();
            lIdx = 1;
            // Each relay row is in its own try block, so a row whose cells cannot be read or cast
            // is skipped without a message and the remaining rows are still saved.
            foreach (DataGridViewRow row in dataGridViewEnoRelays.Rows)
            {
                try
                {
                    EnOceanRelay enoRelay = new EnOceanRelay();
                    enoRelay.name = row.Cells["ColumnEnoRelayName"].Value.ToString();
                    enoRelay.id = (int)row.Cells["ColumnEnoRelayCloudId"].Value;
                    lIdx = (int)row.Cells["ColumnEnoRelayIdx"].Value;
                    if (lIdx < 0)
                    {
                        lIdx = FindNextEnoRelayIdx();
                    }
                    enoRelay.idx = lIdx;
                    row.Cells["ColumnEnoRelayIdx"].Value = lIdx;
                    wizSys.enOceanRelays.Add(enoRelay);
                }
                catch (Exception)
                {
                }
            }


        }
        /// <summary>
        /// Accepts exactly eight characters that int.Parse reads as hex. Because eight hex digits
        /// always fit in an int, the parse fails only on characters that are not hex digits. The
        /// single character "0" is accepted as well, but only while enoAllowAdr0 is set.
        /// </summary>
        private bool ValidateEnoId()
        {
            bool idOk = false;
            if (textBoxEnoId.Text.Length == 8)
            {
                try
                {
                    int.Parse(textBoxEnoId.Text, System.Globalization.NumberStyles.HexNumber);
                    idOk = true;
                }
                catch (Exception)
                {
                }
            }
            if (wizCtrl.enoAllowAdr0)
            {
                if (textBoxEnoId.Text == "0")
                {
                    idOk = true;
                }
            }


            return idOk;
        }
        /// <summary>
        /// Accepts names of two or more characters. An empty or one-character name fails.
        /// </summary>
        private bool ValidateEnoName()
        {
            bool nameOk = false;

            if (textBoxEnoName.Text.Length > 1)
            {
                nameOk = true;
            }


            return nameOk;
        }
        /// <summary>
        /// Returns the lowest relay index from 1001 upward that no relay row holds. For example,
        /// {1001, 1002, 1005} give 1003. Unassigned rows hold -1, which never blocks this range.
        /// </summary>
        private int FindNextEnoRelayIdx()
        {
            int idx = 1001;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (DataGridViewRow row in dataGridViewEnoRelays.Rows)
            {
                int lIdx = (int)row.Cells["ColumnEnoRelayIdx"].Value;
                usedIdxs.Add(lIdx);
            }
            while (!free)
            {
                if (usedIdxs.Contains(idx))
                    idx++;
                else
                    free = true;
            }
            return idx;
        }
        /// <summary>
        /// Finds the lowest configuration number from 0 upward that no type 0x09 row uses; rows of
        /// other types are ignored. Once every value from 0 to 0x7E is taken, the search reaches
        /// 0x7F and 0 is returned, so that value can repeat.
        /// </summary>
        private int FindNextType9Cnf()
        {
            int idx = 0;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int lTypeInt = (int)row.Cells["ColumnEnoTypeInt"].Value;
                int lIdx = (int)row.Cells["ColumnCnf"].Value;
                if (lTypeInt == 0x09)
                {
                    usedIdxs.Add(lIdx);
                }
            }
            while (!free)
            {
                if (usedIdxs.Contains(idx))
                    idx++;
                else
                    free = true;
            }
            if (idx >= 0x7F)
                idx = 0;
            return idx;
        }
        // used for types with more than one adr/idx
        private int FindNextIdx(int cnt)
        {
            // Starts at 1 and moves up one step at a time until cnt consecutive indexes are all
            // free. For example, a type 0x04 row at 1 (blocking 1 to 4) and another row at 6:
            // FindNextIdx(4) rejects 1 to 6, because 6 is used or 5 to 8 overlaps it, and returns
            // 7.
            int idx = 1;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int lIdx = (int)row.Cells["ColumnIdx"].Value;
                usedIdxs.Add(lIdx);
                if ((int)row.Cells["ColumnEnoTypeInt"].Value == 0x04)
                {
                    usedIdxs.Add(lIdx + 1);
                    usedIdxs.Add(lIdx + 2);
                    usedIdxs.Add(lIdx + 3);
                }
            }
            while (!free)
            {
                bool ok = true;
                for (int i = 0; i < cnt; i++)
                {
                    if (usedIdxs.Contains(idx + i))
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok)
                    free = true;
                else
                    idx++;
            }
            return idx;
        }
        /// <summary>
        /// Same search as FindNextIdx, but it starts at 0x1FD and a type 0x12 row blocks its own
        /// index and the one after it. For example, one type 0x12 row at 0x1FD: cnt 2 rejects 0x1FD
        /// and 0x1FE and returns 0x1FF.
        /// </summary>
        private int FindNextSmartAckIdx(int cnt = 1)
        {
            int idx = 0x1FD;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int lIdx = (int)row.Cells["ColumnIdx"].Value;
                usedIdxs.Add(lIdx);
                if ((int)row.Cells["ColumnEnoTypeInt"].Value == 0x12)
                {
                    usedIdxs.Add(lIdx + 1);
                }
            }
            while (!free)
            {
                bool ok = true;
                for (int i = 0; i < cnt; i++)
                {
                    if (usedIdxs.Contains(idx + i))
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok)
                    free = true;
                else
                    idx++;
            }
            return idx;
        }
        /// <summary>
        /// Tries 20000, 20010, 20020 and so on, taking the first value that no row holds exactly.
        /// Values in between, such as 20005, do not block a slot.
        /// </summary>
        private int FindNextMultipleOutputIdx()
        {
            int idx = 20000;
            bool free = false;
            List<int> usedIdxs = new List<int>();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int lIdx = (int)row.Cells["ColumnIdx"].Value;
                usedIdxs.Add(lIdx);
            }
            while (!free)
            {
                bool ok = true;

                if (usedIdxs.Contains(idx))
                {
                    ok = false;
                }

                if (ok)
                    free = true;
                else
                {
                    idx += 10;
                }
            }
            return idx;
        }

        /// <summary>
        /// Redraws the EnOcean controls for wizCtrl.enoState. Add, Delete and Edit are enabled only
        /// in IDLE, and Cancel and Apply only in the other three states. In DELETE the device group
        /// box stays disabled, so the fields cannot be edited while a delete waits to be applied.
        /// </summary>
        private void EnOceanUpdateButtonsAndInfo()
        {
            switch (wizCtrl.enoState)
            {
                case WizCtrl.EnoState.IDLE:
                    buttonEnoAdd.Enabled = true;
                    buttonEnoDelete.Enabled = true;
                    buttonEnoEdit.Enabled = true;
                    buttonEnoCancel.Enabled = false;
                    buttonEnoApply.Enabled = false;

                    groupBoxEnOceanDev.Text = "EnOcean device information";
                    groupBoxEnOceanDev.Enabled = false;
                    labelEnoOprState.Text = "";

                    // IDLE and ADDING clear the grid selection, so no row stays highlighted when
                    // the device fields are not showing that row.
                    dataGridViewEno.ClearSelection();

                    break;
                case WizCtrl.EnoState.EDIT:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;

                    groupBoxEnOceanDev.Text = "Editing EnOcean device";
                    groupBoxEnOceanDev.Enabled = true;
                    labelEnoOprState.Text = "Editing device";

                    break;
                case WizCtrl.EnoState.ADDING:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;

                    dataGridViewEno.ClearSelection();

                    groupBoxEnOceanDev.Text = "Adding EnOcean device";
                    groupBoxEnOceanDev.Enabled = true;
                    labelEnoOprState.Text = "Adding device";


                    break;
                case WizCtrl.EnoState.DELETE:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;

                    groupBoxEnOceanDev.Text = "Deleting EnOcean device";
                    groupBoxEnOceanDev.Enabled = false;
                    labelEnoOprState.Text = "Deleting device";

                    break;
                default:
                    break;
            }
        }


        private void buttonEnoAddExecute_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only moves to the DELETE state and redraws the controls. No row is removed here.
        /// </summary>
        private void buttonEnoDelete_Click(object sender, EventArgs e)
        {
            wizCtrl.enoState = WizCtrl.EnoState.DELETE;
            EnOceanUpdateButtonsAndInfo();
        }

        /// <summary>
        /// Only switches state here. The row the user then selects fills the fields, and Apply
        /// writes them back into it.
        /// </summary>
        private void buttonEnoEdit_Click(object sender, EventArgs e)
        {
            wizCtrl.enoState = WizCtrl.EnoState.EDIT;
            EnOceanUpdateButtonsAndInfo();
        }
        /// <summary>
        /// Removes the grid row of the current cell and gives back one EnOcean device's points. The
        /// points are given back first, so they are released even if CurrentCell is null and
        /// reading its row index throws; the catch hides that exception.
        /// </summary>
        private void EnoExecuteDelete()
        {
            try
            {
                PointCalculate(FeaturePointEnum.EnOceanDevice, PointDirection.DeleteComponent);
                int currentCellRow = dataGridViewEno.CurrentCell.RowIndex;
                if (currentCellRow > -1)
                {
                    dataGridViewEno.Rows.RemoveAt(currentCellRow);
                    dataGridViewEno.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        private void buttonEnoAddCancel_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Gives live feedback while typing: the ID box turns red whenever ValidateEnoId rejects
        /// the text.
        /// </summary>
        private void textBoxEnoId_TextChanged(object sender, EventArgs e)
        {
            if (ValidateEnoId())
            {
                textBoxEnoId.BackColor = SystemColors.Window;
            }
            else
            {
                textBoxEnoId.BackColor = Color.Red;
            }
        }

        private void textBoxEnoName_TextChanged(object sender, EventArgs e)
        {
            if (ValidateEnoName())
            {
                textBoxEnoName.BackColor = SystemColors.Window;
            }
            else
            {
                textBoxEnoName.BackColor = Color.Red;
            }
        }
        /// <summary>
        /// Changing the type updates the ID box at once: it may lock the box or, while adding, set
        /// the ID to "0".
        /// </summary>
        private void comboBoxEnoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleSmartAckEnoId();
        }
        /// <summary>
        /// The combo positions 9, 10, 12 and 16 make the ID box read-only and allow the ID "0" in
        /// place of eight hex digits. enoAllowAdr0 is set before Text changes, because setting Text
        /// fires TextChanged and ValidateEnoId reads the flag. "0" is written only in the ADDING
        /// state, so an edited row keeps its ID.
        /// </summary>
        private void HandleSmartAckEnoId()
        {
            if (comboBoxEnoType.SelectedIndex == 9 || comboBoxEnoType.SelectedIndex == 10 ||
                comboBoxEnoType.SelectedIndex == 12 || comboBoxEnoType.SelectedIndex == 16)
            {
                textBoxEnoId.ReadOnly = true;
                wizCtrl.enoAllowAdr0 = true;
                if (wizCtrl.enoState == WizCtrl.EnoState.ADDING)
                {
                    textBoxEnoId.Text = "0";
                }
            }
            else
            {
                textBoxEnoId.ReadOnly = false;
                wizCtrl.enoAllowAdr0 = false;
            }
        }

        /// <summary>
        /// Adds a grid row from the entry fields. It returns false with no row and no points change
        /// when GlobalFeaturePoints.FeaturePoint is null.
        /// </summary>
        private bool EnOceanAddDevice()
        {

            bool success = false;
            if (GlobalFeaturePoints.FeaturePoint == null)
                return false;
            // Points are counted before the fields are validated. An ID or name that fails
            // validation still leaves PointUsed raised by one device, with no row added.
            if (!PointCalculate(FeaturePointEnum.EnOceanDevice, PointDirection.AddComponent))
                return false;

            flagdataGridViewEnoSelectChange = false;
            success = true;
            // The ID and name checks both run, so both error boxes can appear for one attempt.
            if (!ValidateEnoId())
            {
                System.Windows.Forms.MessageBox.Show("Not a legal EnOceanId. It has to be a 8 hex digit number eg 123A456B or 0 for devices that has to be paired", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            if (!ValidateEnoName())
            {
                System.Windows.Forms.MessageBox.Show("Not a legal name for the EnOcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }


            if (success)
            {
                int index;
                index = dataGridViewEno.Rows.Add();
                DataGridViewRow row = dataGridViewEno.Rows[index];
                // The ID is stored as typed, for example "0" or lower-case hex. It is only parsed
                // as hex when the page is left.
                row.Cells["ColumnEnoId"].Value = textBoxEnoId.Text;
                row.Cells["ColumnEnoName"].Value = textBoxEnoName.Text;
                row.Cells["ColumnEnoType"].Value = comboBoxEnoType.SelectedItem;
                row.Cells["ColumnEnoTypeInt"].Value = EnoceanDefs.idxToType(comboBoxEnoType.SelectedIndex);
                // The three -1 values mark the row as new. LeaveEnOceanWizPage replaces the index
                // and configuration -1 with allocated values; the cloud ID is saved as -1.
                row.Cells["ColumnCloudId"].Value = -1;
                row.Cells["ColumnIdx"].Value = -1;
                row.Cells["ColumnCnf"].Value = -1;
            }

            flagdataGridViewEnoSelectChange = true;
            return success;
        }

        #region CSV
        /// <summary>
        /// Imports a CSV, returns false if unable to do so
        /// </summary>
        /// <param name="path">The path of the CSV</param>
        /// <returns></returns>
        private bool ImportCSV_File(string path)
        {
            // Reads the whole file, then handles each line from the third on, so the first two
            // lines are never parsed. Rows add their group and devices to the csvObjectList field,
            // which is not cleared here. Groups from earlier imports therefore stay, and rows with
            // the same group number merge into one entry. The first failing check shows a message
            // and stops the loop. Groups and devices added before that point stay in the list.
            bool succeed = true;
            // These two locals outlive a single row: a GH04 ID and EUI read on one row stay in use
            // for ZigBee devices on later rows, until a non-ZigBee device resets them.
            string gh04SN = "";
            string gh04Id = "";

            try
            {
                //reads the csv file
                List<String> lines = new List<string>();
                // The file is decoded as ISO-8859-1, so each byte becomes one character and no
                // line fails to decode.
                using (var sr = new StreamReader(path, Encoding.GetEncoding("iso-8859-1")))
                {
                    string line = string.Empty;

                    while ((line = sr.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }

                for (int i = 2; i < lines.Count; i++)
                {

                    try
                    {
                        //has to be done for each row
                        //splits the rows in to there cells, split by ;
                        string[] myParts = lines[i].Split(';');
                        // Rows whose group or control ID cell is empty are skipped without a
                        // message. A row with fewer fields than a column index throws
                        // IndexOutOfRangeException, which the row's catch reports with the line
                        // number.
                        if (myParts[(int)CSV_Column.Group] != string.Empty && myParts[(int)CSV_Column.CtrlId] != string.Empty)
                        {
                            //checks if a group number is legit or not
                            int grpNr = 0;
                            // CheckLong only confirms the text parses as hex; Convert.ToInt32 then
                            // reads it as decimal. So "10" becomes group 10, while "1A" passes the
                            // check but throws here and is reported by the row's catch.
                            if (CheckLong("Gruppe", myParts[(int)CSV_Column.Group], i + 1))
                            {
                                grpNr = Convert.ToInt32(myParts[(int)CSV_Column.Group]);
                            }
                            else
                            {
                                succeed = false;
                                break;
                            }

                            //checks if the group already is contained in the csvObjectList, if yes it returns the object(the group) if there is not group it returns null 
                            CSV_Obj temp = csvObjectList.Where(x => x.grpNr == grpNr).FirstOrDefault();
                            //if the group is not created, create a new csvObject
                            if (temp == null)
                            {
                                temp = new CSV_Obj();
                                temp.HeatCtrlName = myParts[(int)CSV_Column.HeatCtrlName];
                                temp.grpNr = grpNr;

                                if (CheckLong("Inst", myParts[(int)CSV_Column.InstId], i + 1))
                                {
                                    temp.instId = Convert.ToInt32(myParts[(int)CSV_Column.InstId]);
                                }
                                else
                                {
                                    succeed = false;
                                    break;
                                }

                                //and add it to the csvObjectList
                                csvObjectList.Add(temp);
                            }


                            if (myParts[(int)CSV_Column.GH04Name] != "")
                            {
                                // Dashes are removed before the EUI check, so a dash-separated EUI
                                // of sixteen hex digits becomes the sixteen-character string
                                // CheckGH04Id requires.
                                string neutralNr = myParts[(int)CSV_Column.GH04EUI].Replace("-", "");
                                // The single & runs both checks even when the first fails, so the
                                // user sees every GH04 error on the line at once.
                                if (CheckGH04Id("SC.GH.04 ID", myParts[(int)CSV_Column.GH04Name], i + 1, 0) & CheckGH04Id("SC.GH.04 EUI", neutralNr, i + 1, 1))
                                {
                                    gh04Id = myParts[(int)CSV_Column.GH04Name];
                                    gh04SN = neutralNr;
                                }
                                else
                                {
                                    succeed = false;
                                    break;
                                }

                            }


                            //checks the id, if the cell has -- it does not contain any information and will be ignored
                            //checks the id length, if not correct length it will stop with a messagebox
                            if (myParts[(int)CSV_Column.ActuatorId] != "--")
                            {
                                if (CheckDeviceId(myParts[(int)CSV_Column.ActuatorId],i + 1))
                                {

                                    //converts the product id to a CSV device, device types gets assigned and modes gets checked
                                    CSV_Obj.Device device = CSV_Obj.ConvertCSV_GetDeviceByProductId(myParts[(int)CSV_Column.ActuatorType]);
                                    int Length = GetDeviceIdLength(device.DeviceType);

                                    if (!CheckDeviceType(device))
                                    {
                                        MessageBox.Show("A devicetype is unknown", "Unknown device type", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }

                                    if (CheckDeviceLength(myParts[(int)CSV_Column.ActuatorId], i + 1, Length))
                                    {
                                        device.Name = myParts[(int)CSV_Column.ActuatorName];
                                        device.DeviceIdString = myParts[(int)CSV_Column.ActuatorId];
                                        device.DeviceId = long.Parse(myParts[(int)CSV_Column.ActuatorId], System.Globalization.NumberStyles.HexNumber);


                                        //checks the product id of the device, and finds its class, if its ZigBee, it will add and check a SC.GH.04 unit
                                        CSV_Obj.Device temp_ = ImportCSV_GH04(device, gh04Id, gh04SN);
                                        // A ZigBee device with no GH04 data removes its whole
                                        // group entry, including devices added from earlier rows,
                                        // before the import stops.
                                        if (temp_ == null)
                                        {
                                            csvObjectList.Remove(temp);
                                            MessageBox.Show("Device " + device.Name + " is missing a SC.GH.04", "Missing SC.GH.04 device", MessageBoxButtons.OK);
                                            succeed = false;
                                            break;
                                        }

                                        // Any non-ZigBee device clears the remembered GH04 data,
                                        // so a later ZigBee device needs its own row with a GH04
                                        // name.
                                        if (temp_.DeviceType != CSV_Obj.DeviceType.ZigBee)
                                        {
                                            gh04Id = "";
                                            gh04SN = "";
                                        }

                                        //add device too actuator list
                                        temp.actuators.Add(temp_);


                                    }
                                    else
                                    {
                                        MessageBox.Show("Device " + device.Name + " has a wrong Device id length", "Wrong device id length", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    succeed = false;
                                    break;
                                }
                            }

                            // Temperature sensors go through the same steps as actuators and end
                            // up in the group's temperatures list.
                            if (myParts[(int)CSV_Column.TemperatureId] != "--")
                            {
                                if (CheckDeviceId(myParts[(int)CSV_Column.TemperatureId], i + 1))
                                {
                                    //converts the product id to a CSV device, device types gets assigned and modes gets checked
                                    CSV_Obj.Device device = CSV_Obj.ConvertCSV_GetDeviceByProductId(myParts[(int)CSV_Column.TemperatureType]);
                                    int Length = GetDeviceIdLength(device.DeviceType);

                                    if (!CheckDeviceType(device))
                                    {
                                        MessageBox.Show("A devicetype is unknown", "Unknown device type", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }

                                    if (CheckDeviceLength(myParts[(int)CSV_Column.TemperatureId], i + 1, Length))
                                    {
                                        device.Name = myParts[(int)CSV_Column.TemperatureName];
                                        device.DeviceIdString = myParts[(int)CSV_Column.TemperatureId];
                                        device.DeviceId = long.Parse(myParts[(int)CSV_Column.TemperatureId], System.Globalization.NumberStyles.HexNumber);


                                        //checks the product id of the device, and finds its class, if its ZigBee, it will add and check a SC.GH.04 unit
                                        CSV_Obj.Device temp_ = ImportCSV_GH04(device, gh04Id, gh04SN);
                                        if (temp_ == null)
                                        {
                                            csvObjectList.Remove(temp);
                                            MessageBox.Show("Device " + device.Name + " is missing a SC.GH.04", "Missing SC.GH.04 device", MessageBoxButtons.OK);
                                            succeed = false;
                                            break;
                                        }

                                        if (temp_.DeviceType != CSV_Obj.DeviceType.ZigBee)
                                        {
                                            gh04Id = "";
                                            gh04SN = "";
                                        }


                                        //add device too actuator list
                                        temp.temperatures.Add(temp_);


                                    }
                                    else
                                    {
                                        MessageBox.Show("Device " + device.Name + " has a wrong Device id length", "Wrong device id length", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    succeed = false;
                                    break;
                                }
                            }
                            // Magnet switches go through the same steps and end up in the group's
                            // blockContact list.
                            if (myParts[(int)CSV_Column.MagnetSwitchId] != "--")
                            {
                                if (CheckDeviceId(myParts[(int)CSV_Column.MagnetSwitchId], i + 1))
                                {
                                    //converts the product id to a CSV device, device types gets assigned and modes gets checked
                                    CSV_Obj.Device device = CSV_Obj.ConvertCSV_GetDeviceByProductId(myParts[(int)CSV_Column.MagnetSwitchType]);
                                    int Length = GetDeviceIdLength(device.DeviceType);

                                    if (!CheckDeviceType(device))
                                    {
                                        MessageBox.Show("A devicetype is unknown", "Unknown device type", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }

                                    if (CheckDeviceLength(myParts[(int)CSV_Column.MagnetSwitchId], i + 1, Length))
                                    {
                                        device.Name = myParts[(int)CSV_Column.MagnetSwitchName];
                                        device.DeviceIdString = myParts[(int)CSV_Column.MagnetSwitchId];
                                        device.DeviceId = long.Parse(myParts[(int)CSV_Column.MagnetSwitchId], System.Globalization.NumberStyles.HexNumber);


                                        //checks the product id of the device, and finds its class, if its ZigBee, it will add and check a SC.GH.04 unit
                                        CSV_Obj.Device temp_ = ImportCSV_GH04(device, gh04Id, gh04SN);
                                        if (temp_ == null)
                                        {
                                            csvObjectList.Remove(temp);
                                            MessageBox.Show("Device " + device.Name + " is missing a SC.GH.04", "Missing SC.GH.04 device", MessageBoxButtons.OK);
                                            succeed = false;
                                            break;
                                        }

                                        if (temp_.DeviceType != CSV_Obj.DeviceType.ZigBee)
                                        {
                                            gh04Id = "";
                                            gh04SN = "";
                                        }

                                        //add device too actuator list
                                        temp.blockContact.Add(temp_);


                                    }
                                    else
                                    {
                                        MessageBox.Show("Device " + device.Name + " has a wrong Device id length", "Wrong device id length", MessageBoxButtons.OK);
                                        succeed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    succeed = false;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        succeed = false;
                        MessageBox.Show(e.Message, $"Error in line {i + 1}", MessageBoxButtons.OK);
                        break;
                    }

                }

            }
            catch (IOException)
            {
                succeed = false;
                MessageBox.Show("The file is open in an other program", "Error", MessageBoxButtons.OK);
            }
            catch (Exception)
            {
                succeed = false;
            }

            return succeed;
        }

        /// <summary>
        /// Returns the same device object. A ZigBee device gets the remembered GH04 name and
        /// serial, or null when the name is empty or the serial is "--". Devices of other types
        /// come back unchanged, even when GH04 data is present.
        /// </summary>
        private CSV_Obj.Device ImportCSV_GH04(CSV_Obj.Device device, string gh04Id, string gh04SN)
        {
            //if device is ZigBee, check if gh04name and gh04sn is not "", if the are add them do the device
            if (device.DeviceType == CSV_Obj.DeviceType.ZigBee)
            {
                if (!String.IsNullOrEmpty(gh04Id) && !gh04SN.Equals("--"))
                {
                    device.GH04Name = gh04Id;
                    device.GH04SN = gh04SN;
                }
                else return null;
            }
            return device;
        }

        /// <summary>
        /// Gets the expected device id length based on the device type
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        private int GetDeviceIdLength(CSV_Obj.DeviceType deviceType)
        {
            //if device is enocean
            int Length = 0;
            if (deviceType == CSV_Obj.DeviceType.Enocean)
            {
                Length = 8;
            }
            else if (deviceType == CSV_Obj.DeviceType.ZigBee)
            {
                Length = 16;
            }

            return Length;
        }
        /// <summary>
        /// A device's type is known when it is EnOcean, or ZigBee with a product id that names
        /// one of the ZigBee device types.
        /// </summary>
        private bool CheckDeviceType(CSV_Obj.Device device)
        {
            bool result = false;
            // ProductId is matched against the integer value of each id in
            // ZigBeeDevTypes.zbDevTypes. Non-ZigBee types pass this check without that lookup.
            if (device.DeviceType != CSV_Obj.DeviceType.Unknown &&
                (device.DeviceType != CSV_Obj.DeviceType.ZigBee || ZigBeeDevTypes.zbDevTypes.Any(a => (int)a.id == device.ProductId)))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Checks if a device is the correct length
        /// </summary>
        /// <param name="id">Id of device</param>
        /// <param name="line">Line the device is written to</param>
        /// <returns></returns>
        private bool CheckDeviceLength(string id, int line, int length)
        {
            // The length must match exactly, so leading zeros count: "00A1B2C3" has length 8,
            // while "A1B2C3" fails for an Enocean device.
            if (id.Length != length)
            {
                MessageBox.Show($"Wrong device id {id} length in line {line}", "Wrong device id length", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        private bool CheckDeviceId(string id, int line)
        {
            long Id;
            // Succeeds for any hex text that fits in a long, so up to sixteen digits pass. The
            // length is checked separately by CheckDeviceLength.
            bool o = long.TryParse(id, System.Globalization.NumberStyles.HexNumber, null, out Id);
            if (!o)
            {
                MessageBox.Show($"Wrong device id {id} in line {line}", "Wrong device id", MessageBoxButtons.OK);
            }
            return o;
        }

        /// <summary>
        /// Checks if the id and serial number of the GH04 is of correct length
        /// </summary>
        /// <param name="cellname">The name of the cell (Collumn)</param>
        /// <param name="cellvalue">The value in the cell</param>
        /// <param name="line">The given line of the cell</param>
        /// <param name="type">If type is 0 it will check if id is proper, if its 1 then it will check if the serial number is proper</param>
        /// <returns></returns>
        private bool CheckGH04Id(string cellname, string cellvalue, int line, int type)
        {
            try
            {
                //checks if value is < 2
                if (type == 0 && cellvalue.Length < 2)
                {
                    MessageBox.Show($"Wrong length of GH.04 id ({cellvalue}) in line {line}", "Wrong length of GH.04 id", MessageBoxButtons.OK);
                    return false;
                }
                else if (type == 1 && cellvalue.Length != 16)
                {
                    MessageBox.Show($"Wrong length of GH.04 SN  ({cellvalue}) in line {line}", "Wrong length of GH.04 serial number", MessageBoxButtons.OK);
                    return false;
                }

                //checks if serial number can be parsed to a long, is serial number is string it will throw an exceptiom
                if (type == 1)
                    long.Parse(cellvalue, System.Globalization.NumberStyles.HexNumber);
                return true;
            }
            catch (Exception)
            {
                //if error, throw massage requesting a number
                MessageBox.Show($"Wrong GH.04 id or SN ({cellvalue}) in line {line}", "Wrong GH.04 id or SN", MessageBoxButtons.OK);
                return false;
            }

        }
        /// <summary>
        /// Checks if a given value is a number
        /// </summary>
        /// <param name="cellname"></param>
        /// <param name="cellvalue"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        private bool CheckLong(string cellname, string cellvalue, int line)
        {
            long temp;
            // Parses the text as hex, so "12" and "1F" pass while "1G" and an empty cell fail. A
            // failure shows which cell and line are wrong.
            bool result = long.TryParse(cellvalue, System.Globalization.NumberStyles.HexNumber, null, out temp);
            if (!result)
            {
                MessageBox.Show($"Wrong value ({cellvalue}) in {cellname} in line {line}", "Wrong value in " + cellname, MessageBoxButtons.OK);

            }
            return result;
        }
        #endregion
        #endregion

        /// <summary>
        /// Works only from IDLE, so a second click during an add, edit or delete does nothing.
        /// </summary>
        private void buttonEnoAdd_Click(object sender, EventArgs e)
        {
            if (wizCtrl.enoState == WizCtrl.EnoState.IDLE)
            {
                // The state is set to ADDING before HandleSmartAckEnoId runs, because that method
                // writes "0" into the ID only in ADDING.
                wizCtrl.enoState = WizCtrl.EnoState.ADDING;
                EnOceanUpdateButtonsAndInfo();
                // Prefills an ID that passes ValidateEnoId, so the box starts without the red
                // background. HandleSmartAckEnoId then replaces it with "0" when the selected type
                // uses ID 0.
                textBoxEnoId.Text = "12345678";
                textBoxEnoName.Text = "";
                HandleSmartAckEnoId();
            }
        }
    }
}
