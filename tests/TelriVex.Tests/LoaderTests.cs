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
        static int lastMac;
        readonly CloudServer server;

        public LoaderTests(CloudFixture fixture)
        {
            server = fixture.Server;
            Commonsettings.EcapiBaseUrl = server.BaseUrl;
            Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        public void Dispose()
        {
            GlobalUserLoginIn.TokenId = UserRdlc.TokenId = "";
        }

        /// <summary>
        /// A real installation made by CreateSystem, whose user is userName with password "pw".
        /// </summary>
        ValmeRaSystem Created(string userName, int pointAccount)
        {
            GlobalFeaturePoints.PointAccountId = pointAccount;
            server.GivePoints(pointAccount, 1000);
            PointSystemCom.GetBalanceFromServer(pointAccount);
            string mac = string.Format("02-00-00-00-01-{0:X2}", ++lastMac);
            Assert.True(CloudCom.CreateG120(mac));
            var sys = new ValmeRaSystem { macAddress = mac, instName = "Street 9", instCountry = "SE", instCity = "Town", hc5mCnt = 1, wizType = WizardType.ADVANCED, ExtraInformation = "Gate 7" };
            sys.SetConfiguration("19200,2,8,1");
            sys.LoadPowerNetworks();
            sys.LoadPowerTariffs();
            sys.powerNetwork = sys.powerNetworks[1];
            sys.powerTariff = sys.powerTariffs[0];
            sys.customerType = CloudCustomerType.C;
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "IM");
            sys.cardReaders.Add(new CloudCardReader { Idx = 1, Name = "Door", Address = 4 });
            var zone = new HeatCtrl { name = "Living", tempInput = 5, tempOutput = 7, type = 1, regMode = 2 };
            zone.triggerEventCfg.Add(new TriggerEventCnf { idx = 10003, name = "In 4", fnc = TriggerFunction.BOOST });
            sys.heatCtrls.Add(zone);
            sys.heatPumps.Add(new HeatPump { idx = 3, name = "HP1" });
            sys.onOffCtrls.Add(new OnOffCtrl { name = "Lamp", output1 = 3, type = 1 });
            var main = new PowerMeter { name = "Main", type = 1, adr = 2, pulseScale = 1 };
            sys.powerMeters.Add(main);
            var stage = new StageComponent { Name = "Stage", Type = 2 };
            stage.TriggerEventCfg.Add(new TriggerEventCnf { idx = 10002, fnc = TriggerFunction.BOOST });
            sys.stageComponents.Add(stage);
            sys.surplusCtrls.Add(new SurplusCtrl { Id = -1, Name = "Sun", AllowedPurchase = 2, PowerMeter = main });
            Assert.True(new ValmeRaSystemCtrl().CreateSystem(sys));
            server.AddUser(userName, "pw", sys.instId, "installer");
            return sys;
        }

        /// <summary>
        /// Opens as BtnLogin_Click does: a fresh system, the credentials typed on the login page.
        /// </summary>
        static bool Open(string userName, string password, out ValmeRaSystem sys, out CloudSys cloudSys)
        {
            sys = new ValmeRaSystem();
            sys.Reset();
            cloudSys = null;
            using (var form = new MainForm())
            {
                form.TBUsername.Text = userName;
                form.TBPassword.Text = password;
                return InstallationLoader.GetInstallation(ref sys, ref cloudSys, form);
            }
        }

        [Fact]
        public void OpenInstallation_LoadsTheDevicesCreateSystemCreated()
        {
            ValmeRaSystem created = Created("olga", 20);

            Assert.True(Open("olga", "pw", out ValmeRaSystem sys, out CloudSys cloudSys));

            Assert.Equal((created.instId, "Street 9", "SE", "Town", created.macAddress, 1), (sys.instId, sys.instName, sys.instCountry, sys.instCity, sys.macAddress, sys.hc5mCnt));
            Assert.Equal(created.macAddress, cloudSys.g120.MacAddress);
            Assert.Equal("IM", sys.im04Modules.Single().Name);
            Assert.Equal(("Door", 4), (sys.cardReaders.Single().Name, sys.cardReaders.Single().Address));
            HeatCtrl zone = sys.heatCtrls.Single();
            Assert.Equal(("Living", 5, 7, 2), (zone.name, zone.tempInput, zone.tempOutput, zone.regMode));
            Assert.Equal((10003, TriggerFunction.BOOST), (zone.triggerEventCfg.Single().idx, zone.triggerEventCfg.Single().fnc));
            Assert.Equal(("HP1", 3), (sys.heatPumps.Single().name, sys.heatPumps.Single().idx));
            Assert.Equal(("Lamp", 3), (sys.onOffCtrls.Single().name, sys.onOffCtrls.Single().output1));
            Assert.Equal(("Main", 2), (sys.powerMeters.Single().name, sys.powerMeters.Single().adr));
            // What the newer pages edit.
            Assert.Equal(("Gate 7", true, 19200, 2, 1), (sys.ExtraInformation, sys.HasRs485Config, sys.BaudRate, sys.Parity, sys.StopBit));
            Assert.Equal((created.powerNetwork.Id, created.powerTariff.Id, CloudCustomerType.C), (sys.powerNetwork.Id, sys.powerTariff.Id, sys.customerType));
            Assert.Equal(("Stage", 2, 10002), (sys.stageComponents.Single().Name, sys.stageComponents.Single().Type, sys.stageComponents.Single().TriggerEventCfg.Single().idx));
            Assert.Equal(("Sun", 2f), (sys.surplusCtrls.Single().Name, sys.surplusCtrls.Single().AllowedPurchase));
            Assert.Same(sys.powerMeters.Single(), sys.surplusCtrls.Single().PowerMeter);
            Assert.False(sys.isVirtualInstallation);
            // Each loaded device carries its cloud id.
            Assert.All(new[] { sys.im04Modules[0].Id, sys.cardReaders[0].Id, zone.cloudId, sys.heatPumps[0].cloudId, sys.onOffCtrls[0].cloudId, sys.powerMeters[0].cloudId }, id => Assert.True(id > 0));
        }

        [Fact]
        public void PublishSystem_CreatesTheDevicesAddedAfterLoadingAndKeepsTheRest()
        {
            int inst = Created("quinn", 22).instId;
            Assert.True(Open("quinn", "pw", out ValmeRaSystem sys, out CloudSys cloudSys));
            int subscriptions = server.Stored("DeviceEventSubscribes", inst).Count;
            int debits = server.PointTransactions.Count(t => (int)t["PointAccountId"] == 22);
            var kitchen = new HeatCtrl { cloudId = -1, name = "Kitchen", tempInput = 6, tempOutput = 8, type = 1 };
            kitchen.triggerEventCfg.Add(new TriggerEventCnf { idx = 10001, fnc = TriggerFunction.BOOST });
            sys.heatCtrls.Add(kitchen);
            sys.heatPumps.Add(new HeatPump { cloudId = -1, idx = 3, name = "HP2" });
            sys.instName = "Street 10";

            Assert.True(new ValmeRaSystemCtrl().PublishSystem(sys, cloudSys, new WizCtrl()));

            Assert.Equal("Street 10", (string)server.Stored("Installations", inst).Single()["Name"]);
            Assert.Equal(new[] { "Living", "Kitchen" }, server.Stored("HeatCtrls", inst).Select(h => (string)h.SelectToken("Device.Name")));
            // The new heat pump takes the next bus address, the new zone subscribes to input 2.
            Assert.Equal(new[] { "HP1:100", "HP2:101" }, server.Stored("HeatPumps", inst).Select(h => h.SelectToken("Device.Name") + ":" + h.SelectToken("Device.Address")));
            Assert.Equal(subscriptions + 1, server.Stored("DeviceEventSubscribes", inst).Count);
            Assert.Equal("Kitchen", server.Stored("DeviceEventSubscribes", inst).Last().SelectToken("Device.Name").ToString());
            Assert.Equal(new[] { "Added -HeatCtrl1", "Added - HeatPump" }, server.PointTransactions.Where(t => (int)t["PointAccountId"] == 22).Skip(debits).Select(t => (string)t["Note"]));
            // Nothing else is created again, and nothing the cloud held is lost.
            foreach (string kind in new[] { "SccIoModules", "CardReaders", "OnOffCtrls", "PowerMeters", "StageComponents", "SurplusCtrls" })
                Assert.Single(server.Stored(kind, inst));
            Assert.Equal(13, server.Stored("DeviceEvents", inst).Count);
            Assert.Equal("19200,2,8,1", (string)server.Stored("SccCnf", inst).Single()["Rs485Config"]);
            Assert.Equal(("Gate 7", 2), ((string)server.Stored("Installations", inst).Single()["ExtraInformation"], (int)server.Stored("PowerMeters", inst).Single().SelectToken("Device.Address")));
            Assert.Equal((sys.powerNetwork.Id, sys.powerTariff.Id), ((int)server.Stored("Installations", inst).Single()["PowerNetworkId"], (int)server.Stored("Installations", inst).Single()["PowerTariffId"]));
        }

        [Fact]
        public void PublishSystem_VirtualInstallation_KeepsItsChargerAndTheWorkerTakesCommands()
        {
            GlobalFeaturePoints.PointAccountId = 23;
            server.GivePoints(23, 1000);
            PointSystemCom.GetBalanceFromServer(23);
            var charger = new CarCharger { Id = -1, Name = "Garage", Type = CarChargerDevTypes.VirtualCarChargerTypes[1], Identifier = "CP-9" };
            var created = new ValmeRaSystem { isVirtualInstallation = true, instName = "Virtual 9", instCountry = "SE", instCity = "Town", valmeRaWorker = new CloudValmeRaWorker { Id = -1 } };
            created.carChargers.Add(charger);
            created.powerMeters.Add(new PowerMeter { name = "Garage meter", type = 31, carCharger = charger });
            Assert.True(new ValmeRaSystemCtrl().CreateSystem(created));
            int inst = created.instId;
            server.AddUser("rut", "pw", inst, "installer");

            Assert.True(Open("rut", "pw", out ValmeRaSystem sys, out CloudSys cloudSys));
            Assert.True(sys.isVirtualInstallation);
            sys.powerMeters.Add(new PowerMeter { cloudId = -1, name = "Main", type = 1, adr = 5 });
            Assert.True(new ValmeRaSystemCtrl().PublishSystem(sys, cloudSys, new WizCtrl()));

            Assert.Equal(new[] { "Garage meter:" + charger.Id, "Main:5" }, server.Stored("PowerMeters", inst).Select(m => m.SelectToken("Device.Name") + ":" + m.SelectToken("Device.Address")));
            Assert.Single(server.Stored("ValmeRaWorkers", inst));
            // The command MainForm sends the worker once the changes are published.
            Assert.Equal(0, CloudCom.SendDeviceCommand(cloudSys.valmeRaWorker.Device, 4, 0));
            Assert.Equal(4, (int)server.Stored("SysCmds", inst).Single()["Cmd"]);
        }

        [Fact]
        public void OpenInstallation_WrongCredentialsLoadNothing()
        {
            Created("petra", 21);

            Assert.False(Open("petra", "wrong", out ValmeRaSystem sys, out CloudSys cloudSys));

            Assert.False(sys.instLoaded);
            Assert.Equal(("SampleStreet1", 0), (sys.instName, sys.instId));
            Assert.Empty(sys.im04Modules);
            Assert.Empty(sys.heatCtrls);
            Assert.Null(cloudSys.inst);
        }
    }
}
