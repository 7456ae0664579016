using System;
using System.Linq;
using System.Net;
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
    /// The points a creation debits, the login and the answers of failed calls, through CloudCom,
    /// PointSystemCom and ValmeRaSystemCtrl against the stand-in.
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
