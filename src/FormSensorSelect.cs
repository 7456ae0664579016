/*
 * Fills a tree from the sensor nodes the system returns for the requested kind. Each node and its
 * children are copied recursively, and each tree node keeps its source node in Tag. The OK handler
 * reads the selection back through that Tag, so it sets the dialog result itself instead of
 * through a button DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex
{
    /// <summary>
    /// Picks one temperature, humidity or CO2 sensor of the system from the tree its sensor
    /// handler builds. After OK, tempIdx is the chosen sensor's index, or -1 when a folder or
    /// nothing was selected.
    /// </summary>
    public class FormSensorSelect : Form
    {
        /// <summary>
        /// Only the OK handler writes this, so after Cancel or closing the form it keeps -1.
        /// </summary>
        public int tempIdx = -1;

        private System.Windows.Forms.TreeView treeViewSensors;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public FormSensorSelect(ValmeRaSystem sys, SensorType sensorType)
        {
            InitializeComponent();
            List<TempSensNode> nodes;
            // Any kind other than Humidity or CO2 falls through to the temperature list.
            if (sensorType == SensorType.Humidity)
            {
                nodes = sys.GetHumiditySensorNodes();
            }
            else if (sensorType == SensorType.CO2)
            {
                nodes = sys.GetCO2SensorNodes();
            }
            else
            {
                nodes = sys.GetTempSensors();
            }
            // The enum name goes into the title, e.g. "Select CO2 sensor".
            Text = "Select " + sensorType + " sensor";
            foreach (TempSensNode node in nodes)
            {
                treeViewSensors.Nodes.Add(CreateTreeNode(node));
            }
        }

        private TreeNode CreateTreeNode(TempSensNode node)
        {
            TreeNode treeNode = new TreeNode(node.name) { Tag = node };
            // Recursion stops at nodes whose child list is empty; a null list would throw here.
            foreach (TempSensNode child in node.child)
            {
                treeNode.Nodes.Add(CreateTreeNode(child));
            }
            return treeNode;
        }

        /// <summary>
        /// A sensor is a node of type 1 with an index; folders keep idx -1.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            TempSensNode node = treeViewSensors.SelectedNode?.Tag as TempSensNode;
            tempIdx = node != null && node.type == 1 ? node.idx : -1;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treeViewSensors = new System.Windows.Forms.TreeView();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeViewSensors
            // 
            this.treeViewSensors.HideSelection = false;
            this.treeViewSensors.Location = new System.Drawing.Point(12, 12);
            this.treeViewSensors.Name = "treeViewSensors";
            this.treeViewSensors.Size = new System.Drawing.Size(290, 300);
            this.treeViewSensors.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Image = global::TelriVex.Properties.Resources.CheckMarkGreen_24;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(213, 320);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(89, 40);
            this.buttonOk.TabIndex = 3;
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
            this.buttonCancel.Location = new System.Drawing.Point(118, 320);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 40);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSensorSelect
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 368);
            this.Controls.Add(this.treeViewSensors);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSensorSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select sensor";
            this.ResumeLayout(false);
        }
    }
}
