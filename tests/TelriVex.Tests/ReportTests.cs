using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The customer report: touch panels and what their button events do, as the viewer gets it.
    /// </summary>
    [Collection("Dialogs")]
    public class ReportTests
    {
        [Fact]
        public void CustomerReport_TouchPanelRowsAndButtonEvents()
        {
            var sys = new ValmeRaSystem();
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 2, "Hall");
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 3, "Stairs");
            sys.onOffCtrls.Add(new OnOffCtrl { name = "Lamp", triggerEventCfg = new List<TriggerEventCnf> { new TriggerEventCnf { idx = 10100, fnc = TriggerFunction.TOGGLE } } });
            sys.securityAlarmCtrls.Add(new SecurityAlarmCtrl { name = "Alarm", triggerEventCfg = new List<TriggerEventCnf> { new TriggerEventCnf { idx = 10111, fnc = TriggerFunction.ON } } });

            using (var report = new CustomerRdlc(sys))
            {
                report.Show();
                var grid = Ui.Find<DataGridView>(report, "dataGridViewReport");
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { "Report", "Id", "name", "Event_One", "Event_Two" }.Select(c => Convert.ToString(r.Cells[c].Value))));

                Assert.Equal("", Ui.Find<Label>(report, "labelMessage").Text);
                Assert.Equal(new[]
                {
                    "CustomerReport|1|Hall||",
                    "EventsList|1||Press -> Toggle : Lamp|nodata",
                    "EventsList|1||nodata|Long press -> On : Alarm",
                    "CustomerReport|2|Stairs||"
                }, rows);
            }
        }
    }
}
