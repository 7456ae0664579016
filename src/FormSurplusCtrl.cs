/*
 * Edits one SurplusCtrl in a modal dialog. The caller hands in the system, digital outputs, power
 * meters and finally the SurplusCtrl; SetSurplusCtrl loads the controls and draws the grid. Add,
 * edit and delete change the passed object's SurplusLoads list in place, then FillSurplusLoads
 * redraws the grid sorted by priority, with each row's Tag holding its load. After an OK result,
 * GetSurplusCtrl writes the name, meter, type and purchase limit back into that same object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using TelriVex.Properties;

namespace TelriVex
{
    public partial class FormSurplusCtrl : Form
    {
        /// <summary>
        /// Null until SetSurplusCtrl runs; the load buttons use it without a check, so it must be
        /// set before the dialog is shown.
        /// </summary>
        private SurplusCtrl _surplusCtrl;
        /// <summary>
        /// Used to turn output indexes into names and passed on to the load dialog.
        /// </summary>
        private List<DigOut> _digOuts = new List<DigOut>();
        private ValmeRaSystem sys;

        public FormSurplusCtrl()
        {
            InitializeComponent();
            dataGridViewLoads.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The strings from the designer are replaced by enum values so SelectedItem is a
            // SurplusCtrlType. Other methods cast SelectedIndex to the enum, so list order must
            // follow the enum's numeric values.
            comboBoxSurplusCtrlType.Items.Clear();
            foreach (SurplusCtrlType value in EnumHelpers.GetValues<SurplusCtrlType>())
            {
                comboBoxSurplusCtrlType.Items.Add(value);
            }
        }

        /// <summary>
        /// Set the ValmeRa System
        /// </summary>
        /// <param name="c"> ValmeRaSystem class</param>
        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public void SetDigOuts(List<DigOut> digOuts)
        {
            _digOuts = digOuts;
        }

        public void SetPowerMeters(List<PowerMeter> powerMeters, PowerMeter selectedPowerMeter)
        {
            comboBoxPowerMeter.Items.AddRange(powerMeters.ToArray());
            comboBoxPowerMeter.SelectedItem = selectedPowerMeter;
        }

        public void SetSurplusCtrl(SurplusCtrl surplusCtrl)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values outside 0 to 100000.
            numericUpDownAllowedPurchase.Value = (decimal)surplusCtrl.AllowedPurchase;
            textBoxName.Text = surplusCtrl.Name;
            comboBoxPowerMeter.SelectedItem = surplusCtrl.PowerMeter;
            // The type is selected before _surplusCtrl is set, so the SelectedIndexChanged handler
            // skips its redraw and the grid is filled once, below.
            comboBoxSurplusCtrlType.SelectedItem = surplusCtrl.Type;
            _surplusCtrl = surplusCtrl;
            FillSurplusLoads();
        }

        public SurplusCtrl GetSurplusCtrl()
        {
            // Decimal to int truncates, though with no decimal places the control holds whole
            // numbers.
            _surplusCtrl.AllowedPurchase = (int) numericUpDownAllowedPurchase.Value;
            _surplusCtrl.Name = textBoxName.Text;
            // Null if no meter is selected.
            _surplusCtrl.PowerMeter = comboBoxPowerMeter.SelectedItem as PowerMeter;
            _surplusCtrl.Type = (SurplusCtrlType) comboBoxSurplusCtrlType.SelectedIndex;
            return _surplusCtrl;
        }

        private void FillSurplusLoads()
        {
            // Stores a new sorted list on the model; OrderBy is stable, so loads with equal
            // priority keep their insertion order.
            _surplusCtrl.SurplusLoads = _surplusCtrl.SurplusLoads.OrderBy(x => x.Priority).ToList();
            // Falls back to Summation when nothing is selected.
            SurplusCtrlType currType = SurplusCtrlType.Summation;
            if (comboBoxSurplusCtrlType.SelectedItem is SurplusCtrlType)
            {
                currType = (SurplusCtrlType) comboBoxSurplusCtrlType.SelectedItem;
            }

            bool currTypeSummation = currType == SurplusCtrlType.Summation;
            // Column 3 is Phases, hidden in Summation mode.
            dataGridViewLoads.Columns[3].Visible = !currTypeSummation;
            dataGridViewLoads.Rows.Clear();
            foreach (CloudSurplusLoad load in _surplusCtrl.SurplusLoads)
            {
                // The clone needs a template row, so enabling user-added rows briefly creates the
                // new-row placeholder after the rows added so far, even after the grid was
                // cleared. Disabling it again removes the blank row from view.
                dataGridViewLoads.AllowUserToAddRows = true;
                DataGridViewRow row = (DataGridViewRow) dataGridViewLoads.Rows[dataGridViewLoads.NewRowIndex].Clone();
                dataGridViewLoads.AllowUserToAddRows = false;

                // Priorities are stored from zero and shown from one: priority 0 displays as "1".
                int priority = load.Priority + 1;
                row.Cells[0].Value = load.Name;
                row.Cells[1].Value = priority.ToString();
                row.Cells[2].Value = GetDigOutName(load.Output);
                row.Cells[3].Value = EnumHelpers.GetDescription(load.Phases);
                row.Cells[4].Value = load.Effect;
                // The edit and delete handlers find the load through this Tag.
                row.Tag = load;
                dataGridViewLoads.Rows.Add(row);
            }
        }

        private string GetDigOutName(int idx)
        {
            // Takes the first output with a matching idx; for example idx 7 with no such output
            // shows "Custom".
            DigOut digOut = _digOuts.Where(dig => dig.idx == idx).FirstOrDefault();
            if (digOut == null)
            {
                digOut = new DigOut {name = "Custom", idx = idx};
            }

            return digOut.name;
        }

        private void buttonAddLoad_Click(object sender, EventArgs e)
        {
            SurplusCtrlType surplusCtrlType = (SurplusCtrlType) comboBoxSurplusCtrlType.SelectedIndex;
            FormAddSurplusLoad f = new FormAddSurplusLoad();
            // Set Values
            f.SetValmeRaSystem(sys);
            f.SetWindowType(true);
            // Id -1 and an empty constraint list describe a new load.
            f.SetSurplusLoad(new CloudSurplusLoad {Id = -1, SurplusConstraints = new List<CloudSurplusConstraint>()}, 
                surplusCtrlType, _digOuts);
            // The trigger event configuration is replaced below only when the dialog returns OK.
            f.SetTriggerEventCnfs(_surplusCtrl.TriggerEventCnf);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Get new surplus load
                CloudSurplusLoad result = f.GetSurplusLoad();
                _surplusCtrl.SurplusLoads.Add(result);
                _surplusCtrl.TriggerEventCnf = f.GetTriggerEventCnfs();
            }
            // Redraws even after Cancel, which also reapplies the priority sort.
            FillSurplusLoads();
        }

        private void buttonEditLoad_Click(object sender, EventArgs e)
        {
            bool invalid = true;
            SurplusCtrlType surplusCtrlType = (SurplusCtrlType) comboBoxSurplusCtrlType.SelectedIndex;
            // With full-row selection, any selected cell means a whole row is selected, so
            // SelectedRows[0] exists.
            if (dataGridViewLoads.SelectedCells.Count > 0)
            {
                CloudSurplusLoad surplusLoad = dataGridViewLoads.SelectedRows[0].Tag as CloudSurplusLoad;
                if (surplusLoad != null)
                {
                    invalid = false;
                    FormAddSurplusLoad f = new FormAddSurplusLoad();
                    // Set Values
                    f.SetValmeRaSystem(sys);
                    f.SetWindowType(false);
                    f.SetSurplusLoad(surplusLoad, surplusCtrlType, _digOuts);
                    f.SetTriggerEventCnfs(_surplusCtrl.TriggerEventCnf);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Get new surplus load
                        CloudSurplusLoad result = f.GetSurplusLoad();
                        // Removes the old object by reference and appends the edited one; the
                        // redraw restores priority order.
                        _surplusCtrl.SurplusLoads.Remove(surplusLoad);
                        _surplusCtrl.SurplusLoads.Add(result);
                        _surplusCtrl.TriggerEventCnf = f.GetTriggerEventCnfs();
                        FillSurplusLoads();
                    }
                }
            }
            if (invalid)
            {
                MessageBox.Show("Please select a load to change, and click Edit again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonDeleteLoad_Click(object sender, EventArgs e)
        {
            bool invalid = true;
            // At least one load must remain.
            if (_surplusCtrl.SurplusLoads.Count == 1)
            {
                MessageBox.Show("You can not delete the last surplus load", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A full row selects several cells, so more than one selected cell stands for a
            // selected row.
            if (dataGridViewLoads.SelectedCells.Count > 1)
            {
                CloudSurplusLoad surplusLoad = dataGridViewLoads.SelectedRows[0].Tag as CloudSurplusLoad;
                if (surplusLoad != null)
                {
                    invalid = false;
                    // Delete selected load
                    if (MessageBox.Show("Do you want to delete the selected load?",
                            "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _surplusCtrl.SurplusLoads.Remove(surplusLoad);
                        FillSurplusLoads();
                    }
                }
            }
            if (invalid)
            {
                MessageBox.Show("Please select a load to change, and click Edit again", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void comboBoxSurplusCtrlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_surplusCtrl != null)
            {
                FillSurplusLoads();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (_surplusCtrl != null)
            {
                // Index 1 is the second type in the list; in that mode every load needs a phase
                // combination other than NA before saving.
                if (comboBoxSurplusCtrlType.SelectedIndex == 1 &&
                    _surplusCtrl.SurplusLoads.Any(x => x.Phases == SurplusPhase.NA))
                {
                    MessageBox.Show("Please select a combination of phases for all loads", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Setting DialogResult closes the modal dialog; in the other branch the dialog
                    // stays open for correction.
                    DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
