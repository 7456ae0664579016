using System;

namespace TelriVex
{
    partial class FormAdvancedVPPConfig
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///  true if managed resources should be disposed; otherwise, false.
        /// </param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBoxConfigType = new System.Windows.Forms.ComboBox();
            this.labelConfigType = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelPricePercentage1 = new System.Windows.Forms.Label();
            this.labelPricePercentage2 = new System.Windows.Forms.Label();
            this.labelPricePercentage3 = new System.Windows.Forms.Label();
            this.numericUpDownPricePercentage1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPricePercentage2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPricePercentage3 = new System.Windows.Forms.NumericUpDown();
            this.labelPowerMeter = new System.Windows.Forms.Label();
            this.comboBoxPowerMeters = new System.Windows.Forms.ComboBox();
            this.labelExportLimit = new System.Windows.Forms.Label();
            this.numericUpDownExportLimit = new System.Windows.Forms.NumericUpDown();
            this.labelExportLimitUnit = new System.Windows.Forms.Label();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBoxExportLimit = new System.Windows.Forms.GroupBox();
            this.pictureBoxExportLimit = new System.Windows.Forms.PictureBox();
            this.checkBoxUseExportLimit = new System.Windows.Forms.CheckBox();
            this.labelExportLimitEnabled = new System.Windows.Forms.Label();
            this.toolTipExportLimit = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxImportLimit = new System.Windows.Forms.PictureBox();
            this.groupBoxImportLimit = new System.Windows.Forms.GroupBox();
            this.checkBoxUseImportLimit = new System.Windows.Forms.CheckBox();
            this.labelImportLimitEnabled = new System.Windows.Forms.Label();
            this.labelImportLimit = new System.Windows.Forms.Label();
            this.numericUpDownImportLimit = new System.Windows.Forms.NumericUpDown();
            this.labelImportLimitUnit = new System.Windows.Forms.Label();
            this.toolTipImportLimit = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxExportPriceLimit = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownExportPriceLimit = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBoxExportPriceLimit = new System.Windows.Forms.PictureBox();
            this.toolTipExportPriceLimit = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExportLimit)).BeginInit();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxExportLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImportLimit)).BeginInit();
            this.groupBoxImportLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImportLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExportPriceLimit)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportPriceLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxConfigType
            // 
            this.comboBoxConfigType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxConfigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigType.FormattingEnabled = true;
            this.comboBoxConfigType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxConfigType.Items.AddRange(new object[] {
            "Idle",
            "Simple",
            "Power Price"});
            this.comboBoxConfigType.Location = new System.Drawing.Point(224, 623);
            this.comboBoxConfigType.Name = "comboBoxConfigType";
            this.comboBoxConfigType.Size = new System.Drawing.Size(120, 21);
            this.comboBoxConfigType.TabIndex = 4;
            // 
            // labelConfigType
            // 
            this.labelConfigType.AutoSize = true;
            this.labelConfigType.Location = new System.Drawing.Point(16, 626);
            this.labelConfigType.Name = "labelConfigType";
            this.labelConfigType.Size = new System.Drawing.Size(60, 13);
            this.labelConfigType.TabIndex = 23;
            this.labelConfigType.Text = "Config type";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(143, 430);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(224, 430);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 30);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Ok";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelPricePercentage1
            // 
            this.labelPricePercentage1.AutoSize = true;
            this.labelPricePercentage1.Location = new System.Drawing.Point(16, 652);
            this.labelPricePercentage1.Name = "labelPricePercentage1";
            this.labelPricePercentage1.Size = new System.Drawing.Size(175, 13);
            this.labelPricePercentage1.TabIndex = 24;
            this.labelPricePercentage1.Text = "Buy charge until battery percentage";
            // 
            // labelPricePercentage2
            // 
            this.labelPricePercentage2.AutoSize = true;
            this.labelPricePercentage2.Location = new System.Drawing.Point(16, 678);
            this.labelPricePercentage2.Name = "labelPricePercentage2";
            this.labelPricePercentage2.Size = new System.Drawing.Size(196, 13);
            this.labelPricePercentage2.TabIndex = 25;
            this.labelPricePercentage2.Text = "Buy on percentage below average price";
            // 
            // labelPricePercentage3
            // 
            this.labelPricePercentage3.AutoSize = true;
            this.labelPricePercentage3.Location = new System.Drawing.Point(16, 704);
            this.labelPricePercentage3.Name = "labelPricePercentage3";
            this.labelPricePercentage3.Size = new System.Drawing.Size(155, 13);
            this.labelPricePercentage3.TabIndex = 26;
            this.labelPricePercentage3.Text = "Buy in fractile of cheapest price";
            // 
            // numericUpDownPricePercentage1
            // 
            this.numericUpDownPricePercentage1.Location = new System.Drawing.Point(224, 650);
            this.numericUpDownPricePercentage1.Name = "numericUpDownPricePercentage1";
            this.numericUpDownPricePercentage1.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPricePercentage1.TabIndex = 27;
            // 
            // numericUpDownPricePercentage2
            // 
            this.numericUpDownPricePercentage2.Location = new System.Drawing.Point(224, 676);
            this.numericUpDownPricePercentage2.Name = "numericUpDownPricePercentage2";
            this.numericUpDownPricePercentage2.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPricePercentage2.TabIndex = 28;
            // 
            // numericUpDownPricePercentage3
            // 
            this.numericUpDownPricePercentage3.Location = new System.Drawing.Point(224, 702);
            this.numericUpDownPricePercentage3.Name = "numericUpDownPricePercentage3";
            this.numericUpDownPricePercentage3.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPricePercentage3.TabIndex = 29;
            // 
            // labelPowerMeter
            // 
            this.labelPowerMeter.AutoSize = true;
            this.labelPowerMeter.Location = new System.Drawing.Point(5, 26);
            this.labelPowerMeter.Name = "labelPowerMeter";
            this.labelPowerMeter.Size = new System.Drawing.Size(66, 13);
            this.labelPowerMeter.TabIndex = 31;
            this.labelPowerMeter.Text = "Power meter";
            // 
            // comboBoxPowerMeters
            // 
            this.comboBoxPowerMeters.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxPowerMeters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerMeters.FormattingEnabled = true;
            this.comboBoxPowerMeters.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxPowerMeters.Items.AddRange(new object[] {
            "Idle",
            "Simple",
            "Power Price"});
            this.comboBoxPowerMeters.Location = new System.Drawing.Point(89, 24);
            this.comboBoxPowerMeters.Name = "comboBoxPowerMeters";
            this.comboBoxPowerMeters.Size = new System.Drawing.Size(187, 21);
            this.comboBoxPowerMeters.TabIndex = 30;
            // 
            // labelExportLimit
            // 
            this.labelExportLimit.AutoSize = true;
            this.labelExportLimit.Location = new System.Drawing.Point(5, 61);
            this.labelExportLimit.Name = "labelExportLimit";
            this.labelExportLimit.Size = new System.Drawing.Size(57, 13);
            this.labelExportLimit.TabIndex = 32;
            this.labelExportLimit.Text = "Export limit";
            // 
            // numericUpDownExportLimit
            // 
            this.numericUpDownExportLimit.DecimalPlaces = 1;
            this.numericUpDownExportLimit.Location = new System.Drawing.Point(89, 59);
            this.numericUpDownExportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownExportLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownExportLimit.Name = "numericUpDownExportLimit";
            this.numericUpDownExportLimit.Size = new System.Drawing.Size(170, 20);
            this.numericUpDownExportLimit.TabIndex = 33;
            // 
            // labelExportLimitUnit
            // 
            this.labelExportLimitUnit.AutoSize = true;
            this.labelExportLimitUnit.Location = new System.Drawing.Point(265, 61);
            this.labelExportLimitUnit.Name = "labelExportLimitUnit";
            this.labelExportLimitUnit.Size = new System.Drawing.Size(24, 13);
            this.labelExportLimitUnit.TabIndex = 34;
            this.labelExportLimitUnit.Text = "kW";
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.comboBoxPowerMeters);
            this.groupBoxGeneral.Controls.Add(this.labelPowerMeter);
            this.groupBoxGeneral.Location = new System.Drawing.Point(9, 10);
            this.groupBoxGeneral.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxGeneral.Size = new System.Drawing.Size(290, 63);
            this.groupBoxGeneral.TabIndex = 35;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "General";
            // 
            // groupBoxExportLimit
            // 
            this.groupBoxExportLimit.Controls.Add(this.pictureBoxExportLimit);
            this.groupBoxExportLimit.Controls.Add(this.checkBoxUseExportLimit);
            this.groupBoxExportLimit.Controls.Add(this.labelExportLimitEnabled);
            this.groupBoxExportLimit.Controls.Add(this.labelExportLimit);
            this.groupBoxExportLimit.Controls.Add(this.numericUpDownExportLimit);
            this.groupBoxExportLimit.Controls.Add(this.labelExportLimitUnit);
            this.groupBoxExportLimit.Location = new System.Drawing.Point(9, 87);
            this.groupBoxExportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxExportLimit.Name = "groupBoxExportLimit";
            this.groupBoxExportLimit.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxExportLimit.Size = new System.Drawing.Size(290, 95);
            this.groupBoxExportLimit.TabIndex = 36;
            this.groupBoxExportLimit.TabStop = false;
            this.groupBoxExportLimit.Text = "Export limit";
            // 
            // pictureBoxExportLimit
            // 
            this.pictureBoxExportLimit.Image = global::TelriVex.Properties.Resources.if_Help_1493288__1_;
            this.pictureBoxExportLimit.InitialImage = null;
            this.pictureBoxExportLimit.Location = new System.Drawing.Point(254, 14);
            this.pictureBoxExportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxExportLimit.Name = "pictureBoxExportLimit";
            this.pictureBoxExportLimit.Size = new System.Drawing.Size(23, 25);
            this.pictureBoxExportLimit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxExportLimit.TabIndex = 38;
            this.pictureBoxExportLimit.TabStop = false;
            this.toolTipExportLimit.SetToolTip(this.pictureBoxExportLimit, "The maximum wattage all inverters in this installation are allowed to sell. It is" +
        " measured from the power meter.");
            // 
            // checkBoxUseExportLimit
            // 
            this.checkBoxUseExportLimit.AutoSize = true;
            this.checkBoxUseExportLimit.Location = new System.Drawing.Point(89, 25);
            this.checkBoxUseExportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxUseExportLimit.Name = "checkBoxUseExportLimit";
            this.checkBoxUseExportLimit.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseExportLimit.TabIndex = 37;
            this.checkBoxUseExportLimit.UseVisualStyleBackColor = true;
            this.checkBoxUseExportLimit.CheckedChanged += new System.EventHandler(this.checkBoxUseExportLimit_CheckedChanged);
            // 
            // labelExportLimitEnabled
            // 
            this.labelExportLimitEnabled.AutoSize = true;
            this.labelExportLimitEnabled.Location = new System.Drawing.Point(5, 26);
            this.labelExportLimitEnabled.Name = "labelExportLimitEnabled";
            this.labelExportLimitEnabled.Size = new System.Drawing.Size(46, 13);
            this.labelExportLimitEnabled.TabIndex = 35;
            this.labelExportLimitEnabled.Text = "Enabled";
            // 
            // toolTipExportLimit
            // 
            this.toolTipExportLimit.AutoPopDelay = 15000;
            this.toolTipExportLimit.InitialDelay = 500;
            this.toolTipExportLimit.ReshowDelay = 100;
            this.toolTipExportLimit.ToolTipTitle = "Export limit";
            // 
            // pictureBoxImportLimit
            // 
            this.pictureBoxImportLimit.Image = global::TelriVex.Properties.Resources.if_Help_1493288__1_;
            this.pictureBoxImportLimit.InitialImage = null;
            this.pictureBoxImportLimit.Location = new System.Drawing.Point(254, 14);
            this.pictureBoxImportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxImportLimit.Name = "pictureBoxImportLimit";
            this.pictureBoxImportLimit.Size = new System.Drawing.Size(23, 25);
            this.pictureBoxImportLimit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImportLimit.TabIndex = 38;
            this.pictureBoxImportLimit.TabStop = false;
            this.toolTipImportLimit.SetToolTip(this.pictureBoxImportLimit, "The maximum wattage all inverters in this installation are allowed to buy. It is " +
        "measured from the power meter.");
            // 
            // groupBoxImportLimit
            // 
            this.groupBoxImportLimit.Controls.Add(this.pictureBoxImportLimit);
            this.groupBoxImportLimit.Controls.Add(this.checkBoxUseImportLimit);
            this.groupBoxImportLimit.Controls.Add(this.labelImportLimitEnabled);
            this.groupBoxImportLimit.Controls.Add(this.labelImportLimit);
            this.groupBoxImportLimit.Controls.Add(this.numericUpDownImportLimit);
            this.groupBoxImportLimit.Controls.Add(this.labelImportLimitUnit);
            this.groupBoxImportLimit.Location = new System.Drawing.Point(8, 199);
            this.groupBoxImportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxImportLimit.Name = "groupBoxImportLimit";
            this.groupBoxImportLimit.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxImportLimit.Size = new System.Drawing.Size(290, 95);
            this.groupBoxImportLimit.TabIndex = 38;
            this.groupBoxImportLimit.TabStop = false;
            this.groupBoxImportLimit.Text = "Import limit";
            // 
            // checkBoxUseImportLimit
            // 
            this.checkBoxUseImportLimit.AutoSize = true;
            this.checkBoxUseImportLimit.Location = new System.Drawing.Point(89, 25);
            this.checkBoxUseImportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxUseImportLimit.Name = "checkBoxUseImportLimit";
            this.checkBoxUseImportLimit.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUseImportLimit.TabIndex = 37;
            this.checkBoxUseImportLimit.UseVisualStyleBackColor = true;
            this.checkBoxUseImportLimit.CheckedChanged += new System.EventHandler(this.checkBoxUseImportLimit_CheckedChanged);
            // 
            // labelImportLimitEnabled
            // 
            this.labelImportLimitEnabled.AutoSize = true;
            this.labelImportLimitEnabled.Location = new System.Drawing.Point(5, 26);
            this.labelImportLimitEnabled.Name = "labelImportLimitEnabled";
            this.labelImportLimitEnabled.Size = new System.Drawing.Size(46, 13);
            this.labelImportLimitEnabled.TabIndex = 35;
            this.labelImportLimitEnabled.Text = "Enabled";
            // 
            // labelImportLimit
            // 
            this.labelImportLimit.AutoSize = true;
            this.labelImportLimit.Location = new System.Drawing.Point(5, 61);
            this.labelImportLimit.Name = "labelImportLimit";
            this.labelImportLimit.Size = new System.Drawing.Size(56, 13);
            this.labelImportLimit.TabIndex = 32;
            this.labelImportLimit.Text = "Import limit";
            // 
            // numericUpDownImportLimit
            // 
            this.numericUpDownImportLimit.DecimalPlaces = 1;
            this.numericUpDownImportLimit.Location = new System.Drawing.Point(89, 59);
            this.numericUpDownImportLimit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownImportLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownImportLimit.Name = "numericUpDownImportLimit";
            this.numericUpDownImportLimit.Size = new System.Drawing.Size(170, 20);
            this.numericUpDownImportLimit.TabIndex = 33;
            // 
            // labelImportLimitUnit
            // 
            this.labelImportLimitUnit.AutoSize = true;
            this.labelImportLimitUnit.Location = new System.Drawing.Point(265, 61);
            this.labelImportLimitUnit.Name = "labelImportLimitUnit";
            this.labelImportLimitUnit.Size = new System.Drawing.Size(24, 13);
            this.labelImportLimitUnit.TabIndex = 34;
            this.labelImportLimitUnit.Text = "kW";
            // 
            // toolTipImportLimit
            // 
            this.toolTipImportLimit.AutoPopDelay = 15000;
            this.toolTipImportLimit.InitialDelay = 500;
            this.toolTipImportLimit.ReshowDelay = 100;
            this.toolTipImportLimit.ToolTipTitle = "Import limit";
            // 
            // checkBoxExportPriceLimit
            // 
            this.checkBoxExportPriceLimit.AutoSize = true;
            this.checkBoxExportPriceLimit.Location = new System.Drawing.Point(89, 25);
            this.checkBoxExportPriceLimit.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxExportPriceLimit.Name = "checkBoxExportPriceLimit";
            this.checkBoxExportPriceLimit.Size = new System.Drawing.Size(15, 14);
            this.checkBoxExportPriceLimit.TabIndex = 37;
            this.checkBoxExportPriceLimit.UseVisualStyleBackColor = true;
            this.checkBoxExportPriceLimit.CheckedChanged += new System.EventHandler(this.checkBoxExportPriceLimit_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Enabled";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "Price Limit";
            // 
            // numericUpDownExportPriceLimit
            // 
            this.numericUpDownExportPriceLimit.DecimalPlaces = 1;
            this.numericUpDownExportPriceLimit.Location = new System.Drawing.Point(89, 59);
            this.numericUpDownExportPriceLimit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownExportPriceLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownExportPriceLimit.Name = "numericUpDownExportPriceLimit";
            this.numericUpDownExportPriceLimit.Size = new System.Drawing.Size(170, 20);
            this.numericUpDownExportPriceLimit.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(265, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "kr.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBoxExportPriceLimit);
            this.groupBox1.Controls.Add(this.checkBoxExportPriceLimit);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownExportPriceLimit);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(9, 314);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(290, 95);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Export Price Limit";
            // 
            // pictureBoxExportPriceLimit
            // 
            this.pictureBoxExportPriceLimit.Image = global::TelriVex.Properties.Resources.if_Help_1493288__1_;
            this.pictureBoxExportPriceLimit.InitialImage = null;
            this.pictureBoxExportPriceLimit.Location = new System.Drawing.Point(254, 14);
            this.pictureBoxExportPriceLimit.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxExportPriceLimit.Name = "pictureBoxExportPriceLimit";
            this.pictureBoxExportPriceLimit.Size = new System.Drawing.Size(23, 25);
            this.pictureBoxExportPriceLimit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxExportPriceLimit.TabIndex = 38;
            this.pictureBoxExportPriceLimit.TabStop = false;
            this.toolTipExportPriceLimit.SetToolTip(this.pictureBoxExportPriceLimit, "The  selling price on negative the electricity price, so you can sell electricity" +
        " at a negative electricity price.");
            // 
            // FormAdvancedVPPConfig
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(323, 471);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxImportLimit);
            this.Controls.Add(this.groupBoxExportLimit);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.numericUpDownPricePercentage3);
            this.Controls.Add(this.numericUpDownPricePercentage2);
            this.Controls.Add(this.numericUpDownPricePercentage1);
            this.Controls.Add(this.labelPricePercentage3);
            this.Controls.Add(this.labelPricePercentage2);
            this.Controls.Add(this.labelPricePercentage1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelConfigType);
            this.Controls.Add(this.comboBoxConfigType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdvancedVPPConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurate Virtual Power Plant";
            this.Load += new System.EventHandler(this.FormAdvancedVPPConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPricePercentage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExportLimit)).EndInit();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxExportLimit.ResumeLayout(false);
            this.groupBoxExportLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImportLimit)).EndInit();
            this.groupBoxImportLimit.ResumeLayout(false);
            this.groupBoxImportLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImportLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExportPriceLimit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportPriceLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ComboBox comboBoxConfigType;
        private System.Windows.Forms.Label labelConfigType;
        private System.Windows.Forms.Label labelPricePercentage1;
        private System.Windows.Forms.Label labelPricePercentage2;
        private System.Windows.Forms.Label labelPricePercentage3;
        private System.Windows.Forms.NumericUpDown numericUpDownPricePercentage1;
        private System.Windows.Forms.NumericUpDown numericUpDownPricePercentage2;
        private System.Windows.Forms.NumericUpDown numericUpDownPricePercentage3;
        private System.Windows.Forms.Label labelPowerMeter;
        private System.Windows.Forms.ComboBox comboBoxPowerMeters;
        private System.Windows.Forms.Label labelExportLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownExportLimit;
        private System.Windows.Forms.Label labelExportLimitUnit;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox groupBoxExportLimit;
        private System.Windows.Forms.CheckBox checkBoxUseExportLimit;
        private System.Windows.Forms.Label labelExportLimitEnabled;
        private System.Windows.Forms.ToolTip toolTipExportLimit;
        private System.Windows.Forms.PictureBox pictureBoxExportLimit;
        private System.Windows.Forms.GroupBox groupBoxImportLimit;
        private System.Windows.Forms.PictureBox pictureBoxImportLimit;
        private System.Windows.Forms.CheckBox checkBoxUseImportLimit;
        private System.Windows.Forms.Label labelImportLimitEnabled;
        private System.Windows.Forms.Label labelImportLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownImportLimit;
        private System.Windows.Forms.Label labelImportLimitUnit;
        private System.Windows.Forms.ToolTip toolTipImportLimit;
        private System.Windows.Forms.CheckBox checkBoxExportPriceLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownExportPriceLimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBoxExportPriceLimit;
        private System.Windows.Forms.ToolTip toolTipExportPriceLimit;
    }
}
