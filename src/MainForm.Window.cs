namespace TelriVex
{
    /// <summary>
    /// The designer part of the main window: its controls and their layout.
    /// </summary>
    public partial class MainForm
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyInstallationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCreateInstallation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenInstallation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenSavedSystem = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonApplyTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSC = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelnternetStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTopBanner = new System.Windows.Forms.Panel();
            this.labelWizCap = new System.Windows.Forms.Label();
            this.pointsPanel = new System.Windows.Forms.Panel();
            this.Arrowpanel = new System.Windows.Forms.Panel();
            this.tabControlWizard = new System.Windows.Forms.TabControl();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.label46 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonWizBack = new System.Windows.Forms.Button();
            this.buttonWizFor = new System.Windows.Forms.Button();
            this.buttonWizEnd = new System.Windows.Forms.Button();
            this.buttonWizCancel = new System.Windows.Forms.Button();
            this.buttonWizSave = new System.Windows.Forms.Button();
            this.timerValmeRaServerCheck = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panelTopBanner.SuspendLayout();
            this.tabControlWizard.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.helpMenu});
            this.menuStrip.Name = "menuStrip";
            //
            // fileMenu
            //
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.modifyInstallationToolStripMenuItem,
            this.openTemplateToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&New installation";
            //
            // modifyInstallationToolStripMenuItem
            //
            this.modifyInstallationToolStripMenuItem.Name = "modifyInstallationToolStripMenuItem";
            this.modifyInstallationToolStripMenuItem.Text = "&Modify installation";
            //
            // openTemplateToolStripMenuItem
            //
            this.openTemplateToolStripMenuItem.Name = "openTemplateToolStripMenuItem";
            this.openTemplateToolStripMenuItem.Text = "&Open saved system";
            //
            // helpMenu
            //
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "&Help";
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            //
            // toolStrip
            //
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCreateInstallation,
            this.toolStripButtonOpenInstallation,
            this.toolStripButtonOpenSavedSystem,
            this.toolStripButtonApplyTemplate,
            this.toolStripButtonPrint,
            this.toolStripButtonSC});
            this.toolStrip.Name = "toolStrip";
            //
            // toolStripButtonCreateInstallation
            //
            this.toolStripButtonCreateInstallation.Name = "toolStripButtonCreateInstallation";
            this.toolStripButtonCreateInstallation.Text = "New installation";
            //
            // toolStripButtonOpenInstallation
            //
            this.toolStripButtonOpenInstallation.Name = "toolStripButtonOpenInstallation";
            this.toolStripButtonOpenInstallation.Text = "Open installation";
            //
            // toolStripButtonOpenSavedSystem
            //
            this.toolStripButtonOpenSavedSystem.Name = "toolStripButtonOpenSavedSystem";
            this.toolStripButtonOpenSavedSystem.Text = "Open saved system";
            //
            // toolStripButtonApplyTemplate
            //
            this.toolStripButtonApplyTemplate.Enabled = false;
            this.toolStripButtonApplyTemplate.Name = "toolStripButtonApplyTemplate";
            this.toolStripButtonApplyTemplate.Text = "Apply template";
            //
            // toolStripButtonPrint
            //
            this.toolStripButtonPrint.Enabled = false;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Text = "Print";
            //
            // toolStripButtonSC
            //
            this.toolStripButtonSC.Name = "toolStripButtonSC";
            this.toolStripButtonSC.Text = "SC";
            this.toolStripButtonSC.Visible = false;
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFile,
            this.toolStripStatusLabelnternetStatus});
            this.statusStrip.Name = "statusStrip";
            //
            // toolStripStatusLabelFile
            //
            this.toolStripStatusLabelFile.Name = "toolStripStatusLabelFile";
            this.toolStripStatusLabelFile.Spring = true;
            this.toolStripStatusLabelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // toolStripStatusLabelnternetStatus
            //
            this.toolStripStatusLabelnternetStatus.Name = "toolStripStatusLabelnternetStatus";
            this.toolStripStatusLabelnternetStatus.Text = "Communication to ValmeRaServer: Unable to connect";
            //
            // panelTopBanner
            //
            this.panelTopBanner.Controls.Add(this.labelWizCap);
            this.panelTopBanner.Controls.Add(this.Arrowpanel);
            this.panelTopBanner.Controls.Add(this.pointsPanel);
            this.panelTopBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBanner.Name = "panelTopBanner";
            this.panelTopBanner.Size = new System.Drawing.Size(984, 48);
            //
            // labelWizCap
            //
            this.labelWizCap.AutoSize = true;
            this.labelWizCap.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelWizCap.Location = new System.Drawing.Point(12, 12);
            this.labelWizCap.Name = "labelWizCap";
            //
            // pointsPanel
            //
            this.pointsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pointsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pointsPanel.Location = new System.Drawing.Point(940, 8);
            this.pointsPanel.Name = "pointsPanel";
            this.pointsPanel.Size = new System.Drawing.Size(32, 32);
            //
            // Arrowpanel
            //
            this.Arrowpanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Arrowpanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Arrowpanel.Location = new System.Drawing.Point(900, 8);
            this.Arrowpanel.Name = "Arrowpanel";
            this.Arrowpanel.Size = new System.Drawing.Size(32, 32);
            //
            // tabControlWizard
            //
            this.tabControlWizard.Controls.Add(this.tabPageHome);
            this.tabControlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlWizard.Name = "tabControlWizard";
            this.tabControlWizard.SelectedIndex = 0;
            //
            // tabPageHome
            //
            this.tabPageHome.Controls.Add(this.label46);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHome.Text = "Home";
            this.tabPageHome.UseVisualStyleBackColor = true;
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 20);
            this.label46.Name = "label46";
            this.label46.Text = "Create a new installation or open an existing one from the File menu or the toolbar.";
            //
            // panel2
            //
            this.panel2.Controls.Add(this.buttonWizBack);
            this.panel2.Controls.Add(this.buttonWizFor);
            this.panel2.Controls.Add(this.buttonWizEnd);
            this.panel2.Controls.Add(this.buttonWizSave);
            this.panel2.Controls.Add(this.buttonWizCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Enabled = false;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 44);
            //
            // buttonWizBack
            //
            this.buttonWizBack.Location = new System.Drawing.Point(12, 9);
            this.buttonWizBack.Name = "buttonWizBack";
            this.buttonWizBack.Size = new System.Drawing.Size(90, 26);
            this.buttonWizBack.Text = "< Back";
            //
            // buttonWizFor
            //
            this.buttonWizFor.Location = new System.Drawing.Point(108, 9);
            this.buttonWizFor.Name = "buttonWizFor";
            this.buttonWizFor.Size = new System.Drawing.Size(90, 26);
            this.buttonWizFor.Text = "Next >";
            //
            // buttonWizEnd
            //
            this.buttonWizEnd.Location = new System.Drawing.Point(204, 9);
            this.buttonWizEnd.Name = "buttonWizEnd";
            this.buttonWizEnd.Size = new System.Drawing.Size(90, 26);
            this.buttonWizEnd.Text = "End >>";
            //
            // buttonWizSave
            //
            this.buttonWizSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonWizSave.Location = new System.Drawing.Point(786, 9);
            this.buttonWizSave.Name = "buttonWizSave";
            this.buttonWizSave.Size = new System.Drawing.Size(90, 26);
            this.buttonWizSave.Text = "Save";
            //
            // buttonWizCancel
            //
            this.buttonWizCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonWizCancel.Location = new System.Drawing.Point(882, 9);
            this.buttonWizCancel.Name = "buttonWizCancel";
            this.buttonWizCancel.Size = new System.Drawing.Size(90, 26);
            this.buttonWizCancel.Text = "Cancel";
            //
            // timerValmeRaServerCheck
            //
            this.timerValmeRaServerCheck.Enabled = true;
            this.timerValmeRaServerCheck.Interval = 5000;
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.tabControlWizard);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelTopBanner);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelriVex";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panelTopBanner.ResumeLayout(false);
            this.panelTopBanner.PerformLayout();
            this.tabControlWizard.ResumeLayout(false);
            this.tabPageHome.ResumeLayout(false);
            this.tabPageHome.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyInstallationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonCreateInstallation;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenInstallation;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenSavedSystem;
        private System.Windows.Forms.ToolStripButton toolStripButtonApplyTemplate;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonSC;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFile;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelnternetStatus;
        private System.Windows.Forms.Panel panelTopBanner;
        private System.Windows.Forms.Label labelWizCap;
        private System.Windows.Forms.Panel pointsPanel;
        private System.Windows.Forms.Panel Arrowpanel;
        private System.Windows.Forms.TabControl tabControlWizard;
        private System.Windows.Forms.TabPage tabPageHome;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonWizBack;
        private System.Windows.Forms.Button buttonWizFor;
        private System.Windows.Forms.Button buttonWizEnd;
        private System.Windows.Forms.Button buttonWizCancel;
        private System.Windows.Forms.Button buttonWizSave;
        private System.Windows.Forms.Timer timerValmeRaServerCheck;
    }
}
