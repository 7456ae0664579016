using System.Windows.Forms;
using TelriVex;
using Xunit;

namespace TelriVex.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Start_MainWindowOpensWithItsFrame()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                foreach (var name in new[] { "menuStrip", "toolStrip", "statusStrip", "panelTopBanner",
                                             "tabControlWizard", "tabPageHome", "panel2",
                                             "buttonWizBack", "buttonWizFor", "buttonWizEnd",
                                             "buttonWizCancel", "buttonWizSave" })
                    Assert.Single(form.Controls.Find(name, true));
                var menu = (MenuStrip)form.Controls.Find("menuStrip", true)[0];
                Assert.Equal(new[] { "&File", "&Help" }, new[] { menu.Items[0].Text, menu.Items[1].Text });
                form.Close();
            }
        }
    }
}
