using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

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
        /// GETs a JSON list with the logged-in user's key, built as the other calls build it. l is
        /// replaced only on success.
        /// </summary>
        static int GetList<T>(string path, string caller, ref List<T> l)
        {
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Commonsettings.EcapiBaseUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    GlobalUserLoginIn.TokenId : "");
                HttpResponseMessage response = client.GetAsync(path).Result;
                if (response.IsSuccessStatusCode)
                {
                    List<T> result = response.Content.ReadAsAsync<List<T>>().Result;
                    Log.log.Info(string.Format("[F1_CloudCom] {0}() :{1}", caller, result.Count));
                    l = result;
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
