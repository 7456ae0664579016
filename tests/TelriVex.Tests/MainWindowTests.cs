/*
 * Shows the real main window and checks that the controls other code finds by name exist exactly
 * once, that the wizard tab control holds 34 pages with the test page at index 13, and that the
 * status strip reports a working connection to the server once its timer has polled. Controls.Find
 * with searchAllChildren true searches nested containers too, so a control moved into another
 * panel still passes, while a renamed or duplicated one fails.
 */
using System;
using System.Windows.Forms;
using TelriVex;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// Being in the Cloud collection keeps this test from running in parallel with the other tests
    /// that use the fixture server.
    /// </summary>
    [Collection("Cloud")]
    public class MainWindowTests : IClassFixture<CloudFixture>
    {
        [Fact]
        public void Start_MainWindowOpensWithItsFrame()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // DoEvents lets the shown form handle its pending messages before its visibility
                // and controls are checked.
                Application.DoEvents();
                Assert.True(form.Visible);
                foreach (var name in new[] { "menuStrip", "toolStrip", "statusStrip", "panelTopBanner",
                                             "tabControlWizard", "tabPageHome", "panel2",
                                             "buttonWizBack", "buttonWizFor", "buttonWizEnd",
                                             "buttonWizCancel", "buttonWizSave" })
                    Assert.Single(form.Controls.Find(name, true));
                var menu = (MenuStrip)form.Controls.Find("menuStrip", true)[0];
                // The first two menu items are compared by their text, ampersands included.
                Assert.Equal(new[] { "&File", "&Help" }, new[] { menu.Items[0].Text, menu.Items[1].Text });

                // The wizard pages, the hidden test page at index 13 (toolStripButtonSC jumps there),
                // and the controls whose items or columns the code reads by index or name.
                var wizard = (TabControl)form.Controls.Find("tabControlWizard", true)[0];
                Assert.Equal(34, wizard.TabCount);
                Assert.Equal("tabPageTest", wizard.TabPages[13].Name);
                foreach (var name in new[] { "tabPageOpenInst", "TBUsername", "TBPassword", "BtnLogin", "tabPageNewInst",
                                             "tabPageEditInst", "tabPageEnOcean", "flowLayoutPanelWaterMeter", "label32",
                                             "tabPageSurplusCtrl", "tabPageCreateInst", "tabPageUser", "labelAllCreated" })
                    Assert.Single(form.Controls.Find(name, true));
                // The item counts are fixed, because code picks items of these combo boxes by
                // position.
                Assert.Equal(3, ((ComboBox)form.Controls.Find("comboBoxCreateInstallType", true)[0]).Items.Count);
                Assert.Equal(7, ((ComboBox)form.Controls.Find("comboBoxCountry", true)[0]).Items.Count);
                var eno = (DataGridView)form.Controls.Find("dataGridViewEno", true)[0];
                Assert.NotNull(eno.Columns["ColumnEnoTypeInt"]);
                var zigBee = (DataGridView)form.Controls.Find("dataGridViewZigBeeDev", true)[0];
                Assert.NotNull(zigBee.Columns["DataGridViewTextBoxColumnGroup"]);

                // The status strip says that the cloud answers, once the timer has asked it.
                var status = ((StatusStrip)form.Controls.Find("statusStrip", true)[0]).Items["toolStripStatusLabelInternetStatus"];
                // Waits up to 15 seconds, pumping messages every 10 ms so the form's timer can
                // fire and update the label; if the text never changes, the Assert after the loop
                // reports the last text.
                DateTime end = DateTime.Now.AddSeconds(15);
                while (status.Text != "Communication to ValmeRaServer: OK" && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal("Communication to ValmeRaServer: OK", status.Text);
                // The form is closed inside the using block, so it is disposed only after it has
                // closed.
                form.Close();
            }
        }
    }
}
