using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// The door-lock settings its panel does not show: the second relay output, how long the
    /// relay is pulsed, the time after which the door locks itself and the lock delay after the
    /// digital input. It edits a copy, which GetKeyLockCtrl returns after OK.
    /// </summary>
    public class FormKeyLockCtrl : Form
    {
        private CloudKeyLockCtrl _keyLockCtrl;
        private List<DigOut> _digOuts;
        private DigOut _digOut2;

        private System.Windows.Forms.Label labelOutput2;
        private System.Windows.Forms.Button buttonOutput2;
        private System.Windows.Forms.Label labelPulseTime;
        private System.Windows.Forms.NumericUpDown numericUpDownPulseTime;
        private System.Windows.Forms.Label labelAutoLockTime;
        private System.Windows.Forms.NumericUpDown numericUpDownAutoLockTime;
        private System.Windows.Forms.Label labelLockDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownLockDelay;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The trigger lists are the panel's; its own list shows and edits them.
        /// </summary>
        public FormKeyLockCtrl(ValmeRaSystem sys, CloudKeyLockCtrl keyLockCtrl, List<TriggerEvent> triggerEvents, List<TriggerEventCnf> triggerEventCnfs)
        {
            InitializeComponent();
            _keyLockCtrl = keyLockCtrl.DeepCopy();
            _digOuts = sys.GetDigOuts(0);
            Text = "Door lock: " + keyLockCtrl.Device.Name;
            _digOut2 = _digOuts.FirstOrDefault(d => d.idx == keyLockCtrl.RelayOutput2) ?? new DigOut { name = "Custom", idx = keyLockCtrl.RelayOutput2 };
            buttonOutput2.Text = _digOut2.name;
            SetSeconds(numericUpDownPulseTime, keyLockCtrl.RelayOutputPulseTime);
            SetSeconds(numericUpDownAutoLockTime, keyLockCtrl.AutoLockTime);
            SetSeconds(numericUpDownLockDelay, keyLockCtrl.DigInLockDelay);
        }

        /// <summary>
        /// A stored time outside the box's range shows as the nearest limit.
        /// </summary>
        private static void SetSeconds(System.Windows.Forms.NumericUpDown box, float seconds)
        {
            box.Value = ((decimal)seconds).Clamp(box.Minimum, box.Maximum);
        }

        public CloudKeyLockCtrl GetKeyLockCtrl()
        {
            _keyLockCtrl.RelayOutput2 = _digOut2.idx;
            _keyLockCtrl.RelayOutputPulseTime = (float)numericUpDownPulseTime.Value;
            _keyLockCtrl.AutoLockTime = (float)numericUpDownAutoLockTime.Value;
            _keyLockCtrl.DigInLockDelay = (float)numericUpDownLockDelay.Value;
            return _keyLockCtrl;
        }

        private void buttonOutput2_Click(object sender, EventArgs e)
        {
            FormOutputSelect f = new FormOutputSelect(_digOuts);
            f.StartPosition = FormStartPosition.CenterParent;
            if (f.ShowDialog() == DialogResult.OK)
            {
                _digOut2 = f.GetSelection();
                buttonOutput2.Text = _digOut2.name;
            }
        }

        private System.Windows.Forms.NumericUpDown CreateSeconds(string name, int y, int tabIndex)
        {
            return new System.Windows.Forms.NumericUpDown
            {
                DecimalPlaces = 1,
                Location = new System.Drawing.Point(150, y),
                Maximum = 86400,
                Name = name,
                Size = new System.Drawing.Size(152, 20),
                TabIndex = tabIndex
            };
        }

        private System.Windows.Forms.Label CreateLabel(string name, string text, int y)
        {
            return new System.Windows.Forms.Label { AutoSize = true, Location = new System.Drawing.Point(12, y + 3), Name = name, Text = text };
        }

        private void InitializeComponent()
        {
            this.labelOutput2 = CreateLabel("labelOutput2", "Output 2", 12);
            this.buttonOutput2 = new System.Windows.Forms.Button();
            this.labelPulseTime = CreateLabel("labelPulseTime", "Relay pulse time (s)", 38);
            this.numericUpDownPulseTime = CreateSeconds("numericUpDownPulseTime", 38, 2);
            this.labelAutoLockTime = CreateLabel("labelAutoLockTime", "Auto lock time (s)", 64);
            this.numericUpDownAutoLockTime = CreateSeconds("numericUpDownAutoLockTime", 64, 3);
            this.labelLockDelay = CreateLabel("labelLockDelay", "Input lock delay (s)", 90);
            this.numericUpDownLockDelay = CreateSeconds("numericUpDownLockDelay", 90, 4);
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOutput2
            // 
            this.buttonOutput2.Location = new System.Drawing.Point(150, 12);
            this.buttonOutput2.Name = "buttonOutput2";
            this.buttonOutput2.Size = new System.Drawing.Size(152, 21);
            this.buttonOutput2.TabIndex = 1;
            this.buttonOutput2.UseVisualStyleBackColor = true;
            this.buttonOutput2.Click += new System.EventHandler(this.buttonOutput2_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 124);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(118, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormKeyLockCtrl
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 172);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelOutput2, this.buttonOutput2, this.labelPulseTime, this.numericUpDownPulseTime,
            this.labelAutoLockTime, this.numericUpDownAutoLockTime, this.labelLockDelay, this.numericUpDownLockDelay,
            this.buttonCancel, this.buttonOk});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeyLockCtrl";
            this.ShowIcon = false;
            this.Text = "Door lock";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
