/*
 * Wraps the cloud server's HTTP endpoints used during setup: it creates installations,
 * controllers, sensors, device events and users, and checks MAC addresses and user names. Each
 * method joins Commonsettings.EcapiBaseUrl with a relative path, attaches an API key header, sends
 * one blocking request and turns the response body into an int, a bool or a list, logging through
 * Log.log. The Post methods use HttpClient and send JSON bodies. The other methods use
 * HttpWebRequest, which defaults to GET, and pass their arguments in the query string. The class
 * keeps no mutable state of its own; the header reads login state from GlobalUserLoginIn or
 * UserRdlc, and whether a token is present decides what the header contains.
 */
using TelriVex.Cloud;
using TelriVex.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace TelriVex.Cloud
{
    static partial class CloudCom
    {
        /// <summary>
        /// Encrypted and sent as the second semicolon-separated part of every API key header built
        /// here, in the token-less headers as well, so changing this value changes the role
        /// reported by every call in this class.
        /// </summary>
        static readonly string userType = "installer";
        /// <summary>
        /// Creat a system (Installation) in ECAPI
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="name"></param>
        /// <param name="country"></param>
        /// <param name="city"></param>
        /// <returns>the Installation Id created </returns>
        public static int CreateSystem(string mac, string name, string country, int hc5Cnt, int heatCtrlType, string city)
        {
            // Holds -11 after any exception; on success it is replaced by the integer the server
            // writes in the response body.
            int ret = -10;
            // Worked example: mac "AA:BB", name "My Home", hc5Cnt 2, heatCtrlType 1 give
            // "util/SccG120CreateInstallation?mac=AA%3aBB&name=My+Home&hc5cnt=2&heatCtrlType=1",
            // because HttpUtility.UrlEncode writes lowercase hex escapes and turns spaces into
            // '+'.
            string CompletedUrl = "util/SccG120CreateInstallation?mac=" + HttpUtility.UrlEncode(mac) + "&name=" + HttpUtility.UrlEncode(name) + "&hc5cnt=" + hc5Cnt.ToString() + "&heatCtrlType=" + heatCtrlType.ToString();
            // Only a null country is left out; an empty string still appends "&country=" with no
            // value, which differs from how city is handled below.
            if (country != null) CompletedUrl += "&country=" + HttpUtility.UrlEncode(country);
            // City is appended only when it is neither null nor empty, so "" and null both omit
            // the parameter entirely.
            if (!string.IsNullOrEmpty(city)) CompletedUrl += "&city=" + HttpUtility.UrlEncode(city);

            // Create runs outside the try block, so a base URL and path that do not form a valid
            // absolute URI throw straight to the caller instead of producing -11.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + CompletedUrl);
            // With a token the header is "<encrypted user>;<encrypted role>;<token>", each
            // encrypted part passed through UrlDecode first; with an empty TokenId the header is
            // still added, but with an empty value.
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            // 10000 ms, so GetResponse gives up after ten seconds; the resulting WebException is
            // caught below like any other failure.
            httpRequest.Timeout = 10000;
            try
            {
                // HttpWebRequest throws a WebException for error status codes such as 404 or 500,
                // so a server-side rejection also ends in the catch block rather than being
                // inspected here.
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The whole body must parse as one integer: "42" gives 42, while a quoted
                    // value such as "\"42\"" or any text throws FormatException and turns the
                    // result into -11.
                    ret = Convert.ToInt32(streamReader.ReadToEnd());
                    Log.log.Info(string.Format("[F1_CloudCom] CreateSystem() CreatedSys:{0}", ret));
                }
            }
            catch (Exception ex)
            {
                // -11 covers timeouts, connection failures, error statuses and unparseable bodies
                // alike; the logged exception is the only way to tell them apart.
                ret = -11;
                Log.log.Error(string.Format("[F1_CloudCom] CreateSystem() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Creat a system (Installation) in ECAPI
        /// </summary>
        /// <param name="name"></param>
        /// <param name="country"></param>
        /// <param name="city"></param>
        /// <returns>the Installation Id created </returns>
        public static int CreateVirtualInstallation(string name, string country, string city)
        {
            // Same return convention as CreateSystem: -11 marks an exception, otherwise the
            // integer parsed from the body.
            int systemToCreateInEcapi = -10;
            // Unlike CreateSystem, name, country and city are always appended, with no null or
            // empty checks, and no mac or controller counts are sent.
            string CompletedUrl = "util/CreateVirtualInstallation?name=" + HttpUtility.UrlEncode(name) + "&country=" + HttpUtility.UrlEncode(country) + "&city=" + HttpUtility.UrlEncode(city);
            // The URI is built outside the try block, so a malformed address throws to the caller.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + CompletedUrl);
            // Credentials come from GlobalUserLoginIn; an empty TokenId sends an empty header
            // value.
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // Non-numeric bodies throw FormatException here and end as -11.
                    systemToCreateInEcapi = Convert.ToInt32(streamReader.ReadToEnd());
                    Log.log.Info(string.Format("[F1_CloudCom] CreateVirtualInstallation() CreateVirtualInstallation: {0}", systemToCreateInEcapi));
                }
            }
            catch (Exception ex)
            {
                systemToCreateInEcapi = -11;
                Log.log.Error(string.Format("[F1_CloudCom] CreateVirtualInstallation() Exception:{0}", ex));
            }
            return systemToCreateInEcapi;
        }

        /// <summary>
        /// Create a new Enocean configuration in SoftControl
        /// </summary>
        /// <param name="eno"></param>
        /// <returns>true if created, false on error</returns>
        public static bool PostEnoceanCnf(EnoceanScc eno)
        {
            // Everything, including HttpClient and Uri construction, is inside the try, so any
            // failure becomes a logged false rather than an exception for the caller.
            try
            {
                // The relative route "api/EnoceanScc" is resolved against BaseAddress when the
                // POST is sent.
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Commonsettings.EcapiBaseUrl);
                // Asks the server for JSON; the method itself only looks at the status code and
                // never reads the body.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // The HttpClient methods take user name and token from UserRdlc, not
                // GlobalUserLoginIn as the HttpWebRequest methods do, so both login states must be
                // filled for every call in this class to carry credentials.
                client.DefaultRequestHeaders.Add("SoftControlApiKey", UserRdlc.TokenId != "" ?
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(UserRdlc.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    UserRdlc.TokenId : "");
                // PostAsJsonAsync serializes eno to JSON, and .Result blocks the calling thread
                // until the reply arrives; a faulted task surfaces as an AggregateException caught
                // below. No timeout is set, so HttpClient's default of 100 seconds applies.
                HttpResponseMessage response = client.PostAsJsonAsync("api/EnoceanScc", eno).Result;
                // HttpClient does not throw on error statuses, so a status outside 200–299 must be
                // checked here explicitly.
                if (response.IsSuccessStatusCode)
                {
                    // Logs only the enoceanId of the posted object as a trace of which
                    // configuration was sent.
                    Log.log.Info(string.Format("[F1_CloudCom] PostEnoceanCnf() :{0}", eno.enoceanId));
                    return true;
                }
                else
                {
                    // The status code is logged; the response body with any server message is not
                    // read.
                    Log.log.Error(string.Format("[F1_CloudCom] PostEnoceanCnf() Response:{0}", response.StatusCode));
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] PostEnoceanCnf() Exception:{0}", ex));
                return false;
            }
        }

        /// <summary>
        /// Create new device event
        /// </summary>
        /// <param name="de"></param>
        /// <returns>should be the objects id returned, if 0 or less, error</returns>
        public static int PostDeviceEvent(CloudDeviceEvent1 de)
        {
            // Returns the server-assigned Id on success, -2 on an error status and -1 on any
            // exception, so callers can tell a rejected request from one that never completed.
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Commonsettings.EcapiBaseUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                client.DefaultRequestHeaders.Add("SoftControlApiKey", UserRdlc.TokenId != "" ?
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(UserRdlc.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    UserRdlc.TokenId : "");
                // The event is posted as JSON to "api/DeviceEvents"; .Result blocks until the
                // reply arrives, with no explicit timeout.
                HttpResponseMessage response = client.PostAsJsonAsync("api/DeviceEvents", de).Result;
                if (response.IsSuccessStatusCode)
                {
                    // The response body is read back as a CloudDeviceEvent1 and only its Id is
                    // kept; a deserialization failure is thrown inside the try and becomes -1.
                    return response.Content.ReadAsAsync<CloudDeviceEvent1>().Result.Id; ;
                }
                else
                {
                    Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEvent() Response:{0}", response.StatusCode));
                    // -2 means the server replied but with a status outside 200–299.
                    return -2;
                }
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEvent() Exception:{0}", ex));
                // -1 covers network failures, timeouts and faulted tasks, all wrapped in the
                // AggregateException that .Result throws.
                return -1;
            }
        }

        /// <summary>
        /// Create new device event list
        /// </summary>
        /// <param name="de"></param>
        /// <returns>the created objects, empty on error</returns>
        public static List<CloudDeviceEvent1> PostDeviceEventList(List<CloudDeviceEvent1> de)
        {
            // Starts empty and is returned unchanged on both failure paths, so callers get an
            // empty list rather than null; an empty list returned by the server looks the same.
            List<CloudDeviceEvent1> created = new List<CloudDeviceEvent1>(); ;
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Commonsettings.EcapiBaseUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                client.DefaultRequestHeaders.Add("SoftControlApiKey", UserRdlc.TokenId != "" ?
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(UserRdlc.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    UserRdlc.TokenId : "");
                // The whole list goes in one request to the PostDeviceEventList route, so the
                // events either all fail together or are handled by the server as one batch.
                HttpResponseMessage response = client.PostAsJsonAsync("api/DeviceEvents/PostDeviceEventList", de).Result;
                if (response.IsSuccessStatusCode)
                {
                    // Logs how many events were sent, not how many came back.
                    Log.log.Info(string.Format("[F1_CloudCom] PostDeviceEventList() :{0}", de.Count));
                    // The server's list replaces the empty one and is returned as is.
                    created = response.Content.ReadAsAsync<List<CloudDeviceEvent1>>().Result;
                    return created;
                }
                else
                {
                    Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEventList() Response:{0}", response.StatusCode));
                }
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEventList() Exception:{0}", ex));
            }
            // Reached only after an error status or an exception.
            return created;
        }

        /// <summary>
        /// Create new device event subscription
        /// </summary>
        /// <param name="des"></param>
        /// <returns></returns>
        public static int PostDeviceEventSubscribe(CloudDeviceEventSubscribe1 des)
        {
            // Same return convention as PostDeviceEvent: the created Id, -2 on an error status, -1
            // on any exception.
            try
            {
                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(Commonsettings.EcapiBaseUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                client.DefaultRequestHeaders.Add("SoftControlApiKey", UserRdlc.TokenId != "" ?
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(UserRdlc.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                    UserRdlc.TokenId : "");
                // Posts the subscription as JSON to "api/DeviceEventSubscribes" and blocks on
                // .Result.
                HttpResponseMessage response = client.PostAsJsonAsync("api/DeviceEventSubscribes", des).Result;
                if (response.IsSuccessStatusCode)
                {
                    // des.Device must be set: a null Device throws here inside the try, after the
                    // POST has already succeeded, and the method returns -1.
                    Log.log.Info(string.Format("[F1_CloudCom] PostDeviceEventSubscribe() DevId:{0} - Fnc:{1}", des.Device.Id, des.EventFunction));
                    // Only the Id of the deserialized reply is returned.
                    return response.Content.ReadAsAsync<CloudDeviceEventSubscribe1>().Result.Id;
                }
                else
                {
                    Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEventSubscribe() Response:{0}", response.StatusCode));
                    return -2;
                }
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[F1_CloudCom] PostDeviceEventSubscribe() Exception:{0}", ex));
                return -1;
            }
        }

        /// <summary>
        /// Creates a device in ECapi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <param name="name3"></param>
        /// <param name="name4"></param>
        /// <param name="name5"></param>
        /// <param name="tempIn1"></param>
        /// <param name="tempIn2"></param>
        /// <param name="tempIn3"></param>
        /// <param name="tempIn4"></param>
        /// <param name="tempIn5"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <param name="t3"></param>
        /// <param name="t4"></param>
        /// <param name="t5"></param>
        /// <returns></returns>
        public static bool CreateTempSens5_V2(int instId, string name1, string name2, string name3, string name4, string name5,
                                    int tempIn1, int tempIn2, int tempIn3, int tempIn4, int tempIn5,
                                    bool t1, bool t2, bool t3, bool t4, bool t5)
        {
            // Stays false unless the body is exactly "true".
            bool ret = false;
            // devName is fixed to "TempSens5"; the five bools are formatted with bool.ToString, so
            // t1 = true sends "&t1=True" and t2 = false sends "&t2=False". Names are URL-encoded,
            // and the tempIn values go out as plain integers.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "Util/AddTemperatureSensor5_V2?instId=" +
                 instId.ToString() + "&devName=TempSens5&name1=" + HttpUtility.UrlEncode(name1) + "&name2=" + HttpUtility.UrlEncode(name2) + "&name3=" + HttpUtility.UrlEncode(name3) + "&name4=" + HttpUtility.UrlEncode(name4) + "&name5=" + HttpUtility.UrlEncode(name5) +
                 "&tempIn1=" + tempIn1.ToString() + "&tempIn2=" + tempIn2.ToString() + "&tempIn3=" + tempIn3.ToString() + "&tempIn4=" + tempIn4.ToString() + "&tempIn5=" + tempIn5.ToString() +
                 "&t1=" + t1.ToString() + "&t2=" + t2.ToString() + "&t3=" + t3.ToString() + "&t4=" + t4.ToString() + "&t5=" + t5.ToString());
            // Uses GlobalUserLoginIn for the header, like the other HttpWebRequest creators.
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            // Ten-second limit on the blocking GetResponse call.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The full body is compared as one string, with no trimming.
                    string res = streamReader.ReadToEnd();
                    // The comparison is exact and case-sensitive: "True", "\"true\"" or a trailing
                    // newline all leave the result false.
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateTempSens5_V2() Created ok");
                    }
                    // Only the literal "false" is logged; any other unexpected body also returns
                    // false but writes nothing to the log.
                    if (res == "false")
                    {
                        // The logged status comes from a response that GetResponse did not reject,
                        // so it is a success code such as OK, and not the reason for the false
                        // result.
                        Log.log.Error(string.Format("[F1_CloudCom] CreateTempSens5_V2() result false, response:{0}", httpResponse.StatusCode));
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers error statuses, timeouts and connection failures; all of them return
                // false.
                Log.log.Error(string.Format("[F1_CloudCom] CreateTempSens5_V2() Exception:{0}", ex));
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Creates a Heat Pump in ECApi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="adr"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool CreateHeatPump(int instId, int adr, int type, string name)
        {
            // Returns true only for an exact "true" body; every other outcome, including
            // exceptions, yields false.
            bool ret = false;
            // Example: instId 7, adr 3, type 1, name "HP 1" produce
            // "Util/AddHeatPump?instId=7&adr=3&type=1&name=HP+1"; only the name needs encoding.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + 
                "Util/AddHeatPump?instId=" + instId.ToString() + 
                "&adr=" + adr.ToString() + 
                "&type=" + type.ToString() + 
                "&name=" + HttpUtility.UrlEncode(name));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            // Ten-second limit, as in the other HttpWebRequest calls.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // An exact, case-sensitive match with "true" is the only success signal.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateHeatPump() Created ok");
                    }
                    // Any body other than "true" or "false" returns false without logging.
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateHeatPump() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // A server error status arrives here as a WebException from GetResponse.
                Log.log.Error(string.Format("[F1_CloudCom] CreateHeatPump() Exception:{0}", ex));
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Create Ventilation Control in ECApi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static bool CreateVentilationCtrl(int instId, string name, int type, int address)
        {
            // Parameter order is (instId, name, type, address), which differs from
            // CreateHeatPump's (instId, adr, type, name), so callers must match each signature.
            bool ret = false;
            // The four placeholders are filled in argument order; address is sent under the query
            // name adr, and the endpoint is AddVentilation3.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + string.Format("Util/AddVentilation3?instId={0}&name={1}&type={2}&adr={3}",
                                                            instId, HttpUtility.UrlEncode(name), type, address));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // Success is decided only by an exact "true" body.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateVentilationCtrl() Created ok");
                    }
                    // Unexpected bodies fall through both checks and return false silently.
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateVentilationCtrl() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions of any kind return false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateVentilationCtrl() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Create Onoff Control in ECApi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool CreateOnOffCtrlV2(int instId, OnOffCtrl o)
        {
            // Unlike the other creators, the settings come from an OnOffCtrl object instead of
            // separate arguments.
            bool ret = false;
            // Eleven placeholders {0}–{10} must stay in the same order as the arguments after the
            // format string. Only unitAdr is cast to int; the other fields are written with
            // whatever string form their own types produce, so changing a field's type changes
            // what the server receives.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + string.Format("Util/AddOnOffCtrl2?instId={0}&name={1}&out1={2}&out2={3}&adr={4}&type={5}&timeAutoOff={6}&conditionLimit={7}&conditionSelection={8}&conditionSelectionIdx={9}&conditionDirection={10}",
                                                                instId, HttpUtility.UrlEncode(o.name), o.output1, o.output2, (int)o.unitAdr, o.type, o.timeAutoOff, o.conditionLimit, o.conditionSelection, o.conditionSelectionIdx, o.conditionDirection));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            // Ten-second limit on the request.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // Exact, case-sensitive comparison with "true" and "false".
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateOnOffCtrlV2() Created ok");
                    }
                    // Logging happens only for the literal "false".
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateOnOffCtrlV2() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception path returns false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateOnOffCtrlV2() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Create Security Alarm Control in ECApi, returning true if ok
        /// </summary>
        /// <param name="relay"></param>
        /// <returns></returns>
        public static bool CreateSecurityAlarmCtrl(int instId, int relay, string name)
        {
            // The relay argument is sent as the relayOut query parameter.
            bool ret = false;
            // instId and relay are written as plain integers; only the name is URL-encoded.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "Util/AddSecurityAlarmCtrl?instId="
                 + instId.ToString() + "&name=" + HttpUtility.UrlEncode(name) + "&relayOut=" + relay.ToString());
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // Only an exact "true" body counts as success.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateSecurityAlarmCtrl() Created ok");
                    }
                    // Other bodies than "true" and "false" return false without a log entry.
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateSecurityAlarmCtrl() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateSecurityAlarmCtrl() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Create Hot Water Control in ECApi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool CreateHotWaterCtrl(int instId, string name)
        {
            // Sends only the installation id and name; the endpoint takes no further settings from
            // this method.
            bool ret = false;
            // The name is URL-encoded, so spaces become '+'.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl +
                            "Util/AddHotWaterCtrl?instId=" + instId.ToString() + "&name=" + HttpUtility.UrlEncode(name));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // An exact, case-sensitive match with "true" sets the result.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateHotWaterCtrl() Created ok");
                    }
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateHotWaterCtrl() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including error statuses, end here as false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateHotWaterCtrl() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Create Heat Control Type 1 in ECApi, returning true if ok
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="name"></param>
        /// <param name="tempIn"></param>
        /// <param name="humiIn"></param>
        /// <param name="actOut"></param>
        /// <param name="actCool"></param>
        /// <param name="type"></param>
        /// <param name="regMode"></param>
        /// <param name="outExtra"></param>
        /// <param name="tempExtra"></param>
        /// <param name="timedOnOut"></param>
        /// <returns></returns>
        public static bool CreateHeatCtrl1(int instId, string name, int tempIn, int humiIn,
            int actOut, int actCool, int type, int regMode,
            string outExtra, string tempExtra, int timedOnOut)
        {
            // The method is named CreateHeatCtrl1, but it calls the AddHeatCtrl2 endpoint.
            bool ret = false;
            // The eleven placeholders {0}–{10} follow the argument order; name, outExtra and
            // tempExtra are the only URL-encoded values, and the remaining integers are written as
            // plain numbers.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + string.Format("Util/AddHeatCtrl2?instId={0}&name={1}&tempIn={2}&humiIn={3}&actOut={4}&actCool={5}&type={6}&regMode={7}&outExtra={8}&tempExtra={9}&timedOnOut={10}",
                            instId, HttpUtility.UrlEncode(name), tempIn, humiIn, actOut, actCool, type, regMode, HttpUtility.UrlEncode(outExtra), HttpUtility.UrlEncode(tempExtra), timedOnOut));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            // Ten-second limit on the blocking request.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // Only the body "true" gives success.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateHeatCtrl1() Created ok");
                    }
                    // Other unexpected bodies return false silently.
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateHeatCtrl1() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception returns false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateHeatCtrl1() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Create HC5 in Softcontrol
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        public static bool CreateG120(string mac)
        {
            // Registers the given mac with the server and returns true only for a "true" body.
            bool ret = false;
            // The mac is URL-encoded, so a value such as "AA:BB" is sent as "AA%3aBB".
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "util/AddSccG120?mac=" + HttpUtility.UrlEncode(mac));
            httpRequest.Headers.Add("SoftControlApiKey", GlobalUserLoginIn.TokenId != "" ?
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                GlobalUserLoginIn.TokenId : "");
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The same exact-string success test as the other creators.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateG120() Created ok");
                    }
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateG120() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures of any kind return false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateG120() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Checks if a mac exists in Server
        /// </summary>
        /// <param name="mac"></param>
        /// <returns>-1 on error, 0 if the mac is not recognised, 1 if it is valid and free, 2 if an installation already uses it</returns>
        public static int CheckMacAtServer(string mac)
        {
            // Stays 0 unless the body is exactly "1" or "2", so 0 covers both an unrecognised mac
            // and any other reply such as "0" or free text.
            int checkValue = 0;
            // The header for this call always has two encrypted parts followed by a trailing
            // semicolon and carries no token, so it is the same whether or not anyone is logged
            // in.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "util/SccG120CheckMac?mac=" + HttpUtility.UrlEncode(mac));
            // WITHOUT tokenId security, do not send third parameter
            // NO TOKEN -> USER NOT LOGGED IN
            httpRequest.Headers.Add("SoftControlApiKey", HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";");
            // Ten-second limit; a timeout yields -1.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The body is compared as a whole string, with no trimming or parsing.
                    string res = streamReader.ReadToEnd();
                    if (res == "1") checkValue = 1; // MAC REGISTERED AND FREE
                    if (res == "2") checkValue = 2; // MAC USED BY AN INSTALLATION
                }
            }

            catch (Exception ex)
            {
                // Error statuses, timeouts and connection failures all map to -1.
                checkValue = -1; // ERROR 
                Log.log.Error(string.Format("[F1_CloudCom] CheckMacAtServer() Exception:{0}", ex));
            }
            return checkValue;
        }

        /// <summary>
        /// Checks if user is available
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool CheckUserAvailableAtServer(string user)
        {
            // Returns true only when the server answers exactly "true".
            bool ret = false;
            // The user name is only URL-encoded here, while CreateUser and SetRole encrypt it
            // before sending.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "auth2/CheckAvailable?UserName=" + HttpUtility.UrlEncode(user));
            // WITHOUT tokenId security, do not send third parameter
            // NO TOKEN -> USER NOT LOGGED IN
            httpRequest.Headers.Add("SoftControlApiKey", HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";");
            // Ten-second limit on the request.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The success message logged below reuses the creators' wording even though
                    // nothing is created here.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CheckUserAvailableAtServer() Created ok");
                    }
                    // Only the literal "false" is logged; other bodies return false silently.
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CheckUserAvailableAtServer() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed request returns false, the same value as "not available", so callers
                // cannot tell the two apart from the result.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CheckUserAvailableAtServer() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Creates a user in DB
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="u"></param>
        /// <returns></returns>
        public static bool CreateUser(int instId, User u)
        {
            // Returns true only for an exact "true" body.
            bool ret = false;
            string encryptedUserName, encryptedPassword;
            // User name and password are encrypted with the shared AES key, then placed in the
            // query as encryptMessage returns them, without UrlEncode, while the header parts pass
            // through UrlDecode instead.
            encryptedUserName = new AES_ALGORITHM().encryptMessage(u.userName, Cloud.CloudCom.DataSecurity.AES_Key);
            encryptedPassword = new AES_ALGORITHM().encryptMessage(u.password, Cloud.CloudCom.DataSecurity.AES_Key);
            // Name, email and phone are URL-encoded in plain text; InstallationId ties the new
            // user to instId.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "auth2/CreateUser?InstallationId=" +
                instId.ToString() + "&UserName=" + encryptedUserName + "&Name=" + HttpUtility.UrlEncode(u.name) + "&Email=" + HttpUtility.UrlEncode(u.eMail) + "&Phone=" + HttpUtility.UrlEncode(u.cellPhone) + "&Password=" + encryptedPassword);
            // WITHOUT tokenId security, do not send third parameter
            // NO TOKEN -> USER NOT LOGGED IN
            httpRequest.Headers.Add("SoftControlApiKey", HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";");

            // No Timeout is set for this request, so HttpWebRequest's default of 100 seconds
            // applies instead of the ten seconds used by the other calls.
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // The same exact-string comparison as the other boolean calls.
                    string res = streamReader.ReadToEnd();
                    if (res == "true")
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] CreateUser() Created ok");
                    }
                    if (res == "false")
                    {
                        ret = false;
                        Log.log.Error(string.Format("[F1_CloudCom] CreateUser() result false, response:{0}", httpResponse.StatusCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception returns false.
                ret = false;
                Log.log.Error(string.Format("[F1_CloudCom] CreateUser() Exception:{0}", ex));
            }
            return ret;
        }

        /// <summary>
        /// Add a role to a user previously created on DB
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="state"></param>
        /// <param name="usr"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool SetRole(int instId, bool state, User usr, string role)
        {
            bool ret = false;
            // PARAMETERS state = add -> 1, remove -> 0 
            string st = state ? "AddRoleToUser" : "RemoveRoleFromUser";
            // Only the user's name is taken from usr; it is encrypted the same way as in
            // CreateUser.
            string encryptedUserName;
            encryptedUserName = new AES_ALGORITHM().encryptMessage(usr.userName, Cloud.CloudCom.DataSecurity.AES_Key);
            // Example: state true, role "Admin", instId 5 give
            // "auth2/AddRoleToUser?UserName=<encrypted>&InstallationId=5&Role=Admin"; state false
            // swaps the route to RemoveRoleFromUser with the same parameters.
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(Commonsettings.EcapiBaseUrl + "auth2/" + st +
                "?UserName=" + encryptedUserName + "&InstallationId=" + instId.ToString() + "&Role=" + HttpUtility.UrlEncode(role));
            // WITHOUT tokenId security, do not send third parameter
            // NO TOKEN -> USER NOT LOGGED IN
            httpRequest.Headers.Add("SoftControlApiKey", HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(GlobalUserLoginIn.userName, Cloud.CloudCom.DataSecurity.AES_Key)) + ";" +
                HttpUtility.UrlDecode(new AES_ALGORITHM().encryptMessage(userType, Cloud.CloudCom.DataSecurity.AES_Key)) + ";");
            // Ten-second limit on the request.
            httpRequest.Timeout = 10000;
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    // bool.Parse ignores case and surrounding whitespace, so "True" and " true "
                    // also succeed here, unlike the exact comparisons in the other methods; any
                    // other body throws FormatException, which is caught.
                    if (bool.Parse(streamReader.ReadToEnd()))
                    {
                        ret = true;
                        Log.log.Info("[F1_CloudCom] SetRole() Created ok");
                    }
                    else
                        Log.log.Error(string.Format("[F1_CloudCom] SetRole() result false, response:{0}", httpResponse.StatusCode));
                }
            }
            catch (Exception ex)
            {
                // ret is still false here, so exceptions and unparseable bodies both return false.
                Log.log.Error(string.Format("[F1_CloudCom] SetRole() Exception:{0}", ex));
            }
            return ret;
        }
    }
}
