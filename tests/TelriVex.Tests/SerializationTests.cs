using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using TelriVex.Cloud;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The forms the model takes outside the program: the .chs file, the cloud's JSON and the
    /// encrypted user names.
    /// </summary>
    public class SerializationTests
    {
        [Fact]
        public void SaveSys_JsonRoundTripKeepsTheSystemAndTheWizard()
        {
            var sys = new ValmeRaSystem { instName = "Street 1", wizType = WizardType.COP, hc5mCnt = 1 };
            ModelTests.AddModule(sys, CloudSccIoModuleType.SC_SS_01, 2, "Hall").SccIOList[0].Name = "Light";
            sys.zbDevices.Add(new ZigBeeDevice { idx = 3, name = "Bed", devType = ZigBeeDevTypes.zbDevTypes[(int)ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_4] });
            sys.heatCtrls.Add(new HeatCtrl { name = "Living", extraTempSens = { 1005, 1006 }, triggerEventCfg = { new TriggerEventCnf { idx = 10100, fnc = TriggerFunction.TOGGLE } } });
            sys.carChargers.Add(new CarCharger { Name = "Garage", Type = CarChargerDevTypes.CarChargerTypes[1] });
            sys.surplusCtrls.Add(new SurplusCtrl { Name = "Sun", AllowedPurchase = 1.5f, Type = SurplusCtrlType.Vector, SurplusLoads = { new CloudSurplusLoad { Phases = SurplusPhase.L2 } } });
            var save = new SaveSys { chSys = sys, wizCtrl = new WizCtrl { pageAct = WizardPage.HEAT_ZONES, macOK = true } };

            var loaded = JsonConvert.DeserializeObject<SaveSys>(JsonConvert.SerializeObject(save));

            Assert.Equal((WizardPage.HEAT_ZONES, true), (loaded.wizCtrl.pageAct, loaded.wizCtrl.macOK));
            ValmeRaSystem l = loaded.chSys;
            Assert.Equal(("Street 1", WizardType.COP, 1), (l.instName, l.wizType, l.hc5mCnt));
            Assert.Equal("Light", l.im04Modules.Single().SccIOList[0].Name);
            HeatCtrl hc = l.heatCtrls.Single();
            Assert.Equal(new[] { 1005, 1006 }, hc.extraTempSens);
            Assert.Equal((10100, TriggerFunction.TOGGLE), (hc.triggerEventCfg.Single().idx, hc.triggerEventCfg.Single().fnc));
            Assert.Equal(CarChargerDevTypes.CarChargerTypes[1], l.carChargers.Single().Type);
            SurplusCtrl sc = l.surplusCtrls.Single();
            Assert.Equal((1.5f, SurplusCtrlType.Vector, SurplusPhase.L2), (sc.AllowedPurchase, sc.Type, sc.SurplusLoads.Single().Phases));
            // The loaded system's handlers read the loaded devices.
            Assert.Equal("SC.SS.01: Hall -> Button Light -> Press", l.GetTriggerName(10100));
            Assert.Equal("ZigBee: Bed -> Button 4 -> Press", l.GetTriggerName(2000330));
        }

        [Fact]
        public void SurplusLoad_EnumsTravelInThePythonForm()
        {
            string json = JsonConvert.SerializeObject(new CloudSurplusLoad());
            Assert.Contains("\"Type\":\"SurplusLoadType.OnOff\"", json);
            Assert.Contains("\"Phases\":\"SurplusPhase.NA\"", json);

            var load = JsonConvert.DeserializeObject<CloudSurplusLoad>("{\"Type\":\"SurplusLoadType.Variable\",\"Phases\":2}");
            Assert.Equal((SurplusLoadType.Variable, SurplusPhase.L2), (load.Type, load.Phases));
        }

        [Fact]
        public void UserNames_AreEncryptedWithTheKeyOfAppConfig()
        {
            string key = CloudCom.DataSecurity.AES_Key;

            string encrypted = new CloudCom.AES_ALGORITHM().encryptMessage("installer", key);

            // The same text always gives the same ciphertext, which the cloud decrypts with the key.
            Assert.Equal(encrypted, new CloudCom.AES_ALGORITHM().encryptMessage("installer", key));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                aes.IV = new byte[16];
                byte[] cipher = Convert.FromBase64String(encrypted);
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                Assert.Equal("installer", Encoding.UTF8.GetString(plain));
            }
        }
    }
}
