/*
 * A modal dialog that edits one surplus load. Before ShowDialog the caller must pass in the
 * system, the shared trigger-event list, the add/update mode and the load itself through the Set
 * methods. After OK, GetSurplusLoad writes the control values back into the same load object and
 * returns it. Editing the constraint opens a nested constraint dialog, which can add, replace or
 * remove entries in the trigger-event list in place. The caller can also read that list back
 * through GetTriggerEventCnfs.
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
    public partial class FormAddSurplusLoad : Form
    {
        /// <summary>
        /// This is the caller's own instance, not a copy, so constraint edits and GetSurplusLoad
        /// change it directly.
        /// </summary>
        private CloudSurplusLoad _surplusLoad;
        private DigOut _digOut;
        private bool _newLoad;

        private ValmeRaSystem _sys;

        /// <summary>
        /// The caller's list reference; buttonConfiguration_Click edits it in place, so it must be
        /// set before that button is used.
        /// </summary>
        private List<TriggerEventCnf> _triggerEventCnfs;
        private List<DigOut> _digOuts = new List<DigOut>();

        public FormAddSurplusLoad()
        {
            InitializeComponent();
            comboBoxType.Items.Clear();
            // Variable is left out, so the user cannot pick it by hand; it is chosen only through
            // UpdateDigOutButton when an MCMRAOP4 output is selected.
            foreach (var t in EnumHelpers.GetValues<SurplusLoadType>())
                if (t != SurplusLoadType.Variable)
                    comboBoxType.Items.Add(t.GetDescription());

            comboBoxPhases.Items.Clear();
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            _sys = c;
        }

        public List<TriggerEventCnf> GetTriggerEventCnfs()
        {
            return _triggerEventCnfs;
        }

        public void SetTriggerEventCnfs(List<TriggerEventCnf> triggerEventCnfs)
        {
            _triggerEventCnfs = triggerEventCnfs;
        }

        public void SetWindowType(bool newLoad)
        {
            _newLoad = newLoad;
            var t = "Update";
            if (_newLoad)
                t = "Add";
            Text = t + " Surplus Load";
        }

        /// <summary>
        /// Must run before GetSurplusLoad or the configuration button, because both use
        /// _surplusLoad and _digOut set here.
        /// </summary>
        public void SetSurplusLoad(CloudSurplusLoad surplusLoad, SurplusCtrlType surplusCtrlType, List<DigOut> digOuts)
        {
            var digOutIdx = surplusLoad.Output;
            _digOuts = digOuts;

            _surplusLoad = surplusLoad;
            // Splits stored seconds for the two spinners, e.g. 150 becomes 2 min and 30 sec.
            var hysteresisTimeSec = surplusLoad.HysteresisTime % 60;
            var hysteresisTimeMin = surplusLoad.HysteresisTime / 60;
            // Setting a NumericUpDown value outside its Minimum/Maximum throws, so out-of-range
            // values fall back to 0; for example, -30 gives -30 % 60 = -30 seconds.
            try
            {
                numericUpDownHysteresisInSec.Value = hysteresisTimeSec;
            }
            catch
            {
                numericUpDownHysteresisInSec.Value = 0;
            }

            try
            {
                // Raises the 120-minute limit when needed, so a stored 9000 s (150 min) is shown
                // instead of being reset to 0.
                if (hysteresisTimeMin > numericUpDownHysteresisInMin.Maximum)
                    numericUpDownHysteresisInMin.Maximum = hysteresisTimeMin;

                numericUpDownHysteresisInMin.Value = hysteresisTimeMin;
            }
            catch
            {
                numericUpDownHysteresisInMin.Value = 0;
            }

            try
            {
                // Priority is stored zero-based and shown one-based. A negative stored value such
                // as the default -1 is written back to the load as 0, so the spinner shows 1.
                if (surplusLoad.Priority < 0)
                    surplusLoad.Priority = 0;
                else if (surplusLoad.Priority + 1 > numericUpDownPriority.Maximum)
                    numericUpDownPriority.Maximum = surplusLoad.Priority + 1;
                numericUpDownPriority.Value = surplusLoad.Priority + 1;
            }
            catch
            {
                numericUpDownPriority.Value = 1;
            }

            // If no output has the stored index, a placeholder named "Custom" keeps that index, so
            // GetSurplusLoad writes the same Output back.
            _digOut = _digOuts.FirstOrDefault(x => x.idx == digOutIdx);
            if (_digOut == null)
                _digOut = new DigOut
                {
                    name = "Custom",
                    idx = digOutIdx
                };

            // In summation mode only NA is offered and preselected, which lets the phase check in
            // buttonSave_Click pass.
            var isSummation = surplusCtrlType == SurplusCtrlType.Summation;
            labelPhases.Visible = !isSummation;
            comboBoxPhases.Visible = !isSummation;

            comboBoxType.SelectedItem = surplusLoad.Type.GetDescription();
            if (isSummation)
            {
                comboBoxPhases.Items.Add(SurplusPhase.NA.GetDescription());
                comboBoxPhases.SelectedItem = SurplusPhase.NA.GetDescription();
            }
            else
            {
                foreach (var p in EnumHelpers.GetValues<SurplusPhase>())
                    comboBoxPhases.Items.Add(p.GetDescription());
                // Outside summation NA is removed, so the user must choose a real phase; a stored
                // NA leaves nothing selected.
                comboBoxPhases.Items.Remove(SurplusPhase.NA.GetDescription());
                comboBoxPhases.SelectedItem = surplusLoad.Phases.GetDescription();
            }


            // UpdateDigOutButton runs after the type is selected, so an MCMRAOP4 output overrides
            // the stored type with Variable.
            UpdateConfigButtonText();
            textBoxName.Text = surplusLoad.Name;
            numericUpDownEffect.Value = (decimal) surplusLoad.Effect;
            UpdateDigOutButton();
        }


        private void UpdateConfigButtonText()
        {
            // Only the first constraint is shown. The list is assumed non-null here.
            var s = _surplusLoad.SurplusConstraints;
            if (s.Any())
                buttonConfiguration.Text = s.FirstOrDefault().Type.GetDescription();
            else
                buttonConfiguration.Text = "None";
        }

        /// <summary>
        /// Turns the displayed descriptions back into enum values by matching text. If no
        /// description matches, FirstOrDefault gives the enum's default value. Hysteresis is
        /// recombined into seconds, e.g. 2 min 30 sec gives 150.
        /// </summary>
        public CloudSurplusLoad GetSurplusLoad()
        {
            var type = "";
            var phaseName = "";
            var hysteresisTimeSec = (int) numericUpDownHysteresisInSec.Value;
            var hysteresisTimeMin = (int) numericUpDownHysteresisInMin.Value;
            if (comboBoxPhases.SelectedItem != null)
                phaseName = comboBoxPhases.SelectedItem.ToString();

            if (comboBoxType.SelectedItem != null)
                type = comboBoxType.SelectedItem.ToString();

            _surplusLoad.HysteresisTime = hysteresisTimeMin * 60 + hysteresisTimeSec;
            _surplusLoad.Effect = (float) numericUpDownEffect.Value;
            _surplusLoad.Name = textBoxName.Text;
            _surplusLoad.Type = EnumHelpers.GetValues<SurplusLoadType>().FirstOrDefault(x => x.GetDescription() == type);
            _surplusLoad.Output = _digOut.idx;
            _surplusLoad.Phases = EnumHelpers.GetValues<SurplusPhase>().FirstOrDefault(x => x.GetDescription() == phaseName);
            // Undoes the one-based display: spinner 1 is stored as priority 0.
            _surplusLoad.Priority = (int) numericUpDownPriority.Value - 1;

            return _surplusLoad;
        }

        /// <summary>
        /// For a Variable load only MCMRAOP4 outputs are offered. Cancelling the picker keeps the
        /// current output.
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            var selectedItems = _digOuts;

            var type = "";
            if (comboBoxType.SelectedItem != null)
                type = comboBoxType.SelectedItem.ToString();

            if (EnumHelpers.GetValues<SurplusLoadType>().FirstOrDefault(x => x.GetDescription() == type) == SurplusLoadType.Variable)
                selectedItems = _digOuts.Where(x => x.IOMoudelType == IOModuleType.MCMRAOP4).ToList();

            using (var fo = new FormOutputSelect(selectedItems))
            {
                fo.StartPosition = FormStartPosition.CenterParent;
                if (fo.ShowDialog() != DialogResult.OK) return;
                _digOut = fo.GetSelection();
            }
            UpdateDigOutButton();
        }

        private void UpdateDigOutButton()
        {
            if (_digOut != null)
            {
                buttonOutput.Text = _digOut.name;
                // Choosing an MCMRAOP4 output switches the type to Variable.
                if (_digOut.IOMoudelType == IOModuleType.MCMRAOP4)
                    comboBoxType.SelectedItem = SurplusLoadType.Variable.GetDescription();
                digoutToolTip.SetToolTip(buttonOutput, buttonOutput.Text);
            }
        }

        /// <summary>
        /// Checks the name, type and phase only. Setting DialogResult closes the modal dialog with
        /// OK; the output is not checked.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxName.Text))
            {
                MessageBox.Show("Please enter a name for the Surplus Load", "Information", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (comboBoxType.SelectedItem == null)
            {
                MessageBox.Show("Please enter a type for the Surplus Load", "Information", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (comboBoxPhases.SelectedItem == null)
            {
                MessageBox.Show("Please select a phase to the Surplus Load", "Information", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Edits at most one constraint, the first in the list; if there is none, a new one with Id
        /// -1 is created and the dialog opens in add mode.
        /// </summary>
        private void buttonConfiguration_Click(object sender, EventArgs e)
        {
            var newConstraint = false;
            CloudSurplusConstraint cloudSurplusConstraint = null;
            var constraints = _surplusLoad.SurplusConstraints;
            if (constraints == null || constraints.Count == 0)
            {
                _surplusLoad.SurplusConstraints = new List<CloudSurplusConstraint>();
                cloudSurplusConstraint = new CloudSurplusConstraint
                {
                    Id = -1
                };
                newConstraint = true;
            }
            else
            {
                cloudSurplusConstraint = _surplusLoad.SurplusConstraints.FirstOrDefault();
            }

            // Finds the trigger event whose idx equals the constraint's Input; this may be null,
            // and the later Remove and IndexOf calls accept null.
            var triggerEvent = _triggerEventCnfs.FirstOrDefault(x => x.idx == cloudSurplusConstraint.Input);
            var fSurplusConstraint = new FormAddSurplusConstraint();
            fSurplusConstraint.SetValmeRaSystem(_sys);
            fSurplusConstraint.SetWindowType(newConstraint);
            fSurplusConstraint.SetSurplusConstraint(cloudSurplusConstraint, _digOuts, triggerEvent);
            if (fSurplusConstraint.ShowDialog() == DialogResult.OK)
            {
                var s = fSurplusConstraint.GetSurplusConstraint();
                // Choosing None clears every constraint and drops the linked trigger event.
                // Otherwise the list is replaced by the single edited constraint, and the trigger
                // event is replaced at its old position, added, or removed when the nested dialog
                // returns none.
                if (s.Type == SurplusConstraintType.None)
                {
                    _surplusLoad.SurplusConstraints = new List<CloudSurplusConstraint>();
                    if (_triggerEventCnfs.IndexOf(triggerEvent) != -1)
                        _triggerEventCnfs.Remove(triggerEvent);
                }
                else
                {
                    _surplusLoad.SurplusConstraints = new List<CloudSurplusConstraint> {s};
                    var triggerEventCnf = fSurplusConstraint.GetTriggerEventCnf();
                    if (triggerEventCnf != null)
                    {
                        var i = _triggerEventCnfs.IndexOf(triggerEvent);
                        if (i != -1)
                            _triggerEventCnfs[i] = triggerEventCnf;
                        else
                            _triggerEventCnfs.Add(triggerEventCnf);
                    }
                    else
                    {
                        _triggerEventCnfs.Remove(triggerEvent);
                    }
                }
            }
            // Disposed explicitly because the dialog is not created in a using block.
            fSurplusConstraint.Dispose();

            UpdateConfigButtonText();
        }
    }
}
