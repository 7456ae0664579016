using System;
using System.IO;
using System.Net;
using System.Web;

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
    }
}
