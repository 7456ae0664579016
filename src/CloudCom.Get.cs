using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TelriVex.Cloud
{
    static partial class CloudCom
    {
        /// <summary>
        /// Get the power networks an installation can be connected to
        /// </summary>
        /// <param name="l">filled with the networks</param>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetPowerNetworks(ref List<CloudPowerNetwork> l)
        {
            return GetList("api/PowerNetworks", "GetPowerNetworks", ref l);
        }

        /// <summary>
        /// Get the power tariffs an installation can be connected to
        /// </summary>
        /// <param name="l">filled with the tariffs</param>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetPowerTariffs(ref List<CloudPowerTariff> l)
        {
            return GetList("api/PowerTariffs", "GetPowerTariffs", ref l);
        }

        /// <summary>
        /// Get the trigger events of the installation of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetDeviceEvents(ref List<CloudDeviceEvent> l, int instId)
        {
            return GetList("api/DeviceEvents?instId=" + instId, "GetDeviceEvents", ref l);
        }

        /// <summary>
        /// Get the I/O modules of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSccIoModules(ref List<CloudSccIoModules> l, int instId)
        {
            return GetList("api/SccIoModules?instId=" + instId, "GetSccIoModules", ref l);
        }

        /// <summary>
        /// Get the SC.GH.04 gateways of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSquidLinks(ref List<CloudSquidLink> l, int instId)
        {
            return GetList("api/SquidLinks?instId=" + instId, "GetSquidLinks", ref l);
        }

        /// <summary>
        /// Get the ZigBee devices of all kinds of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSquidLinkDevices(ref List<CloudSquidLinkDevice> l, int instId)
        {
            return GetList("api/SquidLinkDevices?instId=" + instId, "GetSquidLinkDevices", ref l);
        }

        /// <summary>
        /// Get the card readers of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetCardReaders(ref List<CloudCardReader> l, int instId)
        {
            return GetList("api/CardReaders?instId=" + instId, "GetCardReaders", ref l);
        }

        /// <summary>
        /// Get the EnOcean devices of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetEnOceanSccs(ref List<CloudEnoceanScc> l, int instId)
        {
            return GetList("api/EnoceanScc?instId=" + instId, "GetEnOceanSccs", ref l);
        }

        /// <summary>
        /// Get the EnOcean relays of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetEnOceanRelays(ref List<CloudEnOceanRelay> l, int instId)
        {
            return GetList("api/EnOceanRelays?instId=" + instId, "GetEnOceanRelays", ref l);
        }

        /// <summary>
        /// Get the Danfoss Ally thermostats of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldDanfossAllies(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldDanfossAllies?instId=" + instId, "GetSldDanfossAllies", ref l);
        }

        /// <summary>
        /// Get the Aqara weather sensors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldAqaraWeathers(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldAqaraWeathers?instId=" + instId, "GetSldAqaraWeathers", ref l);
        }

        /// <summary>
        /// Get the Develco window sensors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldDevelcoWindowSensors(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldDevelcoWindowSensors?instId=" + instId, "GetSldDevelcoWindowSensors", ref l);
        }

        /// <summary>
        /// Get the Aqara window sensors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldAqaraWindowSensors(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldAqaraWindowSensors?instId=" + instId, "GetSldAqaraWindowSensors", ref l);
        }

        /// <summary>
        /// Get the EasyAir SNS210 sensors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldEasyAirSns210(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldEasyAirSns210s?instId=" + instId, "GetSldEasyAirSns210", ref l);
        }

        /// <summary>
        /// Get the ZigBee buttons of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSldButtonGeneric(ref List<CloudSldGeneral> l, int instId)
        {
            return GetList("api/SldButtonGenerics?instId=" + instId, "GetSldButtonGeneric", ref l);
        }

        /// <summary>
        /// Get the ZigBee groups of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSquidlinkGroup(ref List<CloudSquidlinkGroup> l, int instId)
        {
            return GetList("api/SquidlinkGroups?instId=" + instId, "GetSquidlinkGroup", ref l);
        }

        /// <summary>
        /// Get the event subscriptions of the devices of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetDeviceEventSubscribe(ref List<CloudDeviceEventSubscribeSimple> l, int instId)
        {
            return GetList("api/DeviceEventSubscribes/Simple?instId=" + instId, "GetDeviceEventSubscribe", ref l);
        }

        /// <summary>
        /// Get the heat controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetHeatCtrl(ref List<CloudHeatCtrl> l, int instId)
        {
            return GetList("api/HeatCtrls?instId=" + instId, "GetHeatCtrl", ref l);
        }

        /// <summary>
        /// Get the stage components of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetStageComponents(ref List<CloudStageComponent> l, int instId)
        {
            return GetList("api/StageComponents?instId=" + instId, "GetStageComponents", ref l);
        }

        /// <summary>
        /// Get the mixers of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetMixers(ref List<CloudMixerCfg> l, int instId)
        {
            return GetList("api/Mixers?instId=" + instId, "GetMixers", ref l);
        }

        /// <summary>
        /// Get the ventilation controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetVentilationCtrl(ref List<CloudVentilationCtrl> l, int instId)
        {
            return GetList("api/VentilationCtrls?instId=" + instId, "GetVentilationCtrl", ref l);
        }

        /// <summary>
        /// Get the on/off controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetOnOffCtrl(ref List<CloudOnOffCtrl> l, int instId)
        {
            return GetList("api/OnOffCtrls?instId=" + instId, "GetOnOffCtrl", ref l);
        }

        /// <summary>
        /// Get the door lock controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetDoorLockCtrl(ref List<CloudKeyLockCtrl> l, int instId)
        {
            return GetList("api/KeyLockCtrls?instId=" + instId, "GetDoorLockCtrl", ref l);
        }

        /// <summary>
        /// Get the curtain controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetCurtainCtrl(ref List<CloudCurtainCtrl> l, int instId)
        {
            return GetList("api/CurtainCtrls?instId=" + instId, "GetCurtainCtrl", ref l);
        }

        /// <summary>
        /// Get the security alarms of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSecurityAlarms(ref List<CloudSecurityAlarmCtrl> l, int instId)
        {
            return GetList("api/SecurityAlarmCtrls?instId=" + instId, "GetSecurityAlarms", ref l);
        }

        /// <summary>
        /// Get the heat pumps of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetHeatPump(ref List<CloudHeatPump> l, int instId)
        {
            return GetList("api/HeatPumps?instId=" + instId, "GetHeatPump", ref l);
        }

        /// <summary>
        /// Get the hot water controls of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetHotWaterCtrl(ref List<CloudHotWaterCtrl> l, int instId)
        {
            return GetList("api/HotWaterCtrls?instId=" + instId, "GetHotWaterCtrl", ref l);
        }

        /// <summary>
        /// Get the five-input temperature sensors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetTempSens5(ref List<CloudTemperatureSensor5> l, int instId)
        {
            return GetList("api/TemperatureSensor5s?instId=" + instId, "GetTempSens5", ref l);
        }

        /// <summary>
        /// Get the auxiliary measured values of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetAuxMeasuredValues(ref List<CloudAuxMeasuredValue> l, int instId)
        {
            return GetList("api/AuxMeasuredValues?instId=" + instId, "GetAuxMeasuredValues", ref l);
        }

        /// <summary>
        /// Get the water leakage detectors of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetWaterLeakage(ref List<CloudWaterLeakage> l, int instId)
        {
            return GetList("api/WaterLeakages?instId=" + instId, "GetWaterLeakage", ref l);
        }

        /// <summary>
        /// Get the power meters of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetPowerMeter(ref List<CloudPowerMeter> l, int instId)
        {
            return GetList("api/PowerMeters?instId=" + instId, "GetPowerMeter", ref l);
        }

        /// <summary>
        /// Get the energy (heat) meters of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetHeatMeter(ref List<CloudHeatMeter> l, int instId)
        {
            return GetList("api/HeatMeters?instId=" + instId, "GetHeatMeter", ref l);
        }

        /// <summary>
        /// Get the water meters of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetWaterMeter(ref List<CloudWaterMeter> l, int instId)
        {
            return GetList("api/WaterMeters?instId=" + instId, "GetWaterMeter", ref l);
        }

        /// <summary>
        /// Get the power inverters of the virtual power plant of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetPowerInverters(ref List<CloudPowerInverter> l, int instId)
        {
            return GetList("api/PowerInverters?instId=" + instId, "GetPowerInverters", ref l);
        }

        /// <summary>
        /// Get the surplus controllers of an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSurplusCtrl(ref List<CloudSurplusCtrl> l, int instId)
        {
            return GetList("api/SurplusCtrls?instId=" + instId, "GetSurplusCtrl", ref l);
        }

        /// <summary>
        /// Get the ValmeRa worker of a virtual installation
        /// </summary>
        /// <returns>0 if ok, -3 if there is none, -2 if the server refused, -1 on exception</returns>
        public static int GetValmeRaWorker(ref CloudValmeRaWorker w, int instId)
        {
            return GetFirst("api/ValmeRaWorkers?instId=" + instId, "GetValmeRaWorker", ref w);
        }

        /// <summary>
        /// Get the controller of an installation
        /// </summary>
        /// <returns>0 if ok, -3 if there is none, -2 if the server refused, -1 on exception</returns>
        public static int GetSccG120(ref CloudSccG120 scc, int instId)
        {
            return GetFirst("api/SccG120?instId=" + instId, "GetSccG120", ref scc);
        }

        /// <summary>
        /// Get the configuration of a controller
        /// </summary>
        /// <returns>0 if ok, -3 if there is none, -2 if the server refused, -1 on exception</returns>
        public static int GetSccCnfId(ref CloudSccCnf cnf, int sccId)
        {
            return GetFirst("api/SccCnf?scc.Id=" + sccId, "GetSccCnfId", ref cnf);
        }

        /// <summary>
        /// Get a controller configuration by its id
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetSccCnf(ref CloudSccCnf cnf, int id)
        {
            return GetOne("api/SccCnf/" + id, "GetSccCnf", ref cnf);
        }

        /// <summary>
        /// Get an installation
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetInstallation(ref CloudInstallation inst, int instId)
        {
            return GetOne("api/Installations/" + instId, "GetInstallation", ref inst);
        }

        /// <summary>
        /// GETs a JSON list. l is replaced only on success.
        /// </summary>
        static int GetList<T>(string path, string caller, ref List<T> l)
        {
            return GetOne(path, caller, ref l);
        }

        /// <summary>
        /// GETs one JSON object. obj is replaced only on success.
        /// </summary>
        static int GetOne<T>(string path, string caller, ref T obj)
        {
            T answer;
            int ret = Json(Commonsettings.EcapiBaseUrl, HttpMethod.Get, path, null, caller, out answer);
            if (ret == 0)
                obj = answer;
            return ret;
        }

        /// <summary>
        /// GETs a JSON list and takes its first object; -3 if the list is empty.
        /// </summary>
        static int GetFirst<T>(string path, string caller, ref T obj)
        {
            List<T> l = null;
            int ret = GetList(path, caller, ref l);
            if (ret == 0 && l.Count == 0)
            {
                Log.log.Error(string.Format("[F1_CloudCom] {0}() none found", caller));
                ret = -3;
            }
            if (ret == 0)
                obj = l[0];
            return ret;
        }

        /// <summary>
        /// Sends a JSON request with UserRdlc's key, as the other JSON calls do: the body is
        /// POSTed or PUT, GET and DELETE send none. The answer is read as T.
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        internal static int Json<T>(string baseUrl, HttpMethod method, string path, object body, string caller, out T answer)
        {
            answer = default(T);
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(baseUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("SoftControlApiKey", ApiKey(UserRdlc.userName, UserRdlc.TokenId));
                HttpResponseMessage response = method == HttpMethod.Post ? client.PostAsJsonAsync(path, body).Result :
                    method == HttpMethod.Put ? client.PutAsJsonAsync(path, body).Result :
                    client.SendAsync(new HttpRequestMessage(method, path)).Result;
                if (response.IsSuccessStatusCode)
                {
                    answer = response.Content.ReadAsAsync<T>().Result;
                    Log.log.Info(string.Format("[F1_CloudCom] {0}() :{1}", caller, path));
                    return 0;
                }
                Log.log.Error(string.Format("[F1_CloudCom] {0}() Response:{1}", caller, response.StatusCode));
                return -2;
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] {0}() Exception:{1}", caller, ex));
                return -1;
            }
        }
    }
}
