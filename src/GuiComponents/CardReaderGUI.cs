/*
 * Shows one card reader as a small light-steel-blue panel with editable name and address boxes and
 * a delete button docked along the bottom. Values come in through the CardReader setter, which
 * copies the stored object's name and address into the boxes. They go back out through the getter,
 * which writes the box contents onto that same object before returning it. Ctrl+click on the panel
 * or its labels toggles Selected, which recolours the panel, and the delete button raises
 * DockChanged as its signal to the container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelriVex.Cloud;

namespace TelriVex.GuiComponents
{
    internal class CardReaderGUI : Panel
    {
        private Label labelName;
        private Label labelAdr;
        private TextBox textBoxName;
        private TextBox textBoxAdr;
        /// <summary>
        /// Row spacing in pixels; each new label or box row is placed yo below the previous one.
        /// </summary>
        private readonly int yo = 27;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;
        private ToolStripButton toolStripButtonAdv;
        /// <summary>
        /// Running y position of the next label; the += in the constructor both advances and uses
        /// it, so Name sits at y 20 and Address at 47, one pixel below their boxes at 19 and 46.
        /// </summary>
        private int yLabel = 20;
        private int yBox = 19;
        private bool _selected;
        /// <summary>
        /// Card reader being edited; the CardReader getter writes into this object, so the setter
        /// has to run before the first read.
        /// </summary>
        private CloudCardReader cr;

        public CardReaderGUI()
        {
            labelName = new Label();
            labelAdr = new Label();
            textBoxName = new TextBox();
            textBoxAdr = new TextBox();

            labelName.AutoSize = true;
            labelName.Location = new Point(10, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += new EventHandler(MouseClick);
            labelName.DoubleClick += new EventHandler(MouseDblClick);

            labelAdr.AutoSize = true;
            labelAdr.Location = new Point(10, yLabel += yo);
            labelAdr.Name = "labelAdr";
            labelAdr.Size = new Size(67, 13);
            labelAdr.TabIndex = 4;
            labelAdr.Text = "Address";
            labelAdr.Click += new EventHandler(MouseClick);
            labelAdr.DoubleClick += new EventHandler(MouseDblClick);

            textBoxName.Location = new Point(83, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(120, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "SC.IM.04 - 1";


            textBoxAdr.Location = new Point(83, yBox += yo);
            textBoxAdr.Name = "textBoxAdr";
            textBoxAdr.Size = new Size(120, 20);
            textBoxAdr.TabIndex = 20;
            textBoxAdr.Text = "1";


            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = TelriVex.Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += new EventHandler(MouseDblClick);

            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the card reader module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new EventHandler(DelButMouseClick);

            // toolStrip
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] {
               toolStripButtonDel});
            toolStrip.Location = new System.Drawing.Point(3, 189);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";

            Controls.Add(labelName);
            Controls.Add(labelAdr);
            Controls.Add(textBoxName);
            Controls.Add(textBoxAdr);
            Controls.Add(toolStrip);

            BackColor = System.Drawing.Color.LightSteelBlue;
            Location = new System.Drawing.Point(24, 72);
            Name = "groupBox";
            Size = new System.Drawing.Size(218, 140);
            Padding = new Padding(3);
            TabIndex = 23;
            TabStop = false;
            Click += new EventHandler(MouseClick);
            DoubleClick += new EventHandler(MouseDblClick);
        }

        /// <summary>
        /// Raises this panel's DockChanged event as the delete signal; a container that handles
        /// DockChanged decides what deleting means.
        /// </summary>
        void DelButMouseClick(Object sender, EventArgs e)
        {
            OnDockChanged(e);
        }

        private void MouseClick(object sender, EventArgs e)
        {
            // Exact match: Ctrl alone toggles selection, while Ctrl+Shift or a plain click leaves
            // it unchanged.
            if (ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }

        public CloudCardReader CardReader
        {
            // Copies the boxes back onto the stored object and returns that same instance, not a
            // copy.
            get
            {
                int address;
                // Unparsable text falls back to address 0: "12" gives 12, while "abc" or an empty
                // box gives 0.
                bool ret = int.TryParse(textBoxAdr.Text, out address);
                cr.Name = textBoxName.Text;
                cr.Address = ret ? address : 0;
                return cr;
            }
            set
            {
                cr = value;
                textBoxName.Text = cr.Name?.ToString();
                textBoxAdr.Text = cr.Address.ToString();
            }
        }

        public bool Selected
        {
            get { return _selected; }
            // Orange marks a selected panel; LightSteelBlue is the same colour the constructor
            // sets for an unselected one.
            set
            {
                _selected = value;
                BackColor = Selected ? System.Drawing.Color.Orange : System.Drawing.Color.LightSteelBlue;
            }
        }

        private void MouseDblClick(object sender, EventArgs e)
        {
        }


    }
}
