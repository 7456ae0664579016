using System;
using System.Drawing;
using System.Windows.Forms;
using TelriVex.Properties;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// What the power, energy and water meter panels share: a name row and further rows of a
    /// label and an input, 27 pixels apart; the trash button, which raises DockChanged as the
    /// request to delete the panel; and Ctrl+click selection, shown in orange.
    /// </summary>
    class MeterGUI : Panel
    {
        const int yo = 27;
        int yBox = 19;
        bool _selected;

        public int cloudId = -1;

        protected readonly TextBox textBoxName;

        protected MeterGUI(string defaultName, string deleteText)
        {
            ToolStripButton toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButtonDel";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = deleteText;
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new EventHandler(DelButMouseClick);

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.Add(toolStripButtonDel);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            Controls.Add(toolStrip);

            BackColor = Color.LightSteelBlue;
            Location = new Point(24, 72);
            Name = "groupBox";
            Padding = new Padding(2);
            TabIndex = 23;
            TabStop = false;
            Click += new EventHandler(MouseClick);

            textBoxName = AddRow("Name", new TextBox { Name = "textBoxName", Text = defaultName });
        }

        /// <summary>
        /// Puts the input under the previous one, with its label to the left, and grows the panel
        /// to hold it. A combo box gets a fixed list, and the mouse wheel over it is ignored, so
        /// that scrolling the page cannot change it.
        /// </summary>
        protected T AddRow<T>(string label, T input) where T : Control
        {
            Label labelRow = new Label();
            labelRow.AutoSize = true;
            // Labels sit 3 pixels lower than the inputs, so that the texts line up.
            labelRow.Location = new Point(10, yBox + 3);
            labelRow.Text = label;
            labelRow.Click += new EventHandler(MouseClick);

            input.Location = new Point(100, yBox);
            input.Size = new Size(140, 20);
            input.TabIndex = 20 + Controls.Count;
            if (input is ComboBox comboBox)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
            }
            Controls.Add(labelRow);
            Controls.Add(input);

            yBox += yo;
            Size = new Size(250, yBox + 30);
            return input;
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        void MouseClick(object sender, EventArgs e)
        {
            // Only Ctrl with no other modifier toggles selection; a plain click does nothing.
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        void DelButMouseClick(object sender, EventArgs e)
        {
            // Deleting ourself just by raising the OnDockChanged event up.
            OnDockChanged(e);
        }
    }
}
