/*
 * Dialog that edits one surplus constraint, which is either a temperature limit on a chosen sensor
 * or a link to an event trigger. The caller passes the system with SetValmeRaSystem, sets the
 * title with SetWindowType and loads a constraint with SetSurplusConstraint. It then shows the
 * dialog and, on OK, reads the edited object back with GetSurplusConstraint and
 * GetTriggerEventCnf. Changing the type combo swaps which controls are visible and clears the
 * chosen sensor and trigger. The constraint stores setpoints in kelvin, and the dialog shows them
 * in degrees Celsius.
 */
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex
{
    public class FormAddSurplusConstraint : Form
    {
        /// <summary>
        /// The object the caller passed in; GetSurplusConstraint and the trigger button write into
        /// it directly, and it is handed back to the caller as the same object.
        /// </summary>
        private CloudSurplusConstraint _surplusConstraint;
        /// <summary>
        /// Chosen temperature sensor; idx 0 with the name "None" means no sensor is chosen.
        /// </summary>
        private DigOut _digOut;
        private List<DigOut> _digOuts = new List<DigOut>();
        private bool _newLoad;
        private ValmeRaSystem _sys;
        /// <summary>
        /// Chosen trigger, or null; its idx becomes the constraint's Input for Event constraints.
        /// </summary>
        private TriggerEventCnf _triggerEventCnf;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ToolTip digoutToolTip;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelConstraint;
        private System.Windows.Forms.ComboBox comboBoxConstraint;
        private System.Windows.Forms.NumericUpDown numericUpDownSetpoint;
        private System.Windows.Forms.Label labelSetpoint;
        private System.Windows.Forms.Label labelInput;
        private System.Windows.Forms.Button buttonInput;
        private System.Windows.Forms.Button buttonTrigger;

        public FormAddSurplusConstraint()
        {
            InitializeComponent();
            comboBoxType.Items.Clear();
            // Items are added in ascending numeric order of the enum, and GetSurplusConstraintType
            // turns a position back into a value using that order.
            foreach (SurplusConstraintType value in EnumHelpers.GetValues<SurplusConstraintType>().OrderBy(x => (int)x))
            {
                comboBoxType.Items.Add(EnumHelpers.GetDescription(value));
            }
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            _sys = c;
        }

        /// <summary>
        /// Runs when the type changes, including when SetSurplusConstraint sets it. Resets the
        /// constraint list, setpoint, trigger and sensor.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxConstraint.Items.Clear();
            // When called directly with a sender that is not a ComboBox, this only clears the
            // constraint list.
            if (sender is ComboBox)
            {
                var type = GetSurplusConstraintType();

                // Event constraints use the trigger button, which sits where the constraint combo
                // is. Temperature shows the combo, the sensor button and the setpoint, with a
                // default of 25 degrees. Any other type keeps its current visibility but is still
                // reset below.
                if (type == SurplusConstraintType.Event)
                {
                    numericUpDownSetpoint.Value = 0;
                    labelConstraint.Text = "Trigger";
                    buttonInput.Visible = false;
                    labelInput.Visible = false;
                    buttonTrigger.Visible = true;
                    labelSetpoint.Visible = false;
                    numericUpDownSetpoint.Visible = false;
                    comboBoxConstraint.Visible = false;
                    labelConstraint.Visible = true;
                    comboBoxConstraint.Visible = false;
                }
                else if (type == SurplusConstraintType.Temperature)
                {
                    // show
                    labelConstraint.Text = "Constraint";
                    comboBoxConstraint.Items.Add(EnumHelpers.GetDescription(SurplusConstraints.Below));
                    comboBoxConstraint.Items.Add(EnumHelpers.GetDescription(SurplusConstraints.Above));
                    numericUpDownSetpoint.Value = 25;
                    buttonInput.Visible = true;
                    labelInput.Visible = true;
                    buttonTrigger.Visible = false;
                    labelSetpoint.Visible = true;
                    numericUpDownSetpoint.Visible = true;
                    comboBoxConstraint.Visible = true;
                    labelConstraint.Visible = true;
                    comboBoxConstraint.Visible = true;
                }
                // Reset all fields
                buttonTrigger.Text = "None";
                _triggerEventCnf = null;
                _digOut = new DigOut() { idx = 0, name = "None" };
                UpdateDigOutButton();
                // Selects the first entry, which is Below for Temperature, so a constraint is
                // always chosen; for Event the list stays empty.
                if (comboBoxConstraint.Items.Count > 0)
                {
                    comboBoxConstraint.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Passing true titles the dialog "Add Surplus Constraint"; passing false titles it "Update
        /// Surplus Constraint".
        /// </summary>
        public void SetWindowType(bool newLoad)
        {
            _newLoad = newLoad;
            string name = "Update";
            if (_newLoad)
            {
                name = "Add";
            }
            Text = name + " Surplus Constraint";
        }

        /// <summary>
        /// Call after SetValmeRaSystem, because temperature names come from _sys. Call before
        /// showing the dialog, because the trigger button and GetSurplusConstraint write into the
        /// stored constraint.
        /// </summary>
        public void SetSurplusConstraint(CloudSurplusConstraint surplusConstraint, List<DigOut> digOuts, TriggerEventCnf triggerEventCnf)
        {
            // This can fire comboBoxType_SelectedIndexChanged, which wipes the sensor, trigger
            // and constraint choice. The lines below restore them, so they have to stay after
            // this one.
            comboBoxType.SelectedItem = EnumHelpers.GetDescription(surplusConstraint.Type);
            var input = surplusConstraint.Input;
            _digOuts = digOuts;
            // Only Temperature restores the sensor from Input; for Event the sensor stays at the
            // "None" set by the type change.
            if (surplusConstraint.Type == SurplusConstraintType.Temperature)
            {
                _digOut = new DigOut() { idx = input, name = _sys.tempSensHandler.GetTempSensName(input) };
            }
            if (triggerEventCnf != null)
            {
                buttonTrigger.Text = triggerEventCnf.name;
            }
            // Has to come after the type is selected, because selecting the type refills the
            // constraint list this description must be found in.
            comboBoxConstraint.SelectedItem = EnumHelpers.GetDescription(surplusConstraint.Constraints);
            UpdateDigOutButton();
            try
            {
                // The stored value is in kelvin, so 298.15 shows as 25. If the converted value is
                // outside the control's Minimum and Maximum, setting Value throws and the catch
                // uses 25 for Temperature or 0 for other types.
                numericUpDownSetpoint.Value = (decimal)(surplusConstraint.Setpoint - 273.15f);
            }
            catch
            {
                if (surplusConstraint.Type == SurplusConstraintType.Temperature)
                {
                    numericUpDownSetpoint.Value = 25;
                }
                else
                {
                    numericUpDownSetpoint.Value = 0;
                }
            }

            // Set last because the type change above reset _triggerEventCnf to null.
            _triggerEventCnf = triggerEventCnf;
            _surplusConstraint = surplusConstraint;
        }

        /// <summary>
        /// Maps the shown descriptions back to enum values; a description with no match gives the
        /// enum's default value. Temperature writes the sensor idx and the setpoint in kelvin, so
        /// 25 becomes 298.15. Event writes the trigger idx, or 0 when no trigger is chosen. Other
        /// types leave Input and Setpoint unchanged.
        /// </summary>
        public CloudSurplusConstraint GetSurplusConstraint()
        {
            string type = "";
            string constraints = "";
            if (comboBoxType.SelectedItem != null)
            {
                type = comboBoxType.SelectedItem.ToString();
            }
            if (comboBoxConstraint.SelectedItem != null)
            {
                constraints = comboBoxConstraint.SelectedItem.ToString();
            }

            _surplusConstraint.Type = EnumHelpers.GetValues<SurplusConstraintType>().Where(x => EnumHelpers.GetDescription(x) == type).FirstOrDefault();
            _surplusConstraint.Constraints = EnumHelpers.GetValues<SurplusConstraints>().Where(x => EnumHelpers.GetDescription(x) == constraints).FirstOrDefault();
            if (_surplusConstraint.Type == SurplusConstraintType.Temperature)
            {
                _surplusConstraint.Input = _digOut.idx;
                _surplusConstraint.Setpoint = (float)numericUpDownSetpoint.Value + 273.15f; // convert to kelvin
            }
            else if (_surplusConstraint.Type == SurplusConstraintType.Event)
            {
                _surplusConstraint.Input = _triggerEventCnf != null ? _triggerEventCnf.idx : 0;
            }
            return _surplusConstraint;
        }

        public TriggerEventCnf GetTriggerEventCnf()
        {
            return _triggerEventCnf;
        }

        private SurplusConstraintType GetSurplusConstraintType()
        {
            // The item at position i is read as enum value i - 1; with nothing selected,
            // SelectedIndex is -1, which gives -2.
            return (SurplusConstraintType)(comboBoxType.SelectedIndex - 1);
        }

        private void buttonInput_Click(object sender, EventArgs e)
        {
            // The sensor picker opens only for Temperature, and it is disposed whether or not OK
            // was pressed.
            if (GetSurplusConstraintType() == SurplusConstraintType.Temperature)
            {
                FormSensorSelect formSensor = new FormSensorSelect(_sys, SensorType.Temperature);
                if (formSensor.ShowDialog() == DialogResult.OK)
                {
                    _digOut = new DigOut() { idx = formSensor.tempIdx, name = _sys.tempSensHandler.GetTempSensName(formSensor.tempIdx) };
                    UpdateDigOutButton();
                }
                formSensor.Dispose();
            }
        }

        private void buttonTrigger_Click(object sender, EventArgs e)
        {
            // The picker receives the current trigger, if any, in a list passed by ref and may
            // change that list. Afterwards the first entry becomes the choice, and an empty list
            // clears it.
            List<TriggerEventCnf> triggerEventCfgs = new List<TriggerEventCnf>();
            if (_triggerEventCnf != null)
            {
                triggerEventCfgs.Add(_triggerEventCnf);
            }
            FormEventTriggers1 formEventTriggers1 = new FormEventTriggers1(_sys, EVENT_TRIG_TYPE.SurplusCtrl, ref triggerEventCfgs, 1);
            formEventTriggers1.StartPosition = FormStartPosition.CenterParent;
            formEventTriggers1.ShowDialog();
            formEventTriggers1.Close();

            _triggerEventCnf = triggerEventCfgs.FirstOrDefault();
            if (_triggerEventCnf != null)
            {
                // Input is written immediately, so the caller's constraint changes even if this
                // dialog is later cancelled.
                _surplusConstraint.Input = _triggerEventCnf.idx;
                buttonTrigger.Text = _triggerEventCnf.name;
            }
            else
            {
                _surplusConstraint.Input = 0;
                buttonTrigger.Text = "None";
            }
        }

        /// <summary>
        /// Shows the sensor name on the button and in its tooltip, so names too long for the button
        /// can still be read. A null _digOut leaves the button unchanged.
        /// </summary>
        private void UpdateDigOutButton()
        {
            if (_digOut != null)
            {
                buttonInput.Text = _digOut.name;
                digoutToolTip.SetToolTip(buttonInput, buttonInput.Text);
            }
        }

        /// <summary>
        /// Save has no DialogResult of its own, so the dialog closes only when validation passes
        /// and DialogResult is set here. A type is always required, and Temperature also needs a
        /// constraint; Event saves even when no trigger is chosen.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            bool valid = false;
            var type = GetSurplusConstraintType();
            if (comboBoxType.SelectedItem == null)
            {
                MessageBox.Show("Please select a constraint type for the Surplus Constraint", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (type == SurplusConstraintType.Temperature)
            {
                if (comboBoxConstraint.SelectedItem == null)
                {
                    MessageBox.Show("Please select a constraint for the Surplus Constraint", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    valid = true;
                }
            }
            else
            {
                valid = true;
            }

            if (valid)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The trigger button and the constraint combo share one position and tab
        /// index, and the type handler shows one of them at a time. Enter runs Save's checks, and
        /// Escape cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.digoutToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelConstraint = new System.Windows.Forms.Label();
            this.comboBoxConstraint = new System.Windows.Forms.ComboBox();
            this.numericUpDownSetpoint = new System.Windows.Forms.NumericUpDown();
            this.labelSetpoint = new System.Windows.Forms.Label();
            this.labelInput = new System.Windows.Forms.Label();
            this.buttonInput = new System.Windows.Forms.Button();
            this.buttonTrigger = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSetpoint)).BeginInit();
            this.SuspendLayout();
            // 
            // digoutToolTip
            // 
            this.digoutToolTip.AutomaticDelay = 200;
            this.digoutToolTip.AutoPopDelay = 10000;
            this.digoutToolTip.InitialDelay = 200;
            this.digoutToolTip.ReshowDelay = 40;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(213, 136);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(89, 40);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(118, 136);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(107, 13);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(195, 21);
            this.comboBoxType.TabIndex = 2;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 16);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 1;
            this.labelType.Text = "Type";
            // 
            // labelConstraint
            // 
            this.labelConstraint.AutoSize = true;
            this.labelConstraint.Location = new System.Drawing.Point(12, 42);
            this.labelConstraint.Name = "labelConstraint";
            this.labelConstraint.Size = new System.Drawing.Size(54, 13);
            this.labelConstraint.TabIndex = 3;
            this.labelConstraint.Text = "Constraint";
            // 
            // comboBoxConstraint
            // 
            this.comboBoxConstraint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConstraint.FormattingEnabled = true;
            this.comboBoxConstraint.Location = new System.Drawing.Point(107, 39);
            this.comboBoxConstraint.Name = "comboBoxConstraint";
            this.comboBoxConstraint.Size = new System.Drawing.Size(195, 21);
            this.comboBoxConstraint.TabIndex = 4;
            // 
            // numericUpDownSetpoint
            // 
            this.numericUpDownSetpoint.Location = new System.Drawing.Point(107, 91);
            this.numericUpDownSetpoint.Maximum = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.numericUpDownSetpoint.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.numericUpDownSetpoint.Name = "numericUpDownSetpoint";
            this.numericUpDownSetpoint.Size = new System.Drawing.Size(195, 20);
            this.numericUpDownSetpoint.TabIndex = 8;
            // 
            // labelSetpoint
            // 
            this.labelSetpoint.AutoSize = true;
            this.labelSetpoint.Location = new System.Drawing.Point(12, 94);
            this.labelSetpoint.Name = "labelSetpoint";
            this.labelSetpoint.Size = new System.Drawing.Size(46, 13);
            this.labelSetpoint.TabIndex = 7;
            this.labelSetpoint.Text = "Setpoint";
            // 
            // labelInput
            // 
            this.labelInput.AutoSize = true;
            this.labelInput.Location = new System.Drawing.Point(12, 68);
            this.labelInput.Name = "labelInput";
            this.labelInput.Size = new System.Drawing.Size(31, 13);
            this.labelInput.TabIndex = 5;
            this.labelInput.Text = "Input";
            // 
            // buttonInput
            // 
            this.buttonInput.Location = new System.Drawing.Point(107, 65);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Size = new System.Drawing.Size(195, 20);
            this.buttonInput.TabIndex = 6;
            this.buttonInput.Text = "---";
            this.buttonInput.UseVisualStyleBackColor = true;
            this.buttonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // buttonTrigger
            // 
            this.buttonTrigger.Location = new System.Drawing.Point(107, 39);
            this.buttonTrigger.Name = "buttonTrigger";
            this.buttonTrigger.Size = new System.Drawing.Size(195, 20);
            this.buttonTrigger.TabIndex = 4;
            this.buttonTrigger.Text = "---";
            this.buttonTrigger.UseVisualStyleBackColor = true;
            this.buttonTrigger.Click += new System.EventHandler(this.buttonTrigger_Click);
            // 
            // FormAddSurplusConstraint
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 184);
            this.Controls.Add(this.buttonTrigger);
            this.Controls.Add(this.labelSetpoint);
            this.Controls.Add(this.numericUpDownSetpoint);
            this.Controls.Add(this.comboBoxConstraint);
            this.Controls.Add(this.labelConstraint);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInput);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddSurplusConstraint";
            this.ShowIcon = false;
            this.Text = "Add Surplus Constraint";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSetpoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
