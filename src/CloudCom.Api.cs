using System.Linq;
using System.Net.Http;
using TelriVex.Models;

namespace TelriVex.Cloud
{
    static partial class CloudCom
    {
        /// <summary>
        /// Create an I/O module on the controller m.SccG120
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateSccIoModule(CloudSccIoModules m)
        {
            return Send(HttpMethod.Post, "api/SccIoModules", m, "CreateSccIoModule");
        }

        /// <summary>
        /// Create an EnOcean relay output of the installation's controller
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostEnOceanRelay(int instId, CloudEnOceanRelay r)
        {
            return Send(HttpMethod.Post, "api/EnOceanRelays?instId=" + instId, r, "PostEnOceanRelay");
        }

        /// <summary>
        /// Create an SC.GH.04 gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateSquidLink(int instId, CloudSquidLink sl)
        {
            return Send(HttpMethod.Post, "api/SquidLinks?instId=" + instId, sl, "CreateSquidLink");
        }

        /// <summary>
        /// Subscribe a device to a trigger event
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostDeviceEventSubscribe(CloudDeviceEventSubscribe des)
        {
            return Send(HttpMethod.Post, "api/DeviceEventSubscribes", des, "PostDeviceEventSubscribe");
        }

        /// <summary>
        /// Create a mixer
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateMixer(int instId, CloudMixerCfg m)
        {
            return Send(HttpMethod.Post, "api/Mixers?instId=" + instId, m, "CreateMixer");
        }

        /// <summary>
        /// Create a price-aware energy switch in installation p.InstallationId
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostPriceAwareEnergySwitch(PriceAwareEnergySwitch p)
        {
            return Send(HttpMethod.Post, "api/PriceAwareEnergySwitches", p, "PostPriceAwareEnergySwitch");
        }

        /// <summary>
        /// Create a door lock control
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateKeyLockCtrlV2(int instId, CloudKeyLockCtrl c)
        {
            return Send(HttpMethod.Post, "api/KeyLockCtrls?instId=" + instId, c, "CreateKeyLockCtrlV2");
        }

        /// <summary>
        /// Create a curtain control
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateCurtainCtrl(int instId, CloudCurtainCtrl c)
        {
            return Send(HttpMethod.Post, "api/CurtainCtrls?instId=" + instId, c, "CreateCurtainCtrl");
        }

        /// <summary>
        /// Create an auxiliary measured value
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateAuxMeasuredValue(int instId, CloudAuxMeasuredValue v)
        {
            return Send(HttpMethod.Post, "api/AuxMeasuredValues?instId=" + instId, v, "CreateAuxMeasuredValue");
        }

        /// <summary>
        /// Create an energy (heat) meter
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateEnergyMeter(int instId, CloudHeatMeter hm)
        {
            return Send(HttpMethod.Post, "api/HeatMeters?instId=" + instId, hm, "CreateEnergyMeter");
        }

        /// <summary>
        /// Create a water meter
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateWaterMeter(int instId, CloudWaterMeter wm)
        {
            return Send(HttpMethod.Post, "api/WaterMeters?instId=" + instId, wm, "CreateWaterMeter");
        }

        /// <summary>
        /// Create the settings shared by the car chargers
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateCarChargerCommon(int instId, CloudCarChargerCommon c)
        {
            return Send(HttpMethod.Post, "api/CarChargerCommons?instId=" + instId, c, "CreateCarChargerCommon");
        }

        /// <summary>
        /// Create a car charger
        /// </summary>
        /// <returns>the new id, -2 if the server refused, -1 on exception</returns>
        public static int CreateCarCharger(int instId, CloudCarCharger cc)
        {
            CloudCarCharger created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/CarChargers?instId=" + instId, cc, "CreateCarCharger", out created);
            return ret == 0 ? created.Id : ret;
        }

        /// <summary>
        /// Create a power meter
        /// </summary>
        /// <returns>the new id, -2 if the server refused, -1 on exception</returns>
        public static int CreatePowerMeter(int instId, CloudPowerMeter pm)
        {
            CloudPowerMeter created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/PowerMeters?instId=" + instId, pm, "CreatePowerMeter", out created);
            return ret == 0 ? created.Id : ret;
        }

        /// <summary>
        /// Create the virtual power plant, and its power inverters
        /// </summary>
        /// <returns>the new id, -2 if the server refused, -1 on exception</returns>
        public static int CreateVirtualPowerPlant(int instId, CloudVirtualPowerPlant vpp)
        {
            CloudVirtualPowerPlant created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/VirtualPowerPlants?instId=" + instId, vpp, "CreateVirtualPowerPlant", out created);
            return ret == 0 ? created.Id : ret;
        }

        /// <summary>
        /// Update a controller configuration
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PutSccCnf(CloudSccCnf cnf)
        {
            return Send(HttpMethod.Put, "api/SccCnf/" + cnf.Id, cnf, "PutSccCnf");
        }

        /// <summary>
        /// Update an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PutInstallation(CloudInstallation inst)
        {
            return Send(HttpMethod.Put, "api/Installations/" + inst.Id, inst, "PutInstallation");
        }

        /// <summary>
        /// Update a power meter
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int SendPowerMeter(CloudPowerMeter pm)
        {
            return Send(HttpMethod.Put, "api/PowerMeters/" + pm.Id, pm, "SendPowerMeter");
        }

        /// <summary>
        /// Update a surplus controller; id -1 creates it
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PutSurplusCtrl(CloudSurplusCtrl sc, int id)
        {
            return Send(HttpMethod.Put, "api/SurplusCtrls/" + id, sc, "PutSurplusCtrl");
        }

