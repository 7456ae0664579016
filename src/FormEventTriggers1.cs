using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Helpers;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// Chooses the trigger events of a device from the system's trigger tree, each with the
    /// function it starts. The list passed by ref is changed in place on OK, so a caller that
    /// holds it (a panel's binding) sees the choice; Cancel leaves it as it was. A null list is
    /// replaced by a new one. With maxTriggers above 0, adding past that count drops the oldest
    /// choice; 0 allows any count.
    /// </summary>
    public class FormEventTriggers1 : Form
    {
        private List<TriggerEventCnf> _triggerEventCnfs;
        private List<TriggerEventCnf> _chosen;
        private int _maxTriggers;

        private System.Windows.Forms.TreeView treeViewTriggers;
        private System.Windows.Forms.Label labelFunction;
        private System.Windows.Forms.ComboBox comboBoxFunction;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox listBoxChosen;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public FormEventTriggers1(ValmeRaSystem sys, EVENT_TRIG_TYPE mode, ref List<TriggerEventCnf> triggerEventCnfs, int maxTriggers)
        {
            InitializeComponent();
            if (triggerEventCnfs == null)
            {
                triggerEventCnfs = new List<TriggerEventCnf>();
            }
            _triggerEventCnfs = triggerEventCnfs;
            _chosen = new List<TriggerEventCnf>(triggerEventCnfs);
            _maxTriggers = maxTriggers;
            Text = "Trigger events: " + mode;

            foreach (TriggerNode node in sys.GetTriggers())
            {
                treeViewTriggers.Nodes.Add(CreateTreeNode(node));
            }
            foreach (TriggerFunction function in EnumHelpers.GetValues<TriggerFunction>())
            {
                comboBoxFunction.Items.Add(function);
            }
            comboBoxFunction.SelectedItem = TriggerFunction.ON;
            listBoxChosen.DisplayMember = "text";
            ShowChosen();
        }

        private TreeNode CreateTreeNode(TriggerNode node)
        {
            TreeNode treeNode = new TreeNode(node.name) { Tag = node.te };
            foreach (TriggerNode child in node.child)
            {
                treeNode.Nodes.Add(CreateTreeNode(child));
            }
            return treeNode;
        }

        private void ShowChosen()
        {
            listBoxChosen.Items.Clear();
            listBoxChosen.Items.AddRange(_chosen.ToArray());
        }

        /// <summary>
        /// Adds the selected event (a leaf of the tree) with the selected function. An event is
        /// chosen once: adding it again replaces its function.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            TriggerEvent te = treeViewTriggers.SelectedNode?.Tag as TriggerEvent;
            if (te == null)
            {
                MessageBox.Show("Please select a trigger event", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _chosen.RemoveAll(c => c.idx == te.idx);
            while (_maxTriggers > 0 && _chosen.Count >= _maxTriggers)
            {
                _chosen.RemoveAt(0);
            }
            _chosen.Add(new TriggerEventCnf
            {
                idx = te.idx,
                name = te.name,
                fnc = (TriggerFunction)comboBoxFunction.SelectedItem,
                pin = te.pin,
                panelname = te.panelname,
                IOMoudelType = te.IOMoudelType
            });
            ShowChosen();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            foreach (TriggerEventCnf cnf in listBoxChosen.SelectedItems.Cast<TriggerEventCnf>().ToList())
            {
                _chosen.Remove(cnf);
            }
            ShowChosen();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            _triggerEventCnfs.Clear();
            _triggerEventCnfs.AddRange(_chosen);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treeViewTriggers = new System.Windows.Forms.TreeView();
            this.labelFunction = new System.Windows.Forms.Label();
            this.comboBoxFunction = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listBoxChosen = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeViewTriggers
            // 
            this.treeViewTriggers.HideSelection = false;
            this.treeViewTriggers.Location = new System.Drawing.Point(12, 12);
            this.treeViewTriggers.Name = "treeViewTriggers";
            this.treeViewTriggers.Size = new System.Drawing.Size(300, 348);
            this.treeViewTriggers.TabIndex = 1;
            // 
            // labelFunction
            // 
            this.labelFunction.AutoSize = true;
            this.labelFunction.Location = new System.Drawing.Point(324, 15);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Size = new System.Drawing.Size(48, 13);
            this.labelFunction.TabIndex = 2;
            this.labelFunction.Text = "Function";
            // 
            // comboBoxFunction
            // 
            this.comboBoxFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFunction.FormattingEnabled = true;
            this.comboBoxFunction.Location = new System.Drawing.Point(384, 12);
            this.comboBoxFunction.Name = "comboBoxFunction";
            this.comboBoxFunction.Size = new System.Drawing.Size(200, 21);
            this.comboBoxFunction.TabIndex = 3;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(509, 39);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listBoxChosen
            // 
            this.listBoxChosen.FormattingEnabled = true;
            this.listBoxChosen.Location = new System.Drawing.Point(324, 68);
            this.listBoxChosen.Name = "listBoxChosen";
            this.listBoxChosen.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxChosen.Size = new System.Drawing.Size(260, 264);
            this.listBoxChosen.TabIndex = 5;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(509, 337);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(495, 370);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 8;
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
            this.buttonCancel.Location = new System.Drawing.Point(400, 370);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormEventTriggers1
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(596, 418);
            this.Controls.Add(this.treeViewTriggers);
            this.Controls.Add(this.labelFunction);
            this.Controls.Add(this.comboBoxFunction);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxChosen);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEventTriggers1";
            this.ShowIcon = false;
            this.Text = "Trigger events";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
