/*
 * Builds and shows a customer report of touch panels and the events wired to their buttons. The
 * constructor reads the system's trigger tree before the window is built. BindTouchPanel turns
 * each child of a trigger named "SC.SS.01" into one panel row, and for each panel it calls
 * BindEventCnf for every on/off, heating and security-alarm controller, which adds event rows
 * keyed by the same panel Id. When the form loads, CreateDataSet flattens the panel rows into a
 * DataTable for the main report. Each sub-report request is answered with the event rows whose Id
 * matches the parameter it passes.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelriVex
{
    public class CustomerRdlc : Form
    {
        /// <summary>
        /// System model the report is read from; it is set in the constructor before any binding
        /// runs.
        /// </summary>
        public TelriVex.Models.ValmeRaSystem cleverSys;
        /// <summary>
        /// One row per panel; its Id links it to the event rows.
        /// </summary>
        public List<TouchPRDLC> TouchPRDLCs;
        /// <summary>
        /// Event rows for all panels. Each row has one of its four columns filled and "nodata" in
        /// the rest, and the rows are filtered by Id when a sub-report asks for them.
        /// </summary>
        public List<EventButtonMapRDLC> EventButtonMapRDLC;

        // variables for event triggers
        List<TelriVex.Models.TriggerEventCnf> triggerEventCfg;
        /// <summary>
        /// Events of the panel currently being bound. BindTouchPanel replaces this list for each
        /// panel before calling BindEventCnf, so BindEventCnf matches only against that panel's
        /// events.
        /// </summary>
        List<TelriVex.Models.TriggerEvent> te;

        private System.ComponentModel.IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource TouchPanelRDLCBindingSource;

        public CustomerRdlc(TelriVex.Models.ValmeRaSystem _obj)
        {
            cleverSys = _obj;
            // Fills the lists here so that they are ready when the form's Load handler reads them.
            BindTouchPanel();
            InitializeComponent();
        }

        public void BindTouchPanel()
        {
            try
            {
                // Each call starts from new empty lists, so calling it again rebuilds the rows
                // instead of appending to them.
                TouchPRDLCs = new List<TouchPRDLC>();
                this.EventButtonMapRDLC = new List<EventButtonMapRDLC>();
                triggerEventCfg = new List<TelriVex.Models.TriggerEventCnf>();

                foreach (TelriVex.Models.TriggerNode a in cleverSys.GetTriggers().Where(a => a.name == "SC.SS.01").ToList())
                {
                    // Panels are numbered from 1 within one matching trigger: the first child is
                    // 1, the second is 2, and so on. The count restarts at 1 for each trigger
                    // named "SC.SS.01".
                    int Id = 1; // Create new Id on each new panel
                    foreach (TelriVex.Models.TriggerNode tg in a.child)
                    {
                        // create new te on each new panel
                        te = new List<TelriVex.Models.TriggerEvent>();
                        TouchPRDLCs.Add(new TouchPRDLC()
                        {
                            Id = Id,
                            name = tg.name,
                        });
                        TelriVex.Models.TriggerEvent tev = new TelriVex.Models.TriggerEvent(); ;
                        // Type is the 1-based position of the middle-level node a leaf sits under.
                        // If a panel has two children, the leaves under the first get Type 1 and
                        // those under the second get Type 2. BindEventCnf later uses Type to
                        // choose the report column.
                        int _type = 1;

                        // loop through the list
                        foreach (TelriVex.Models.TriggerNode tgc in tg.child)
                        {
                            foreach (TelriVex.Models.TriggerNode tgcc in tgc.child)
                            {
                                // Takes the leaf's event object and stamps the leaf's name and the
                                // current Type on it before adding it to te.
                                tev = tgcc.te;
                                tev.EventType = tgcc.name;
                                tev.Type = _type;
                                te.Add(tev);
                            }
                            _type++;
                        }

                        // Every device list is checked against the same panel, so one device can
                        // add rows under several panels when its configs point at events of each.
                        foreach (TelriVex.Models.OnOffCtrl ctrl in cleverSys.onOffCtrls)
                        {
                            BindEventCnf(ctrl.triggerEventCfg, Id, tg.name, ctrl.name);
                        }

                        foreach (TelriVex.Models.HeatCtrl ctrl in cleverSys.heatCtrls)
                        {
                            BindEventCnf(ctrl.triggerEventCfg, Id, tg.name, ctrl.name);
                        }

                        foreach (TelriVex.Models.SecurityAlarmCtrl ctrl in cleverSys.securityAlarmCtrls)
                        {
                            BindEventCnf(ctrl.triggerEventCfg, Id, tg.name, ctrl.name);
                        }
                        Id++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops binding for all remaining panels; rows already added stay, so
                // the report shows a partial list.
                Log.log.Error("[CustomerRdlc] BindTouchPanel() Exception: " + ex);
            }
        }

        /// <summary>
        /// Keeps the device configs whose idx matches an event of the current panel in te. It
        /// copies that event's Type, panel name and event name onto each kept config, then adds one
        /// row per kept config under the panel Id. The parameter hides the field of the same name.
        /// A null list adds nothing; if te is null and the list has items, the lookup throws and
        /// the error is logged.
        /// </summary>
        public void BindEventCnf(List<TelriVex.Models.TriggerEventCnf> triggerEventCfg, int Id, string name, string devicename)
        {
            try
            {
                if (triggerEventCfg != null)
                {
                    List<TelriVex.Models.TriggerEventCnf> triggerEventCfgNode = new List<TelriVex.Models.TriggerEventCnf>();

                    foreach (TelriVex.Models.TriggerEventCnf item in triggerEventCfg)
                    {
                        // find matching node idx
                        TelriVex.Models.TriggerEvent _te = te.Where(c => c.idx == item.idx).FirstOrDefault();

                        if (_te != null)
                        {
                            // These values are written onto the device's own config objects, which
                            // stay in the device's list.
                            item.Type = _te.Type; // Copy Type
                            item.panelname = _te.panelname;
                            item.EventType = _te.EventType; // Copy name
                            triggerEventCfgNode.Add(item); // Add to filter List
                        }

                    }

                    if (triggerEventCfgNode != null)
                    {
                        // Add to EventButtonMapRDLC
                        foreach (var teC in triggerEventCfgNode)
                        {
                            // For example, EventType "Press", textreport "Light on" and device
                            // "Kitchen" give "Press -> Light on : Kitchen".
                            string label = teC.EventType + " -> " + teC.textreport + " : " + devicename;
                            // Type 1 to 4 picks which of the four columns holds the label; a
                            // config with any other Type adds no row.
                            if (teC.Type == 1)
                            {
                                EventButtonMapRDLC.Add(new EventButtonMapRDLC()
                                {
                                    Id = Id,
                                    Event_One = label,
                                    Event_Two = "nodata",
                                    Event_Three = "nodata",
                                    Event_Four = "nodata"
                                });
                            }

                            if (teC.Type == 2)
                            {
                                EventButtonMapRDLC.Add(new EventButtonMapRDLC()
                                {
                                    Id = Id,
                                    Event_Two = label,
                                    Event_One = "nodata",
                                    Event_Three = "nodata",
                                    Event_Four = "nodata"
                                });
                            }

                            if (teC.Type == 3)
                            {
                                EventButtonMapRDLC.Add(new EventButtonMapRDLC()
                                {
                                    Id = Id,
                                    Event_Three = label,
                                    Event_One = "nodata",
                                    Event_Two = "nodata",
                                    Event_Four = "nodata"
                                });
                            }

                            if (teC.Type == 4)
                            {
                                EventButtonMapRDLC.Add(new EventButtonMapRDLC()
                                {
                                    Id = Id,
                                    Event_Four = label,
                                    Event_One = "nodata",
                                    Event_Two = "nodata",
                                    Event_Three = "nodata"
                                });
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.log.Error("[CustomerRdlc] BindEventCnf() Exception: " + ex);
            }
        }

        /// <summary>
        /// Clears the "TouchPanel" source set up in InitializeComponent and replaces it with
        /// "DataSet1", built from the panel rows. With no panels CreateDataSet returns null, so the
        /// viewer keeps no data source and is not refreshed.
        /// </summary>
        private void CustomerRdlc_Load(object sender, EventArgs e)
        {

            this.reportViewer1.LocalReport.DataSources.Clear();
            DataSet dataSet1 = this.CreateDataSet<TouchPRDLC>(TouchPRDLCs);
            if (dataSet1 != null && dataSet1.Tables.Count > 0)
            {
                this.reportViewer1.LocalReport.DataSources.Clear();
                ReportDataSource reportDataSource = new ReportDataSource("DataSet1", dataSet1.Tables[0]);

                // Hook up sub-report on demand event
                this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                this.reportViewer1.LocalReport.EnableExternalImages = true; // Enable External Images
                this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
                this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
                this.reportViewer1.RefreshReport();
            }
        }

        /// <summary>
        /// Reads the first value of the first parameter as a panel Id, for example "3" becomes 3.
        /// The event rows with that Id are passed as "EventsBind", but only when the sub-report
        /// path is "EventsList"; other sub-reports get no data source.
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            int ID = Convert.ToInt32(e.Parameters[0].Values[0]);
            List<EventButtonMapRDLC> _event = this.EventButtonMapRDLC.FindAll(x => x.Id == ID);
            if (e.ReportPath == "EventsList")
            {
                ReportDataSource eventDataSource = new ReportDataSource { Name = "EventsBind", Value = _event }; // Name of sub-report data source
                e.DataSources.Add(eventDataSource);
            }
        }

        /// <summary>
        /// Turns a list into a DataSet with one table, using reflection. Columns take the names and
        /// types of the first item's public properties, and each item fills its row by property
        /// position. Returns null for a null or empty list, or for a type with no properties.
        /// Because rows are filled by index, every item needs the first item's property layout.
        /// </summary>
        public DataSet CreateDataSet<T>(List<T> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }
            var listType = list[0];
            var dataTableColumn = listType.GetType().GetProperties();
            if (dataTableColumn.Length == 0)
            {
                return null;
            }
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable();

            var columns = new DataColumn[dataTableColumn.Length];
            for (int i = 0; i < dataTableColumn.Length; i++)
            {
                columns[i] = new DataColumn(dataTableColumn[i].Name, dataTableColumn[i].PropertyType);
            }
            table.Columns.AddRange(columns);
            foreach (var item in list)
            {
                var dataRow = table.NewRow();
                var listobjcols = item.GetType().GetProperties();
                for (int i = 0; i < listobjcols.Length; i++)
                {
                    dataRow[i] = listobjcols[i].GetValue(item, null);
                }
                table.Rows.Add(dataRow);
            }
            dataSet.Tables.Add(table);
            return dataSet;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a ReportViewer fills the window and shows the embedded
        /// CustomerReport.rdlc, with a placeholder "TouchPanel" source that the Load handler
        /// clears.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.TouchPanelRDLCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.TouchPanelRDLCBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // TouchPanelRDLCBindingSource
            // 
            this.TouchPanelRDLCBindingSource.DataSource = typeof(TouchPRDLC);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "TouchPanel";
            reportDataSource1.Value = this.TouchPanelRDLCBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "TelriVex.CustomerReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(709, 454);
            this.reportViewer1.TabIndex = 1;
            // 
            // CustomerRdlc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 454);
            this.Controls.Add(this.reportViewer1);
            this.Name = "CustomerRdlc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customer Report";
            this.Load += new System.EventHandler(this.CustomerRdlc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TouchPanelRDLCBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
