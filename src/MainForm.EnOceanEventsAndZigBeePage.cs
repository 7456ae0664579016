/*
 * Handles the EnOcean and ZigBee device pages of the main form. On the EnOcean page,
 * wizCtrl.enoState decides what a grid selection and the Apply button do, and the flag
 * flagdataGridViewEnoSelectChange is switched off around changes made from code so the selection
 * handler does not react to them. A CSV import keeps only data for the current installation
 * (wizSys.instId) and sends each device either into the EnOcean grid or into wizSys.zbDevices,
 * after a feature point check through PointCalculate. ZigBee devices live in wizSys.zbDevices, and
 * ShowZigBeeDevices rebuilds the grid from that list after each change. The grid shows each eui
 * with dashes, so the handlers strip "-" before looking a device up by eui.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Models;
using System.Net.Http;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TelriVex.Cloud;
using TelriVex.Helpers;
using static TelriVex.Helpers.ScUtil;
using System.Globalization;
using System.Text.RegularExpressions;
using static TelriVex.Cloud.CloudDevice;
using TelriVex.GuiComponents;
using log4net;
using System.IO.Ports;
using static TelriVex.ZigBeeDevTypes;

namespace TelriVex
{
    public partial class MainForm : Form
    {
        #region EnOcean Events

        /// <summary>
        /// Runs only while flagdataGridViewEnoSelectChange is set. In ADDING and IDLE no grid row
        /// may stay selected. In EDIT the current row's id, name and type are copied into the edit
        /// controls. DELETE leaves the selection alone. EnOceanUpdateButtonsAndInfo is called even
        /// while the flag is off, so the buttons follow every selection change.
        /// </summary>
        private void dataGridViewEno_SelectionChanged(object sender, EventArgs e)
        {
            //Set selecteddevice if we select a device from datagridviewdevices
            if (flagdataGridViewEnoSelectChange)
            {
                // CurrentCell is null when the grid has no current cell, and a cell value may be
                // null; the exception is swallowed and the edit controls keep their old text.
                try
                {
                    int idx = dataGridViewEno.CurrentCell.RowIndex;

                    switch (wizCtrl.enoState)
                    {
                        case WizCtrl.EnoState.ADDING:
                            dataGridViewEno.ClearSelection();
                            break;

                        case WizCtrl.EnoState.EDIT:
                            if (idx > -1)
                            {
                                DataGridViewRow row = dataGridViewEno.Rows[idx];

                                textBoxEnoId.Text = row.Cells["ColumnEnoId"].Value.ToString();
                                textBoxEnoName.Text = row.Cells["ColumnEnoName"].Value.ToString();
                                // IndexOf gives -1 when the type string is not among the combo
                                // items, and a SelectedIndex of -1 leaves the combo with no
                                // selection.
                                int t = comboBoxEnoType.Items.IndexOf(row.Cells["ColumnEnoType"].Value.ToString());
                                comboBoxEnoType.SelectedIndex = t;
                            }

                            break;

                        case WizCtrl.EnoState.IDLE:
                            dataGridViewEno.ClearSelection();
                            break;

                        case WizCtrl.EnoState.DELETE:
                            
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
            EnOceanUpdateButtonsAndInfo();
        }


        /// <summary>
        /// Acts on the wizard state and then leaves the page. ADDING returns to IDLE only when
        /// EnOceanAddDevice succeeds. DELETE always returns to IDLE. EDIT returns to IDLE only when
        /// both checks pass. IDLE stays IDLE. The selection flag is off for the whole method, so
        /// grid changes made here do not run the selection handler and overwrite the edit controls.
        /// </summary>
        private void buttonEnoApply_Click(object sender, EventArgs e)
        {
            //Turn off clearselection event if nothing is selected in datagridview
            flagdataGridViewEnoSelectChange = false;

            switch (wizCtrl.enoState)
            {
                case WizCtrl.EnoState.ADDING:
                    // On a failed add the state stays ADDING, so the user can correct the input
                    // and press Apply again.
                    if(EnOceanAddDevice())
                        wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    break;

                case WizCtrl.EnoState.DELETE:
                    EnoExecuteDelete();
                    wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    // Clears the selection after the delete so no row stays marked as the next
                    // delete target.
                    dataGridViewEno.ClearSelection();
                    break;

                case WizCtrl.EnoState.EDIT:
                    try
                    {
                        // With no current cell this throws, the catch below ignores it, and the
                        // state stays EDIT.
                        int idx = dataGridViewEno.CurrentCell.RowIndex;
                        if (idx > -1)
                        {
                            bool update = true;
                            // The row cells are written only when both checks pass; a failed
                            // check leaves the row as it was and the page in EDIT.
                            if (!ValidateEnoId())
                            {
                                MessageBox.Show("Not a legal EnOceanId. It has to be a 8 hex digit number eg 123A456B or 0 for devices that has to be paired", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                update = false;
                            }

                            // Both checks always run, so bad input for both fields shows two
                            // message boxes one after the other.
                            if (!ValidateEnoName())
                            {
                                MessageBox.Show("Not a legal name for the EnOcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                update = false;
                            }

                            //New values
                            if (update)
                            {
                                DataGridViewRow row = dataGridViewEno.Rows[idx];
                                row.Cells["ColumnEnoId"].Value = textBoxEnoId.Text;
                                row.Cells["ColumnEnoName"].Value = textBoxEnoName.Text;
                                row.Cells["ColumnEnoType"].Value = comboBoxEnoType.SelectedItem;
                                // The row keeps the display text in ColumnEnoType and the numeric
                                // type in ColumnEnoTypeInt. The numeric type comes from the combo
                                // index through EnoceanDefs.idxToType, so the two columns stay in
                                // step.
                                row.Cells["ColumnEnoTypeInt"].Value = EnoceanDefs.idxToType(comboBoxEnoType.SelectedIndex);
                                wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;

                case WizCtrl.EnoState.IDLE:
                    wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    break;
            }

           // Runs in every state, including after a failed add or edit, so the buttons always
           // match the state that is left.
           EnOceanUpdateButtonsAndInfo();
            LeaveEnOceanWizPage();

            //Turn on clearselection event if nothing is selected in datagridview
            flagdataGridViewEnoSelectChange = true;
        }

        /// <summary>
        /// Lets the user pick a .csv file and imports it. csvObjectList is emptied first, so it
        /// holds only this file's data. If ImportCSV_File fails, only an error box is shown.
        /// Devices whose id is already known, or that PointCalculate refuses, are skipped and not
        /// counted.
        /// </summary>
        private void AddCSVFile()
        {
            FileDialog fileDialog = openFileDialogCSV;
            fileDialog.Filter = "Supported format (csv) | *.csv";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                int actCount = 0;
                int tempCount = 0;
                int blockCount = 0;

                csvObjectList.Clear();
                if (ImportCSV_File(fileDialog.FileName))
                {
                    // Only select installation with the same instId as current, the others is added in future
                    // installations
                    csvObjectList = csvObjectList.Where(i => i.instId == wizSys.instId).ToList();

                    // Every actuator, temperature and block contact of each matching installation
                    // goes through AddDevicesToDataGrid. For example, 3 actuators of which 1 is
                    // already known give actCount 2.
                    foreach (CSV_Obj csv in csvObjectList)
                    {
                        foreach (CSV_Obj.Device currDevice in csv.actuators)
                        {
                            if (AddDevicesToDataGrid(currDevice))
                                actCount++;
                        }
                        foreach (CSV_Obj.Device currDevice in csv.temperatures)
                        {
                            if (AddDevicesToDataGrid(currDevice))
                                tempCount++;
                        }
                        foreach (CSV_Obj.Device currDevice in csv.blockContact)
                        {
                            if (AddDevicesToDataGrid(currDevice))
                                blockCount++;
                        }
                    }

                    // The check is made after the instId filter, so a file that holds only other
                    // installations ends here. A file whose devices all already exist still
                    // reports success, with zero counts.
                    if (!csvObjectList.Any())
                    {
                        MessageBox.Show("There was no data for the installation in the file", "Import OK", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // The counts include EnOcean and ZigBee devices together, because each
                        // list is counted whatever DeviceType its entries have.
                        MessageBox.Show("Data is imported." + Environment.NewLine + $"There was {actCount} actuators, " +
                            $"{tempCount} temperatures " + $"and {blockCount} magnetswitches.", "Import OK", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    MessageBox.Show("Import failed!", "Import error", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Both import buttons share one import. AddDevicesToDataGrid sorts each device by its
        /// type, so either button brings in both EnOcean and ZigBee devices.
        /// </summary>
        private void buttonEnoAddCSV_Click(object sender, EventArgs e)
        {
            AddCSVFile();
        }

        private void buttonZigBeeAddCSV_Click(object sender, EventArgs e)
        {
            AddCSVFile();
        }


        /// <returns>True if device added to data grid</returns>
        bool AddDevicesToDataGrid(CSV_Obj.Device device)
        {
            // Returns true only when a new EnOcean row or a new ZigBee device was created. Feature
            // points are checked before the duplicate test in both branches. A device type other
            // than Enocean or ZigBee is ignored and returns false.
            bool retval = false;
            if (device.DeviceType == CSV_Obj.DeviceType.Enocean)
            {
                if (PointCalculate(FeaturePointEnum.EnOceanDevice, PointDirection.AddComponent))
                {
                    // Parses the id as hex without a try block, so a non-hex id throws to the
                    // caller. With 8 digits the top bit gives a negative int; for example
                    // "FFFFFFFF" becomes -1.
                    int enoceanHexId = int.Parse(device.DeviceIdString, System.Globalization.NumberStyles.HexNumber);
                    // A device counts as a duplicate only when both id and product id match an
                    // entry in wizSys.enOceans. The same id with another type is added. Rows
                    // already in the grid are not checked.
                    if (wizSys.enOceans.Where(x => (x.enoId == enoceanHexId && x.type == device.ProductId)).Count() == 0)
                    {
                        int row = dataGridViewEno.Rows.Add();
                        DataGridViewRow newRow = dataGridViewEno.Rows[row];
                        newRow.Cells["ColumnEnoId"].Value = device.DeviceIdString;
                        newRow.Cells["ColumnEnoName"].Value = device.Name;
                        newRow.Cells["ColumnEnoType"].Value = EnoceanDefs.typeString(device.ProductId);
                        newRow.Cells["ColumnEnoTypeInt"].Value = device.ProductId;
                        // New rows get -1 in the cloud id, index and cnf columns, the same value
                        // buttonEnoRelayAdd_Click gives the relay id columns.
                        newRow.Cells["ColumnCloudId"].Value = -1;
                        newRow.Cells["ColumnIdx"].Value = -1;
                        newRow.Cells["ColumnCnf"].Value = -1;
                        LeaveEnOceanWizPage();
                        retval = true;
                    }
                }
            }
            else if (device.DeviceType == CSV_Obj.DeviceType.ZigBee)
            {
                if (PointCalculate(FeaturePointEnum.ZigBeeDevice, PointDirection.AddComponent))
                {
                    // A link with an unknown GH04SN becomes a new SquidLinkGUI in
                    // flowLayoutPanelSCGH04. It is not added to wizSys.squidLinks here, so the
                    // FindIndex below finds it only if it is in that list by then. Creating a link
                    // does not by itself make the method return true.
                    if (wizSys.squidLinks.Where(x => (x.Eui == device.GH04SN)).Count() == 0)
                    {
                        CloudSquidLink squidLink = new CloudSquidLink();
                        squidLink.Device = new CloudDevice();
                        squidLink.Eui = device.GH04SN;
                        squidLink.Device.Name = device.GH04Name;
                        var squidLinkGui = new SquidLinkGUI() { SquidLink = squidLink };
                        squidLinkGui.DockChanged += DeleteSCGH04;
                        flowLayoutPanelSCGH04.Controls.Add(squidLinkGui);
                        
                        LeaveGH04WizPage();
                    }

                    // ZigBee duplicates are detected by eui alone, not by type.
                    if (wizSys.zbDevices.Where(x => (x.eui == device.DeviceIdString)).Count() == 0)
                    {
                        ZigBeeDevice zb = new ZigBeeDevice();
                        zb.eui = device.DeviceIdString;
                        zb.name = device.Name;
                        // ImportCSV_File refuses a product id that no type has, so a type is
                        // found.
                        zb.devType = zbDevTypes.Where(a => (int)a.id == device.ProductId).FirstOrDefault();
                        zb.idx = FindNextZbIdx();
                        // Find squidlink
                        int foundIdx = wizSys.squidLinks.FindIndex(x => (x.Eui == device.GH04SN));
                        // No link with this GH04SN in wizSys.squidLinks means the device is stored
                        // without one.
                        if (foundIdx < 0)
                            zb.cloudSquidLink = null;
                        else
                            zb.cloudSquidLink = wizSys.squidLinks[foundIdx];

                        wizSys.zbDevices.Add(zb);
                        retval = true;
                    }
                    // Rebuilds the ZigBee grid after every ZigBee device that passes the point
                    // check, even when nothing new was added.
                    ShowZigBeeDevices();
                }
            }

            return retval;
        }
        #endregion

        /// <summary>
        /// Adds a relay row when the name has at least 2 characters. The relay gets -1 as cloud id
        /// and index. No feature point check or duplicate check is made.
        /// </summary>
        private void buttonEnoRelayAdd_Click(object sender, EventArgs e)
        {
            //Turn off clearselection event if nothing is selected in datagridview
           flagdataGridViewEnoSelectChange = false;

            bool update = true;

            if (textBoxEnoRelayName.Text.Length < 2)
            {
                MessageBox.Show("Not a legal name for the EnOcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                update = false;
            }

            if (update)
            {
				int row = dataGridViewEnoRelays.Rows.Add();
				DataGridViewRow newRow = dataGridViewEnoRelays.Rows[row];

				newRow.Cells["ColumnEnoRelayName"].Value = textBoxEnoRelayName.Text;
				newRow.Cells["ColumnEnoRelayCloudId"].Value = -1;
				newRow.Cells["ColumnEnoRelayIdx"].Value = -1;
			}

			//Turn on clearselection event if nothing is selected in datagridview
			flagdataGridViewEnoSelectChange = true;
		}

		/// <summary>
		/// Removes the current relay row. With no current cell, the exception is swallowed and
		/// nothing is removed.
		/// </summary>
		private void buttonEnoRelayDelete_Click(object sender, EventArgs e)
		{
			try
			{
				int idx = dataGridViewEnoRelays.CurrentCell.RowIndex;
				if (idx > -1)
				{
					dataGridViewEnoRelays.Rows.RemoveAt(idx);
					dataGridViewEnoRelays.Refresh();
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Renames the current relay row from the name text box. No current cell means nothing
		/// changes.
		/// </summary>
		private void buttonEnoRelayApply_Click(object sender, EventArgs e)
		{
			//Turn off clearselection event if nothing is selected in datagridview
			flagdataGridViewEnoSelectChange = false;

			try
			{
				int idx = dataGridViewEnoRelays.CurrentCell.RowIndex;
				if (idx > -1)
				{
					// A name shorter than 2 characters is refused and the row keeps its name.
					if (textBoxEnoRelayName.Text.Length < 2)
					{
						MessageBox.Show("Not a legal name for the EnOcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						DataGridViewRow row = dataGridViewEnoRelays.Rows[idx];
						row.Cells["ColumnEnoRelayName"].Value = textBoxEnoRelayName.Text;
					}
				}
			}
			catch (Exception)
			{
			}

			//Turn on clearselection event if nothing is selected in datagridview
			flagdataGridViewEnoSelectChange = true;
		}

        /// <summary>
        /// Refreshes the grid, then drops every device's link that is not in wizSys.squidLinks.
        /// Contains uses the list's equality test, so a device whose link is already null also ends
        /// with null.
        /// </summary>
        void EnterZigBeeDevPage()
        {
            ShowZigBeeDevices();
            //Hvis Zigbeedevice har SquidLink feltet sat, men ligger ikke i cloudsquidlinks -> sæt SquidLink til null
            foreach(ZigBeeDevice zb in wizSys.zbDevices)
            {
                if (wizSys.squidLinks.Contains(zb.cloudSquidLink) == false)
                    zb.cloudSquidLink = null;
            }

        }

        void LeaveZigBeeDevPage()
        {

        }

        /// <summary>
        /// Opens the add dialog again and again. Cancel always ends the loop; after a successful
        /// add, the form's AddNew decides whether it opens again. The last chosen link index and
        /// type are passed to the next dialog, so a run of similar devices needs fewer clicks.
        /// </summary>
        private void buttonZigBeeDevAdd_Click(object sender, EventArgs e)
        {
            //send device as argument, and then combobox devtype will be set accordingly
            bool addNew = false;
            // -1 means no link and no type preset on the first pass.
            int oldslId = -1;
            int oldZbTypeId = -1;
            do
            {
                var form = new FormZigBeeDev(wizSys.zbDevices);

                form.SetSquidLinks(wizSys.squidLinks);
                form.SetSquidLinkIndex(oldslId);        // After first time we set selected squidId to the added device
                form.SetZbTypeId(oldZbTypeId);  // Set selected type from earlier
                form.AddNew = addNew;

                // If ok is pressed, create and add device to data
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // PointCalculate runs only when GlobalFeaturePoints.FeaturePoint is set, so
                    // without it no device is added and no points are counted.
                    if (GlobalFeaturePoints.FeaturePoint != null &&
                        PointCalculate(FeaturePointEnum.ZigBeeDevice, PointDirection.AddComponent)) 
                    {
                        ZigBeeDevice zb = new ZigBeeDevice();
                        zb.eui = form.eui;
                        zb.name = form.name;
                        zb.devType = form.type;
                        zb.idx = FindNextZbIdx();

                        oldslId = form.GetSquidLinkIndex();
                        oldZbTypeId = form.GetZbTypeId();

                        // The index refers to wizSys.squidLinks, the same list given to the form
                        // through SetSquidLinks; a negative index means no link.
                        if (oldslId < 0)
                            zb.cloudSquidLink = null;
                        else
                            zb.cloudSquidLink = wizSys.squidLinks[oldslId];

                        wizSys.zbDevices.Add(zb);
                        ShowZigBeeDevices();
                        addNew = form.AddNew;
                    }
                }
                else
                    addNew = false;
            }
            while (addNew);
        }

        /// <summary>
        /// Gives all selected ZigBee devices one link chosen in FormZigBeeGH04. The devices are
        /// found by eui after removing the dashes the grid shows. If no device in the list has that
        /// eui, FirstOrDefault adds null to foundDevices.
        /// </summary>
        private void buttonChangeGH04_Click(object sender, EventArgs e)
        {
            var foundDevices = new List<ZigBeeDevice>();
            var selectedRows = dataGridViewZigBeeDev.SelectedRows;
            if (selectedRows.Count > 0)
            {
                // Find zb devices associated with selected row
                foreach (DataGridViewRow row in selectedRows)
                {
                    string eui = row.Cells["dataGridViewTextBoxColumnEui"].Value as string;
                    // Remove dash
                    eui = eui.Replace("-", "");

                    ZigBeeDevice zb = (from c in wizSys.zbDevices where c.eui == eui select c).FirstOrDefault();

                    foundDevices.Add(zb);
                }

                var form = new FormZigBeeGH04();
                form.SetSquidLinks(wizSys.squidLinks);

                // Only preset form, if there is only one squidlink attached
                var distinctList = foundDevices.Select(x => x.cloudSquidLink).Distinct().ToList();
                // The dialog is preset only when every selected device has the same link, which
                // may be null. For example, two devices on link A and one on link B give two
                // distinct values, so the preset is -1.
                if (distinctList.Count() == 1)
                {
                    CloudSquidLink sl = distinctList.FirstOrDefault();
                    int foundSquidLinkIdx = wizSys.squidLinks.IndexOf(sl);
                    form.SetSquidLinkIndex(foundSquidLinkIdx);
                }
                else
                {
                    form.SetSquidLinkIndex(-1);
                }

                // If ok is pressed, then run throug all found devives and insert squidlink
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach(ZigBeeDevice zb in foundDevices)
                    {
                        // The same index is read for each device, so every selected device ends on
                        // one link, or on none when the index is negative.
                        int sqlId = form.GetSquidLinkIndex();
                        if (sqlId < 0)
                            zb.cloudSquidLink = null;
                        else
                            zb.cloudSquidLink = wizSys.squidLinks[sqlId];
                    }
                    ShowZigBeeDevices();
                }

            }else
            {
                MessageBox.Show("No ZigBee devices are selected. If you want to change SC.GH.01 for a ZigBee device, please select a ZigBee device first, and click again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks for confirmation before checking the count, so the prompt can show 0. Each selected
        /// device gets a PointCalculate delete call, is removed from wizSys.zbDevices, and is
        /// removed from the first group that holds its eui. An emptied group is kept. The grid is
        /// not changed during the loop, so SelectedRows stays valid. It is rebuilt once afterwards.
        /// </summary>
        private void buttonZigBeeDevDelete_Click(object sender, EventArgs e)
        {
            var selectedRows = dataGridViewZigBeeDev.SelectedRows;

            if (MessageBox.Show($"Do you want to delete the {selectedRows.Count} selected ZigBee devices?", "Information",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (selectedRows.Count <= 0) return;
                // The current row index is read before anything is deleted, so it is used to pick
                // a row to select afterwards.
                int oldIdx = dataGridViewZigBeeDev.CurrentRow.Index;
                foreach (DataGridViewRow row in selectedRows)
                {

                    // Called once per selected row, before the device is looked up; its result is
                    // not used.
                    PointCalculate(FeaturePointEnum.ZigBeeDevice, PointDirection.DeleteComponent);
                    string eui = row.Cells["dataGridViewTextBoxColumnEui"].Value as string;
                    // Remove dash
                    eui = eui.Replace("-", "");

                    ZigBeeDevice zb = (from c in wizSys.zbDevices where c.eui == eui select c).FirstOrDefault();

                    //Slet zb enhed
                    wizSys.zbDevices.Remove(zb);

                    //Slet zb enhed i zb gruppe
                    ZigBeeGroup zbGroup = (from zbg in wizSys.zbGroups where
                                           (from zb1 in zbg.SquidLinkDevice where zb1.eui == eui select zb1).FirstOrDefault()
                                           !=null select zbg).FirstOrDefault();

                    if (zbGroup != null)
                    {
                        ZigBeeDevice zbl = (from sl in zbGroup.SquidLinkDevice where sl.eui == eui select sl).FirstOrDefault();
                        if (zbl != null)
                        {
                            zbGroup.SquidLinkDevice.Remove(zbl);
                            // dont remove, if SquidLinkDevices count is (0) else zbg.Name get (null)
                        }
                    }
                }

                //Show after all devs are delete from data grid 
                ShowZigBeeDevices();

                //Vælg enhed efter sletning
                if ((dataGridViewZigBeeDev.Rows.Count > 0))
                {
                    // Keeps the old position when it still exists, otherwise the row above it. For
                    // example, with 5 rows and the current row 4 deleted, 4 rows remain: 4 is out
                    // of range, so row 3 is selected.
                    int oldIdx1 = oldIdx - 1;
                    int? idxSelected = null;

                    if ((oldIdx >= 0) && (oldIdx < dataGridViewZigBeeDev.Rows.Count))
                        idxSelected = oldIdx;
                    else if ((oldIdx >= 0) && (oldIdx1 < dataGridViewZigBeeDev.Rows.Count))
                        idxSelected = oldIdx1;

                    if (idxSelected != null)
                    {
                        // Setting CurrentCell moves the grid's focus to that row, and Selected
                        // then marks it.
                        dataGridViewZigBeeDev.CurrentCell = dataGridViewZigBeeDev.Rows[(int)idxSelected].Cells[0];
                        dataGridViewZigBeeDev.Rows[(int)idxSelected].Selected = true;

                    }
                }
            }
        }

        /// <summary>
        /// Edits the first selected device in FormZigBeeDev and writes the changes back into the
        /// same ZigBeeDevice object. The device gets a new idx from FindNextZbIdx on every
        /// confirmed edit. If the device is in a group and its new link does not have that group's
        /// link Id, or it has no link, it leaves the group. Unlike the delete handler, a group left
        /// empty is removed here.
        /// </summary>
        private void dataGridViewZigBeeDev_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewZigBeeDev.SelectedRows.Count > 0)
            {
                var form = new FormZigBeeDev(wizSys.zbDevices);
                var dgvRow = dataGridViewZigBeeDev.SelectedRows[0];
                string eui = dgvRow.Cells["dataGridViewTextBoxColumnEui"].Value as string;
                // Remove dash
                eui = eui.Replace("-", "");

                ZigBeeDevice zb = (from c in wizSys.zbDevices where c.eui == eui select c).FirstOrDefault();

                form.SetSquidLinks(wizSys.squidLinks);
                form.eui = zb.eui;
                form.name = zb.name;
                form.type = zb.devType;
                form.Id = zb.Id;

                // IndexOf returns -1 when the device has no link or its link is not in
                // wizSys.squidLinks, so the form opens with no link selected.
                int foundIdx = wizSys.squidLinks.IndexOf(zb.cloudSquidLink);
                form.SetSquidLinkIndex(foundIdx);

                // If ok is pressed, create and add device to data
                if (form.ShowDialog() == DialogResult.OK)
                {
                    zb.eui = form.eui;
                    zb.name = form.name;
                    zb.devType = form.type;
                    zb.idx = FindNextZbIdx();

                    foundIdx = form.GetSquidLinkIndex();
                    if (foundIdx < 0)
                        zb.cloudSquidLink = null;
                    else
                        zb.cloudSquidLink = wizSys.squidLinks[foundIdx];

                    // Is device member of group?
                    ZigBeeGroup zbGroup = (from z in wizSys.zbGroups where z.SquidLinkDevice.Exists(zd => zd.Id == zb.Id) select z).FirstOrDefault();
                    if (zbGroup != null)
                    {
                        // Remove dev from group, if id of squidlink in dev is not the same as id of squidlink in group
                        if (zb.cloudSquidLink == null || zb.cloudSquidLink.Id != zbGroup.Squidlink.Id)
                        {
                            // Group membership is matched by device Id here, while the delete
                            // handler matches by eui.
                            zbGroup.SquidLinkDevice.RemoveAt(zbGroup.SquidLinkDevice.IndexOf((from z in zbGroup.SquidLinkDevice where z.Id == zb.Id select z).FirstOrDefault()));
                            // Is group empty? then delete the gruop
                            if (zbGroup.SquidLinkDevice.Count <= 0)
                                wizSys.zbGroups.Remove(zbGroup);
                        }
                    }

                    ShowZigBeeDevices();

                };
            }
        }

        #region Utilities

        /// <summary>
        /// Fill the data grid with devices
        /// </summary>
        void ShowZigBeeDevices()
        {
            //Turn off clearselection event if nothing is selected in datagridview
            flagdataGridViewZigBeeSelectChange = false;

            // Every call clears and refills the grid from wizSys.zbDevices in list order, so the
            // grid selection is lost. The ZigBee selection flag is off meanwhile.
            dataGridViewZigBeeDev.Rows.Clear();

            //Group combo box is not used at the moment
            List<string> groupList = new List<string>{ "No group selected" };
            groupList.AddRange(wizSys.zbGroups.Select(z => z.Name).ToList());

            //Show devices
            foreach (ZigBeeDevice x in wizSys.zbDevices)
            {
                int row = dataGridViewZigBeeDev.Rows.Add();
                DataGridViewRow newRow = dataGridViewZigBeeDev.Rows[row];

                newRow.Cells["dataGridViewTextBoxColumnType"].Value = x.devType.name;
                // The eui is shown with dashes from ScUtil.InsertDash, which is why the handlers
                // above remove "-" before comparing with zb.eui.
                newRow.Cells["dataGridViewTextBoxColumnEui"].Value = ScUtil.InsertDash(x.eui, 4);
                newRow.Cells["dataGridViewTextBoxColumnName"].Value = x.name;
                newRow.Cells["DataGridViewTextBoxColumnGroup"].ReadOnly = false;
                // Every device starts with an empty group cell. Only EASY_AIR_SNS210 devices get a
                // group name, and only when FindZigbeeGroup finds one.
                newRow.Cells["DataGridViewTextBoxColumnGroup"].Value = string.Empty;

                // Only show group if easyairsensor
                if (x.devType.id == ZbType.EASY_AIR_SNS210)
                {
                    // Find zbDev in the zbgroups
                    ZigBeeGroup zbGroup = FindZigbeeGroup(x);
                    if (zbGroup != null)
                    {
                        newRow.Cells["DataGridViewTextBoxColumnGroup"].Value = zbGroup.Name;
                    }
                }
                // The group cell ends read-only, so the user cannot type a group into the grid.
                newRow.Cells["DataGridViewTextBoxColumnGroup"].ReadOnly = true;

                if (x.cloudSquidLink != null)
                {
                    // Shows the link by its device name, or "None" when the device has no link.
                    newRow.Cells["dataGridViewTextBoxColumnSquidLink"].Value = x.cloudSquidLink.Device.Name;
                }
                else
                {
                    newRow.Cells["dataGridViewTextBoxColumnSquidLink"].Value = "None";
                }
            }
            //Turn on clearselection event if nothing is selected in datagridview
            flagdataGridViewZigBeeSelectChange = true;
        }


        /// <summary>
        /// Returns the first group, in wizSys.zbGroups order, that does not have delete set to true
        /// and holds a device with the same Id as zbDev. Returns null when there is none. Groups
        /// marked for deletion are skipped, so their members show no group.
        /// </summary>
        private ZigBeeGroup FindZigbeeGroup(ZigBeeDevice zbDev)
        {
            foreach (ZigBeeGroup z in wizSys.zbGroups)
            {
                if (z.delete != true)
                {
                    foreach (ZigBeeDevice zb in z.SquidLinkDevice)
                    {
                        if (zb.Id == zbDev.Id)
                            return z;
                    }
                }
            }
            return null;
        }
        #endregion

    }
}