        /// <summary>
        /// Create an Aqara weather sensor on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbAqaraWeather(ZigBeeDevice zb)
        {
            return PostSld("api/SldAqaraWeathers", zb, "CreateZbAqaraWeather");
        }

        /// <summary>
        /// Create a Danfoss Ally thermostat on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int AddSldDanfossAlly(ZigBeeDevice zb)
        {
            return PostSld("api/SldDanfossAllies", zb, "AddSldDanfossAlly");
        }

        /// <summary>
        /// Create a Develco window sensor on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbDevelcoWindowSensor(ZigBeeDevice zb)
        {
            return PostSld("api/SldDevelcoWindowSensors", zb, "CreateZbDevelcoWindowSensor");
        }

        /// <summary>
        /// Create an Aqara window sensor on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbAqaraWindowSensor(ZigBeeDevice zb)
        {
            return PostSld("api/SldAqaraWindowSensors", zb, "CreateZbAqaraWindowSensor");
        }

        /// <summary>
        /// Create an EasyAir SNS210 sensor on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbEasyAirSns210(ZigBeeDevice zb)
        {
            return PostSld("api/SldEasyAirSns210s", zb, "CreateZbEasyAirSns210");
        }

        /// <summary>
        /// Create a ZigBee button on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbButtonGeneric(ZigBeeDevice zb)
        {
            return PostSld("api/SldButtonGenerics", zb, "CreateZbButtonGeneric");
        }

        /// <summary>
        /// Create a motion sensor on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbMotionSensor(ZigBeeDevice zb)
        {
            return PostSld("api/SldMotionSensors", zb, "CreateZbMotionSensor");
        }

        /// <summary>
        /// Create a ZigBee router on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbGenericRouters(ZigBeeDevice zb)
        {
            return PostSld("api/SldGenericRouters", zb, "CreateZbGenericRouters");
        }

        /// <summary>
        /// Create a Danalock on its gateway
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int CreateZbDanalock(ZigBeeDevice zb)
        {
            return PostSld("api/SldDanalocks", zb, "CreateZbDanalock");
        }

        /// <summary>
        /// Create a card reader; cr is replaced by the created one only on success
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostCardReader(ref CloudCardReader cr)
        {
            CloudCardReader created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/CardReaders", cr, "PostCardReader", out created);
            if (ret == 0)
                cr = created;
            return ret;
        }

        /// <summary>
        /// Create a water leakage detector; wl is replaced by the created one only on success
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostWaterLeakage(ref CloudWaterLeakage wl)
        {
            CloudWaterLeakage created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/WaterLeakages", wl, "PostWaterLeakage", out created);
            if (ret == 0)
                wl = created;
            return ret;
        }

        /// <summary>
        /// Delete a water leakage detector
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int DeleteWaterLeakage(CloudWaterLeakage wl)
        {
            return Send(HttpMethod.Delete, "api/WaterLeakages/" + wl.Id, null, "DeleteWaterLeakage");
        }

        /// <summary>
        /// Create a ZigBee group on its gateway; g gets the created group's Id
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int PostZigBeeGroup(ref ZigBeeGroup g)
        {
            CloudSquidlinkGroup created;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/SquidlinkGroups", new CloudSquidlinkGroup()
            {
                Name = g.Name,
                Type = g.Type,
                Idx = g.Idx,
                LastChanged = g.LastChanged,
                deviceId = g.Squidlink?.Device?.Id ?? 0,
                squidlinkDevices = g.SquidLinkDevice.Select(d => d.Id).ToList()
            }, "PostZigBeeGroup", out created);
            if (ret == 0)
                g.Id = created.Id;
            return ret;
        }

        /// <summary>
        /// Log a user in with the encrypted name and password; on success u, GlobalUserLoginIn
        /// and UserRdlc hold the user and the session token
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int LogInUser(ref CloudUser u, string encUser, string encPass)
        {
            CloudUser user;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Post, "api/Login", new { UserName = encUser, Password = encPass }, "LogInUser", out user);
            if (ret == 0)
            {
                u = user;
                GlobalUserLoginIn.userName = UserRdlc.userName = user.UserName;
                GlobalUserLoginIn.TokenId = UserRdlc.TokenId = user.TokenId;
                GlobalUserLoginIn.Roles = UserRdlc.Roles = user.Roles;
                UserRdlc.InstallationId = user.InstallationId;
            }
            return ret;
        }

        /// <summary>
        /// Send a command to a device, e.g. to the ValmeRa worker
        /// </summary>
        /// <returns>0 if ok, 2 if the server refused, 1 on exception</returns>
        public static int SendDeviceCommand(CloudDevice device, int cmd, int arg)
        {
            int ret = Send(HttpMethod.Post, "api/SysCmd?deviceId=" + device?.Id, new SysCmd() { Cmd = cmd, Arg = arg }, "SendDeviceCommand");
            return ret == -2 ? 2 : ret == -1 ? 1 : 0;
        }

        /// <summary>
        /// POSTs a ZigBee device to the list of its kind.
        /// </summary>
        static int PostSld(string path, ZigBeeDevice zb, string caller)
        {
            return Send(HttpMethod.Post, path, new CloudSldGeneral()
            {
                SquidLinkDevice = new CloudSquidLinkDevice()
                {
                    SquidLink = zb.cloudSquidLink,
                    Idx = zb.idx,
                    Type = (int)zb.devType.id,
                    Name = zb.name,
                    Eui = zb.eui
                },
                type = (int)zb.devType.id
            }, caller);
        }

        /// <summary>
        /// Sends a JSON request to the cloud whose answer is not needed.
        /// </summary>
        static int Send(HttpMethod method, string path, object body, string caller)
        {
            object answer;
            return Json(Commonsettings.EcapiBaseUrl, method, path, body, caller, out answer);
        }
    }
}
