/*
 * Shows one IO module in an editable panel with its type, name, address and index, and keeps a
 * module object and its IO list in step with those controls. The IM04 setter copies a module into
 * the controls, and the IM04 getter writes the controls back into that same module instance and
 * returns it. Changing the type rebuilds the IO list through ValmeRaSystem, because the change
 * handler reads the getter. Ctrl+click toggles a highlighted selection state. A double click or
 * the tool button opens IO naming for three of the types, and the trash button signals deletion by
 * raising DockChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TelriVex.Cloud;
using TelriVex.Models;



namespace TelriVex.GuiComponents
{
    /// <summary>
    /// The panel must get a module through the IM04 setter before the getter or the type handler
    /// can do any work, since both depend on the held module.
    /// </summary>
    public class IM04GUI : System.Windows.Forms.Panel
    {
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelAdr;
        private System.Windows.Forms.Label labelIdx;
        private TextBox textBoxName; //get IM04 name SC.IM.04
        private TextBox textBoxAdr; //get address of IM04
        private TextBox textBoxIdx;// index of IM04
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonDel;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdv;
        /// <summary>
        /// Running y positions for the label column and the box column, each advanced by yo per
        /// row: labels land at 20, 47, 74 and 101, and boxes at 19, 46, 73 and 100, so each box
        /// sits one pixel above its label.
        /// </summary>
        private int yLabel = 20;
        private int yBox = 19;
        private const int yo = 27;
        public int cloudId = -1;
        /// <summary>
        /// When true, a type change keeps the current IO list instead of generating a new one.
        /// </summary>
        public bool isEnter = false;
        bool _selected = false;
        /// <summary>
        /// Stays null until the IM04 setter runs, and every IM04 get changes this same object.
        /// </summary>
        CloudSccIoModules im04 = null;
        /// <summary>
        /// The IO list written into the module on each IM04 get, and replaced whenever the type
        /// selection changes while isEnter is false.
        /// </summary>
        public List<CloudSccIOList> cloudSccIOLists;

        public IM04GUI()
        {
            labelType = new System.Windows.Forms.Label();
            labelName = new System.Windows.Forms.Label();
            labelAdr = new System.Windows.Forms.Label();
            labelIdx = new System.Windows.Forms.Label();
            textBoxName = new System.Windows.Forms.TextBox();
            textBoxAdr = new System.Windows.Forms.TextBox();
            textBoxIdx = new System.Windows.Forms.TextBox();

            this.comboBoxType = new System.Windows.Forms.ComboBox();          
            
            //labels setting

            //module type
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(10, yLabel);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(67, 13);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            // Every label forwards clicks to the panel's own handlers, so Ctrl+click and double
            // click behave the same on the labels as on the panel background.
            this.labelType.Click += new System.EventHandler(this.MouseClick);
            this.labelType.DoubleClick += new System.EventHandler(this.MouseDblClick);

            //Name of the module
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, yLabel += yo);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(67, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            this.labelName.Click += new System.EventHandler(this.MouseClick);
            this.labelName.DoubleClick += new System.EventHandler(this.MouseDblClick);

            //label for setting address of the module
            this.labelAdr.AutoSize = true;
            this.labelAdr.Location = new System.Drawing.Point(10, yLabel += yo);
            this.labelAdr.Name = "labelAdr";
            this.labelAdr.Size = new System.Drawing.Size(67, 13);
            this.labelAdr.TabIndex = 4;
            this.labelAdr.Text = "Address";
            this.labelAdr.Click += new System.EventHandler(this.MouseClick);
            this.labelAdr.DoubleClick += new System.EventHandler(this.MouseDblClick);

            //label for the setting index for IM 
            this.labelIdx.AutoSize = true;
            this.labelIdx.Location = new System.Drawing.Point(10, yLabel += yo);
            this.labelIdx.Name = "labelIdx";
            this.labelIdx.Size = new System.Drawing.Size(67, 13);
            this.labelIdx.TabIndex = 4;
            this.labelIdx.Text = "Index";
            this.labelIdx.Click += new System.EventHandler(this.MouseClick);
            this.labelIdx.DoubleClick += new System.EventHandler(this.MouseDblClick);


            //combobox
            this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.ImeMode = System.Windows.Forms.ImeMode.NoControl;            
            this.comboBoxType.Items.AddRange(new object[] {
            "SC.IM.04",
            "SC.SS.01",
            "SC.GC.01",
            "SC.SM.02",
            "TK.LCF02",
            "MC.MR.AOP4",
            "RESI 2RTD",
            "WRF06INC",
            "Aermec VMF"});
            this.comboBoxType.Location = new System.Drawing.Point(83, yBox);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(120, 21);
            this.comboBoxType.TabIndex = 1;
            this.comboBoxType.MouseWheel += new System.Windows.Forms.MouseEventHandler(combobox_MouseWheel);
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(combobox_SelectedIndexChanged);
            // This assignment fires the change handler, but the module is still null here, so no
            // IO list is built during construction.
            this.comboBoxType.SelectedIndex = 0;

            //im name
            this.textBoxName.Location = new System.Drawing.Point(83, yBox += yo);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(120, 20);
            this.textBoxName.TabIndex = 20;
            // Default values shown until a module is assigned through IM04.
            this.textBoxName.Text = "SC.IM.04 - 1";

            //address of im
            this.textBoxAdr.Location = new System.Drawing.Point(83, yBox += yo);
            this.textBoxAdr.Name = "textBoxAdr";
            this.textBoxAdr.Size = new System.Drawing.Size(120, 20);
            this.textBoxAdr.TabIndex = 20;
            this.textBoxAdr.Text = "1";

            //im index
            this.textBoxIdx.Location = new System.Drawing.Point(83, yBox += yo);
            this.textBoxIdx.Name = "textBoxIdx";
            this.textBoxIdx.Size = new System.Drawing.Size(120, 20);
            this.textBoxIdx.TabIndex = 20;
            this.textBoxIdx.Text = "1";
            // The index cannot be typed by the user; it changes only through the IM04 or Index
            // setters.
            this.textBoxIdx.ReadOnly = true;
            
            //advanced configuration button
            this.toolStripButtonAdv = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAdv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdv.Image = TelriVex.Properties.Resources.Tool_16;
            this.toolStripButtonAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdv.Name = "toolStripButton5";
            this.toolStripButtonAdv.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAdv.Text = "Open advanced configuration";
            // Shares the double click handler, so the tool button opens the same IO naming dialog
            // as a double click.
            this.toolStripButtonAdv.Click += new System.EventHandler(this.MouseDblClick);

            //delete button
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDel.Image = TelriVex.Properties.Resources.TrashV2_16;
            this.toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDel.Name = "toolStripButton5";
            this.toolStripButtonDel.Size = new System.Drawing.Size(23, 22);            
            this.toolStripButtonDel.Text = "Delete the module";
            this.toolStripButtonDel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // Deletion is signalled by an event from the panel, not handled inside it.
            this.toolStripButtonDel.Click += new System.EventHandler(this.DelButMouseClick);


            //toolstrip setup, stitch everything together at the bottom of the panel

            this.toolStrip = new System.Windows.Forms.ToolStrip();            
            // Docked to the bottom, so the toolstrip follows the panel's width and its Location is
            // overridden by the docking layout.
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdv,
            this.toolStripButtonDel});
            this.toolStrip.Location = new System.Drawing.Point(3, 189);
            this.toolStrip.Name = "toolStrip3";
            this.toolStrip.Size = new System.Drawing.Size(185, 25);
            this.toolStrip.TabIndex = 24;
            this.toolStrip.Text = "toolStrip3";
   


            //loading in the objects

            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelAdr);
            this.Controls.Add(this.labelIdx);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxAdr);
            this.Controls.Add(this.textBoxIdx);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.comboBoxType);

            
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Location = new System.Drawing.Point(24, 72);
            this.Name = "groupBox";
            this.Size = new System.Drawing.Size(218, 160);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.TabIndex = 23;
            this.TabStop = false;

            // Ctrl+click on the panel toggles selection, and a double click opens the IO naming
            // dialog.
            this.Click += new System.EventHandler(this.MouseClick);
            this.DoubleClick += new System.EventHandler(this.MouseDblClick);            
        }

        //get and set the module configuration
        public CloudSccIoModules IM04
        {
            get
            {
                int                             adr, idx;
                bool                            adrVal, idxVal;

                //convert string to int
                adrVal = int.TryParse(this.textBoxAdr.Text, out adr);
                idxVal = int.TryParse(this.textBoxIdx.Text, out idx);

                // Throws if the setter has not supplied a module yet, because the values go into
                // the held instance instead of a new one.
                im04.Name = this.textBoxName.Text;
                im04.Address = adrVal ? adr : 0;
                im04.Index = idxVal ? idx : 0;
                im04.SccIOList = cloudSccIOLists;

                // Combo positions map to module type codes that are not in list order, for example
                // position 6 "RESI 2RTD" gives Type 3 and position 3 "SC.SM.02" gives Type 7. Any
                // other index falls back to Type 1.
                switch( this.comboBoxType.SelectedIndex)
                {
                    case 0: im04.Type = 1;  break;
                    case 1: im04.Type = 2;  break;
                    case 2: im04.Type = 4;  break;
                    case 3: im04.Type = 7;  break;
                    case 4: im04.Type = 5;  break;
                    case 5: im04.Type = 6;  break;
                    case 6: im04.Type = 3; break;
                    case 7: im04.Type = 8; break;
                    case 8: im04.Type = 9; break;
                    default:im04.Type = 1; break;
                }
                return im04;
            }
            // Expects a non-null module with a non-null Name. The IO list and the boxes are taken
            // before the type is selected, so the change handler below, which reads the getter,
            // sees the new module.
            set
            {
                im04 = value;
                this.cloudSccIOLists = value.SccIOList;
                this.textBoxName.Text = im04.Name.ToString();
                this.textBoxAdr.Text = im04.Address.ToString();
                this.textBoxIdx.Text = im04.Index.ToString();

                // Reverses the getter's mapping, so Type 3 selects position 6, and an unknown code
                // selects position 0. WinForms raises SelectedIndexChanged only when the index
                // actually changes, so the IO list taken from the value survives unless the type
                // position differs from the current one and isEnter is false.
                switch(im04.Type)
                {
                    case 1: this.comboBoxType.SelectedIndex = 0;    break;
                    case 2: this.comboBoxType.SelectedIndex = 1;    break;
                    case 3: this.comboBoxType.SelectedIndex = 6;    break;
                    case 4: this.comboBoxType.SelectedIndex = 2;    break;
                    case 5: this.comboBoxType.SelectedIndex = 4;    break;
                    case 6: this.comboBoxType.SelectedIndex = 5;    break;
                    case 7: this.comboBoxType.SelectedIndex = 3;    break;
                    case 8: this.comboBoxType.SelectedIndex = 7;    break;
                    case 9: this.comboBoxType.SelectedIndex = 8;    break;
                    default:this.comboBoxType.SelectedIndex = 0;    break;
                }
            }
        }

        //index 
        public int Index
        {
            // Convert.ToInt32 throws on text that is not a number, unlike the IM04 getter, which
            // quietly falls back to 0.
            get { return System.Convert.ToInt32(textBoxIdx.Text); }
            set { textBoxIdx.Text = value.ToString(); }
        }


        /// <summary>
        /// Marking the wheel event handled stops scrolling over the combo from changing the module
        /// type, and so from rebuilding the IO list.
        /// </summary>
        void combobox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Let the mouse wheel event go to the underlying panel
            ((HandledMouseEventArgs)e).Handled = true;
        }

        //combobox index change
        void combobox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skipped during construction, when the module is still null, and whenever isEnter is
            // set, so the existing IO list stays.
            if (im04 != null)
            {
                if( !isEnter)
                {
                    ValmeRaSystem sys = new ValmeRaSystem();
                    // Reading IM04 first writes the boxes and the new type code into the held
                    // module. The list from the module that comes back then becomes this panel's
                    // IO list, which the next IM04 get stores.
                    CloudSccIoModules im = sys.CreateIO_SC_IM_04_SC_GC_01(this.IM04);
                    cloudSccIOLists = im.SccIOList;
                }           
            }

        }


        void DelButMouseClick(object sender, System.EventArgs e)
        {
            // Raises DockChanged without changing Dock, so a container subscribed to that event
            // can learn that this panel should be removed.
            this.OnDockChanged(e);
        }
        private void MouseClick(object sender, EventArgs e)
        {
            // Only a plain Ctrl modifier counts; Ctrl+Shift+click does not toggle selection.
            if (Control.ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }
        public bool Selected
        {
            get { return _selected; }
            set 
            { 
                _selected = value;
                // Selection shows only as the background colour, orange when selected and
                // LightSteelBlue otherwise.
                this.BackColor = Selected ? Color.Orange : Color.LightSteelBlue;
            }
        }        
        private void MouseDblClick(object sender, System.EventArgs e)
        {            
            // Positions 0, 1 and 2 are SC.IM.04, SC.SS.01 and SC.GC.01; every other type gets a
            // message box instead of the dialog.
            if( this.comboBoxType.SelectedIndex == 0
                || this.comboBoxType.SelectedIndex == 1
                || this.comboBoxType.SelectedIndex == 2)
            {
                //only for sc.im.04, sc.ss.01 and sc.gc.01
                FormIONaming form = new FormIONaming(this, im04);
                // The dialog receives this panel and the held module, which may still be null if
                // no module was assigned. It is disposed explicitly because ShowDialog does not
                // dispose a modal form when it closes.
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();               
                form.Dispose();
            }         
            else
            {
                MessageBox.Show("This feature is only available for SC.IM.04, SC.SS.01 & SC.GC.01");
            }
        }
    }    
}
