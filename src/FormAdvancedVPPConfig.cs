/*
 * Edits a VirtualPowerPlant in a dialog. The caller sets PowerMeters to fill the meter list, then
 * sets VirtualPowerPlant to load its values into the controls, shows the form, and after OK reads
 * VirtualPowerPlant back. The getter writes the control values into the same object the setter
 * received. Power limits are shown in kW but stored as whole watts, and each Enabled checkbox
 * switches its matching input on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelriVex.Models;
using TelriVex.Helpers;

namespace TelriVex
{
    public partial class FormAdvancedVPPConfig : Form
    {
        private VirtualPowerPlant _virtualPowerPlant;
        private List<PowerMeter> _powerMeters;

        public List<PowerMeter> PowerMeters {
            set {
                _powerMeters = value;

                // A null list only replaces the field; the combo box keeps its old items.
                if (value != null) {
                    comboBoxPowerMeters.Items.Clear();
                    // The leading empty entry lets the user choose no meter; it reads back as null
                    // in the getter.
                    comboBoxPowerMeters.Items.Add("");
                    comboBoxPowerMeters.Items.AddRange(_powerMeters.ToArray());
                }
            }
        }

        public VirtualPowerPlant VirtualPowerPlant {
            get {
                // Needs the setter to have run first, because it fills the field that is updated
                // here.
                _virtualPowerPlant.MainPowerMeter = comboBoxPowerMeters.SelectedItem as PowerMeter;

                var exportLimit = numericUpDownExportLimit.Value;
                // Turns kW into watts with truncation: 2.5 becomes 2500, and 0.0005 would become
                // 0.
                _virtualPowerPlant.ExportLimit = (int)(exportLimit * 1000);
                _virtualPowerPlant.ExportLimitEnabled = checkBoxUseExportLimit.Checked;

                var importLimit = numericUpDownImportLimit.Value;
                _virtualPowerPlant.ImportLimit = (int)(importLimit * 1000);
                _virtualPowerPlant.ImportLimitEnabled = checkBoxUseImportLimit.Checked;

                // The cast drops the fraction, so 12.7 is stored as 12.
                var exportPriceLimit = (int)numericUpDownExportPriceLimit.Value;
                _virtualPowerPlant.ExportPriceLimit = exportPriceLimit;
                _virtualPowerPlant.ExportPriceLimitEnabled = checkBoxExportPriceLimit.Checked;

                return _virtualPowerPlant;
            }
            set {
                var limit = 1000;
                _virtualPowerPlant = value;
                comboBoxPowerMeters.SelectedItem = _virtualPowerPlant?.MainPowerMeter;
                // Turns watts into kW for display: 2500 becomes 2.5.
                var exportLimit = (decimal)(_virtualPowerPlant?.ExportLimit ?? 0) / 1000;
                numericUpDownExportLimit.Value = exportLimit.Clamp(0, numericUpDownExportLimit.Maximum);
                checkBoxUseExportLimit.Checked = _virtualPowerPlant.ExportLimitEnabled;
                // Set explicitly because assigning Checked raises CheckedChanged only when the
                // value actually changes.
                numericUpDownExportLimit.Enabled = _virtualPowerPlant.ExportLimitEnabled;

                var importLimit = (decimal)(_virtualPowerPlant?.ImportLimit ?? 0) / 1000;
                numericUpDownImportLimit.Value = importLimit.Clamp(0, limit);
                checkBoxUseImportLimit.Checked = _virtualPowerPlant.ImportLimitEnabled;
                numericUpDownImportLimit.Enabled = _virtualPowerPlant.ImportLimitEnabled;

                checkBoxExportPriceLimit.Checked = _virtualPowerPlant.ExportPriceLimitEnabled;
                numericUpDownExportPriceLimit.Value = (decimal)_virtualPowerPlant.ExportPriceLimit;
                numericUpDownExportPriceLimit.Enabled = _virtualPowerPlant.ExportPriceLimitEnabled;
            }
        }

        public FormAdvancedVPPConfig()
        {
            InitializeComponent();
            // Raises the designer's 1000 maximum so that kW × 1000 still fits in an int: 2147483 ×
            // 1000 = 2147483000.
            numericUpDownExportLimit.Maximum = Int32.MaxValue / 1000;
            numericUpDownExportPriceLimit.Maximum = Int32.MaxValue;
        }

        private void checkBoxUseExportLimit_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownExportLimit.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxUseImportLimit_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownImportLimit.Enabled = ((CheckBox)sender).Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void checkBoxExportPriceLimit_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownExportPriceLimit.Enabled = ((CheckBox)sender).Checked;
        }

        private void FormAdvancedVPPConfig_Load(object sender, EventArgs e)
        {
            // Reads the field, so VirtualPowerPlant must be set before the form is shown.
            numericUpDownExportPriceLimit.Enabled = _virtualPowerPlant.ExportPriceLimitEnabled;
        }
    }
}
