/*
 * Shows one ventilation unit as an editable panel: name, unit type, numeric address and a list of
 * trigger configurations. The type combo maps between the model's stored type code and a position
 * in a list: ventilationTypeIndex does the code-to-position step in GetListTypeIdx and the reverse
 * step in GetDbTypeIdx. SetType binds the combo and picks the entry for a stored code.
 * SetVentilation and SetTriggerEventCnf supply the model and trigger list, and GetVentilation
 * writes every control back into that model. Ctrl+click toggles a highlight, and the trash button
 * signals removal by raising DockChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TelriVex.Models;
using TelriVex.Helpers;
using TelriVex.Properties;
using TelriVex.Models.Enums;

namespace TelriVex.GuiComponents
{
    class VentilationGUI : Panel
    {
        /// <summary>
        /// Row spacing in pixels. Labels land at y = 22, 49, 76 and 103, the boxes at 23, 50 and
        /// 77, and the trigger list is fixed at 125.
        /// </summary>
        const Int32 yo = 27;
        Int32 yLabel = 22;
        Int32 yBox = 23;
        Boolean _selected;

        // Model
        public int cloudId = -1;
        Ventilation ventilation;
        ValmeRaSystem sys;

        // View Items
        readonly System.Windows.Forms.Label labelName;
        readonly System.Windows.Forms.Label labelType;
        readonly System.Windows.Forms.Label labelAddress;
        readonly System.Windows.Forms.TextBox textBoxName;
        readonly System.Windows.Forms.TextBox textBoxAddress;
        readonly System.Windows.Forms.ComboBox comboBoxType;
        readonly ToolStrip toolStrip;
        readonly ToolStripButton toolStripButtonDel;
        readonly System.Windows.Forms.Label labelTrigger;
        readonly System.Windows.Forms.ListBox listBoxTriggers;

        List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        BindingSource bsCnf = new BindingSource();

        /// <summary>
        /// Maps each stored ventilation type to its position in the type list, from 0 to 6.
        /// </summary>
        Dictionary<VENTILATION_TYPES, int> ventilationTypeIndex = new Dictionary<VENTILATION_TYPES, int>
        {
            { VENTILATION_TYPES.Unknown,        0 },
            { VENTILATION_TYPES.SystemAir,      1 },
            { VENTILATION_TYPES.NilanOld,       2 },
            { VENTILATION_TYPES.NilanNew,       3 },
            { VENTILATION_TYPES.AirMaster,      4 },
            { VENTILATION_TYPES.Exhausto,       5 },
            { VENTILATION_TYPES.ExhaustoExCon,  6 },
        };

        public VentilationGUI() : this(0)
        {
        }

        public VentilationGUI(int n)
        {
            labelName = new Label();
            labelName.AutoSize = true;
            labelName.Location = new Point(10, yLabel);
            labelName.Name = "labelName";
            labelName.Size = new Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += new EventHandler(MouseClick);
            labelType = new Label();
            labelType.AutoSize = true;
            labelType.Location = new Point(10, yLabel += yo);
            labelType.Name = "labelType";
            labelType.Size = new Size(67, 13);
            labelType.TabIndex = 4;
            labelType.Text = "Type";
            labelType.Click += new EventHandler(MouseClick);
            labelAddress = new Label();
            labelAddress.AutoSize = true;
            labelAddress.Location = new Point(10, yLabel += yo);
            labelAddress.Name = "labelAddress";
            labelAddress.Size = new Size(67, 13);
            labelAddress.TabIndex = 4;
            labelAddress.Text = "Address";
            labelAddress.Click += new EventHandler(MouseClick);
            textBoxName = new TextBox();
            textBoxName.Location = new Point(83, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(155, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = "Ventilation 1";
            labelTrigger = new Label();
            labelTrigger.AutoSize = true;
            labelTrigger.Location = new Point(10, yLabel += yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Size = new Size(60, 13);
            labelTrigger.TabIndex = 4;
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += new EventHandler(MouseClick);
            listBoxTriggers = new ListBox();
            listBoxTriggers.FormattingEnabled = true;
            listBoxTriggers.ImeMode = ImeMode.NoControl;
            listBoxTriggers.Location = new Point(10, 125);
            listBoxTriggers.Name = "listBoxTriggers";
            listBoxTriggers.Size = new Size(225, 72);
            listBoxTriggers.Sorted = true;
            listBoxTriggers.TabIndex = 5;
            listBoxTriggers.DoubleClick += Triggers_DoubleClick;
            bsCnf.DataSource = triggerEventsCnf;
            listBoxTriggers.DataSource = bsCnf;
            listBoxTriggers.ValueMember = "idx";
            listBoxTriggers.DisplayMember = "text";
            comboBoxType = new ComboBox();
            comboBoxType.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.FormattingEnabled = true;
            comboBoxType.ImeMode = ImeMode.NoControl;
            // Seven captions in the same order as the map's positions 0 to 6. SetType later binds
            // the combo to a list, and after that the items come from that list.
            comboBoxType.Items.AddRange(new object[] { "Unknown", "SysAir", "Nilan Comfort, gammel", "Nilan Comfort, ny", "AirMaster", "Exhausto", "Exhausto EXcon VEX4000" });
            comboBoxType.Location = new Point(83, yBox += yo);
            comboBoxType.Name = "comboBoxType";
            comboBoxType.Size = new Size(155, 21);
            comboBoxType.TabIndex = 21;
            // Wheel turns over the combo are swallowed so scrolling the page cannot change the
            // type.
            comboBoxType.MouseWheel += new MouseEventHandler(combobox_MouseWheel);
            ScUtil.SetDropDownWidth(comboBoxType);
            textBoxAddress = new TextBox();
            textBoxAddress.Location = new Point(83, yBox += yo);
            textBoxAddress.Name = "textBoxAddress";
            textBoxAddress.Size = new Size(155, 20);
            textBoxAddress.TabIndex = 20;
            textBoxAddress.Text = "30";
            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = global::TelriVex.Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButtonDel";
            toolStripButtonDel.Size = new Size(23, 22);
            toolStripButtonDel.Text = "Delete the ventilation module";
            toolStripButtonDel.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDel.Click += new EventHandler(DelButMouseClick);
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Location = new Point(3, 200);
            toolStrip.Name = "toolStrip3";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip3";
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelTrigger);
            this.Controls.Add(this.listBoxTriggers);
            this.Controls.Add(this.toolStrip);
            this.BackColor = Color.LightSteelBlue;
            this.Location = new Point(24, 72);
            this.Name = "groupBox";
            this.Size = new Size(248, 230);
            this.Padding = new Padding(2);
            this.TabIndex = 23;
            this.TabStop = false;
            this.Click += new EventHandler(MouseClick);

            bsCnf.ResetBindings(false);
        }

        public String VentilationName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        /// <summary>
        /// Reverse lookup: it finds the map entry whose position equals the combo's selected value
        /// and returns that entry's type as an integer. If no entry matches, FirstOrDefault yields
        /// the default pair, so the result is the enum's zero value. It needs a selected value,
        /// which means SetType must have bound the combo.
        /// </summary>
        public Int32 GetDbTypeIdx()
        {
            return (Int32)ventilationTypeIndex.FirstOrDefault(x => x.Value == (Int32) comboBoxType.SelectedValue).Key;
        }

        /// <summary>
        /// Converts a stored type code to a list position. Any integer casts to the enum, but codes
        /// missing from the map return 0.
        /// </summary>
        public Int32 GetListTypeIdx(Int32 dbType)
        {
            if (ventilationTypeIndex.TryGetValue((VENTILATION_TYPES)dbType, out Int32 n))
            {
                return n;
            }
            return 0;
        }



        public void SetType(List<Ventilation> vent, Int32 idx)
        {
            // A private BindingContext keeps this combo's position separate from other controls
            // bound to the same list, so panels don't change each other's selection.
            comboBoxType.BindingContext = new BindingContext();
            comboBoxType.DataSource = vent;
            comboBoxType.DisplayMember = "name";
            comboBoxType.ValueMember = "idx";
            // Converts the stored code to a list position, then selects the bound item whose idx
            // equals that position.
            idx = GetListTypeIdx(idx);
            comboBoxType.SelectedValue = idx;
            // No item has that idx. The code looks for an item named "Unknown". If it is found
            // past position 0, its idx is overwritten with the position and it is selected. If it
            // is missing or sits at position 0, the first item is selected.
            if (comboBoxType.SelectedValue == null)
            {
                int i = vent.FindIndex(f => f.name == "Unknown");
                if (i > 0)
                {
                    vent[i].idx = idx;
                    comboBoxType.SelectedIndex = i;
                }
                else
                {
                    comboBoxType.SelectedIndex = 0;
                }
            }
        }

        public Int32 Address
        {
            // Parses the address text. Any parse failure falls back to 30, the constructor's
            // default. For example, "abc", "" and "99999999999" (overflow) all give 30.
            get {
                Int32 a = 30;
                try
                {
                    a = Convert.ToInt32(textBoxAddress.Text);
                }
                catch
                { }
                return a;
            }
            // Writes the number as plain decimal text.
            set { textBoxAddress.Text = String.Format("{0}", value); }
        }

        public Boolean Selected
        {
            get { return _selected; }
            // Same highlight rule as the curtain panel: orange when selected, steel blue
            // otherwise.
            set { _selected = value; BackColor = Selected ? Color.Orange : Color.LightSteelBlue; }
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public void SetVentilation(Ventilation cnf)
        {
            ventilation = cnf;
        }

        /// <summary>
        /// Writes the controls into the held model before returning it. SetVentilation must come
        /// first.
        /// </summary>
        public Ventilation GetVentilation()
        {
            UpdateCnfFromGui();
            return ventilation;
        }

        /// <summary>
        /// Copies name, trigger list, type code and parsed address into the model. The type code
        /// comes from GetDbTypeIdx, so the combo must be bound.
        /// </summary>
        private void UpdateCnfFromGui()
        {
            ventilation.name = VentilationName;
            ventilation.triggerEventCfg = triggerEventsCnf;
            ventilation.type = GetDbTypeIdx();
            ventilation.address = Address;
        }

        /// <summary>
        /// Stores the list and rebinds the list box, so the displayed list and the saved list are
        /// the same object.
        /// </summary>
        public void SetTriggerEventCnf(List<TriggerEventCnf> l)
        {
            triggerEventsCnf = l;
            bsCnf.DataSource = l;
            bsCnf.ResetBindings(false);
        }

        void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        void Triggers_DoubleClick(object sender, EventArgs e)
        {
            // Opens the trigger editor for ventilation triggers. The list is passed by ref so the
            // dialog can edit the list or replace the field, and the list box is reset afterwards
            // to show changes.
            var tr = new FormEventTriggers1(sys, EVENT_TRIG_TYPE.Ventilation, ref triggerEventsCnf, 0);
            tr.StartPosition = FormStartPosition.CenterParent;
            tr.ShowDialog();
            tr.Close();
            tr.Dispose();
            bsCnf.ResetBindings(false);
        }

        void MouseClick(object sender, EventArgs e)
        {
            // Exact match: only Ctrl alone toggles the selection.
            if (ModifierKeys == Keys.Control)
            {
                Selected = !Selected;
            }
        }

        void DelButMouseClick(object sender, EventArgs e)
        {
            // Deleting ourself just by raising the OnDockChanged event up.
            OnDockChanged(e);
        }
    }
}
