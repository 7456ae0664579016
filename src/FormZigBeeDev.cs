/*
 * Collects one device's type, EUI, name and gateway, which the caller reads back through the
 * properties and getters after OK. Every change to the type or EUI reruns Input_Changed, which
 * colours the EUI box and decides whether OK is enabled. The OK handler then checks the EUI
 * against the other devices before closing. Setting Id switches the dialog to editing, and
 * SetSquidLinks must run before the gateway index is set or read.
 */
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
    /// Adds or edits one ZigBee device: type, EUI, name, and the SC.GH.04 it is connected
    /// through. OK is enabled only while the EUI is 16 hex digits and a type is chosen, and it is
    /// refused while another device has the same EUI. When adding, "Add another device" lets the
    /// caller open the dialog again for the next one.
    /// </summary>
    public class FormZigBeeDev : Form
    {
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelEui;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxEui;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelSquidLink;
        private System.Windows.Forms.ComboBox comboBoxSquidLink;
        private System.Windows.Forms.CheckBox checkBoxAddNew;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The devices whose EUIs a new EUI must differ from.
        /// </summary>
        private readonly List<ZigBeeDevice> zbDevices;
        private int id;

        public FormZigBeeDev(List<ZigBeeDevice> zbDevices)
        {
            this.zbDevices = zbDevices;
            InitializeComponent();
            comboBoxType.DisplayMember = "name";
            comboBoxType.Items.AddRange(ZigBeeDevTypes.zbDevTypes.ToArray());
            // Selecting the first type fires SelectedIndexChanged, so Input_Changed already runs
            // once here and sets the EUI colour and OK state; an empty type list makes this line
            // throw.
            comboBoxType.SelectedIndex = 0;
        }

        /// <summary>
        /// Without dashes, e.g. "00112233445566AA"; the box shows it in four groups.
        /// </summary>
        public string eui
        {
            // The box's text keeps the dash literals of its mask, which is why they are removed
            // here.
            get { return maskedTextBoxEui.Text.Replace("-", ""); }
            set { maskedTextBoxEui.Text = value; }
        }

        public string name
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public ZigBeeDevTypes.ZigBeeDevType type
        {
            get { return comboBoxType.SelectedItem as ZigBeeDevTypes.ZigBeeDevType; }
            set { comboBoxType.SelectedItem = value; }
        }

        /// <summary>
        /// The device being edited; its own EUI does not count as taken. Setting it makes this the
        /// edit dialog, which has no "Add another device".
        /// </summary>
        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                Text = "Edit ZigBee device";
                // With the box hidden the user can no longer change AddNew.
                checkBoxAddNew.Visible = false;
            }
        }

        /// <summary>
        /// Lists "None" and the gateways by name, and selects "None". A gateway is known by its
        /// place in this list; -1 is none.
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
            // Index 2 selects the fourth entry, the third gateway, and -1 selects "None"; an index
            // past the list throws, so SetSquidLinks must come first.
            comboBoxSquidLink.SelectedIndex = index + 1;
        }

        public int GetSquidLinkIndex()
        {
            // Entry 0, "None", gives -1, and entry 3 gives gateway 2.
            return comboBoxSquidLink.SelectedIndex - 1;
        }

        public bool AddNew
        {
            get { return checkBoxAddNew.Checked; }
            set { checkBoxAddNew.Checked = value; }
        }

        /// <summary>
        /// Selects the type with this id; an id no type has, such as -1, selects the first type.
        /// </summary>
        public void SetZbTypeId(int typeId)
        {
            type = ZigBeeDevTypes.zbDevTypes.FirstOrDefault(t => (int)t.id == typeId) ?? ZigBeeDevTypes.zbDevTypes[0];
        }

        public int GetZbTypeId()
        {
            // Relies on type being set, which holds whenever OK is enabled, since Input_Changed
            // requires it.
            return (int)type.id;
        }

        private void Input_Changed(object sender, EventArgs e)
        {
            // The masked text is checked as shown, dashes included.
            bool euiValid = ScUtil.IsValidEui(maskedTextBoxEui.Text);
            maskedTextBoxEui.BackColor = euiValid ? System.Drawing.SystemColors.Window : System.Drawing.Color.Orange;
            // OK starts disabled in the designer, and only this line enables it.
            buttonOk.Enabled = euiValid && type != null;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The EUI is compared without dashes and ignoring case. The device whose Id matches is
            // skipped, so an unchanged EUI can be saved while editing. Example: another device
            // with "00112233445566aa" blocks "00112233445566AA".
            if (zbDevices.Any(d => d.Id != Id && string.Equals(d.eui, eui, StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show("Another ZigBee device has this EUI", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Returning without a DialogResult keeps the dialog open with the input intact.
                return;
            }
            // This closes the modal dialog with OK. The designer gives this button no
            // DialogResult, so the check above can refuse it.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelEui = new System.Windows.Forms.Label();
            this.maskedTextBoxEui = new System.Windows.Forms.MaskedTextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelSquidLink = new System.Windows.Forms.Label();
            this.comboBoxSquidLink = new System.Windows.Forms.ComboBox();
            this.checkBoxAddNew = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 16);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new System.Drawing.Point(107, 13);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(195, 21);
            this.comboBoxType.TabIndex = 1;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
            // 
            // labelEui
            // 
            this.labelEui.AutoSize = true;
            this.labelEui.Location = new System.Drawing.Point(12, 43);
            this.labelEui.Name = "labelEui";
            this.labelEui.Size = new System.Drawing.Size(25, 13);
            this.labelEui.TabIndex = 2;
            this.labelEui.Text = "EUI";
            // 
            // maskedTextBoxEui
            // 
            this.maskedTextBoxEui.Location = new System.Drawing.Point(107, 40);
            // The > shifts input to upper case; each A takes a letter or digit, the dashes are
            // literals.
            this.maskedTextBoxEui.Mask = ">AAAA-AAAA-AAAA-AAAA";
            this.maskedTextBoxEui.Name = "maskedTextBoxEui";
            this.maskedTextBoxEui.Size = new System.Drawing.Size(195, 20);
            this.maskedTextBoxEui.TabIndex = 3;
            this.maskedTextBoxEui.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 70);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(107, 67);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(195, 20);
            this.textBoxName.TabIndex = 5;
            // 
            // labelSquidLink
            // 
            this.labelSquidLink.AutoSize = true;
            this.labelSquidLink.Location = new System.Drawing.Point(12, 97);
            this.labelSquidLink.Name = "labelSquidLink";
            this.labelSquidLink.Size = new System.Drawing.Size(58, 13);
            this.labelSquidLink.TabIndex = 6;
            this.labelSquidLink.Text = "SC.GH.04";
            // 
            // comboBoxSquidLink
            // 
            this.comboBoxSquidLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSquidLink.Location = new System.Drawing.Point(107, 94);
            this.comboBoxSquidLink.Name = "comboBoxSquidLink";
            this.comboBoxSquidLink.Size = new System.Drawing.Size(195, 21);
            this.comboBoxSquidLink.TabIndex = 7;
            // 
            // checkBoxAddNew
            // 
            this.checkBoxAddNew.AutoSize = true;
            this.checkBoxAddNew.Location = new System.Drawing.Point(107, 124);
            this.checkBoxAddNew.Name = "checkBoxAddNew";
            this.checkBoxAddNew.Size = new System.Drawing.Size(125, 17);
            this.checkBoxAddNew.TabIndex = 8;
            this.checkBoxAddNew.Text = "Add another device";
            this.checkBoxAddNew.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 150);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "OK";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(118, 150);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormZigBeeDev
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 198);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelEui);
            this.Controls.Add(this.maskedTextBoxEui);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelSquidLink);
            this.Controls.Add(this.comboBoxSquidLink);
            this.Controls.Add(this.checkBoxAddNew);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZigBeeDev";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add ZigBee device";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
