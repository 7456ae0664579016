namespace TelriVex {
    partial class FormCarCharger {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.comboBoxCarChargerType = new System.Windows.Forms.ComboBox();
            this.labelInfoType = new System.Windows.Forms.Label();
            this.labelInfoAddress = new System.Windows.Forms.Label();
            this.labelInfoName1 = new System.Windows.Forms.Label();
            this.textBoxName1 = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.MaskedTextBox();
            this.imageryService1 = new Microsoft.Reporting.Map.WebForms.VirtualEarth.ImageryService();
            this.labelInfoConnectorAmount = new System.Windows.Forms.Label();
            this.comboBoxConnectors = new System.Windows.Forms.ComboBox();
            this.textBoxName2 = new System.Windows.Forms.TextBox();
            this.labelInfoName2 = new System.Windows.Forms.Label();
            this.textBoxName3 = new System.Windows.Forms.TextBox();
            this.labelInfoName3 = new System.Windows.Forms.Label();
            this.textBoxName4 = new System.Windows.Forms.TextBox();
            this.labelInfoName4 = new System.Windows.Forms.Label();
            this.textBoxName5 = new System.Windows.Forms.TextBox();
            this.labelInfoName5 = new System.Windows.Forms.Label();
            this.textBoxName6 = new System.Windows.Forms.TextBox();
            this.labelInfoName6 = new System.Windows.Forms.Label();
            this.textBoxName8 = new System.Windows.Forms.TextBox();
            this.labelInfoName8 = new System.Windows.Forms.Label();
            this.textBoxName7 = new System.Windows.Forms.TextBox();
            this.labelInfoName7 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxCarChargerType
            // 
            this.comboBoxCarChargerType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxCarChargerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCarChargerType.FormattingEnabled = true;
            this.comboBoxCarChargerType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxCarChargerType.Location = new System.Drawing.Point(132, 23);
            this.comboBoxCarChargerType.Name = "comboBoxCarChargerType";
            this.comboBoxCarChargerType.Size = new System.Drawing.Size(215, 21);
            this.comboBoxCarChargerType.TabIndex = 12;
            this.comboBoxCarChargerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCarChargerType_SelectedIndexChanged);
            // 
            // labelInfoType
            // 
            this.labelInfoType.AutoSize = true;
            this.labelInfoType.Location = new System.Drawing.Point(33, 27);
            this.labelInfoType.Name = "labelInfoType";
            this.labelInfoType.Size = new System.Drawing.Size(31, 13);
            this.labelInfoType.TabIndex = 1;
            this.labelInfoType.Text = "Type";
            // 
            // labelInfoAddress
            // 
            this.labelInfoAddress.AutoSize = true;
            this.labelInfoAddress.Location = new System.Drawing.Point(33, 53);
            this.labelInfoAddress.Name = "labelInfoAddress";
            this.labelInfoAddress.Size = new System.Drawing.Size(45, 13);
            this.labelInfoAddress.TabIndex = 2;
            this.labelInfoAddress.Text = "Address";
            // 
            // labelInfoName1
            // 
            this.labelInfoName1.AutoSize = true;
            this.labelInfoName1.Location = new System.Drawing.Point(33, 103);
            this.labelInfoName1.Name = "labelInfoName1";
            this.labelInfoName1.Size = new System.Drawing.Size(35, 13);
            this.labelInfoName1.TabIndex = 4;
            this.labelInfoName1.Text = "Name";
            // 
            // textBoxName1
            // 
            this.textBoxName1.Location = new System.Drawing.Point(132, 101);
            this.textBoxName1.Name = "textBoxName1";
            this.textBoxName1.Size = new System.Drawing.Size(215, 20);
            this.textBoxName1.TabIndex = 15;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(132, 49);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(215, 20);
            this.textBoxAddress.TabIndex = 13;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // imageryService1
            // 
            this.imageryService1.Credentials = null;
            this.imageryService1.Url = "http://dev.virtualearth.net/webservices/v1/imageryservice/imageryservice.svc";
            this.imageryService1.UseDefaultCredentials = false;
            // 
            // labelInfoConnectorAmount
            // 
            this.labelInfoConnectorAmount.AutoSize = true;
            this.labelInfoConnectorAmount.Location = new System.Drawing.Point(33, 79);
            this.labelInfoConnectorAmount.Name = "labelInfoConnectorAmount";
            this.labelInfoConnectorAmount.Size = new System.Drawing.Size(94, 13);
            this.labelInfoConnectorAmount.TabIndex = 3;
            this.labelInfoConnectorAmount.Text = "Connector amount";
            // 
            // comboBoxConnectors
            // 
            this.comboBoxConnectors.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxConnectors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConnectors.FormattingEnabled = true;
            this.comboBoxConnectors.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxConnectors.Location = new System.Drawing.Point(132, 75);
            this.comboBoxConnectors.Name = "comboBoxConnectors";
            this.comboBoxConnectors.Size = new System.Drawing.Size(215, 21);
            this.comboBoxConnectors.TabIndex = 14;
            this.comboBoxConnectors.SelectedIndexChanged += new System.EventHandler(this.comboBoxConnectors_SelectedIndexChanged);
            // 
            // textBoxName2
            // 
            this.textBoxName2.Location = new System.Drawing.Point(132, 127);
            this.textBoxName2.Name = "textBoxName2";
            this.textBoxName2.Size = new System.Drawing.Size(215, 20);
            this.textBoxName2.TabIndex = 16;
            // 
            // labelInfoName2
            // 
            this.labelInfoName2.AutoSize = true;
            this.labelInfoName2.Location = new System.Drawing.Point(33, 129);
            this.labelInfoName2.Name = "labelInfoName2";
            this.labelInfoName2.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName2.TabIndex = 5;
            this.labelInfoName2.Text = "Connector name 2";
            // 
            // textBoxName3
            // 
            this.textBoxName3.Location = new System.Drawing.Point(132, 153);
            this.textBoxName3.Name = "textBoxName3";
            this.textBoxName3.Size = new System.Drawing.Size(215, 20);
            this.textBoxName3.TabIndex = 17;
            // 
            // labelInfoName3
            // 
            this.labelInfoName3.AutoSize = true;
            this.labelInfoName3.Location = new System.Drawing.Point(33, 155);
            this.labelInfoName3.Name = "labelInfoName3";
            this.labelInfoName3.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName3.TabIndex = 6;
            this.labelInfoName3.Text = "Connector name 3";
            // 
            // textBoxName4
            // 
            this.textBoxName4.Location = new System.Drawing.Point(132, 179);
            this.textBoxName4.Name = "textBoxName4";
            this.textBoxName4.Size = new System.Drawing.Size(215, 20);
            this.textBoxName4.TabIndex = 18;
            // 
            // labelInfoName4
            // 
            this.labelInfoName4.AutoSize = true;
            this.labelInfoName4.Location = new System.Drawing.Point(33, 181);
            this.labelInfoName4.Name = "labelInfoName4";
            this.labelInfoName4.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName4.TabIndex = 7;
            this.labelInfoName4.Text = "Connector name 4";
            // 
            // textBoxName5
            // 
            this.textBoxName5.Location = new System.Drawing.Point(132, 205);
            this.textBoxName5.Name = "textBoxName5";
            this.textBoxName5.Size = new System.Drawing.Size(215, 20);
            this.textBoxName5.TabIndex = 19;
            // 
            // labelInfoName5
            // 
            this.labelInfoName5.AutoSize = true;
            this.labelInfoName5.Location = new System.Drawing.Point(33, 207);
            this.labelInfoName5.Name = "labelInfoName5";
            this.labelInfoName5.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName5.TabIndex = 8;
            this.labelInfoName5.Text = "Connector name 5";
            // 
            // textBoxName6
            // 
            this.textBoxName6.Location = new System.Drawing.Point(132, 231);
            this.textBoxName6.Name = "textBoxName6";
            this.textBoxName6.Size = new System.Drawing.Size(215, 20);
            this.textBoxName6.TabIndex = 20;
            // 
            // labelInfoName6
            // 
            this.labelInfoName6.AutoSize = true;
            this.labelInfoName6.Location = new System.Drawing.Point(33, 233);
            this.labelInfoName6.Name = "labelInfoName6";
            this.labelInfoName6.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName6.TabIndex = 9;
            this.labelInfoName6.Text = "Connector name 6";
            // 
            // textBoxName8
            // 
            this.textBoxName8.Location = new System.Drawing.Point(132, 283);
            this.textBoxName8.Name = "textBoxName8";
            this.textBoxName8.Size = new System.Drawing.Size(215, 20);
            this.textBoxName8.TabIndex = 22;
            // 
            // labelInfoName8
            // 
            this.labelInfoName8.AutoSize = true;
            this.labelInfoName8.Location = new System.Drawing.Point(33, 285);
            this.labelInfoName8.Name = "labelInfoName8";
            this.labelInfoName8.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName8.TabIndex = 11;
            this.labelInfoName8.Text = "Connector name 8";
            // 
            // textBoxName7
            // 
            this.textBoxName7.Location = new System.Drawing.Point(132, 257);
            this.textBoxName7.Name = "textBoxName7";
            this.textBoxName7.Size = new System.Drawing.Size(215, 20);
            this.textBoxName7.TabIndex = 21;
            // 
            // labelInfoName7
            // 
            this.labelInfoName7.AutoSize = true;
            this.labelInfoName7.Location = new System.Drawing.Point(33, 259);
            this.labelInfoName7.Name = "labelInfoName7";
            this.labelInfoName7.Size = new System.Drawing.Size(94, 13);
            this.labelInfoName7.TabIndex = 10;
            this.labelInfoName7.Text = "Connector name 7";
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(271, 307);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 30);
            this.buttonOk.TabIndex = 23;
            this.buttonOk.Text = "Ok";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(191, 307);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 30);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormCarCharger
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(396, 345);
            this.Controls.Add(this.textBoxName8);
            this.Controls.Add(this.labelInfoName8);
            this.Controls.Add(this.textBoxName7);
            this.Controls.Add(this.labelInfoName7);
            this.Controls.Add(this.textBoxName6);
            this.Controls.Add(this.labelInfoName6);
            this.Controls.Add(this.textBoxName5);
            this.Controls.Add(this.labelInfoName5);
            this.Controls.Add(this.textBoxName4);
            this.Controls.Add(this.labelInfoName4);
            this.Controls.Add(this.textBoxName3);
            this.Controls.Add(this.labelInfoName3);
            this.Controls.Add(this.textBoxName2);
            this.Controls.Add(this.labelInfoName2);
            this.Controls.Add(this.comboBoxConnectors);
            this.Controls.Add(this.labelInfoConnectorAmount);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxName1);
            this.Controls.Add(this.labelInfoName1);
            this.Controls.Add(this.labelInfoAddress);
            this.Controls.Add(this.labelInfoType);
            this.Controls.Add(this.comboBoxCarChargerType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCarCharger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add and edit Car Charger";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxCarChargerType;
        private System.Windows.Forms.Label labelInfoType;
        private System.Windows.Forms.Label labelInfoAddress;
        private System.Windows.Forms.Label labelInfoName1;
        private System.Windows.Forms.TextBox textBoxName1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.MaskedTextBox textBoxAddress;
        private Microsoft.Reporting.Map.WebForms.VirtualEarth.ImageryService imageryService1;
        private System.Windows.Forms.Label labelInfoConnectorAmount;
        private System.Windows.Forms.ComboBox comboBoxConnectors;
        private System.Windows.Forms.TextBox textBoxName2;
        private System.Windows.Forms.Label labelInfoName2;
        private System.Windows.Forms.TextBox textBoxName3;
        private System.Windows.Forms.Label labelInfoName3;
        private System.Windows.Forms.TextBox textBoxName4;
        private System.Windows.Forms.Label labelInfoName4;
        private System.Windows.Forms.TextBox textBoxName5;
        private System.Windows.Forms.Label labelInfoName5;
        private System.Windows.Forms.TextBox textBoxName6;
        private System.Windows.Forms.Label labelInfoName6;
        private System.Windows.Forms.TextBox textBoxName8;
        private System.Windows.Forms.Label labelInfoName8;
        private System.Windows.Forms.TextBox textBoxName7;
        private System.Windows.Forms.Label labelInfoName7;
    }
}
