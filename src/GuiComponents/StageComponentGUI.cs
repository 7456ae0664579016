/*
 * Builds a fixed-layout WinForms panel for one stage component: a name box, a type drop-down, a
 * list of trigger configurations and a bottom tool strip with a delete button. The owner fills it
 * through SetType, SetTriggerEventCnf and SetValmeRaSystem, and reads it back through GetTypeIdx,
 * StageComponentName and GetTriggerEventCnf. The trigger list field and the BindingSource behind
 * the list box point at the same List, so the dialog opened by a double-click on the list edits
 * the list that the panel shows and returns. Ctrl+click on the panel or on its labels, name box or
 * type box toggles a selected state, shown by the back color. The delete button raises the panel's
 * DockChanged event for the owner to handle.
 */
using System;
using TelriVex.Helpers;
using TelriVex.Models;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelriVex.GuiComponents
{
    class StageComponentGUI : Panel
    {
        private Label labelName;

        private TextBox textBoxName;

        private Label labelType;

        private ComboBox comboBoxType;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonDel;

        /// <summary>
        /// Vertical step between rows: with yBox at 23, the name row sits at y 23, the type row at
        /// 50, the Triggers label at 77 and the list box at 97.
        /// </summary>
        private const int yo = 27;
        private bool _selected;
        private ValmeRaSystem sys;

        private int yBox = 23;

        public int CloudId = -1;

        /// <summary>
        /// Shared with bsCnf's DataSource; SetTriggerEventCnf replaces both together, so the list
        /// box and GetTriggerEventCnf always see the same list.
        /// </summary>
        private List<TriggerEventCnf> triggerEventsCnf = new List<TriggerEventCnf>();
        private BindingSource bsCnf = new BindingSource();

        private Label labelTrigger;
        private ListBox listBoxTriggers;

        /// <summary>
        /// i only seeds the name box with its decimal text, so 3 gives "3"; every position below is
        /// a fixed pixel offset inside the panel.
        /// </summary>
        public StageComponentGUI(int i)
        {
            

            labelName = new Label();
            labelType = new Label();
            textBoxName = new TextBox();

            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(6, yBox);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(67, 13);
            labelName.TabIndex = 4;
            labelName.Text = "Name";
            labelName.Click += MouseClick;

            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(80, yBox);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(140, 20);
            textBoxName.TabIndex = 20;
            textBoxName.Text = i.ToString();
            textBoxName.Click += MouseClick;

            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Location = new System.Drawing.Point(6, yBox + yo);
            labelType.Name = "labelType";
            labelType.Size = new System.Drawing.Size(67, 13);
            labelType.TabIndex = 4;
            labelType.Text = "Type";
            labelType.Click += MouseClick;

            // 
            // comboBoxType
            // 
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxType.Items.AddRange(new object[] {
            "Generic",
            "Door",
            "Window"});
            this.comboBoxType.Location = new System.Drawing.Point(80, yBox + yo);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(138, 21);
            this.comboBoxType.TabIndex = 21;
            this.comboBoxType.MouseWheel += combobox_MouseWheel;
            this.comboBoxType.Click += MouseClick;
            ScUtil.SetDropDownWidth(comboBoxType);
            // 
            // labelTrigger
            // 
            labelTrigger = new Label();
            labelTrigger.AutoSize = true;
            labelTrigger.Location = new System.Drawing.Point(6, yBox + 2 * yo);
            labelTrigger.Name = "labelTrigger";
            labelTrigger.Size = new System.Drawing.Size(60, 13);
            labelTrigger.TabIndex = 4;
            labelTrigger.Text = "Triggers";
            labelTrigger.Click += MouseClick;

            // 
            // listBoxTriggers
            // 
            this.listBoxTriggers = new System.Windows.Forms.ListBox();
            this.listBoxTriggers.FormattingEnabled = true;
            this.listBoxTriggers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listBoxTriggers.Location = new System.Drawing.Point(10, yBox + 2 * yo + 20);
            this.listBoxTriggers.Name = "listBoxTriggers";
            // Four rows of 18 pixels, giving a 72-pixel-tall list.
            this.listBoxTriggers.Size = new System.Drawing.Size(208, 4 * 18);
            this.listBoxTriggers.Sorted = true;
            this.listBoxTriggers.TabIndex = 5;
            this.listBoxTriggers.DoubleClick += new System.EventHandler(this.Triggers_DoubleClick);
            // 
            // bsCnf
            // 
            bsCnf.DataSource = triggerEventsCnf;

            // Binding through bsCnf rather than to the list directly lets ResetBindings redraw the
            // items after the list changes in place.
            listBoxTriggers.DataSource = bsCnf;
            listBoxTriggers.ValueMember = "idx";
            listBoxTriggers.DisplayMember = "text";

            //
            // toolStripButtonDel
            //
            toolStripButtonDel = new ToolStripButton();
            toolStripButtonDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDel.Image = Properties.Resources.TrashV2_16;
            toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            toolStripButtonDel.Name = "toolStripButton5";
            toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            toolStripButtonDel.Text = "Delete the stage component";
            toolStripButtonDel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // Deletion is only signalled here: the handler raises DockChanged, and removing the
            // panel is left to whoever listens to that event.
            toolStripButtonDel.Click += new System.EventHandler(DeleteMouseClick);
            // 
            // toolStrip
            //
            toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Bottom;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDel });
            toolStrip.Location = new Point(3, 189);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(185, 25);
            toolStrip.TabIndex = 24;
            toolStrip.Text = "toolStrip";


            Controls.Add(this.labelName);
            Controls.Add(this.textBoxName);
            Controls.Add(this.labelType);
            Controls.Add(this.comboBoxType);
            Controls.Add(this.toolStrip);
            Controls.Add(this.labelTrigger);
            Controls.Add(this.listBoxTriggers);

            BackColor = System.Drawing.Color.LightSteelBlue;
            Location = new System.Drawing.Point(24, 72);
            Name = "groupBox";
            Size = new System.Drawing.Size(230, 210);
            Padding = new Padding(2, 2, 2, 2);
            TabIndex = 23;
            TabStop = false;
            Click += MouseClick;


            // Makes the list box read the still-empty list once the data source, value member and
            // display member are all set.
            bsCnf.ResetBindings(false);

            ToolTip trigToolTip = new ToolTip();
            trigToolTip.ShowAlways = true;
            // The tooltip is attached to the list box that handles the double click.
            trigToolTip.SetToolTip(listBoxTriggers, "Dbl. Click to modify triggers");
        }

        /// <summary>
        /// Returns the Id of the selected bound StageComponent. The cast needs SetType to have
        /// bound the list with Id as the value member; the constructor's plain string items give
        /// SelectedValue no Id to cast.
        /// </summary>
        public int GetTypeIdx()
        {
            return (int)comboBoxType.SelectedValue;
        }

        public void SetType(List<StageComponent> stageComponents, int id)
        {
            // A fresh BindingContext gives this combo box its own currency manager, so its
            // selection is not tied to other controls bound through the form's shared context.
            comboBoxType.BindingContext = new BindingContext();

            // Binding a data source replaces the fixed "Generic/Door/Window" items added in the
            // constructor. Each panel binds its own copy, as the "Generic" entry below may take
            // this component's id.
            stageComponents = stageComponents.ConvertAll(f => new StageComponent { Id = f.Id, Name = f.Name });
            comboBoxType.DataSource = stageComponents;
            comboBoxType.DisplayMember = "Name";
            comboBoxType.ValueMember = "Id";
            // Setting SelectedValue searches the Id values; when none matches, nothing is selected
            // and SelectedValue reads null, which triggers the fallback below.
            comboBoxType.SelectedValue = id;
            // Fallback when no component has the requested id: the "Generic" entry is given that
            // id and selected.
            if (comboBoxType.SelectedValue == null)
            {
                // For example, with items Generic (Id 0) and Door (Id 1) and an id of 5, the
                // Generic copy gets Id 5 and is selected, so GetTypeIdx returns 5 and the unknown
                // id survives the round trip.
                int index = stageComponents.FindIndex(f => f.Name == "Generic");
                if(index >= 0)
                {
                    // Only the copied item changes, so the caller's list keeps its original ids.
                    stageComponents[index].Id = id;
                    comboBoxType.SelectedIndex = index;
                } else
                {
                    // With no Generic entry, the first item is selected, and GetTypeIdx then
                    // returns that item's own Id, not the requested one.
                    comboBoxType.SelectedIndex = 0;
                }
            }
        }

        public void SetValmeRaSystem(ValmeRaSystem c)
        {
            sys = c;
        }

        public string StageComponentName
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

        /// <summary>
        /// The list is kept by reference, not copied, so later changes by the caller or by the
        /// trigger dialog appear in the list box after a ResetBindings.
        /// </summary>
        public void SetTriggerEventCnf(List<TriggerEventCnf> eventCnfs)
        {
            triggerEventsCnf = eventCnfs;
            bsCnf.DataSource = eventCnfs;
            bsCnf.ResetBindings(false);
        }
        /// <summary>
        /// Returns the panel's own list reference, including any edits made through the trigger
        /// dialog.
        /// </summary>
        public List<TriggerEventCnf>GetTriggerEventCnf()
        {
            return triggerEventsCnf;
        }

        /// <summary>
        /// WinForms passes HandledMouseEventArgs for wheel events; marking the event handled stops
        /// the wheel from stepping the selected type while the user scrolls past the panel.
        /// </summary>
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void Triggers_DoubleClick(object sender, EventArgs e)
        {

            // triggerEventsCnf is passed by ref together with sys, which stays null unless
            // SetValmeRaSystem has run first.
            FormEventTriggers1 form = new FormEventTriggers1(sys, EVENT_TRIG_TYPE.StageComponent, ref triggerEventsCnf, 0);
            form.ShowDialog();

            // ShowDialog leaves the form undisposed, so it is disposed here; ResetBindings then
            // redraws the list box with whatever the dialog changed.
            form.Close();
            form.Dispose();
            bsCnf.ResetBindings(false);
        }

        /// <summary>
        /// Toggling only swaps the back color between Orange and LightSteelBlue; nothing else in
        /// the panel reads this state.
        /// </summary>
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                this.BackColor = selected ? Color.Orange : Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// ModifierKeys must equal Control exactly, so a Ctrl+Shift click does not toggle.
        /// </summary>
        private void MouseClick(object sender, EventArgs e)
        {
            if (ModifierKeys == Keys.Control)
            {
                selected = !selected;
            }
        }

        /// <summary>
        /// Raises DockChanged with the click's arguments even though the dock style is unchanged,
        /// so a DockChanged listener receives the delete click.
        /// </summary>
        private void DeleteMouseClick(object sender, EventArgs e)
        {
            this.OnDockChanged(e);
        }

    }


}
