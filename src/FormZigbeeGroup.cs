/*
 * Keeps a dialog's working list of ZigBee groups and the editor that shows one of them. Init
 * copies the given groups into zbGroups and fills the controls. Each change of selection runs
 * ShowGroup to reload the editor. The name, gateway and device handlers write straight into the
 * selected group object, which is the same object the list box holds. Two pieces of shared state
 * govern every handler: the showing flag, and the rule that copies of given groups come before new
 * ones. Init must run before the dialog is shown, and the caller reads the result through
 * GetZigBeeGroups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// Edits the ZigBee groups: renames the groups it is given, and makes new groups, each on one
    /// SC.GH.04 with devices connected through that gateway and in no other group. It works on
    /// copies of the groups it is given, so Cancel leaves them as they were; a copy keeps its
    /// group's Id.
    /// </summary>
    public class FormZigbeeGroup : Form
    {
        private System.Windows.Forms.ListBox listBoxGroups;
        private System.Windows.Forms.Button buttonNewGroup;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelSquidLink;
        private System.Windows.Forms.ComboBox comboBoxSquidLink;
        private System.Windows.Forms.Label labelDevices;
        private System.Windows.Forms.CheckedListBox checkedListBoxDevices;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Replaced by the caller's own list in Init, not copied; the form only reads it, in
        /// DevicesFor.
        /// </summary>
        private List<ZigBeeDevice> zbDevices = new List<ZigBeeDevice>();
        /// <summary>
        /// Replaced by the caller's list in Init; its order must match the combo box items, because
        /// the handlers turn a combo index into an element of this list.
        /// </summary>
        private List<CloudSquidLink> squidLinks = new List<CloudSquidLink>();
        /// <summary>
        /// The list box holds these same objects, so an edit made through SelectedGroup changes the
        /// entry here as well.
        /// </summary>
        private readonly List<ZigBeeGroup> zbGroups = new List<ZigBeeGroup>();
        /// <summary>
        /// The copies of the given groups come first in zbGroups, the new groups after them.
        /// </summary>
        private int givenGroups;
        /// <summary>
        /// The devices the device list shows, in its order.
        /// </summary>
        private List<ZigBeeDevice> shownDevices = new List<ZigBeeDevice>();
        /// <summary>
        /// True while ShowGroup fills the editor, so that the change handlers do not write back.
        /// </summary>
        private bool showing;

        public FormZigbeeGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// zbDevices are the devices that may be grouped, zbGroups the groups there are.
        /// </summary>
        public void Init(List<ZigBeeDevice> zbDevices, List<ZigBeeGroup> zbGroups, List<CloudSquidLink> squidLinks)
        {
            // Only the groups are copied; the device and gateway lists stay shared with the
            // caller.
            this.zbDevices = zbDevices;
            this.squidLinks = squidLinks;
            foreach (ZigBeeGroup g in zbGroups)
            {
                // A fresh SquidLinkDevice list keeps ticking and unticking away from the caller's
                // group, though the device objects inside it are still shared.
                this.zbGroups.Add(new ZigBeeGroup { Id = g.Id, Name = g.Name, Squidlink = g.Squidlink, SquidLinkDevice = new List<ZigBeeDevice>(g.SquidLinkDevice) });
            }
            // With 3 given groups, the copies sit at indexes 0 to 2, and the first new group lands
            // at index 3, where IsNew turns true.
            givenGroups = zbGroups.Count;
            // One name per gateway, in squidLinks order, so combo index n always means
            // squidLinks[n].
            comboBoxSquidLink.Items.AddRange(squidLinks.Select(s => (object)s.DeviceName).ToArray());
            // A new group starts on squidLinks[0], so the button is only enabled when at least one
            // gateway exists.
            buttonNewGroup.Enabled = squidLinks.Any();
            listBoxGroups.Items.AddRange(this.zbGroups.ToArray());
            // Nothing is selected yet, so this call empties and disables the editor.
            ShowGroup();
        }

        /// <summary>
        /// Returns the working list itself: copies first, then new groups, with every edit made in
        /// the dialog.
        /// </summary>
        public List<ZigBeeGroup> GetZigBeeGroups()
        {
            return zbGroups;
        }

        /// <summary>
        /// Null when no row is selected; ShowGroup handles that case by disabling the editor.
        /// </summary>
        private ZigBeeGroup SelectedGroup
        {
            get { return listBoxGroups.SelectedItem as ZigBeeGroup; }
        }

        private bool IsNew(ZigBeeGroup group)
        {
            // Decides by position, since new groups are only ever appended after the given ones; a
            // group not in the list gets index -1 and counts as given.
            return zbGroups.IndexOf(group) >= givenGroups;
        }

        /// <summary>
        /// Fills the editor from the selected group. Of a given group only the name can be
        /// changed; its gateway and devices are shown as they are.
        /// </summary>
        private void ShowGroup()
        {
            ZigBeeGroup group = SelectedGroup;
            // Must be set before any control is touched, because setting Text, SelectedIndex and
            // Items raises the handlers, which would otherwise write the shown values back.
            showing = true;
            textBoxName.Enabled = group != null;
            textBoxName.Text = group?.Name ?? "";
            comboBoxSquidLink.Enabled = group != null && IsNew(group);
            // If the group's gateway is not found in squidLinks, IndexOf gives -1 and the combo
            // shows no selection.
            comboBoxSquidLink.SelectedIndex = group == null ? -1 : squidLinks.IndexOf(group.Squidlink);
            checkedListBoxDevices.Enabled = comboBoxSquidLink.Enabled;
            checkedListBoxDevices.Items.Clear();
            // A given group lists only its own devices, all ticked; a new group lists every device
            // DevicesFor offers, ticked where already chosen.
            shownDevices = group == null ? new List<ZigBeeDevice>() : IsNew(group) ? DevicesFor(group) : group.SquidLinkDevice;
            foreach (ZigBeeDevice d in shownDevices)
            {
                // group cannot be null here, because for a null group shownDevices is empty and
                // the loop body never runs.
                checkedListBoxDevices.Items.Add(d.name, group.SquidLinkDevice.Contains(d));
            }
            showing = false;
        }

        /// <summary>
        /// The devices connected through the group's gateway that no other group has.
        /// </summary>
        private List<ZigBeeDevice> DevicesFor(ZigBeeGroup group)
        {
            // Gateways and devices are matched by Id. Devices without a gateway are never offered.
            // The group's own members stay listed, so they can be unticked. A device on the same
            // gateway that sits in any other group, given or new, is left out.
            return zbDevices.Where(d => d.cloudSquidLink != null && d.cloudSquidLink.Id == group.Squidlink.Id
                && !zbGroups.Any(g => g != group && g.SquidLinkDevice.Any(m => m.Id == d.Id))).ToList();
        }

        private void listBoxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowGroup();
        }

        private void buttonNewGroup_Click(object sender, EventArgs e)
        {
            // The number comes from the count of groups: with 2 groups the new one is named "Group
            // 3".
            ZigBeeGroup group = new ZigBeeGroup { Name = "Group " + (zbGroups.Count + 1), Squidlink = squidLinks[0] };
            zbGroups.Add(group);
            listBoxGroups.Items.Add(group);
            // Selecting the new item raises SelectedIndexChanged, and ShowGroup loads it into the
            // editor.
            listBoxGroups.SelectedItem = group;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (!showing)
            {
                // Only reached with a selected group: the box is disabled without one, and
                // ShowGroup's own change to the text happens while showing is set.
                SelectedGroup.Name = textBoxName.Text;
                // Putting the item in its place again shows the new name.
                listBoxGroups.Items[listBoxGroups.SelectedIndex] = SelectedGroup;
            }
        }

        /// <summary>
        /// A new group that moves to another gateway loses its devices.
        /// </summary>
        private void comboBoxSquidLink_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!showing)
            {
                // Relies on the combo items having been added in squidLinks order in Init.
                SelectedGroup.Squidlink = squidLinks[comboBoxSquidLink.SelectedIndex];
                // Devices ticked on the old gateway cannot belong to the new one; ShowGroup then
                // rebuilds the list from DevicesFor for the new gateway.
                SelectedGroup.SquidLinkDevice.Clear();
                ShowGroup();
            }
        }

        private void checkedListBoxDevices_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!showing)
            {
                // e.Index matches shownDevices because ShowGroup adds one item per device, in that
                // list's order.
                ZigBeeDevice device = shownDevices[e.Index];
                // ItemCheck fires before the box changes its state, so the coming state is read
                // from NewValue.
                if (e.NewValue == CheckState.Checked)
                {
                    SelectedGroup.SquidLinkDevice.Add(device);
                }
                else
                {
                    SelectedGroup.SquidLinkDevice.Remove(device);
                }
            }
        }

        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult, and AcceptButton and
        /// CancelButton map Enter and Esc to them; the list box shows each group's Name through
        /// DisplayMember.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxGroups = new System.Windows.Forms.ListBox();
            this.buttonNewGroup = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelSquidLink = new System.Windows.Forms.Label();
            this.comboBoxSquidLink = new System.Windows.Forms.ComboBox();
            this.labelDevices = new System.Windows.Forms.Label();
            this.checkedListBoxDevices = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxGroups
            // 
            this.listBoxGroups.DisplayMember = "Name";
            this.listBoxGroups.FormattingEnabled = true;
            this.listBoxGroups.Location = new System.Drawing.Point(12, 12);
            this.listBoxGroups.Name = "listBoxGroups";
            this.listBoxGroups.Size = new System.Drawing.Size(160, 199);
            this.listBoxGroups.TabIndex = 0;
            this.listBoxGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxGroups_SelectedIndexChanged);
            // 
            // buttonNewGroup
            // 
            this.buttonNewGroup.Location = new System.Drawing.Point(12, 220);
            this.buttonNewGroup.Name = "buttonNewGroup";
            this.buttonNewGroup.Size = new System.Drawing.Size(160, 23);
            this.buttonNewGroup.TabIndex = 1;
            this.buttonNewGroup.Text = "New group";
            this.buttonNewGroup.UseVisualStyleBackColor = true;
            this.buttonNewGroup.Click += new System.EventHandler(this.buttonNewGroup_Click);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(185, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(255, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(180, 20);
            this.textBoxName.TabIndex = 3;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelSquidLink
            // 
            this.labelSquidLink.AutoSize = true;
            this.labelSquidLink.Location = new System.Drawing.Point(185, 42);
            this.labelSquidLink.Name = "labelSquidLink";
            this.labelSquidLink.Size = new System.Drawing.Size(58, 13);
            this.labelSquidLink.TabIndex = 4;
            this.labelSquidLink.Text = "SC.GH.04";
            // 
            // comboBoxSquidLink
            // 
            this.comboBoxSquidLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSquidLink.Location = new System.Drawing.Point(255, 39);
            this.comboBoxSquidLink.Name = "comboBoxSquidLink";
            this.comboBoxSquidLink.Size = new System.Drawing.Size(180, 21);
            this.comboBoxSquidLink.TabIndex = 5;
            this.comboBoxSquidLink.SelectedIndexChanged += new System.EventHandler(this.comboBoxSquidLink_SelectedIndexChanged);
            // 
            // labelDevices
            // 
            this.labelDevices.AutoSize = true;
            this.labelDevices.Location = new System.Drawing.Point(185, 69);
            this.labelDevices.Name = "labelDevices";
            this.labelDevices.Size = new System.Drawing.Size(46, 13);
            this.labelDevices.TabIndex = 6;
            this.labelDevices.Text = "Devices";
            // 
            // checkedListBoxDevices
            // 
            this.checkedListBoxDevices.CheckOnClick = true;
            this.checkedListBoxDevices.FormattingEnabled = true;
            this.checkedListBoxDevices.Location = new System.Drawing.Point(255, 66);
            this.checkedListBoxDevices.Name = "checkedListBoxDevices";
            this.checkedListBoxDevices.Size = new System.Drawing.Size(180, 154);
            this.checkedListBoxDevices.TabIndex = 7;
            this.checkedListBoxDevices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxDevices_ItemCheck);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(346, 250);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::TelriVex.Properties.Resources.RedCross_1_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(251, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormZigbeeGroup
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(447, 298);
            this.Controls.Add(this.listBoxGroups);
            this.Controls.Add(this.buttonNewGroup);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelSquidLink);
            this.Controls.Add(this.comboBoxSquidLink);
            this.Controls.Add(this.labelDevices);
            this.Controls.Add(this.checkedListBoxDevices);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZigbeeGroup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ZigBee groups";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
