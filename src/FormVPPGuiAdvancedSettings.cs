/*
 * Shows an inverter power limit as a percent and returns it after OK. Both buttons close the
 * dialog through their DialogResult, so no click handler is needed.
 */
using System.Windows.Forms;
using TelriVex.Helpers;

namespace TelriVex.Windows
{
    /// <summary>
    /// The power limit of one inverter, in percent of its rated power (0 to 100).
    /// </summary>
    public class FormVPPGuiAdvancedSettings : Form
    {
        private System.Windows.Forms.Label labelPowerLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownPowerLimit;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// A percent outside 0 to 100 shows as the nearest limit.
        /// </summary>
        public FormVPPGuiAdvancedSettings(int percent)
        {
            InitializeComponent();
            // The control keeps its default range of 0 to 100 and throws on a value outside it,
            // hence the clamp.
            numericUpDownPowerLimit.Value = ((decimal)percent).Clamp(numericUpDownPowerLimit.Minimum, numericUpDownPowerLimit.Maximum);
        }

        public float GetPowerLimit()
        {
            // The value stays in percent, so 80 comes back as 80, not 0.8.
            return (float)numericUpDownPowerLimit.Value;
        }

        private void InitializeComponent()
        {
            this.labelPowerLimit = new System.Windows.Forms.Label();
            this.numericUpDownPowerLimit = new System.Windows.Forms.NumericUpDown();
            this.labelPercent = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPowerLimit
            // 
            this.labelPowerLimit.AutoSize = true;
            this.labelPowerLimit.Location = new System.Drawing.Point(12, 16);
            this.labelPowerLimit.Name = "labelPowerLimit";
            this.labelPowerLimit.Size = new System.Drawing.Size(59, 13);
            this.labelPowerLimit.TabIndex = 0;
            this.labelPowerLimit.Text = "Power limit";
            // 
            // numericUpDownPowerLimit
            // 
            this.numericUpDownPowerLimit.Location = new System.Drawing.Point(107, 13);
            this.numericUpDownPowerLimit.Name = "numericUpDownPowerLimit";
            this.numericUpDownPowerLimit.Size = new System.Drawing.Size(170, 20);
            this.numericUpDownPowerLimit.TabIndex = 1;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(283, 16);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(15, 13);
            this.labelPercent.TabIndex = 2;
            this.labelPercent.Text = "%";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 46);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(118, 46);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormVPPGuiAdvancedSettings
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 94);
            this.Controls.Add(this.labelPowerLimit);
            this.Controls.Add(this.numericUpDownPowerLimit);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVPPGuiAdvancedSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
