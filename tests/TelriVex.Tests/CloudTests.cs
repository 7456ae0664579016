using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using TelriVex.Cloud;
using TelriVex.Models;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// Starts the cloud stand-in on a free port and points the program's cloud settings at it.
    /// </summary>
    public class CloudFixture : IDisposable
    {
        public CloudServer Server { get; } = CloudServer.StartOnFreePort();

        public CloudFixture()
        {
            // Read before any request: Mono's configuration, read beside the listener's work, can
            // come back empty for the rest of the run.
            Assert.NotNull(CloudCom.DataSecurity.AES_Key);
            Commonsettings.EcapiBaseUrl = Server.BaseUrl;
            Commonsettings.PointsBaseUrl = Server.BaseUrl;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// The classes that use the cloud settings and the logged-in user, statics all, run one after
    /// the other and apart from the rest: Mono's configuration is not safe to read from two
    /// threads at once.
    /// </summary>
    [CollectionDefinition("Cloud", DisableParallelization = true)]
    public class CloudCollection
    {
    }

    /// <summary>
    /// Creating installations in the cloud, the MAC checks, the login and the points, through
    /// CloudCom, PointSystemCom and ValmeRaSystemCtrl against the stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class CloudTests : IClassFixture<CloudFixture>
    {
        static int lastMac;
        readonly CloudServer server;

        public CloudTests(CloudFixture fixture)
        {
            server = fixture.Server;
            Commonsettings.EcapiBaseUrl = server.BaseUrl;
            Commonsettings.PointsBaseUrl = server.BaseUrl;
        }

        static string NewMac()
        {
            return string.Format("02-00-00-00-00-{0:X2}", ++lastMac);
        }

        static string Encrypted(string text)
        {
            return WebUtility.UrlDecode(new CloudCom.AES_ALGORITHM().encryptMessage(text, CloudCom.DataSecurity.AES_Key));
        }

        /// <summary>
        /// A fresh point account with the points given, its costs fetched as the wizard's start
        /// does.
        /// </summary>
        void UseAccount(int accountId, int points)
        {
            GlobalFeaturePoints.PointAccountId = accountId;
            server.GivePoints(accountId, points);
            Assert.Equal(points, PointSystemCom.GetBalanceFromServer(accountId).Balance);
        }

        [Fact]
        public void CreateSystem_RealController_TheCloudHoldsTheInstallationAndEachDevice()
        {
            UseAccount(10, 1000);
            string mac = NewMac();
            Assert.True(CloudCom.CreateG120(mac));
            var sys = new ValmeRaSystem { macAddress = mac, instName = "Street 1", instCountry = "SE", instCity = "Town", hc5mCnt = 2, wizType = WizardType.ADVANCED };
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_RM_01, 1, "IM");
            sys.cardReaders.Add(new CloudCardReader { Idx = 1, Name = "Door", Address = 4 });
            var zone = new HeatCtrl { name = "Living", tempInput = 5, tempOutput = 7, type = 1, regMode = 2 };
            zone.extraOutput.AddRange(new[] { 8, 9 });
            zone.triggerEventCfg.Add(new TriggerEventCnf { idx = 10003, name = "In 4", fnc = TriggerFunction.BOOST });
            sys.heatCtrls.Add(zone);
            sys.heatPumps.Add(new HeatPump { idx = 3, name = "HP1" });
            sys.heatPumps.Add(new HeatPump { idx = 3, name = "HP2" });
            sys.onOffCtrls.Add(new OnOffCtrl { name = "Lamp", output1 = 3, type = 1, conditionSelectionIdx = 2, conditionDirection = 1 });
            sys.powerMeters.Add(new PowerMeter { name = "Main", type = 1, adr = 2, pulseScale = 1 });

            Assert.True(new ValmeRaSystemCtrl().CreateSystem(sys));

            int inst = sys.instId;
            Assert.Equal(new[] { "Street 1", "SE", "Town" }, new[] { "Name", "AdrCountry", "AdrCity" }.Select(f => (string)server.Stored("Installations", inst).Single()[f]));
            Assert.Equal(mac, (string)server.Stored("SccG120", inst).Single()["MacAddress"]);
            Assert.Equal(2, (int)server.Stored("SccCnf", inst).Single()["Hc5mrCnt"]);
            Assert.Equal("IM", (string)server.Stored("SccIoModules", inst).Single()["Name"]);
            Assert.Equal(4, (int)server.Stored("CardReaders", inst).Single()["Address"]);
            JObject heat = server.Stored("HeatCtrls", inst).Single();
            Assert.Equal(new[] { "Living", "5", "7", "8,9", "2" }, new[] { "Device.Name", "TemperatureInput", "ActuatorOutput", "ActuatorOutputExtra", "RegulatingMode" }.Select(f => (string)heat.SelectToken(f)));
            // The trigger events are posted, and the zone subscribes to input 4 of the module.
            Assert.Equal(13, server.Stored("DeviceEvents", inst).Count);
            JObject subscription = server.Stored("DeviceEventSubscribes", inst).Single();
            Assert.Equal(((int)heat.SelectToken("Device.Id"), 10003, (int)TriggerFunction.BOOST),
                ((int)subscription.SelectToken("Device.Id"), (int)subscription.SelectToken("dEvent.Event"), (int)subscription["EventFunction"]));
            // Each heat pump gets the next bus address.
            Assert.Equal(new[] { "HP1:100:3", "HP2:101:3" }, server.Stored("HeatPumps", inst).Select(h => h.SelectToken("Device.Name") + ":" + h.SelectToken("Device.Address") + ":" + h["type"]));
            JObject lamp = server.Stored("OnOffCtrls", inst).Single();
            Assert.Equal(("Lamp", 3, 2, 1), ((string)lamp.SelectToken("Device.Name"), (int)lamp["RelayOutput"], (int)lamp["CfgConditionSelectionIdx"], (int)lamp["CfgConditionDirection"]));
            Assert.Equal(("Main", 2), ((string)server.Stored("PowerMeters", inst).Single().SelectToken("Device.Name"), (int)server.Stored("PowerMeters", inst).Single().SelectToken("Device.Address")));
        }

        [Fact]
        public void CreateSystem_VirtualInstallation_TheCloudHoldsChargersMetersAndThePowerPlant()
        {
            UseAccount(11, 1000);
            var ocpp = CarChargerDevTypes.VirtualCarChargerTypes[1];
            var charger = new CarCharger { Id = -1, Name = "Garage", Type = ocpp, Identifier = "CP-1", Address = 1 };
            var chargerMeter = new PowerMeter { name = "Garage meter", type = 31, carCharger = charger };
            var main = new PowerMeter { name = "Main", type = 1, adr = 5, pulseScale = 1 };
            var inverter = new CloudPowerInverter { Name = "Roof", Address = 7, Type = 2 };
            var sys = new ValmeRaSystem { isVirtualInstallation = true, instName = "Virtual 1", instCountry = "SE", instCity = "Town", ExtraInformation = "Gate code 12" };
            sys.valmeRaWorker = new CloudValmeRaWorker { Id = -1 };
            sys.carChargers.Add(charger);
            sys.powerMeters.AddRange(new[] { chargerMeter, main });
            sys.virtualPowerPlant = new VirtualPowerPlant { MainPowerMeter = main, ExportLimit = 9, ExportLimitEnabled = true };
            sys.virtualPowerPlant.PowerInverters.Add(inverter);

            Assert.True(new ValmeRaSystemCtrl().CreateSystem(sys));

            int inst = sys.instId;
            Assert.Equal("Gate code 12", (string)server.Stored("Installations", inst).Single()["ExtraInformation"]);
            Assert.Single(server.Stored("ValmeRaWorkers", inst));
            JObject storedCharger = server.Stored("CarChargers", inst).Single();
            Assert.Equal((charger.Id, "CP-1", "Garage"), ((int)storedCharger["Id"], (string)storedCharger["Identifier"], (string)storedCharger.SelectToken("Device.Name")));
            // A type 31 meter is addressed by its charger's cloud id.
            Assert.Equal(charger.Id, (int)server.Stored("PowerMeters", inst).Single(m => (int)m["type"] == 31).SelectToken("Device.Address"));
            JObject plant = server.Stored("VirtualPowerPlants", inst).Single();
            Assert.Equal((main.cloudId, 9, true), ((int)plant.SelectToken("MainPowerMeter.Id"), (int)plant["ExportLimit"], (bool)plant["ExportLimitEnabled"]));
            Assert.Equal("Roof", (string)server.Stored("PowerInverters", inst).Single()["Name"]);
        }

        [Fact]
        public void CheckMac_AnswersUnknownFreeAndUsed()
        {
            string mac = NewMac();
            Assert.Equal(0, CloudCom.CheckMacAtServer(mac));
            // A MAC the cloud does not know gets no installation.
            Assert.True(CloudCom.CreateSystem(mac, "Nowhere", "SE", 0, 0, null) <= 0);
            CloudCom.CreateG120(mac);
            Assert.Equal(1, CloudCom.CheckMacAtServer(mac.Replace('-', ':').ToLower()));
            Assert.True(CloudCom.CreateSystem(mac, "Street 2", "SE", 0, 0, null) > 0);
            Assert.Equal(2, CloudCom.CheckMacAtServer(mac));
            Assert.True(CloudCom.CreateSystem(mac, "Street 3", "SE", 0, 0, null) <= 0);
        }

        [Fact]
        public void CreateG120_RegistersTheControllerOnce()
        {
            string mac = NewMac();
            Assert.True(CloudCom.CreateG120(mac));
            Assert.False(CloudCom.CreateG120(mac));
            Assert.Equal(1, CloudCom.CheckMacAtServer(mac));
        }

        [Fact]
        public void Points_TheBalanceStartsUnpaidAndACreationDebitsEachFeature()
        {
            GlobalFeaturePoints.PointAccountId = 12;
            PointAccountBalance balance = PointSystemCom.GetBalanceFromServer(12);
            Assert.Equal((0, 0), (balance.Code, balance.Balance));
            Assert.Equal(20, PointSysemLoic.GetPerUnitCost(FeaturePointEnum.CarCharger));
            server.GivePoints(12, 100);
            var sys = new ValmeRaSystem { isVirtualInstallation = true, instName = "Virtual 2" };
            sys.carChargers.Add(new CarCharger { Id = -1, Name = "C", Type = CarChargerDevTypes.VirtualCarChargerTypes[1], Identifier = "CP-2" });
            sys.powerMeters.Add(new PowerMeter { name = "Main", type = 1, adr = 1 });

            Assert.True(new ValmeRaSystemCtrl().CreateSystem(sys));

            Assert.Equal(100 - 20 - 5, PointSystemCom.GetBalanceFromServer(12).Balance);
            var debits = server.PointTransactions.Where(t => (int)t["PointAccountId"] == 12).ToList();
            Assert.Equal(new[] { "Added - CarCharger", "Added - PowerMeter" }, debits.Select(t => (string)t["Note"]));
            Assert.All(debits, t => Assert.Equal((sys.instId, "Virtual 2"), ((int)t["InstallationId"], (string)t["InstallationName"])));
        }

        [Fact]
        public void Points_ADebitPastTheBalanceIsRefused()
        {
            GlobalFeaturePoints.PointAccountId = 13;
            server.GivePoints(13, 4);
            var debit = new PointUsee { Amount = 5, TransactionType = TransactionType.Debit, PointAccountId = 13, Note = "Added - CardReader" };
            Assert.NotEqual(0, PointSystemCom.CreditOrDebitPoint(debit));
            Assert.Equal(4, PointSystemCom.GetBalanceFromServer(13).Balance);
            debit.Amount = -5;
            Assert.NotEqual(0, PointSystemCom.CreditOrDebitPoint(debit));
            Assert.Equal(4, PointSystemCom.GetBalanceFromServer(13).Balance);
        }

        [Fact]
        public void LogInUser_FillsTheUserAndTheKeyCarriesTheToken()
        {
            int inst = CloudCom.CreateVirtualInstallation("Virtual 4", "SE", "Town");
            server.AddUser("anna", "secret+/", inst, "installer");
            CloudUser user = new CloudUser();
            Assert.True(CloudCom.LogInUser(ref user, Encrypted("anna"), Encrypted("wrong")) < 0);
            Assert.Equal("", GlobalUserLoginIn.TokenId);

            Assert.True(CloudCom.LogInUser(ref user, Encrypted("anna"), Encrypted("secret+/")) >= 0);
            try
            {
                Assert.Equal(inst, user.InstallationId);
                Assert.Contains("installer", GlobalUserLoginIn.Roles);
                string key = Encrypted("anna") + ";" + Encrypted("installer") + ";" + user.TokenId;
                CloudInstallation installation = null;
                Assert.Equal(0, CloudCom.GetInstallation(ref installation, inst));
                Assert.Equal(key, server.LastApiKey);
                Assert.True(CloudCom.CreateHotWaterCtrl(inst, "Hot water"));
                Assert.Equal(key, server.LastApiKey);
            }
            finally
            {
                GlobalUserLoginIn.TokenId = UserRdlc.TokenId = "";
            }
        }

        [Fact]
        public void ValidateCarCharger_RefusesAnOcppAddressOfAnotherInstallation()
        {
            int inst = CloudCom.CreateVirtualInstallation("Virtual 3", "SE", "Town");
            Assert.True(CloudCom.CreateCarCharger(inst, new CloudCarCharger { Identifier = "CP-3" }) > 0);
            Assert.True(CloudCom.ValidateCarCharger("CP-3", inst));
            Assert.False(CloudCom.ValidateCarCharger("CP-3", inst + 1000));
            Assert.True(CloudCom.ValidateCarCharger("CP-4", inst + 1000));
        }

        [Fact]
        public void FailedCalls_GiveTheSentinelsTheCallersTest()
        {
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = "http://127.0.0.1:1/";
            CloudSccG120 scc = null;
            Assert.Equal(-1, CloudCom.CheckMacAtServer(NewMac()));
            Assert.True(CloudCom.CreateVirtualInstallation("X", "SE", "Town") <= 0);
            Assert.True(CloudCom.GetSccG120(ref scc, 1) < 0);
            Assert.Null(scc);
            Assert.True(CloudCom.CreatePowerMeter(1, new CloudPowerMeter()) <= 0);
            Assert.True(CloudCom.SendDeviceCommand(new CloudDevice { Id = 1 }, 4, 0) > 0);
            Assert.NotEqual(0, PointSystemCom.GetBalanceFromServer(1).Code);
            // A cloud that answers but does not have the object.
            Commonsettings.EcapiBaseUrl = Commonsettings.PointsBaseUrl = server.BaseUrl;
            Assert.True(CloudCom.GetSccG120(ref scc, 99999) < 0);
            Assert.True(CloudCom.SendPowerMeter(new CloudPowerMeter { Id = 99999 }) < 0);
        }
    }
}
