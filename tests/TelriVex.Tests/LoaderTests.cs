/*
 * Tests that log in through the main window's username and password boxes to load an installation
 * from the fixture server, and that publishing an opened virtual installation stores its meters
 * and worker and lets the worker take commands. The constructor points both base URLs at the
 * fixture server before any cloud call, and Dispose resets both token ids after each test. Open
 * builds a reset system and a throwaway MainForm, so InstallationLoader reads the credentials from
 * the same text boxes the login page fills.
 */
using System;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.Models;
using TelriVex.Services;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// Opening an installation from the cloud (InstallationLoader with the main window's login
    /// boxes) and publishing the changes (ValmeRaSystemCtrl.PublishSystem), against the stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class LoaderTests : IClassFixture<CloudFixture>, IDisposable
    {
        readonly CloudServer server;

        public LoaderTests(CloudFixture fixture)
        {
            server = fixture.Server;
            Commonsettings.EcapiBaseUrl = server.BaseUrl;
            Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        public void Dispose()
        {
            // The chained assignment resets UserRdlc.TokenId and GlobalUserLoginIn.TokenId
            // together, so a login in one test is not reused by the next.
            GlobalUserLoginIn.TokenId = UserRdlc.TokenId = "";
        }

        /// <summary>
        /// Opens as BtnLogin_Click does: a fresh system, the credentials typed on the login page.
        /// </summary>
        static bool Open(string userName, string password, out ValmeRaSystem sys, out CloudSys cloudSys)
        {
            sys = new ValmeRaSystem();
            // Reset runs before loading, so the failing-login test can compare the system with the
            // values a reset leaves.
            sys.Reset();
            cloudSys = null;
            using (var form = new MainForm())
            {
                form.TBUsername.Text = userName;
                form.TBPassword.Text = password;
                // GetInstallation takes the credentials from the form's boxes and fills sys and
                // cloudSys through ref; its bool result is the test's success flag.
                return InstallationLoader.GetInstallation(ref sys, ref cloudSys, form);
            }
        }

        [Fact]
        public void PublishSystem_VirtualInstallation_KeepsItsChargerAndTheWorkerTakesCommands()
        {
            // The point account gets 1000 points on the server and its balance is fetched locally
            // before CreateSystem is called.
            GlobalFeaturePoints.PointAccountId = 23;
            server.GivePoints(23, 1000);
            PointSystemCom.GetBalanceFromServer(23);
            // Id -1 makes the charger new; the expected meter address below reads charger.Id only
            // after CreateSystem and publishing, so it matches whatever id was given.
            var charger = new CarCharger { Id = -1, Name = "Garage", Type = CarChargerDevTypes.VirtualCarChargerTypes[1], Identifier = "CP-9" };
            var created = new ValmeRaSystem { isVirtualInstallation = true, instName = "Virtual 9", instCountry = "SE", instCity = "Town", valmeRaWorker = new CloudValmeRaWorker { Id = -1 } };
            created.carChargers.Add(charger);
            created.powerMeters.Add(new PowerMeter { name = "Garage meter", type = 31, carCharger = charger });
            Assert.True(new ValmeRaSystemCtrl().CreateSystem(created));
            int inst = created.instId;
            // The user is registered on the installation id that CreateSystem wrote into instId,
            // so the login in Open loads this very installation.
            server.AddUser("rut", "pw", inst, "installer");

            Assert.True(Open("rut", "pw", out ValmeRaSystem sys, out CloudSys cloudSys));
            Assert.True(sys.isVirtualInstallation);
            // cloudId -1 makes this meter local only, so PublishSystem has to create it; its
            // address 5 must come back in the stored record.
            sys.powerMeters.Add(new PowerMeter { cloudId = -1, name = "Main", type = 1, adr = 5 });
            Assert.True(new ValmeRaSystemCtrl().PublishSystem(sys, cloudSys, new WizCtrl()));

            // Each stored meter is reduced to Device.Name:Device.Address in stored order, e.g. the
            // new meter gives Main:5 after the charger's meter.
            Assert.Equal(new[] { "Garage meter:" + charger.Id, "Main:5" }, server.Stored("PowerMeters", inst).Select(m => m.SelectToken("Device.Name") + ":" + m.SelectToken("Device.Address")));
            // Exactly one worker record shows that publishing did not add a second worker.
            Assert.Single(server.Stored("ValmeRaWorkers", inst));
            // The command MainForm sends the worker once the changes are published.
            Assert.Equal(0, CloudCom.SendDeviceCommand(cloudSys.valmeRaWorker.Device, 4, 0));
            // Command 4 sent above is the only command stored for the installation.
            Assert.Equal(4, (int)server.Stored("SysCmds", inst).Single()["Cmd"]);
        }

        [Fact]
        public void OpenInstallation_WrongCredentialsLoadNothing()
        {
            // The user belongs to a real installation returned by CreateVirtualInstallation, so
            // only the password is wrong.
            server.AddUser("petra", "pw", CloudCom.CreateVirtualInstallation("Virtual 8", "SE", "Town"), "installer");

            Assert.False(Open("petra", "wrong", out ValmeRaSystem sys, out CloudSys cloudSys));

            Assert.False(sys.instLoaded);
            // SampleStreet1 and 0 are what Reset leaves, so the failed login changed nothing in
            // the system.
            Assert.Equal(("SampleStreet1", 0), (sys.instName, sys.instId));
            Assert.Empty(sys.im04Modules);
            Assert.Empty(sys.heatCtrls);
            // cloudSys is not null after a failed login, but it holds no installation.
            Assert.Null(cloudSys.inst);
        }
    }
}
