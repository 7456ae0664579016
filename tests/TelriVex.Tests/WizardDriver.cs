using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TelriVex.Cloud;
using TelriVex.Models;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// Drives the real main window as an installer does: toolbar and menu items, the wizard's
    /// buttons and the pages' controls by name. It reads the wizard's system and state, which
    /// MainForm keeps in private fields. Modal message boxes and dialogs are answered with
    /// Ui.When around the action that opens them.
    /// </summary>
    internal sealed class WizardDriver : IDisposable
    {
        public MainForm Form { get; } = new MainForm();

        readonly SynchronizationContext previousContext = SynchronizationContext.Current;
        readonly SynchronizationContext windowContext;

        /// <summary>
        /// Mono's WinForms context sends every background worker's completion and every await's
        /// continuation to the one thread that first made a control, which need not be this
        /// test's, and WinForms puts it back in place now and then. A context of the window's
        /// own, set before each click, makes them come back to its thread, where WaitFor pumps
        /// them, as they do in the program's single UI thread.
        /// </summary>
        sealed class WindowContext : SynchronizationContext
        {
            readonly Control window;

            internal WindowContext(Control window)
            {
                this.window = window;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                window.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                window.Invoke(d, state);
            }
        }

        public WizardDriver()
        {
            Form.Show();
            windowContext = new WindowContext(Form);
            Application.DoEvents();
        }

        /// <summary>
        /// A point account with the points given, used by the wizard from now on.
        /// </summary>
        public static void UseAccount(CloudServer server, int accountId, int points)
        {
            GlobalFeaturePoints.PointAccountId = accountId;
            if (points > 0)
                server.GivePoints(accountId, points);
        }

        /// <summary>
        /// A new installation, on the account given, of a controller that Create G120 registers,
        /// with the wizard type given: on the page after the template.
        /// </summary>
        public static WizardDriver NewInstallationOfRegistered(CloudServer server, int accountId, string mac, string name, string wizTypeButton)
        {
            UseAccount(server, accountId, 1000);
            Assert.True(CloudCom.CreateG120(mac));
            var wizard = new WizardDriver();
            wizard.NewInstallation(0, mac);
            wizard.InstallationData(name, "Town");
            wizard.Click(wizTypeButton);
            return wizard;
        }

        public ValmeRaSystem System => (ValmeRaSystem)Field("wizSys");

        public WizCtrl Wizard => (WizCtrl)Field("wizCtrl");

        public CloudSys Cloud => (CloudSys)Field("myCloudSys");

        public WizardPage Page => Wizard.pageAct;

        object Field(string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public T Find<T>(string name) where T : Control
        {
            return Ui.Find<T>(Form, name);
        }

        /// <summary>
        /// Clicks a button, or a toolbar or menu item, by name.
        /// </summary>
        public void Click(string name)
        {
            SynchronizationContext.SetSynchronizationContext(windowContext);
            Control[] found = Form.Controls.Find(name, true);
            if (found.Length > 0)
            {
                ((Button)found[0]).PerformClick();
            }
            else
            {
                ToolStripItem item = Form.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Name == name);
                item.PerformClick();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The items of a toolbar or menu, those of its drop-downs included.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        public void SetText(string name, string text)
        {
            Find<Control>(name).Text = text;
        }

        /// <summary>
        /// Next: the page must let go and the next one come up.
        /// </summary>
        public void Next()
        {
            WizardPage from = Page;
            Click("buttonWizFor");
            Assert.NotEqual(from, Page);
        }

        /// <summary>
        /// Next until the page is reached, passing the pages between as they are.
        /// </summary>
        public void NextTo(WizardPage page)
        {
            while (Page != page)
                Next();
        }

        /// <summary>
        /// New installation from the toolbar, on NEW_INST: installType is the page's type combo
        /// index (0 a controller, 1 virtual, 2 template only). A controller's MAC is checked.
        /// </summary>
        public void NewInstallation(int installType, string mac = null)
        {
            Click("toolStripButtonCreateInstallation");
            Assert.Equal(WizardPage.NEW_INST, Page);
            Find<ComboBox>("comboBoxCreateInstallType").SelectedIndex = installType;
            if (mac != null)
            {
                SetText("textBoxMac", mac);
                Click("button3");
            }
        }

        /// <summary>
        /// From NEW_INST on through INSTALLATION with the name and city given.
        /// </summary>
        public void InstallationData(string name, string city)
        {
            NextTo(WizardPage.INSTALLATION);
            SetText("textBoxInstName", name);
            SetText("txtcityname", city);
            Find<ComboBox>("comboBoxCountry").SelectedIndex = 0;
            Next();
        }

        /// <summary>
        /// Create on CREATE_INST, waiting for the background creation to end; it must succeed.
        /// </summary>
        public void Create()
        {
            Assert.Equal(WizardPage.CREATE_INST, Page);
            Click("buttonCreateInst");
            WaitFor(() => Find<Label>("labelInstCreated").Visible);
            Assert.True(Wizard.createOk);
        }

        /// <summary>
        /// A new installation of a registered controller with no devices, created in the cloud,
        /// on to the USER page.
        /// </summary>
        public void CreateInstallation(string mac, string name)
        {
            NewInstallation(0, mac);
            InstallationData(name, "Town");
            NextTo(WizardPage.CREATE_INST);
            Create();
            Next();
        }

        /// <summary>
        /// On to CREATE_INST and Create; what the stand-in holds of the kind given.
        /// </summary>
        public List<JObject> Created(CloudServer server, string kind)
        {
            NextTo(WizardPage.CREATE_INST);
            Create();
            return server.Stored(kind, System.instId);
        }

        public T[] Panels<T>(string flowPanel)
        {
            return Find<FlowLayoutPanel>(flowPanel).Controls.OfType<T>().ToArray();
        }

        /// <summary>
        /// The page's Delete button for the items selected, confirmed.
        /// </summary>
        public void DeleteSelected(string button)
        {
            using (Ui.When<Form>(box => box.DialogResult = DialogResult.OK))
            {
                Click(button);
            }
        }

        /// <summary>
        /// Waits, pumping messages, until the condition holds (a background worker's end).
        /// </summary>
        public void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
            Form.Close();
            Form.Dispose();
        }
    }
}
