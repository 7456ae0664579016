namespace TelriVex
{
    /// <summary>
    /// Temporary: the designer fields that MainForm.Designer.cs declares, for as long as that file
    /// is not yet in the build. This file is deleted when MainForm.Designer.cs joins the build.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWaterMeter;
        private System.Windows.Forms.Label labelAmountOfPowerMeters;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPowerMeter;
        private System.Windows.Forms.Label labelAmountOfEnergyMeters;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEnergyMeters;
        private System.Windows.Forms.Label labelStageComponentAmount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStageComponent;
        private System.Windows.Forms.Label labelSurplusCtrlAmount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSurplusCtrl;
    }
}
