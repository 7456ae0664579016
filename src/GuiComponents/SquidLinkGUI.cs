/*
 * Edits one CloudSquidLink in a WinForms panel: a name, and a 16-character serial number (EUI)
 * typed into a masked box as four dash-separated groups of four. The SquidLink setter loads the
 * name and EUI into the controls. The getter writes them back into the same object, with dashes
 * stripped, and returns it, so the setter must run before any read. KeyDown filtering lets only A
 * to F, digits, arrows, Backspace and Delete through. Every text change re-runs ScUtil.IsValidEui
 * to color the box and update SerialNumberValid. Ctrl-click selection and the DockChanged delete
 * signal work as in the other module panels.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using log4net;

namespace TelriVex.GuiComponents
{
    internal class SquidLinkGUI : Panel
    {
        /// <summary>
        /// Labels step by yo from here, landing at 20 and 47. The input column starts at 19 and
        /// then 46.
        /// </summary>
        private int yLabel = 20;
        private int yBox = 19;
        private const int yo = 27;

        private bool _selected;
        private Label labelName;
        private Label labelSerialNumber;
        private TextBox textBoxName;
        private MaskedTextBox textBoxSerialNumber;
 
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;
        private ToolStripButton toolStripButtonAdv;
        /// <summary>
        /// Null until the SquidLink setter runs; the getter dereferences it.
        /// </summary>
        private CloudSquidLink csl;
        /// <summary>
        /// Reflects the most recent TextChanged validation and stays false until one has happened.
        /// </summary>
        public bool SerialNumberValid { get; private set; }

        public SquidLinkGUI()
        {
            labelName = new Label();
            labelSerialNumber = new Label();

            textBoxName = new TextBox();
            textBoxSerialNumber = new MaskedTextBox();

            //
            // label name
            //
            labelName.AutoSize = true;
            labelName.Location = new Point(10, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += MouseClick;
            labelName.DoubleClick += MouseDblClick;

            //
            // label adr
            //
            labelSerialNumber.AutoSize = true;
            labelSerialNumber.Location = new Point(10, yLabel += yo);
            labelSerialNumber.Name = "labelSerialNumber";
            labelSerialNumber.Size = new Size(90, 13);
            labelSerialNumber.TabIndex = 4;
            labelSerialNumber.Text = "Serial number";
            labelSerialNumber.Click += MouseClick;
            labelSerialNumber.DoubleClick += MouseDblClick; ;

            //
            // TextBoxName
            //
            textBoxName.Location = new Point(90, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(133, 20);
            textBoxName.TabIndex = 20;
            // Placeholder shown until the SquidLink setter assigns the real name.
            textBoxName.Text = "SC.GH.04 - 1";
            
            // 
            // textBoxSerialNumber
            // 
            textBoxSerialNumber.Location = new Point(90, yBox += yo);
            textBoxSerialNumber.Name = "textBoxSerialNumber";
            textBoxSerialNumber.Size = new Size(133, 20);
            textBoxSerialNumber.TabIndex = 20;
            // Assigned before the KeyDown and TextChanged handlers are attached, so this
            // placeholder is not validated here.
            textBoxSerialNumber.Text = "1";
            textBoxSerialNumber.KeyDown += textBoxEui_KeyDown;
            textBoxSerialNumber.TextChanged += textBoxEui_TextChanged;
            // '>' upper-cases the characters that follow, each 'A' requires one letter or digit,
            // and the dashes are literals. The default Text includes those literals, which is why
            // the getter removes "-".
            textBoxSerialNumber.Mask = ">AAAA-AAAA-AAAA-AAAA";
            //
            // Toolstrip up
            //
            toolStripButtonAdv = new ToolStripButton();
            toolStripButtonAdv.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAdv.Image = Properties.Resources.Tool_16;
            toolStripButtonAdv.ImageTransparentColor = Color.Magenta;
            toolStripButtonAdv.Name = "toolStripButton5";
            toolStripButtonAdv.Size = new Size(23, 22);
            toolStripButtonAdv.Text = "Open advanced configuration";
            toolStripButtonAdv.Click += MouseDblClick; 

            //
            // Toolstrip bottom
            //
            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the SC.GH.04 module";
            // Right alignment pushes the trash icon to the far end of the strip.
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += DelButMouseClick;

            //
            toolStrip = new ToolStrip();
            // Docked to the bottom, so layout overrides the Location and Size set below.
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[]
            {
                toolStripButtonDel
            });
            toolStrip.Location = new Point(3, 189);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";


            Controls.Add(labelName);
            Controls.Add(labelSerialNumber);
            Controls.Add(textBoxName);
            Controls.Add(textBoxSerialNumber);
            Controls.Add(toolStrip);

            //
            // GroupBoxGUI
            //
            BackColor = Color.LightSteelBlue;
            Location = new Point(24, 72);
            Name = "groupBox";
            Size = new Size(240, 140);
            Padding = new Padding(3);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;
            DoubleClick += MouseDblClick;
        }

        public CloudSquidLink SquidLink
        {
            // Syncs the object from the controls on every read. For example, a box showing
            // "0011-2233-4455-6677" stores Eui "0011223344556677".
            get
            {
                csl.Device.Name = textBoxName.Text;
                csl.Eui = textBoxSerialNumber.Text.Replace("-","");
                return csl;
            }
            set
            {
                csl = value;
                // The null-conditional gives null for a missing name, which the text box shows as
                // empty.
                textBoxName.Text = csl.Device.Name?.ToString();
                // Assigning Text raises TextChanged when the content changes, so validity and
                // color follow the loaded EUI.
                textBoxSerialNumber.Text = csl.Eui;
            }
        }

        /// <summary>
        /// Only ever set to true, by Validatestring; nothing here clears it.
        /// </summary>
        public bool IsInvalidHex;
        public const string HexLetters = "0123456789abcdefABCDEF";

        /// <summary>
        /// Returns true when the key should be rejected. For example, 'g' returns true and raises
        /// IsInvalidHex, 'b' returns false, Backspace (char 8) returns false, and any other
        /// non-alphanumeric character returns true.
        /// </summary>
        public bool Validatestring(KeyPressEventArgs e)
        {
            bool Status = false;

            if (char.IsLetterOrDigit(e.KeyChar))
            {
                if (!HexLetters.Contains(e.KeyChar))
                {
                    Status = true;
                    IsInvalidHex = true;
                }
                else
                    Status = false;
            }
            else
            {
                //backspace is allowed for correction
                if (e.KeyChar == (char)8)
                {
                    Status = false;
                }
                else
                {
                    Status = true;
                }
            }

            return Status;
        }

        private void textBoxEui_KeyDown(object sender, KeyEventArgs e)
        {
            bool valid = false;

            // Checks key codes, not characters. Only the letter keys A to F and the top-row and
            // numpad digits qualify. Shift is not checked, and the mask upper-cases whatever
            // arrives.
            if((e.KeyCode >= Keys.A && e.KeyCode <= Keys.F) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
            {
                valid = true;
            }
            
            if((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Delete))
            {
                valid = true;
            }

            // SuppressKeyPress stops the character from reaching the box, so any other letter or
            // symbol is dropped.
            if (!valid)
                e.SuppressKeyPress = true;
        }

        private void textBoxEui_TextChanged(object sender, EventArgs e)
        {
            // A valid EUI restores the normal window color; anything else turns the box orange and
            // clears SerialNumberValid.
            if (ScUtil.IsValidEui(textBoxSerialNumber.Text))
            {
                textBoxSerialNumber.BackColor = System.Drawing.SystemColors.Window;
                SerialNumberValid = true;
            }
            else
            {
                textBoxSerialNumber.BackColor = System.Drawing.Color.Orange;
                SerialNumberValid = false;
            }
        }

        
               
        private void DelButMouseClick(object sender, EventArgs e)
        {
            // Raises DockChanged without Dock changing. The panel does not remove itself.
            OnDockChanged(e);
        }
        
        
        private void MouseClick(object sender, EventArgs e)
        {
            // Equality requires Ctrl alone, so Ctrl+Shift-click does not toggle.
            if (ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }
        
        /// <summary>
        /// The setter recolors the panel: orange when selected, LightSteelBlue otherwise.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = Selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        private void MouseDblClick(object sender, EventArgs e)
        {
        }
    }
}
