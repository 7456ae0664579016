using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// Picks one output from the list it is given. OK is enabled only while an output is
    /// selected, so GetSelection gives an output after OK.
    /// </summary>
    public class FormOutputSelect : Form
    {
        private System.Windows.Forms.ListBox listBoxOutputs;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public FormOutputSelect(List<DigOut> digOuts)
        {
            InitializeComponent();
            listBoxOutputs.DisplayMember = "name";
            listBoxOutputs.Items.AddRange(digOuts.ToArray());
        }

        public DigOut GetSelection()
        {
            return listBoxOutputs.SelectedItem as DigOut;
        }

        private void listBoxOutputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOk.Enabled = listBoxOutputs.SelectedItem != null;
        }

        private void InitializeComponent()
        {
            this.listBoxOutputs = new System.Windows.Forms.ListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxOutputs
            // 
            this.listBoxOutputs.FormattingEnabled = true;
            this.listBoxOutputs.Location = new System.Drawing.Point(12, 12);
            this.listBoxOutputs.Name = "listBoxOutputs";
            this.listBoxOutputs.Size = new System.Drawing.Size(290, 303);
            this.listBoxOutputs.TabIndex = 1;
            this.listBoxOutputs.SelectedIndexChanged += new System.EventHandler(this.listBoxOutputs_SelectedIndexChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Enabled = false;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 320);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(118, 320);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormOutputSelect
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 368);
            this.Controls.Add(this.listBoxOutputs);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOutputSelect";
            this.ShowIcon = false;
            this.Text = "Select output";
            this.ResumeLayout(false);
        }
    }
}
