/*
 * Manages the SC.GH.04, card-reader and EnOcean pages of the setup wizard, and keeps the
 * feature-point indicators up to date. The card-reader and EnOcean pages follow one cycle: an
 * Enter method builds controls or grid rows from the lists in wizSys, the user edits those
 * controls, and a Leave method rebuilds the wizSys lists from them. Rows and readers created
 * during the session carry -1 placeholders, and the Leave step replaces them with free indexes
 * from the FindNext/GetNext helpers. The EnOcean page is a small state machine in
 * wizCtrl.enoState: the Add and Delete buttons pick a state, Apply commits it, and
 * flagdataGridViewEnoSelectChange mutes the grid's selection handler while code changes the rows.
 * ImportCSV_File reads a semicolon-separated file into csvObjectList, grouped by group number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using TelriVex.GuiComponents;
using TelriVex.Cloud;

namespace TelriVex

{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Runs when a SquidLinkGUI raises DockChanged (hooked up in buttonSCGH04Add_Click), so a
        /// Dock change on a panel acts as that panel's delete request. Removal is refused while any
        /// Zigbee device in wizSys.zbDevices points at the same SquidLink Id. Otherwise the first
        /// Zigbee group bound to it is only flagged for deletion, and the panel is removed and
        /// disposed.
        /// </summary>
        private void DeleteSCGH04(object sender, EventArgs e)
        {
            // sender is the panel that raised DockChanged.
            SquidLinkGUI SLG = sender as SquidLinkGUI;
            // The null-conditional means Zigbee devices with no SquidLink are never counted as
            // attached.
            if (wizSys.zbDevices.Exists(z => z.cloudSquidLink?.Id == SLG.SquidLink.Id))
            {
                MessageBox.Show("Unable to Remove SC.GH.04 because it has Zigbee devices attached");
            }
            else
            {
                // The group stays in wizSys.zbGroups with delete set, rather than being taken out
                // of the list; only the first match is flagged.
                var zbGroup = wizSys.zbGroups.Where(z => z.Squidlink.Id == SLG.SquidLink.Id).FirstOrDefault();
                if (zbGroup!=null) zbGroup.delete = true;
                flowLayoutPanelSCGH04.Controls.Remove(SLG);
                SLG.Dispose();
            }
        }

        /// <summary>
        /// Adds a panel for a new CloudSquidLink that has an empty Eui and a name numbered from the
        /// current panel count. With two panels present, the new one is named "SC.GH.04 no 3".
        /// </summary>
        private void buttonSCGH04Add_Click(object sender, EventArgs e)
        {
            SquidLinkGUI SLG = new SquidLinkGUI();
            CloudSquidLink SL = new CloudSquidLink() { Device = new CloudDevice() { Name = "Mixer" } };
            
            SL.Eui = ""; //no decven on ng until guid generated
            // This overwrites the "Mixer" name given in the initializer on the line above.
            SL.Device.Name = "SC.GH.04 no " + (flowLayoutPanelSCGH04.Controls.Count + 1).ToString();

            SLG.SquidLink = SL;
            // Subscribing here is what lets the panel trigger its own removal through
            // DeleteSCGH04.
            SLG.DockChanged += DeleteSCGH04;
            flowLayoutPanelSCGH04.Controls.Add(SLG);
        }

        /// <summary>
        /// Removes the last panel, with the same Zigbee-attachment check and group flagging as
        /// DeleteSCGH04. Nothing happens when the panel is empty.
        /// </summary>
        private void buttonSCGH04Delete_Click(object sender, EventArgs e)
        {

            int cnt = flowLayoutPanelSCGH04.Controls.Count;
            if (cnt > 0)
            {
                
                // The cast assumes every control in flowLayoutPanelSCGH04 is a SquidLinkGUI, which
                // holds as long as panels are only added by buttonSCGH04Add_Click.
                CloudSquidLink dev = ((SquidLinkGUI)flowLayoutPanelSCGH04.Controls[cnt - 1]).SquidLink;
                if (wizSys.zbDevices.Exists(z => z.cloudSquidLink?.Id == dev.Id))
                {
                    MessageBox.Show("Unable to Remove SC.GH.04 because it has Zigbee devices attached");
                }
                else
                {
                    var zbGroup = wizSys.zbGroups.Where(z => z.Squidlink.Id == dev.Id).FirstOrDefault();
                    if (zbGroup != null) zbGroup.delete = true;
                    Control SLG = flowLayoutPanelSCGH04.Controls[cnt - 1];
                    flowLayoutPanelSCGH04.Controls.RemoveAt(cnt - 1);
                    SLG.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds the card-reader panel from wizSys.cardReaders, so returning to the page shows
        /// the list as LeaveCardReaderWizPage last stored it.
        /// </summary>
        private void EnterCardReaderWizPage()
        {
            // The loop runs over a ToList copy because disposing a WinForms control takes it out
            // of its parent's Controls collection, and iterating the live collection would skip
            // controls.
            foreach (Control ctl in flowLayoutPanelCardReader.Controls.Cast<Control>().ToList())
                ctl.Dispose();
            flowLayoutPanelCardReader.Controls.Clear();

            foreach (CloudCardReader CR in wizSys.cardReaders)
            {
                CardReaderGUI GUI = new CardReaderGUI();
                GUI.CardReader = CR;
                // Each reader control sends its delete request through DockChanged to
                // DeleteCardReader.
                GUI.DockChanged += DeleteCardReader;
                flowLayoutPanelCardReader.Controls.Add(GUI);

            }
        }

        /// <summary>
        /// Replaces wizSys.cardReaders with the readers shown in the panel, in display order, so
        /// readers deleted on the page drop out of the list here.
        /// </summary>
        private void LeaveCardReaderWizPage()
        {
            wizSys.cardReaders.Clear();
            foreach (CardReaderGUI GUI in flowLayoutPanelCardReader.Controls)
            {
                // Readers created by buttonCardReaderAdd_Click carry Id -1; they get Type 1, and
                // readers that already have an Id keep their Type.
                if (GUI.CardReader.Id < 0)
                {
                    GUI.CardReader.Type = 1;
                   
                }
                wizSys.cardReaders.Add(GUI.CardReader);
            }

        }

        /// <summary>
        /// Removes the control that raised DockChanged and disposes it. Unlike the SC.GH.04 case
        /// there is no dependency check, and wizSys only changes when LeaveCardReaderWizPage
        /// rebuilds the list.
        /// </summary>
        private void DeleteCardReader(object sender, EventArgs e)
        {
            CardReaderGUI CR = sender as CardReaderGUI;
            flowLayoutPanelCardReader.Controls.Remove(CR);
            CR.Dispose();
        }

        /// <summary>
        /// Creates a reader with the lowest free address (from 8 up) and the lowest free Idx (from
        /// 0 up), and uses the address as its name. With readers at addresses 8, 9 and 11, the new
        /// one gets address 10 and name "10". Id -1 marks it as new for LeaveCardReaderWizPage.
        /// </summary>
        private void buttonCardReaderAdd_Click(object sender, EventArgs e)
        {
            CardReaderGUI cardReaderGUI = new CardReaderGUI();
            CloudCardReader cRd = new CloudCardReader();
            cRd.Address = GetNextCardReaderAdr();
            cRd.Name = cRd.Address.ToString();
            cRd.Id = -1;
            cRd.Idx = GetNextCardReaderIdx();
            cardReaderGUI.CardReader = cRd;
            cardReaderGUI.DockChanged += DeleteCardReader;
            flowLayoutPanelCardReader.Controls.Add(cardReaderGUI);
        }

        /// <summary>
        /// Removes and disposes the last reader control; an empty panel is left alone.
        /// </summary>
        private void buttonCardReaderDelete_Click(object sender, EventArgs e)
        {

            int cnt = flowLayoutPanelCardReader.Controls.Count;
            if (cnt > 0)
            {
                Control CR = flowLayoutPanelCardReader.Controls[cnt - 1];
                flowLayoutPanelCardReader.Controls.RemoveAt(cnt - 1);
                CR.Dispose();
            }
            
        }

        /// <summary>
        /// Returns the smallest Idx of 0 or more not used by any reader on the page. Idx values 0,
        /// 1 and 3 give 2, and an empty page gives 0.
        /// </summary>
        private int GetNextCardReaderIdx()
        {
            int idx = 0;
            bool done = false;
            List<int> existingIdx = new List<int>();

            // The foreach cast assumes the panel holds only CardReaderGUI controls.
            foreach (CardReaderGUI GUI in flowLayoutPanelCardReader.Controls)
            {
                existingIdx.Add(GUI.CardReader.Idx);
            }

            while (!done)
            {
                if (existingIdx.Contains(idx)) idx++;
                else done = true;
            }

            return (idx);
        }

        /// <summary>
        /// Same search as GetNextCardReaderIdx, but for addresses starting at 8. Addresses 8 and 9
        /// in use give 10.
        /// </summary>
        private int GetNextCardReaderAdr()
        {
            int addr = 8;
            bool done = false;
            List<int> existingAddr = new List<int>();

            foreach (CardReaderGUI GUI in flowLayoutPanelCardReader.Controls)
            {
                existingAddr.Add(GUI.CardReader.Address);
            }

            while (!done)
            {
                if (existingAddr.Contains(addr)) addr++;
                else done = true;
            }

            return (addr);
        }

        /// <summary>
        /// calculation of available points and used points
        /// </summary>
        /// <param name="FeaturePointEnum"> the FeaturePoint based on enum</param>
        /// <param name="type">determines if the wizsys appliance type incremented (1) or decremented(2)</param>
        /// <returns></returns>
        public bool PointCalculate(FeaturePointEnum FeaturePointEnum,int type)
        {
            // Any exception, including one from the cost lookup or the image updates, is
            // swallowed, and the method then returns false.
            try
            {
                // POINTS is the per-unit cost of the feature. Type 1 adds it and type 2 subtracts
                // it; any other type changes nothing and returns false.
                int POINTS = PointSysemLoic.GetPerUnitCost(FeaturePointEnum);

                // Example: cost 5, PointUsed 10, PointsAvailable 20. Type 1 makes PointUsed 15
                // (green coins, since 15 <= 20), and type 2 makes it 5.
                if (type == 1)
                {

                    int availablePoints = GlobalFeaturePoints.PointsAvailable;
                    GlobalFeaturePoints.PointsAvailable = availablePoints;
                    GlobalFeaturePoints.PointInstallation = GlobalFeaturePoints.PointInstallation + POINTS;
                    GlobalFeaturePoints.PointUsed = GlobalFeaturePoints.PointUsed + POINTS;

                    // In this branch initializefromapoint runs before the images are chosen; in
                    // the type 2 branch it runs after them.
                    initializefromapoint();

                    // The arrow image only shows whether PointUsed is negative; it does not depend
                    // on the available points.
                    if (GlobalFeaturePoints.PointUsed >= 0)
                    {
                        Arrowpanel.BackgroundImage = Properties.Resources.linearrow1;
                    }
                    else
                    {
                        Arrowpanel.BackgroundImage = Properties.Resources.linearrowd;
                    }

                    // The check uses availablePoints as read at the start of the branch, before
                    // initializefromapoint ran, and also requires it to be non-negative. The type
                    // 2 branch reads PointsAvailable fresh and has no sign test.
                    if ((availablePoints >= 0) && (GlobalFeaturePoints.PointUsed <= availablePoints))
                    {
                        pointsPanel.BackgroundImage = Properties.Resources.coinssgreen;
                    }
                    else
                    {
                        pointsPanel.BackgroundImage = Properties.Resources.coinssred;
                    }

                    return true;
                }
                else if (type == 2)
                {
                    // PointUsed and PointInstallation move together by the same amount in both
                    // branches, so the gap between them is unchanged.
                    GlobalFeaturePoints.PointUsed = GlobalFeaturePoints.PointUsed - POINTS;
                    GlobalFeaturePoints.PointInstallation = GlobalFeaturePoints.PointInstallation - POINTS;

                    if (GlobalFeaturePoints.PointUsed <= GlobalFeaturePoints.PointsAvailable)
                        pointsPanel.BackgroundImage = Properties.Resources.coinssgreen;
                    else
                        pointsPanel.BackgroundImage = Properties.Resources.coinssred;

                    if (GlobalFeaturePoints.PointUsed >= 0)
                        Arrowpanel.BackgroundImage = Properties.Resources.linearrow1;
                    else
                        Arrowpanel.BackgroundImage = Properties.Resources.linearrowd;

                    initializefromapoint();
                    return true;

                }
            }
            catch (Exception e)
            {
            }

            return false;
        }


        /// <summary>
        /// Loads the EnOcean page in IDLE state. It fills the type combo and both grids from wizSys
        /// while the selection handler is muted, then unmutes it and refreshes the buttons.
        /// </summary>
        private void EnterEnOceanWizPage()
        {

            flagdataGridViewEnoSelectChange = false;
            wizCtrl.enoState = WizCtrl.EnoState.IDLE;

            comboBoxEnoType.Items.Clear();
            // Combo positions follow the order of EnoceanDefs.EnoceanTypesAll.
            // EnoceanDefs.idxToType maps a position back to a type code, and HandleSmartAckEnoId
            // matches on fixed positions, so both rely on this order.
            foreach (int type in EnoceanDefs.EnoceanTypesAll)
            {
                comboBoxEnoType.Items.Add(EnoceanDefs.typeString(type));
            }
            comboBoxEnoType.SelectedIndex = 0;
            
            dataGridViewEno.Rows.Clear();
            foreach (EnOceanDevices d in wizSys.enOceans)
            {
                int rowIndex = dataGridViewEno.Rows.Add();
                DataGridViewRow newRow = dataGridViewEno.Rows[rowIndex];
                // The id is shown as eight uppercase hex digits, for example 0x0001A2B3 as
                // "0001A2B3". A hex parse in LeaveEnOceanWizPage turns it back into an int, and
                // values with the top bit set survive the round trip as negative ints.
                newRow.Cells["ColumnEnoId"].Value = string.Format("{0:X08}", d.enoId);
                newRow.Cells["ColumnEnoName"].Value = d.name;
                // The hidden-purpose columns (TypeInt, Idx, Cnf, CloudId) carry model fields that
                // are not meant for display. They are stored as boxed ints because the readers
                // elsewhere unbox them with (int).
                newRow.Cells["ColumnEnoTypeInt"].Value = d.type;
                newRow.Cells["ColumnEnoType"].Value = EnoceanDefs.typeString(d.type);
                newRow.Cells["ColumnIdx"].Value = d.idx;
                newRow.Cells["ColumnCnf"].Value = d.cnf;
                newRow.Cells["ColumnCloudId"].Value = d.id;
            }

            dataGridViewEnoRelays.Rows.Clear();
            foreach (EnOceanRelay r in wizSys.enOceanRelays)
            {
                int rowIndex = dataGridViewEnoRelays.Rows.Add();
                DataGridViewRow newRow = dataGridViewEnoRelays.Rows[rowIndex];
                newRow.Cells["ColumnEnoRelayName"].Value = r.name;
                newRow.Cells["ColumnEnoRelayCloudId"].Value = r.id;
                newRow.Cells["ColumnEnoRelayIdx"].Value = r.idx;
            }

            // Selection handling resumes only after all rows exist. In IDLE,
            // EnOceanUpdateButtonsAndInfo then clears any selection the fill produced.
            flagdataGridViewEnoSelectChange = true;
            EnOceanUpdateButtonsAndInfo();
        }

        /// <summary>
        /// Rebuilds wizSys.enOceans and wizSys.enOceanRelays from the two grids. Rows that still
        /// hold -1 from EnOceanAddDevice get real idx and cnf values, and these are written back
        /// into the grid before the next row is read. Because of that, the FindNext helpers see
        /// earlier allocations, and two new rows in one pass never get the same value.
        /// </summary>
        private void LeaveEnOceanWizPage()
        {

            int i = 1;
            wizSys.enOceans.Clear();
            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
              
                EnOceanDevices d = new EnOceanDevices();
                // A hex parse of the id text: grid-loaded rows use eight digits, and paired-type
                // rows added on the page may hold "0", which parses to 0.
                int enoid = Int32.Parse(row.Cells["ColumnEnoId"].Value.ToString(), System.Globalization.NumberStyles.HexNumber);
                d.enoId = enoid;
                // The (int) unboxing only works because every writer of this column stores an int.
                d.type = (int)row.Cells["ColumnEnoTypeInt"].Value;
                i = (int) row.Cells["ColumnIdx"].Value;
                // The branch picks a block size and range by type code. Type 4 takes four
                // consecutive indexes from 1, type 11 one SmartAck index from 509, type 18 two
                // SmartAck indexes, type 14 a slot in steps of ten from 20000, and all others one
                // index from 1. Example: with a type 4 row at 1 (reserving 1–4) and a type 1 row
                // at 5, a new type 1 row gets 6.
                if (i < 0)
                {
                    //find next avaiable idx
                    if (d.type == 4)
                        i = FindNextIdx(4);
                    else if (d.type == 11)
                        i = FindNextSmartAckIdx();
                    else if (d.type == 18)
                        i = FindNextSmartAckIdx(2);
                    else if (d.type == 14)
                        i = FindNextMultipleOutputIdx();
                    else
                        i = FindNextIdx(1);
                   }
                
                d.idx = i;
                // Writing the index back into the row is what keeps the next FindNext call from
                // handing out the same index again.
                row.Cells["ColumnIdx"].Value = i;
                
                i = (int) row.Cells["ColumnCnf"].Value;
                // Example for type 9: existing type 9 rows with cnf 0 and 1 lead FindNextType9Cnf
                // to give 2.
                if (i < 0)
                {
                    //find next avaiable cnf
                    if (d.type == 9)
                        i = FindNextType9Cnf();
                    else
                        i = 0; //only type 9 has multiple cnfs
                }
                d.cnf = i;
                row.Cells["ColumnCnf"].Value = i;


                d.name = row.Cells["ColumnEnoName"].Value.ToString();
                // The cloud id stays -1 for rows added on this page; only the idx and cnf
                // placeholders are resolved here.
                d.id = (int)row.Cells["ColumnCloudId"].Value;

                wizSys.enOceans.Add(d);
 
            }

            //handle enocean relays
            wizSys.enOceanRelays.Clear();

            i = 1;
            // Each relay row is handled inside its own try, so a row whose cells fail to read or
            // cast is left out of wizSys.enOceanRelays and the loop goes on. The device loop above
            // has no such guard.
            foreach (DataGridViewRow row in dataGridViewEnoRelays.Rows)
            {
                try
                {
                    EnOceanRelay d = new EnOceanRelay();
                    d.name = row.Cells["ColumnEnoRelayName"].Value.ToString();
                    d.id = (int)row.Cells["ColumnEnoRelayCloudId"].Value;
                    i = (int)row.Cells["ColumnEnoRelayIdx"].Value;
                    if (i < 0)
                    {
                        // New relays take the lowest free index from 1001 up, and the index is
                        // written back into the row so the next new relay sees it as taken.
                        i = FindNextEnoRelayIdx();
                    }
                    d.idx = i;
                    row.Cells["ColumnEnoRelayIdx"].Value = i;

                    wizSys.enOceanRelays.Add(d);
                }
                catch (Exception e)
                { }
            }
        }

        /// <summary>
        /// Accepts exactly eight characters that parse as hex, for example "123A456B". "123A456"
        /// fails on length and "123G456B" fails the parse. "0" is also accepted, but only while
        /// wizCtrl.enoAllowAdr0 is set by HandleSmartAckEnoId.
        /// </summary>
        private bool ValidateEnoId()
        {
            bool allOk = false;
            if (textBoxEnoId.Text.Length == 8)
            {

                try
                {
                    int enoid = Int32.Parse(textBoxEnoId.Text, System.Globalization.NumberStyles.HexNumber);
                    allOk = true;
                }
                catch (Exception e)
                { }
            }
            if (wizCtrl.enoAllowAdr0)
            {
                if (textBoxEnoId.Text == "0")
                    allOk = true;
            }
            return allOk;
        }

        /// <summary>
        /// A name needs at least two characters; whitespace counts, so "  " passes.
        /// </summary>
        private bool ValidateEnoName()
        {
            bool allOk = false;
            if (textBoxEnoName.Text.Length>1)
            {
                allOk = true;
            }
            return allOk;
        }


        /// <summary>
        /// Returns the lowest relay index from 1001 up that no relay row uses. Rows with 1001 and
        /// 1002 give 1003, and the -1 of unsaved rows never collides because it lies below the
        /// range.
        /// </summary>
        private int FindNextEnoRelayIdx()
        {

            int idx = 1001;
            bool done = false;
            List<int> existingIdx = new List<int>();

            foreach (DataGridViewRow row in dataGridViewEnoRelays.Rows)
            {
                int readIdx = (int)row.Cells["ColumnEnoRelayIdx"].Value;
                existingIdx.Add(readIdx);
            }

            while (!done)
            {
                if (existingIdx.Contains(idx)) idx++;
                else done = true;
            }

            return (idx);
        }


        /// <summary>
        /// Searches only the cnf values of type 9 rows, from 0 up. Rows with 0, 1 and 2 give 3. If
        /// 0 to 126 are all used, the search reaches 127 and the method returns 0 instead.
        /// </summary>
        private int FindNextType9Cnf()
        {
            int idx = 0;
            bool done = false;
            List<int> existingCnf = new List<int>();

            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int type = (int)row.Cells["ColumnEnoTypeInt"].Value;
                int cnf = (int)row.Cells["ColumnCnf"].Value;
                if (type == 9)
                {
                    existingCnf.Add(cnf);
                }
             }
            while (!done)
            {
                if (existingCnf.Contains(idx)) idx++;
                else done = true;
            }

            if (idx >= 127)
            {
                idx = 0;
            }
            
            return (idx);
        }

        /// <summary>
        /// Returns the smallest idx from 1 up such that idx through idx+cnt-1 are all free. Every
        /// row's idx is counted as used, whatever its type.
        /// </summary>
        private int FindNextIdx(int cnt)
        {
            int idx = 1;
            bool done = false;
            List<int> existingIdx = new List<int>();

            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int readIdx = (int)row.Cells["ColumnIdx"].Value;
                existingIdx.Add(readIdx);
                int type = (int)row.Cells["ColumnEnoTypeInt"].Value;
                // A type 4 row occupies its idx and the next three, so all four are marked as
                // used.
                if (type == 4)
                {
                    existingIdx.Add(readIdx+1);
                    existingIdx.Add(readIdx+2);
                    existingIdx.Add(readIdx+3);
                }
            }
            // Example for FindNextIdx(4), with a type 4 row at 1 (1–4 used) and a type 1 row at 6:
            // idx 5 fails because 6 is taken, idx 6 fails, and idx 7 works since 7–10 are free, so
            // the result is 7.
            while (!done)
            {
                bool matchedAdr = true;
                for (int i = 0; i < cnt; i++)
                {
                    if (existingIdx.Contains(idx+i))
                    {
                        matchedAdr = false;
                        break;
                    }
                }
                if (matchedAdr) done = true;
                else idx++;
            }

            return (idx);
        }

        /// <summary>
        /// Same block search as FindNextIdx, but starting at 509; here a type 18 row also occupies
        /// the index after its own. Example: one row at 509 and cnt 2 give 510, since 510 and 511
        /// are free.
        /// </summary>
        private int FindNextSmartAckIdx(int cnt=1)
        {
            int idx = 509;
            bool done = false;
            List<int> existingIdx = new List<int>();

            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int readIdx = (int)row.Cells["ColumnIdx"].Value;
                existingIdx.Add(readIdx);
                int type = (int)row.Cells["ColumnEnoTypeInt"].Value;
                if (type == 18)
                {
                    existingIdx.Add(readIdx + 1);
                }
            }
            while (!done)
            {
                bool matchedAdr = true;
                for (int i = 0; i < cnt; i++)
                {
                    if (existingIdx.Contains(idx + i))
                    {
                        matchedAdr = false;
                        break;
                    }
                }
               if (matchedAdr) done = true;
                else idx++;
            }

            return (idx);
        }

        /// <summary>
        /// Only ever returns 20000 plus a multiple of ten, and only checks the exact value, not the
        /// nine numbers after it. With 20000 and 20010 used, it returns 20020.
        /// </summary>
        private int FindNextMultipleOutputIdx()
        {

            int idx = 20000;
            bool done = false;
            List<int> existingIdx = new List<int>();

            foreach (DataGridViewRow row in dataGridViewEno.Rows)
            {
                int readIdx = (int)row.Cells["ColumnIdx"].Value;
                existingIdx.Add(readIdx);
            }
            while (!done)
            {
                bool matchedAdr = true;
                if (existingIdx.Contains(idx))
                {
                    matchedAdr = false;
                }
                if (matchedAdr) done = true;
                else idx=idx + 10;
            }

            return (idx);
        }


        //------------------------------------------------------------
        // EnOcean buttons and gui
        //------------------------------------------------------------


        private void EnOceanUpdateButtonsAndInfo()
        {

            // Maps each EnOcean state to the enabled buttons, the editor group box and its
            // captions. IDLE allows Add, Delete and Edit; the other states allow only Cancel and
            // Apply.
            switch (wizCtrl.enoState)
            {

                case WizCtrl.EnoState.IDLE:
                    buttonEnoAdd.Enabled = true;
                    buttonEnoDelete.Enabled = true;
                    buttonEnoEdit.Enabled = true;
                    buttonEnoCancel.Enabled = false;
                    buttonEnoApply.Enabled = false;
                    groupBoxEnOeanDev.Text = "EnOcean device information";
                    groupBoxEnOeanDev.Enabled = false;
                    labelEnoOprState.Text = "";
                    // Clearing in IDLE and ADDING leaves no row selected, so Apply or a later Edit
                    // never acts on a stale selection. EDIT keeps the selected row because that
                    // row is the one being changed.
                    dataGridViewEno.ClearSelection();
                    break;

                case WizCtrl.EnoState.EDIT:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;
                    groupBoxEnOeanDev.Text = "Editing EnOcean device";
                    groupBoxEnOeanDev.Enabled = true;
                    labelEnoOprState.Text = "Editing device";
                    break;

                case WizCtrl.EnoState.ADDING:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;
                    dataGridViewEno.ClearSelection();
                    groupBoxEnOeanDev.Text = "Adding EnOcean device";
                    groupBoxEnOeanDev.Enabled = true;
                    labelEnoOprState.Text = "Adding device";
                    break;

                case WizCtrl.EnoState.DELETE:
                    buttonEnoAdd.Enabled = false;
                    buttonEnoDelete.Enabled = false;
                    buttonEnoEdit.Enabled = false;
                    buttonEnoCancel.Enabled = true;
                    buttonEnoApply.Enabled = true;
                    groupBoxEnOeanDev.Text = "Deleting EnOcean device";
                    // The editor stays disabled in DELETE because Apply removes the current row
                    // and does not read the text boxes.
                    groupBoxEnOeanDev.Enabled = false;
                    labelEnoOprState.Text = "Deleting device";
                    break;
            }
        }
        private void buttonEnoAddExecute_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only switches to DELETE; the row is removed when Apply runs EnoExecuteDelete.
        /// </summary>
        private void buttonEnoDelete_Click(object sender, EventArgs e)
        {
            wizCtrl.enoState = WizCtrl.EnoState.DELETE;
            EnOceanUpdateButtonsAndInfo();
        }

        /// <summary>
        /// Removes the row that holds the current cell. When there is no current cell the property
        /// access throws, and the catch leaves the grid unchanged.
        /// </summary>
        private void EnoExecuteDelete(){
            try
            {
                int rowIdx = dataGridViewEno.CurrentCell.RowIndex;
                if (rowIdx > -1)
                {
                    dataGridViewEno.Rows.RemoveAt(rowIdx);
                    dataGridViewEno.Refresh();
                }
            }
            catch (Exception ex)
            { }
        }

        private void buttonEnoAddCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows a red background for as long as ValidateEnoId fails, so the user sees the same
        /// rule that Apply enforces.
        /// </summary>
        private void textBoxEnoId_TextChanged(object sender, EventArgs e)
        {
            if (ValidateEnoId())
                textBoxEnoId.BackColor = System.Drawing.SystemColors.Window;
            else
                textBoxEnoId.BackColor = Color.Red;
        }

        private void textBoxEnoName_TextChanged(object sender, EventArgs e)
        {
            if (ValidateEnoName())
                textBoxEnoName.BackColor = System.Drawing.SystemColors.Window;
            else
                textBoxEnoName.BackColor = Color.Red;
        }

        private void comboBoxEnoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleSmartAckEnoId();
        }

        /// <summary>
        /// Matches combo positions, not type codes, so reordering EnoceanDefs.EnoceanTypesAll
        /// changes which types this catches. For those positions the id box becomes read-only and
        /// "0" is accepted. When adding, the id is set to "0"; when editing, the row's id is kept.
        /// </summary>
        private void HandleSmartAckEnoId()
        {
            if (comboBoxEnoType.SelectedIndex == 9 || comboBoxEnoType.SelectedIndex == 10 || comboBoxEnoType.SelectedIndex == 12 || comboBoxEnoType.SelectedIndex == 16)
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
                // Leaving those positions clears enoAllowAdr0, so a leftover "0" fails
                // ValidateEnoId again.
                wizCtrl.enoAllowAdr0 = false;
            }
        }


        /// <summary>
        /// Validates the editor, shows one message per failing check, and adds a grid row only if
        /// both checks pass. The new row gets -1 for cloud id, idx and cnf, which
        /// LeaveEnOceanWizPage later replaces.
        /// </summary>
        private bool EnOceanAddDevice()
        {
            // The selection handler is muted so adding the row does not run its ADDING-state logic
            // in the middle of the update.
            flagdataGridViewEnoSelectChange = false;
            bool allOk = true;
            if (!ValidateEnoId())
            {

                MessageBox.Show("Not a legal EnOceanId. It has to be a 8 hex digit number eg 123A456B or 0 for devices that has to be paired", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                allOk = false;
            }

            if (!ValidateEnoName())
            {

                MessageBox.Show("Not a legal name for the EnOvcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                allOk = false;
            }

            if (allOk)
            {

                int rowIndex = dataGridViewEno.Rows.Add();
                DataGridViewRow newRow = dataGridViewEno.Rows[rowIndex];
                // The id is stored as the text typed, for example "0" for paired types, and it is
                // only parsed as hex in LeaveEnOceanWizPage.
                newRow.Cells["ColumnEnoId"].Value = textBoxEnoId.Text;
                newRow.Cells["ColumnEnoName"].Value = textBoxEnoName.Text;
                newRow.Cells["ColumnEnoType"].Value = comboBoxEnoType.SelectedItem;
                // The display string and the type code both come from the same combo position, so
                // they stay in step.
                newRow.Cells["ColumnEnoTypeInt"].Value = EnoceanDefs.idxToType(comboBoxEnoType.SelectedIndex);
                newRow.Cells["ColumnCloudId"].Value = -1;
                newRow.Cells["ColumnIdx"].Value = -1;
                newRow.Cells["ColumnCnf"].Value = -1;
            }
            flagdataGridViewEnoSelectChange = true;
            return (allOk);
        }



        /// <summary>
        /// Reads a semicolon-separated file into csvObjectList and returns false on the first bad
        /// value. Objects added before the failure stay in the list, and csvObjectList is not
        /// cleared first, so groups from earlier imports are reused. Checker failures show their
        /// own message boxes; a failure to open or read the file returns false silently.
        /// </summary>
        private bool ImportCSV_File(string path)
        {
            bool allOk = true;

            try
            {
                List<string> rowList = new List<string>();

                //Load csv file
                using (StreamReader reader = new StreamReader(path))
                {
                    string fileValue = string.Empty;
                    while ((fileValue = reader.ReadLine()) != null)
                    {
                        rowList.Add(fileValue);
                    }
                }

                //now all text rows in filerows.

                int line = 2; //first two rows are header
                while (line < rowList.Count)
                {
                    try
                    {
                        // A row with fewer fields than the highest column read throws
                        // IndexOutOfRange. The catch below reports it with the line number and
                        // stops the import.
                        string[] filerow = rowList[line].Split(';');
                        // Rows with an empty group number (column 2) or empty column 3 are skipped
                        // without an error.
                        if (filerow[2] != string.Empty && filerow[3] != string.Empty)
                        {
                            CSV_Obj csvp = new CSV_Obj();
                            int grpNr = 0;

                            if (CheckInteger("Gruppe", filerow[2], line + 1))
                                grpNr = Convert.ToInt32(filerow[2]);
                            else
                            {
                                allOk = false;
                                break;
                            }


                            // Rows with the same group number feed one CSV_Obj. Name (column 1)
                            // and inst id (column 13) are taken only from the first row of each
                            // group.
                            csvp = csvObjectList.Where(g => g.grpNr == grpNr).FirstOrDefault();

                            if (csvp == null)
                            {
                                csvp = new CSV_Obj();
                                csvp.HeatCtrlName = filerow[1];
                                csvp.grpNr = grpNr;

                                if (CheckInteger("Inst", filerow[13], line + 1))
                                    csvp.instId = Convert.ToInt32(filerow[13]);
                                else
                                {
                                    allOk = false;
                                    break;
                                }

                                csvObjectList.Add(csvp);
                            }

                            // A "--" in an id column means the row has no device of that kind.
                            // Actuators use columns 4/5 with type in 14, temperatures 6/7 with
                            // type in 15, and block contacts 8/9 with type in 16.
                            if (filerow[5] != "--")
                            {
                                CSV_Obj.enoceanDevice ed = new CSV_Obj.enoceanDevice();
                                ed.enOceanName = filerow[4];
                                if (CheckEnOceanId(filerow[5],line+1))
                                {
                                    ed.enOceanIdString = filerow[5];
                                    ed.enOceanId = int.Parse(filerow[5], System.Globalization.NumberStyles.HexNumber);
                                }
                                else
                                {
                                    allOk = false;
                                    break;
                                }
 
                                // Column 14 is converted without CheckInteger, so a bad value
                                // throws and is reported through the row's catch rather than a
                                // named-cell message.
                                ed.enOceanType = CSV_Obj.ConvertCSV_TypeToEnOceanType(Convert.ToInt32(filerow[14]));

                                csvp.actuators.Add(ed);
                            }
                            if (filerow[7] != "--")
                            {
                                CSV_Obj.enoceanDevice ed = new CSV_Obj.enoceanDevice();
                                ed.enOceanName = filerow[6];
                                if (CheckEnOceanId(filerow[7], line+1))
                                {
                                    ed.enOceanIdString = filerow[7];
                                    ed.enOceanId = int.Parse(filerow[7], System.Globalization.NumberStyles.HexNumber);
                                }
                                else
                                {
                                    allOk = false;
                                    break;
                                }

                                // The break inside these checks leaves the while loop itself, so
                                // nothing after the failing row is read.
                                if (CheckInteger("EnOceanType", filerow[15], line + 1))
                                    ed.enOceanType = CSV_Obj.ConvertCSV_TypeToEnOceanType(Convert.ToInt32(filerow[15]));
                                else
                                {
                                    allOk = false;
                                    break;
                                }

                                csvp.temperatures.Add(ed);
                            }
                            if (filerow[9] != "--")
                            {
                                CSV_Obj.enoceanDevice ed = new CSV_Obj.enoceanDevice();
                                ed.enOceanName = filerow[8];
                                if (CheckEnOceanId(filerow[9], line+1))
                                {
                                    ed.enOceanIdString = filerow[9];
                                    ed.enOceanId = int.Parse(filerow[9], System.Globalization.NumberStyles.HexNumber);
                                }
                                else
                                {
                                    allOk = false;
                                    break;
                                }
                                if (CheckInteger("EnOceanType", filerow[16], line + 1))
                                    ed.enOceanType = CSV_Obj.ConvertCSV_TypeToEnOceanType(Convert.ToInt32(filerow[16]));
                                else
                                {
                                    allOk = false;
                                    break;
                                }


                                csvp.blockContact.Add(ed);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        allOk = false;
                        MessageBox.Show(ex.Message, string.Format("Error in line {0}", line + 1), MessageBoxButtons.OK);
                        break;
                    }
                    line++;
                }
            }
            catch (Exception e)
            {
                // Covers failures outside the row loop, such as the file not opening; no message
                // is shown for these.
                allOk = false;
            }
            return (allOk);
        }

        /// <summary>
        /// Requires exactly eight characters that parse as hex. Each failure shows a message naming
        /// the file line and returns false, so callers only need to stop.
        /// </summary>
        private bool CheckEnOceanId(string id, int line)
        {
            try
            {
                if (id.Length != 8)
                {
                    MessageBox.Show(string.Format("Bad enOcean length in line {0}", line), "Bad enOcean length", MessageBoxButtons.OK);
                    return (false);
                }
                int enoid = Int32.Parse(id, System.Globalization.NumberStyles.HexNumber);
                return (true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Bad EnOceanId value in line {0}", line), "Bad EnOceanId value", MessageBoxButtons.OK);
            }
            return (false);
        }

        /// <summary>
        /// Checks that the text converts to an int, showing a message naming the cell and file line
        /// if it does not. Callers convert the value again after it passes.
        /// </summary>
        private bool CheckInteger(string cellname, string cellvalue, int line)
        {
            try
            {
                int n = Convert.ToInt32(cellvalue);
                return (true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Bad value for {0} in line {1}", cellname, line), "Bad value for cell " + cellname, MessageBoxButtons.OK);
            }
            return (false);
        }
        /// <summary>
        /// Only works from IDLE. The state must be ADDING before HandleSmartAckEnoId runs, because
        /// only then does it replace the placeholder id "12345678" with "0" for paired types.
        /// </summary>
        private void buttonEnoAdd_Click(object sender, EventArgs e)
        {

            if (wizCtrl.enoState == WizCtrl.EnoState.IDLE)
            {
                wizCtrl.enoState = WizCtrl.EnoState.ADDING;
                EnOceanUpdateButtonsAndInfo();
                textBoxEnoId.Text = "12345678";
                textBoxEnoName.Text = "";

                HandleSmartAckEnoId();
            }
        }

        /// <summary>
        /// Does nothing while the flag is cleared by the add, apply or page-load code. In ADDING
        /// and IDLE it clears any user selection. In EDIT it copies the selected row into the
        /// editor. The buttons are refreshed in every case.
        /// </summary>
        private void dataGridViewEno_SelectionChanged(object sender, EventArgs e)
        {
            if (flagdataGridViewEnoSelectChange)
            {

                try
                {
                    // With no current cell this throws, and the catch skips the state handling.
                    int rowIdx = dataGridViewEno.CurrentCell.RowIndex;
                    switch (wizCtrl.enoState)
                    {
                        case WizCtrl.EnoState.ADDING:
                            dataGridViewEno.ClearSelection();
                            break;

                        case WizCtrl.EnoState.DELETE:

                            break;

                        case WizCtrl.EnoState.EDIT:
                            if (rowIdx > -1)
                            {
                                DataGridViewRow row = dataGridViewEno.Rows[rowIdx];
                                textBoxEnoId.Text = row.Cells["ColumnEnoId"].Value.ToString();
                                textBoxEnoName.Text = row.Cells["ColumnEnoName"].Value.ToString();
                                // The combo is found by its display string, which matches because
                                // rows store EnoceanDefs.typeString or the combo's own item. If
                                // the string is not found, IndexOf gives -1 and the combo ends up
                                // with no selection.
                                int typeSel = comboBoxEnoType.Items.IndexOf(row.Cells["ColumnEnoType"].Value.ToString());
                                comboBoxEnoType.SelectedIndex = typeSel;
                            }
                            break;

                        case WizCtrl.EnoState.IDLE:

                            dataGridViewEno.ClearSelection();
                            break;
                    }
                }
                catch (Exception ex)
                { }
            }
            EnOceanUpdateButtonsAndInfo();
        }

        /// <summary>
        /// Commits the action for the current state. ADDING stays in ADDING when validation fails
        /// so the user can correct the fields. DELETE always returns to IDLE. The selection handler
        /// is muted throughout, so grid changes here do not reload the editor.
        /// </summary>
        private void buttonEnoApply_Click(object sender, EventArgs e)
        {
            flagdataGridViewEnoSelectChange = false;
            switch (wizCtrl.enoState)
            {
                case WizCtrl.EnoState.ADDING:
                    if (EnOceanAddDevice())
                        wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    break;

                case WizCtrl.EnoState.DELETE:
                    EnoExecuteDelete();
                    wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    dataGridViewEno.ClearSelection();
                    break;

                case WizCtrl.EnoState.EDIT:
                    try
                    {
                        int rowIdx = dataGridViewEno.CurrentCell.RowIndex;
                        if (rowIdx > -1)
                        {
                            bool allOk = true;
                            if (!ValidateEnoId())
                            {

                                MessageBox.Show("Not a legal EnOceanId. It has to be a 8 hex digit number eg 123A456B or 0 for devices that has to be paired", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                allOk = false;
                            }

                            if (!ValidateEnoName())
                            {

                                MessageBox.Show("Not a legal name for the EnOvcean device. Name must be at least 2 characters", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                allOk = false;
                            }

                            // The row is written, and the page returns to IDLE, only when both
                            // checks pass; otherwise the row stays as it was and the user can go
                            // on editing.
                            if (allOk)
                            {
                                // Only id, name and type are rewritten. ColumnIdx, ColumnCnf and
                                // ColumnCloudId keep their values, so an edited row keeps the
                                // index and cloud id it already had.
                                DataGridViewRow row = dataGridViewEno.Rows[rowIdx];
                                row.Cells["ColumnEnoId"].Value = textBoxEnoId.Text;
                                row.Cells["ColumnEnoName"].Value = textBoxEnoName.Text;
                                row.Cells["ColumnEnoType"].Value = comboBoxEnoType.SelectedItem;
                                row.Cells["ColumnEnoTypeInt"].Value = EnoceanDefs.idxToType(comboBoxEnoType.SelectedIndex );
                                wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                            }

                        }
                    }
                    catch (Exception ex)
                    { }
                    break;

                case WizCtrl.EnoState.IDLE:
                    wizCtrl.enoState = WizCtrl.EnoState.IDLE;
                    break;
            }
            // Runs after every state change so the buttons match the state Apply left behind.
            EnOceanUpdateButtonsAndInfo();
            flagdataGridViewEnoSelectChange = true;
        }



    }
}
