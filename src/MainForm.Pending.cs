namespace TelriVex
{
    /// <summary>
    /// Temporary: the designer fields that MainForm.Designer.cs declares, for as long as that file
    /// is not yet in the build. This file is deleted when MainForm.Designer.cs joins the build.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
    }
}
