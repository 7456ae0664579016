namespace TelriVex
{
    partial class FormAddSurplusLoad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelPhases = new System.Windows.Forms.Label();
            this.labelEffect = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelPriority = new System.Windows.Forms.Label();
            this.digoutToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxPhases = new System.Windows.Forms.ComboBox();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.numericUpDownPriority = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEffect = new System.Windows.Forms.NumericUpDown();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.buttonConfiguration = new System.Windows.Forms.Button();
            this.labelConstraint = new System.Windows.Forms.Label();
            this.labelUnit3 = new System.Windows.Forms.Label();
            this.numericUpDownHysteresisInMin = new System.Windows.Forms.NumericUpDown();
            this.labelHysteresisInTime = new System.Windows.Forms.Label();
            this.numericUpDownHysteresisInSec = new System.Windows.Forms.NumericUpDown();
            this.labelUnit4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisInMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisInSec)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOutput
            // 
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(12, 122);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(39, 13);
            this.labelOutput.TabIndex = 14;
            this.labelOutput.Text = "Output";
            // 
            // labelPhases
            // 
            this.labelPhases.AutoSize = true;
            this.labelPhases.Location = new System.Drawing.Point(12, 200);
            this.labelPhases.Name = "labelPhases";
            this.labelPhases.Size = new System.Drawing.Size(42, 13);
            this.labelPhases.TabIndex = 20;
            this.labelPhases.Text = "Phases";
            // 
            // labelEffect
            // 
            this.labelEffect.AutoSize = true;
            this.labelEffect.Location = new System.Drawing.Point(12, 148);
            this.labelEffect.Name = "labelEffect";
            this.labelEffect.Size = new System.Drawing.Size(35, 13);
            this.labelEffect.TabIndex = 16;
            this.labelEffect.Text = "Effect";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(107, 15);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(200, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 18);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // labelPriority
            // 
            this.labelPriority.AutoSize = true;
            this.labelPriority.Location = new System.Drawing.Point(12, 96);
            this.labelPriority.Name = "labelPriority";
            this.labelPriority.Size = new System.Drawing.Size(38, 13);
            this.labelPriority.TabIndex = 12;
            this.labelPriority.Text = "Priority";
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
            this.buttonSave.Location = new System.Drawing.Point(218, 223);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(89, 40);
            this.buttonSave.TabIndex = 23;
            this.buttonSave.Text = "Save";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBoxPhases
            // 
            this.comboBoxPhases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhases.FormattingEnabled = true;
            this.comboBoxPhases.Location = new System.Drawing.Point(108, 197);
            this.comboBoxPhases.Name = "comboBoxPhases";
            this.comboBoxPhases.Size = new System.Drawing.Size(199, 21);
            this.comboBoxPhases.TabIndex = 21;
            // 
            // buttonOutput
            // 
            this.buttonOutput.Location = new System.Drawing.Point(107, 119);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(200, 20);
            this.buttonOutput.TabIndex = 15;
            this.buttonOutput.Text = "---";
            this.buttonOutput.UseVisualStyleBackColor = true;
            this.buttonOutput.Click += new System.EventHandler(this.buttonOutput_Click);
            // 
            // numericUpDownPriority
            // 
            this.numericUpDownPriority.Location = new System.Drawing.Point(107, 93);
            this.numericUpDownPriority.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPriority.Name = "numericUpDownPriority";
            this.numericUpDownPriority.Size = new System.Drawing.Size(200, 20);
            this.numericUpDownPriority.TabIndex = 13;
            this.numericUpDownPriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownEffect
            // 
            this.numericUpDownEffect.Location = new System.Drawing.Point(108, 145);
            this.numericUpDownEffect.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownEffect.Name = "numericUpDownEffect";
            this.numericUpDownEffect.Size = new System.Drawing.Size(199, 20);
            this.numericUpDownEffect.TabIndex = 17;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(123, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 22;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(107, 41);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(200, 21);
            this.comboBoxType.TabIndex = 4;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 44);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 3;
            this.labelType.Text = "Type";
            // 
            // buttonConfiguration
            // 
            this.buttonConfiguration.Location = new System.Drawing.Point(107, 171);
            this.buttonConfiguration.Name = "buttonConfiguration";
            this.buttonConfiguration.Size = new System.Drawing.Size(200, 20);
            this.buttonConfiguration.TabIndex = 19;
            this.buttonConfiguration.Text = "None";
            this.buttonConfiguration.UseVisualStyleBackColor = true;
            this.buttonConfiguration.Click += new System.EventHandler(this.buttonConfiguration_Click);
            // 
            // labelConstraint
            // 
            this.labelConstraint.AutoSize = true;
            this.labelConstraint.Location = new System.Drawing.Point(12, 174);
            this.labelConstraint.Name = "labelConstraint";
            this.labelConstraint.Size = new System.Drawing.Size(54, 13);
            this.labelConstraint.TabIndex = 18;
            this.labelConstraint.Text = "Constraint";
            // 
            // labelUnit3
            // 
            this.labelUnit3.AutoSize = true;
            this.labelUnit3.Location = new System.Drawing.Point(167, 70);
            this.labelUnit3.Name = "labelUnit3";
            this.labelUnit3.Size = new System.Drawing.Size(26, 13);
            this.labelUnit3.TabIndex = 7;
            this.labelUnit3.Text = "min.";
            // 
            // numericUpDownHysteresisInMin
            // 
            this.numericUpDownHysteresisInMin.Location = new System.Drawing.Point(107, 67);
            this.numericUpDownHysteresisInMin.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownHysteresisInMin.Name = "numericUpDownHysteresisInMin";
            this.numericUpDownHysteresisInMin.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownHysteresisInMin.TabIndex = 6;
            this.numericUpDownHysteresisInMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelHysteresisInTime
            // 
            this.labelHysteresisInTime.AutoSize = true;
            this.labelHysteresisInTime.Location = new System.Drawing.Point(12, 70);
            this.labelHysteresisInTime.Name = "labelHysteresisInTime";
            this.labelHysteresisInTime.Size = new System.Drawing.Size(88, 13);
            this.labelHysteresisInTime.TabIndex = 5;
            this.labelHysteresisInTime.Text = "Minimum run time";
            // 
            // numericUpDownHysteresisInSec
            // 
            this.numericUpDownHysteresisInSec.Location = new System.Drawing.Point(195, 68);
            this.numericUpDownHysteresisInSec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownHysteresisInSec.Name = "numericUpDownHysteresisInSec";
            this.numericUpDownHysteresisInSec.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownHysteresisInSec.TabIndex = 8;
            // 
            // labelUnit4
            // 
            this.labelUnit4.AutoSize = true;
            this.labelUnit4.Location = new System.Drawing.Point(255, 70);
            this.labelUnit4.Name = "labelUnit4";
            this.labelUnit4.Size = new System.Drawing.Size(27, 13);
            this.labelUnit4.TabIndex = 9;
            this.labelUnit4.Text = "sec.";
            // 
            // FormAddSurplusLoad
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(316, 275);
            this.Controls.Add(this.labelUnit3);
            this.Controls.Add(this.numericUpDownHysteresisInMin);
            this.Controls.Add(this.labelHysteresisInTime);
            this.Controls.Add(this.numericUpDownHysteresisInSec);
            this.Controls.Add(this.labelUnit4);
            this.Controls.Add(this.buttonConfiguration);
            this.Controls.Add(this.labelConstraint);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.numericUpDownEffect);
            this.Controls.Add(this.numericUpDownPriority);
            this.Controls.Add(this.buttonOutput);
            this.Controls.Add(this.comboBoxPhases);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelEffect);
            this.Controls.Add(this.labelPhases);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelPriority);
            this.Controls.Add(this.labelOutput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddSurplusLoad";
            this.ShowIcon = false;
            this.Text = "Add Surplus Load";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisInMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisInSec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Label labelPhases;
        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelPriority;
        private System.Windows.Forms.ToolTip digoutToolTip;
        private System.Windows.Forms.ComboBox comboBoxPhases;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.NumericUpDown numericUpDownPriority;
        private System.Windows.Forms.NumericUpDown numericUpDownEffect;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Button buttonConfiguration;
        private System.Windows.Forms.Label labelConstraint;
        private System.Windows.Forms.Label labelUnit3;
        private System.Windows.Forms.NumericUpDown numericUpDownHysteresisInMin;
        private System.Windows.Forms.Label labelHysteresisInTime;
        private System.Windows.Forms.NumericUpDown numericUpDownHysteresisInSec;
        private System.Windows.Forms.Label labelUnit4;
    }
}
