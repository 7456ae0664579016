using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using TelriVex.Models;

namespace TelriVex.Cloud
{
    static partial class CloudCom
    {
        /// <summary>
        /// The SoftControlApiKey header as the other calls build it: the encrypted user name, the
        /// encrypted user type and the token, or "" when there is no token.
        /// </summary>
        static string ApiKey(string userName, string tokenId)
        {
            return tokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                tokenId : "";
        }

        /// <summary>
        /// GETs a Util path with the logged-in user's key and gives the body, or null after an
        /// exception (logged).
        /// </summary>
        static string GetText(string url, string caller)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + url);
                httpRequest.Headers.Add("SoftControlApiKey", ApiKey(GlobalUserLoginIn.userName, GlobalUserLoginIn.TokenId));
                httpRequest.Timeout = 10000;
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] {0}() Exception:{1}", caller, ex));
                return null;
            }
        }

        /// <summary>
        /// GETs a Util path that answers "true" or "false"; true only for "true".
        /// </summary>
        static bool GetTrue(string url, string caller)
        {
            string res = GetText(url, caller);
            if (res == "true")
            {
                Log.log.Info(string.Format("[F1_CloudCom] {0}() ok", caller));
                return true;
            }
            if (res != null)
                Log.log.Error(string.Format("[F1_CloudCom] {0}() result {1}", caller, res));
            return false;
        }

        /// <summary>
        /// Checks that no car charger of another installation uses the OCPP address
        /// </summary>
        /// <param name="address">the OCPP identifier</param>
        /// <param name="installationId">the installation the charger belongs to</param>
        /// <returns>true if the address is free, false if it is used or on error</returns>
        public static bool ValidateCarCharger(string address, int installationId)
        {
            return GetTrue("Util/ValidateCarCharger?address=" + HttpUtility.UrlEncode(address) + "&instId=" + installationId.ToString(), "ValidateCarCharger");
        }

        /// <summary>
        /// Create Security Alarm Control in ECApi with its delay time, returning true if ok
        /// </summary>
        public static bool CreateSecurityAlarmCtrl(int instId, int relay, string name, int delayTime)
        {
            return GetTrue("Util/AddSecurityAlarmCtrl?instId=" + instId.ToString() + "&name=" + HttpUtility.UrlEncode(name) + "&relayOut=" + relay.ToString() + "&delayTime=" + delayTime.ToString(), "CreateSecurityAlarmCtrl");
        }

        /// <summary>
        /// Create a stage component in ECApi
        /// </summary>
        /// <returns>0 if ok, -1 if not</returns>
        public static int CreateStageComponent(int instId, StageComponent sc)
        {
            return GetTrue("Util/AddStageComponent?instId=" + instId.ToString() + "&name=" + HttpUtility.UrlEncode(sc.Name) + "&type=" + sc.Type.ToString(), "CreateStageComponent") ? 0 : -1;
        }

        /// <summary>
        /// Create a five-input temperature sensor in ECApi from its five inputs
        /// </summary>
        /// <returns>0 if ok, -1 if not</returns>
        public static int CreateTs5(int instId, TempSens5Ctrl ts5)
        {
            try
            {
                List<TempSens5Item> t = ts5.ts5;
                return CreateTempSens5_V2(instId, t[0].name, t[1].name, t[2].name, t[3].name, t[4].name,
                    t[0].tempInput, t[1].tempInput, t[2].tempInput, t[3].tempInput, t[4].tempInput,
                    t[0].active, t[1].active, t[2].active, t[3].active, t[4].active) ? 0 : -1;
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] CreateTs5() Exception:{0}", ex));
                return -1;
            }
        }

        /// <summary>
        /// Create the ValmeRa worker of an installation in ECApi
        /// </summary>
        /// <returns>0 if ok, -1 if not</returns>
        public static int CreateValmeRaWorker(int instId)
        {
            return GetTrue("Util/AddValmeRaWorker?instId=" + instId.ToString(), "CreateValmeRaWorker") ? 0 : -1;
        }

        /// <summary>
        /// Connect an installation to a power network
        /// </summary>
        /// <returns>0 if ok, -1 if not</returns>
        public static int ConnectPowerNetwork(int instId, CloudPowerNetwork pn)
        {
            return GetTrue("Util/ConnectPowerNetwork?instId=" + instId.ToString() + "&powerNetworkId=" + pn.Id.ToString(), "ConnectPowerNetwork") ? 0 : -1;
        }

        /// <summary>
        /// Connect an installation to a power tariff (0 for none) and set its customer type
        /// </summary>
        /// <returns>0 if ok, -1 if not</returns>
        public static int ConnectPowerTariffAndCustomerType(int instId, int powerTariffId, CloudCustomerType ct)
        {
            return GetTrue("Util/ConnectPowerTariff?instId=" + instId.ToString() + "&powerTariffId=" + powerTariffId.ToString() + "&customerType=" + ((int)ct).ToString(), "ConnectPowerTariffAndCustomerType") ? 0 : -1;
        }
    }
}
