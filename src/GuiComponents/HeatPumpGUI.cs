/*
 * A WinForms panel for editing one heat pump module: a name box, a type drop-down and an address
 * box, with a bottom toolstrip holding a delete button. The constructor builds and lays out every
 * child control once. SetType must then be given the list of types before GetTypeIdx can read the
 * chosen type. A Ctrl-click on the panel or any of its labels toggles the selected flag, which is
 * shown by the background colour. The delete button raises the panel's DockChanged event so
 * whoever listens can react.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelriVex.Models;
using TelriVex.Helpers;
using TelriVex.Properties;

namespace TelriVex.GuiComponents
{
    internal class HeatPumpGUI : Panel
    {
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelAdr;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxAdr;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdv;
        private System.Windows.Forms.ToolStripButton toolStripButtonDel;

        const int yo = 27;
        private int yLabel = 22, yBox = 19;
        bool _selected;

        #region Cloud
        public int cloudId = -1;
        #endregion

        public HeatPumpGUI() {InitializeComponent(0);}
        public HeatPumpGUI(int n) {  InitializeComponent(n);}

        public void InitializeComponent(int n)
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelAdr = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxAdr = new System.Windows.Forms.TextBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();

            //labels
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, yLabel);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(67, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            this.labelName.Click += new System.EventHandler(this.MouseClick);
            this.labelName.DoubleClick += new System.EventHandler(this.MouseDblClick);

            this.labelType.AutoSize = true;
            // Each row moves down by yo (27) pixels, so labels sit at y 22, 49, 76 and boxes at y
            // 19, 46, 73. The boxes start 3 pixels higher so their text lines up with the labels.
            // Because these fields are not reset, calling InitializeComponent a second time would
            // place rows further down.
            this.labelType.Location = new System.Drawing.Point(10, yLabel += yo);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(67, 13);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            this.labelType.Click += new System.EventHandler(this.MouseClick);
            this.labelType.DoubleClick += new System.EventHandler(this.MouseDblClick);

            this.labelAdr.AutoSize = true;
            this.labelAdr.Location = new System.Drawing.Point(10, yLabel += yo);
            this.labelAdr.Name = "labelAdr";
            this.labelAdr.Size = new System.Drawing.Size(67, 13);
            this.labelAdr.TabIndex = 4;
            this.labelAdr.Text = "Address";
            this.labelAdr.Click += new System.EventHandler(this.MouseClick);
            this.labelAdr.DoubleClick += new System.EventHandler(this.MouseDblClick);


            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(83, yBox);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(138, 20);
            this.textBoxName.TabIndex = 20;
            this.textBoxName.Text = "Zone 1";

            // comboBoxType
            this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxType.Items.AddRange(new object[] {
            "Panasonic",
            "Technibel"});
            this.comboBoxType.Location = new System.Drawing.Point(83, yBox += yo);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(138, 21);
            this.comboBoxType.TabIndex = 21;
            this.comboBoxType.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            ScUtil.SetDropDownWidth(this.comboBoxType);

            //
            // textBoxAdr
            // 
            this.textBoxAdr.Location = new System.Drawing.Point(83, yBox += yo);
            this.textBoxAdr.Name = "textBoxAdr";
            this.textBoxAdr.Size = new System.Drawing.Size(138, 20);
            this.textBoxAdr.TabIndex = 20;
            this.textBoxAdr.Text = "100";

            //
            // toolStrip
            //

            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new System.Drawing.Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += new EventHandler(this.MouseDblClick);

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            toolStripButtonDel.Text = "Delete the heatpump module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new EventHandler(this.DelButMouseClick);

            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDel});
            this.toolStrip.Location = new System.Drawing.Point(3, 189);
            this.toolStrip.Name = "toolStrip3";
            this.toolStrip.Size = new System.Drawing.Size(185, 25);
            this.toolStrip.TabIndex = 24;
            this.toolStrip.Text = "toolStrip3";

            //
            // Module
            //
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelAdr);

            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxAdr);
            this.Controls.Add(this.comboBoxType);

            this.Controls.Add(this.toolStrip);


            //
            // Panel
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Location = new System.Drawing.Point(24, 72);
            this.Name = "groupBox";
            this.Size = new System.Drawing.Size(227, 140);
            this.Padding = new System.Windows.Forms.Padding(2);
            this.TabIndex = 23;
            this.TabStop = false;

            //
            // Mouse callbacks
            this.Click += new System.EventHandler(this.MouseClick);
            this.DoubleClick += new System.EventHandler(this.MouseDblClick);
        }

        #region Text
        public string hpName
        {
            get
            {
                return textBoxName.Text;
            }
            set
            {
                textBoxName.Text = value;
            }
        }

        public int GetTypeIdx()
        {
            // Needs SetType to have run and an item to be selected. SelectedValue holds the bound
            // idx of that item, and unboxing a null value here would throw.
            return (int)this.comboBoxType.SelectedValue;
        }

        public void SetType(List<HeatPump> h, int idx)
        {
            this.comboBoxType.BindingContext = new System.Windows.Forms.BindingContext();
            // Each panel binds its own copy of the types, as the unknown type's entry below takes
            // this device's idx.
            h = h.ConvertAll((HeatPump c) => { return new HeatPump { idx = c.idx, name = c.name }; });
            this.comboBoxType.DataSource = h;   // All heat pump types
            this.comboBoxType.DisplayMember = "name";
            this.comboBoxType.ValueMember = "idx";

            // If no bound item has this idx, for example types 0 and 1 with a device idx of 5,
            // SelectedValue stays null and the branch below runs.
            this.comboBoxType.SelectedValue = idx;   // Select the device's heat pump type

            if (this.comboBoxType.SelectedValue == null) // If no type matches, select unknown type
            {
                // FindIndex returns -1 when no item has this name.
                int f = h.FindIndex((HeatPump c) => { return c.name == "Unkown type"; });
                if (f >= 0)
                {
                    // The matching item of this panel's copy is modified in place, so GetTypeIdx
                    // returns the device's original idx rather than the placeholder's.
                    h[f].idx = idx;
                    this.comboBoxType.SelectedIndex = f;    // And select comboBox item
                }
                else
                {
                    // This falls back to the first item, so GetTypeIdx then returns that item's
                    // idx, not the device's.
                    this.comboBoxType.SelectedIndex = 0;
                }
            }
            return;
        }
        #endregion

        public int adr
        {
            get
            {
                // Text that is empty or not a valid Int32, such as "abc", leaves this default, so
                // the getter returns 100.
                int x = 100;
                try
                {
                    x = Convert.ToInt32(this.textBoxAdr.Text);
                }
                catch { }
                return x;
            }
            set
            {
                this.textBoxAdr.Text = string.Format("{0}", value);
            }
        }

        public bool selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
                // LightSteelBlue is the colour InitializeComponent sets, so deselecting restores
                // the original look.
                this.BackColor = selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        /**
         * Callbacks
         */

        private void combobox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
            // Marking the wheel event handled above stops scrolling over the drop-down from
            // changing the type.
            return;
        }
        private void MouseClick(object sender, EventArgs e)
        {
            // This needs exact equality, so only Ctrl held alone toggles selection. Ctrl+Shift
            // does nothing.
            if (Control.ModifierKeys == Keys.Control)
            {
                this.selected = !this.selected;
            }
            return;
        }
        private void DelButMouseClick(object sender, EventArgs e)
        {
            // DockChanged is used to report a delete request, while the Dock property itself is
            // left unchanged.
            this.OnDockChanged(e); // CALLBACK
            return;
        }

        private void MouseDblClick(object sender, EventArgs e)
        {
        }
    }
}
