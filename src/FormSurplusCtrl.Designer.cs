namespace TelriVex
{
    partial class FormSurplusCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelSurplusType = new System.Windows.Forms.Label();
            this.labelAllowedPurchase = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.comboBoxSurplusCtrlType = new System.Windows.Forms.ComboBox();
            this.labelPowerMeter = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBoxPowerMeter = new System.Windows.Forms.ComboBox();
            this.labelUnit2 = new System.Windows.Forms.Label();
            this.numericUpDownAllowedPurchase = new System.Windows.Forms.NumericUpDown();
            this.dataGridViewLoads = new System.Windows.Forms.DataGridView();
            this.buttonAddLoad = new System.Windows.Forms.Button();
            this.buttonDeleteLoad = new System.Windows.Forms.Button();
            this.buttonEditLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPriority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhases = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEffect = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAllowedPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoads)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSurplusType
            // 
            this.labelSurplusType.AutoSize = true;
            this.labelSurplusType.Location = new System.Drawing.Point(9, 67);
            this.labelSurplusType.Name = "labelSurplusType";
            this.labelSurplusType.Size = new System.Drawing.Size(63, 13);
            this.labelSurplusType.TabIndex = 5;
            this.labelSurplusType.Text = "Control type";
            // 
            // labelAllowedPurchase
            // 
            this.labelAllowedPurchase.AutoSize = true;
            this.labelAllowedPurchase.Location = new System.Drawing.Point(9, 93);
            this.labelAllowedPurchase.Name = "labelAllowedPurchase";
            this.labelAllowedPurchase.Size = new System.Drawing.Size(92, 13);
            this.labelAllowedPurchase.TabIndex = 7;
            this.labelAllowedPurchase.Text = "Allowed Purchase";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(181, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(195, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(9, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // comboBoxSurplusCtrlType
            // 
            this.comboBoxSurplusCtrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSurplusCtrlType.FormattingEnabled = true;
            this.comboBoxSurplusCtrlType.Items.AddRange(new object[] {
            "SurplusCtrlType.Summation",
            "SurplusCtrlType.Vector"});
            this.comboBoxSurplusCtrlType.Location = new System.Drawing.Point(181, 65);
            this.comboBoxSurplusCtrlType.Name = "comboBoxSurplusCtrlType";
            this.comboBoxSurplusCtrlType.Size = new System.Drawing.Size(195, 21);
            this.comboBoxSurplusCtrlType.TabIndex = 6;
            this.comboBoxSurplusCtrlType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSurplusCtrlType_SelectedIndexChanged);
            // 
            // labelPowerMeter
            // 
            this.labelPowerMeter.AutoSize = true;
            this.labelPowerMeter.Location = new System.Drawing.Point(9, 41);
            this.labelPowerMeter.Name = "labelPowerMeter";
            this.labelPowerMeter.Size = new System.Drawing.Size(64, 13);
            this.labelPowerMeter.TabIndex = 3;
            this.labelPowerMeter.Text = "PowerMeter";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 40;
            // 
            // comboBoxPowerMeter
            // 
            this.comboBoxPowerMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerMeter.FormattingEnabled = true;
            this.comboBoxPowerMeter.Location = new System.Drawing.Point(181, 38);
            this.comboBoxPowerMeter.Name = "comboBoxPowerMeter";
            this.comboBoxPowerMeter.Size = new System.Drawing.Size(195, 21);
            this.comboBoxPowerMeter.TabIndex = 4;
            // 
            // labelUnit2
            // 
            this.labelUnit2.AutoSize = true;
            this.labelUnit2.Location = new System.Drawing.Point(329, 93);
            this.labelUnit2.Name = "labelUnit2";
            this.labelUnit2.Size = new System.Drawing.Size(18, 13);
            this.labelUnit2.TabIndex = 9;
            this.labelUnit2.Text = "W";
            // 
            // numericUpDownAllowedPurchase
            // 
            this.numericUpDownAllowedPurchase.Location = new System.Drawing.Point(181, 91);
            this.numericUpDownAllowedPurchase.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownAllowedPurchase.Name = "numericUpDownAllowedPurchase";
            this.numericUpDownAllowedPurchase.Size = new System.Drawing.Size(142, 20);
            this.numericUpDownAllowedPurchase.TabIndex = 8;
            this.numericUpDownAllowedPurchase.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // dataGridViewLoads
            // 
            this.dataGridViewLoads.AllowUserToAddRows = false;
            this.dataGridViewLoads.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLoads.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnPriority,
            this.ColumnOutput,
            this.ColumnPhases,
            this.ColumnEffect});
            this.dataGridViewLoads.Location = new System.Drawing.Point(12, 154);
            this.dataGridViewLoads.MultiSelect = false;
            this.dataGridViewLoads.Name = "dataGridViewLoads";
            this.dataGridViewLoads.Size = new System.Drawing.Size(365, 245);
            this.dataGridViewLoads.TabIndex = 10;
            // 
            // buttonAddLoad
            // 
            this.buttonAddLoad.Location = new System.Drawing.Point(383, 154);
            this.buttonAddLoad.Name = "buttonAddLoad";
            this.buttonAddLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonAddLoad.TabIndex = 11;
            this.buttonAddLoad.Text = "Add load";
            this.buttonAddLoad.UseVisualStyleBackColor = true;
            this.buttonAddLoad.Click += new System.EventHandler(this.buttonAddLoad_Click);
            // 
            // buttonDeleteLoad
            // 
            this.buttonDeleteLoad.Location = new System.Drawing.Point(383, 212);
            this.buttonDeleteLoad.Name = "buttonDeleteLoad";
            this.buttonDeleteLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteLoad.TabIndex = 13;
            this.buttonDeleteLoad.Text = "Delete load";
            this.buttonDeleteLoad.UseVisualStyleBackColor = true;
            this.buttonDeleteLoad.Click += new System.EventHandler(this.buttonDeleteLoad_Click);
            // 
            // buttonEditLoad
            // 
            this.buttonEditLoad.Location = new System.Drawing.Point(383, 183);
            this.buttonEditLoad.Name = "buttonEditLoad";
            this.buttonEditLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonEditLoad.TabIndex = 12;
            this.buttonEditLoad.Text = "Edit load";
            this.buttonEditLoad.UseVisualStyleBackColor = true;
            this.buttonEditLoad.Click += new System.EventHandler(this.buttonEditLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(383, 405);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(89, 40);
            this.buttonSave.TabIndex = 15;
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
            this.buttonCancel.Location = new System.Drawing.Point(288, 405);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnPriority
            // 
            this.ColumnPriority.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnPriority.HeaderText = "Priority";
            this.ColumnPriority.Name = "ColumnPriority";
            this.ColumnPriority.ReadOnly = true;
            this.ColumnPriority.Width = 63;
            // 
            // ColumnOutput
            // 
            this.ColumnOutput.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnOutput.HeaderText = "Output";
            this.ColumnOutput.Name = "ColumnOutput";
            this.ColumnOutput.ReadOnly = true;
            this.ColumnOutput.Width = 64;
            // 
            // ColumnPhases
            // 
            this.ColumnPhases.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnPhases.HeaderText = "Phases";
            this.ColumnPhases.Name = "ColumnPhases";
            this.ColumnPhases.ReadOnly = true;
            this.ColumnPhases.Width = 67;
            // 
            // ColumnEffect
            // 
            this.ColumnEffect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnEffect.HeaderText = "Effect";
            this.ColumnEffect.Name = "ColumnEffect";
            this.ColumnEffect.ReadOnly = true;
            this.ColumnEffect.Width = 60;
            // 
            // FormSurplusCtrl
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 460);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonEditLoad);
            this.Controls.Add(this.buttonDeleteLoad);
            this.Controls.Add(this.buttonAddLoad);
            this.Controls.Add(this.dataGridViewLoads);
            this.Controls.Add(this.numericUpDownAllowedPurchase);
            this.Controls.Add(this.labelUnit2);
            this.Controls.Add(this.comboBoxPowerMeter);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelAllowedPurchase);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelPowerMeter);
            this.Controls.Add(this.labelSurplusType);
            this.Controls.Add(this.comboBoxSurplusCtrlType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSurplusCtrl";
            this.ShowIcon = false;
            this.Text = "Configure SurplusControl";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAllowedPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoads)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSurplusType;
        private System.Windows.Forms.Label labelAllowedPurchase;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboBoxSurplusCtrlType;
        private System.Windows.Forms.Label labelPowerMeter;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox comboBoxPowerMeter;
        private System.Windows.Forms.Label labelUnit2;
        private System.Windows.Forms.NumericUpDown numericUpDownAllowedPurchase;
        private System.Windows.Forms.DataGridView dataGridViewLoads;
        private System.Windows.Forms.Button buttonAddLoad;
        private System.Windows.Forms.Button buttonDeleteLoad;
        private System.Windows.Forms.Button buttonEditLoad;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPriority;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOutput;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhases;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEffect;
    }
}
