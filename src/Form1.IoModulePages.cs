/*
 * Lets the user edit two lists held on wizSys, IO modules and squid links, on wizard pages.
 * Entering a page builds one panel control per stored item in a flow layout panel. While the page
 * is shown, the Add and Delete buttons and a panel's DockChanged event change only the set of
 * panels. Leaving the page rebuilds the stored list from the panels that remain, so the Enter
 * handler has to run first to fill the panels.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex
{
    public partial class Form1 : Form
    {
        #region Wizard Pages
        private void EnterIoModuleWizPage()
        {
            // Only loads the stored count into the spinner.
            numericUpDownHC5Cnt.Value = (decimal)wizSys.hc5mCnt;
        }

        /// <summary>
        /// Only modules of Type 1 to 7 get a panel. Modules of other types stay in wizSys and are
        /// not shown.
        /// </summary>
        private void EnterIM04WizPage()
        {
            // Clear Flow Layout
            flowLayoutPanelIM04.Controls.Clear();

            // Add existing IO modules

            foreach (Cloud.CloudSccIoModules c in wizSys.im04Modules.Where(c =>
                c.Type == 1 || c.Type == 2 || c.Type == 3 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7))
            {
                GuiComponents.IM04GUI uc = new GuiComponents.IM04GUI
                {
                    IM04 = c
                };
                // A DockChanged event from a panel is handled as a request to delete that panel.
                uc.DockChanged += DeleteIM04;
                flowLayoutPanelIM04.Controls.Add(uc);
            }
        }

        private void LeaveIM04WizPage()
        {
            // Clear IO modules and then add them again
            wizSys.im04Modules.RemoveAll(c =>
                c.Type == 1 || c.Type == 2 || c.Type == 3 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7);

            foreach (GuiComponents.IM04GUI c in flowLayoutPanelIM04.Controls)
            {
                Cloud.CloudSccIoModules tmp = c.IM04;
                if (tmp.Type == 5)
                {
                    // Id -1 is the value the Add button gives new modules, so only newly added
                    // modules now of Type 5 get these fixed configuration values.
                    if (tmp.Id == -1)
                    {
                        tmp.Cnf1 = -2083247908;
                        tmp.Cnf2 = 459267;
                    }
                }
                wizSys.im04Modules.Add(c.IM04);
            }
        }

        private void buttonIM04Add_Click(object sender, EventArgs e)
        {
            GuiComponents.IM04GUI uc = new GuiComponents.IM04GUI();
            Cloud.CloudSccIoModules iom04 = new Cloud.CloudSccIoModules();
            // Index also seeds Address and Name, so index 3 gives address 3 and name "3".
            iom04.Index = GetNextIM04Idx();
            iom04.Address = iom04.Index;
            iom04.Name = iom04.Index.ToString();
            iom04.Type = 1;
            iom04.Id = -1;
            uc.IM04 = iom04;
            uc.DockChanged += DeleteIM04;
            flowLayoutPanelIM04.Controls.Add(uc);
        }

        /// <summary>
        /// Removes and disposes the last panel. The module only leaves wizSys when the page is
        /// left.
        /// </summary>
        private void buttonIM04Del_Click(object sender, EventArgs e)
        {
            int cnt = flowLayoutPanelIM04.Controls.Count;
            if (cnt > 0)
            {
                Control uc = flowLayoutPanelIM04.Controls[cnt - 1];
                flowLayoutPanelIM04.Controls.RemoveAt(cnt - 1);
                uc.Dispose();
            }
        }

        /// <summary>
        /// Removes the panel that raised the event. As with the Delete button, wizSys is only
        /// updated when the page is left.
        /// </summary>
        private void DeleteIM04(object sender, EventArgs e)
        {
            GuiComponents.IM04GUI uc = sender as GuiComponents.IM04GUI;
            flowLayoutPanelIM04.Controls.Remove(uc);
            uc.Dispose();
        }

        private int GetNextIM04Idx()
        {
            // ensure unique idx for a new IO module
            int idx = 1;
            Boolean isSet = false;
            System.Collections.Generic.List<int> idxs = new System.Collections.Generic.List<int>();

            // Collects indexes from both stored modules and current panels, so a new index also
            // avoids panels added on this page but not yet saved.
            foreach (Cloud.CloudSccIoModules c in wizSys.im04Modules.Where(c =>
                c.Type == 1 || c.Type == 2 || c.Type == 4 || c.Type == 5 || c.Type == 6 || c.Type == 7))
            {
                idxs.Add(c.Index);
            }
            foreach (GuiComponents.IM04GUI c in flowLayoutPanelIM04.Controls)
            {
                idxs.Add(c.Index);
            }

            // Finds the smallest positive index not in use. With 1, 2 and 4 taken it returns 3,
            // and with none taken it returns 1.
            while (!isSet)
            {
                if (idxs.Contains(idx))
                    idx++;
                else
                    isSet = true; // We are done
            }
            return idx;
        }
        private void EnterGH04WizPage()
        {
            // Clear Flow Layout
            flowLayoutPanelSCGH04.Controls.Clear();

            // Add existing squidlinks
            foreach (Cloud.CloudSquidLink c in wizSys.squidLinks)
            {
                GuiComponents.SquidLinkGUI uc = new GuiComponents.SquidLinkGUI
                {
                    SquidLink = c
                };
                uc.DockChanged += DeleteSCGH04;
                flowLayoutPanelSCGH04.Controls.Add(uc);
            }
        }

        private void LeaveGH04WizPage()
        {
            // Clear squidlinks and then add them again
            wizSys.squidLinks.Clear();

            foreach (GuiComponents.SquidLinkGUI c in flowLayoutPanelSCGH04.Controls)
            {
                wizSys.squidLinks.Add(c.SquidLink);
            }
        }

    }

    #endregion Wizard Pages
}
