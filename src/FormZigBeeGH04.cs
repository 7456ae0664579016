/*
 * Lets the user pick one gateway name or "None" from a drop-down and reports the choice as a
 * gateway index. Entries are shifted one place behind the "None" entry. OK and Cancel close
 * through their DialogResult with no check. SetSquidLinks must run before the index is set or
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;

namespace TelriVex
{
    /// <summary>
    /// Picks the SC.GH.04 gateway that ZigBee devices are connected through, or none. A gateway
    /// is known by its place in the list SetSquidLinks gets; -1 is none.
    /// </summary>
    public class FormZigBeeGH04 : Form
    {
        private System.Windows.Forms.Label labelSquidLink;
        private System.Windows.Forms.ComboBox comboBoxSquidLink;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public FormZigBeeGH04()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists "None" and the gateways by name, and selects "None".
        /// </summary>
        public void SetSquidLinks(List<CloudSquidLink> squidLinks)
        {
            comboBoxSquidLink.Items.Clear();
            comboBoxSquidLink.Items.Add("None");
            comboBoxSquidLink.Items.AddRange(squidLinks.Select(s => (object)s.DeviceName).ToArray());
            comboBoxSquidLink.SelectedIndex = 0;
        }

        public void SetSquidLinkIndex(int index)
        {
            // Index 1 selects the third entry, the second gateway; an index past the list throws.
            comboBoxSquidLink.SelectedIndex = index + 1;
        }

        public int GetSquidLinkIndex()
        {
            // Entry 0, "None", comes back as -1.
            return comboBoxSquidLink.SelectedIndex - 1;
        }

        private void InitializeComponent()
        {
            this.labelSquidLink = new System.Windows.Forms.Label();
            this.comboBoxSquidLink = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSquidLink
            // 
            this.labelSquidLink.AutoSize = true;
            this.labelSquidLink.Location = new System.Drawing.Point(12, 16);
            this.labelSquidLink.Name = "labelSquidLink";
            this.labelSquidLink.Size = new System.Drawing.Size(58, 13);
            this.labelSquidLink.TabIndex = 0;
            this.labelSquidLink.Text = "SC.GH.04";
            // 
            // comboBoxSquidLink
            // 
            this.comboBoxSquidLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSquidLink.Location = new System.Drawing.Point(107, 13);
            this.comboBoxSquidLink.Name = "comboBoxSquidLink";
            this.comboBoxSquidLink.Size = new System.Drawing.Size(195, 21);
            this.comboBoxSquidLink.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 46);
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
            this.buttonCancel.Location = new System.Drawing.Point(118, 46);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormZigBeeGH04
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 94);
            this.Controls.Add(this.labelSquidLink);
            this.Controls.Add(this.comboBoxSquidLink);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZigBeeGH04";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change SC.GH.04";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
