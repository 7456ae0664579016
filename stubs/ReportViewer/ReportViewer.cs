// Stand-in for Microsoft.Reporting.WinForms.ReportViewer, with only the members TelriVex's
// CustomerRdlc uses. Instead of the laid-out report it shows the rows of the local report, each
// main row followed by its subreport rows, in a grid; an error (a missing report definition or
// data source) shows as a message above it, as the real viewer shows it in place of the report.
using System;
using System.Data;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public class ReportViewer : UserControl
    {
        private readonly Label labelMessage;
        private readonly DataGridView dataGridViewReport;

        public ReportViewer()
        {
            labelMessage = new Label { Name = "labelMessage", Dock = DockStyle.Top, AutoSize = true };
            dataGridViewReport = new DataGridView
            {
                Name = "dataGridViewReport",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false
            };
            Controls.Add(dataGridViewReport);
            Controls.Add(labelMessage);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public DisplayMode DisplayMode { get; private set; }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        public void RefreshReport()
        {
            dataGridViewReport.Rows.Clear();
            dataGridViewReport.Columns.Clear();
            labelMessage.Text = "";
            try
            {
                DataTable table = LocalReport.Process();
                foreach (DataColumn column in table.Columns)
                {
                    dataGridViewReport.Columns.Add(column.ColumnName, column.ColumnName);
                }
                foreach (DataRow row in table.Rows)
                {
                    dataGridViewReport.Rows.Add(row.ItemArray);
                }
            }
            catch (InvalidOperationException ex)
            {
                labelMessage.Text = ex.Message;
            }
        }
    }
}
