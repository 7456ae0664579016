// The cloud (ECAPI) part of the stand-in: the Util and api paths CloudCom calls. api/{kind} is a
// store of what the program sends, listed by installation; the Util paths create the same
// objects from their query strings. MACs are known once util/AddSccG120 registered them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TelriVex.Stubs
{
    public partial class CloudServer
    {
        /// <summary>
        /// The registered MACs (upper case, '-' separated) and the installation using each, 0
        /// while it is free.
        /// </summary>
        readonly Dictionary<string, int> macs = new Dictionary<string, int>();

        partial void RegisterCloud()
        {
            foreach (string kind in new[] { "PowerNetworks", "PowerTariffs" })
                foreach (JObject reference in data[kind])
                    Add(kind, (JObject)reference.DeepClone(), 0);
            fallbacks.Add(Resource);

            routes["GET util/AddSccG120"] = r =>
            {
                string mac = Mac(r.Query["mac"]);
                if (macs.ContainsKey(mac))
                    return Text(false);
                macs[mac] = 0;
                return Text(true);
            };
            routes["GET util/SccG120CheckMac"] = r =>
            {
                int inst;
                return Text(!macs.TryGetValue(Mac(r.Query["mac"]), out inst) ? 0 : inst == 0 ? 1 : 2);
            };
            routes["GET util/SccG120CreateInstallation"] = r =>
            {
                string mac = Mac(r.Query["mac"]);
                int used;
                if (!macs.TryGetValue(mac, out used) || used != 0)
                    return Text(0);
                int inst = NewInstallation(r.Query);
                macs[mac] = inst;
                JObject scc = Add("SccG120", new JObject { ["MacAddress"] = mac, ["Type"] = 0, ["Device"] = new JObject { ["Name"] = r.Query["name"] } }, inst).Body;
                Add("SccCnf", new JObject { ["scc"] = scc.DeepClone(), ["Hc5mrCnt"] = V(r.Query["hc5cnt"]), ["HeatCtrlType"] = V(r.Query["heatCtrlType"]), ["Rs485Config"] = null }, inst);
                return Text(inst);
            };
            routes["GET util/CreateVirtualInstallation"] = r => Text(NewInstallation(r.Query));
            routes["GET Util/ValidateCarCharger"] = r =>
                Text(!Kind("CarChargers").Any(i => i.InstId.ToString() != r.Query["instId"] && (string)i.Body["Identifier"] == r.Query["address"]));

            UtilCreate("AddHeatPump", "HeatPumps", q => new JObject { ["Device"] = Device(q, "adr"), ["type"] = V(q["type"]) });
            UtilCreate("AddVentilation3", "VentilationCtrls", q => new JObject { ["Device"] = Device(q, "adr"), ["type"] = V(q["type"]) });
            UtilCreate("AddHotWaterCtrl", "HotWaterCtrls", q => new JObject { ["Device"] = Device(q, null) });
            UtilCreate("AddStageComponent", "StageComponents", q => new JObject { ["Device"] = Device(q, null), ["Type"] = V(q["type"]) });
            UtilCreate("AddValmeRaWorker", "ValmeRaWorkers", q => new JObject { ["Device"] = new JObject { ["Name"] = "ValmeRaWorker" } });
            UtilCreate("AddSecurityAlarmCtrl", "SecurityAlarmCtrls", q => new JObject
            {
                ["Device"] = Device(q, null),
                ["RelayOutput"] = V(q["relayOut"]),
                ["DelayTime"] = V(q["delayTime"] ?? "0")
            });
            UtilCreate("AddOnOffCtrl2", "OnOffCtrls", q => new JObject
            {
                ["Device"] = Device(q, "adr"),
                ["Type"] = V(q["type"]),
                ["RelayOutput"] = V(q["out1"]),
                ["RelayOutput2"] = V(q["out2"]),
                ["CfgActivityTime"] = V(q["timeAutoOff"]),
                ["CfgConditionLimit"] = V(q["conditionLimit"]),
                ["CfgConditionSelection"] = V(q["conditionSelection"]),
                ["CfgConditionSelectionIdx"] = V(q["conditionSelectionIdx"]),
                ["CfgConditionDirection"] = V(q["conditionDirection"])
            });
            UtilCreate("AddHeatCtrl2", "HeatCtrls", q => new JObject
            {
                ["Device"] = Device(q, null),
                ["TemperatureInput"] = V(q["tempIn"]),
                ["HumidityInput"] = V(q["humiIn"]),
                ["ActuatorOutput"] = V(q["actOut"]),
                ["ActuatorOutputCooling"] = V(q["actCool"]),
                ["Type"] = V(q["type"]),
                ["RegulatingMode"] = V(q["regMode"]),
                ["ActuatorOutputExtra"] = q["outExtra"],
                ["TemperatureInputExtra"] = q["tempExtra"],
                ["TimedOnActiveOutput"] = V(q["timedOnOut"])
            });
            UtilCreate("AddTemperatureSensor5_V2", "TemperatureSensor5s", q =>
            {
                JArray points = new JArray();
                JObject sensor = new JObject { ["Device"] = new JObject { ["Name"] = q["devName"], ["DataPoints"] = points } };
                for (int n = 1; n <= 5; n++)
                {
                    points.Add(new JObject { ["Id"] = ++lastId, ["NamePlacement"] = q["name" + n] });
                    sensor["Temperature" + n + "Available"] = V(q["t" + n]);
                    sensor["Temperature" + n + "Input"] = V(q["tempIn" + n]);
                }
                return sensor;
            });
            routes["GET Util/ConnectPowerNetwork"] = r => SetOnInstallation(r, "PowerNetworkId", "powerNetworkId");
            routes["GET Util/ConnectPowerTariff"] = r => SetOnInstallation(r, "PowerTariffId", "powerTariffId", "CustomerType", "customerType");

            routes["POST api/DeviceEvents/PostDeviceEventList"] = r =>
                Json(new JArray(r.Body.Select(e => Add("DeviceEvents", (JObject)e, InstOf(e, r.Query)).Body)));
            routes["GET api/DeviceEventSubscribes/Simple"] = r => Json(Kind("DeviceEventSubscribes").Where(i => i.InstId.ToString() == r.Query["instId"]).Select(i => new JObject
            {
                ["deviceId"] = i.Body.SelectToken("Device.Id"),
                ["function"] = i.Body["EventFunction"],
                ["eventNo"] = i.Body.SelectToken("dEvent.Event") ?? new JValue(0)
            }));
            routes["GET api/SquidLinkDevices"] = r => Json(store.Where(k => k.Key.StartsWith("Sld", StringComparison.OrdinalIgnoreCase)).SelectMany(k => k.Value)
                .Where(i => i.InstId.ToString() == r.Query["instId"]).Select(i => i.Body["SquidLinkDevice"]));
            routes["POST api/VirtualPowerPlants"] = r =>
            {
                Item plant = Add("VirtualPowerPlants", (JObject)r.Body, InstOf(r.Body, r.Query));
                foreach (JObject inverter in plant.Body["PowerInverters"]?.OfType<JObject>() ?? new JObject[0])
                    inverter["Id"] = Add("PowerInverters", (JObject)inverter.DeepClone(), plant.InstId).Id;
                return Json(plant.Body);
            };
            routes["POST api/SysCmd"] = r =>
            {
                int inst;
                if (!deviceInst.TryGetValue(int.Parse(r.Query["deviceId"]), out inst))
                    return Refuse(404, "No such device");
                JObject command = (JObject)r.Body;
                command["DeviceId"] = int.Parse(r.Query["deviceId"]);
                return Json(Add("SysCmds", command, inst).Body);
            };
            routes["POST api/Login"] = r =>
            {
                string name = Decrypt((string)r.Body["UserName"]), password = Decrypt((string)r.Body["Password"]);
                UserAccount user = Users.FirstOrDefault(u => u.UserName == name && u.Password == password);
                if (user == null)
                    return Refuse(401, "Wrong user name or password");
                user.TokenId = Guid.NewGuid().ToString("N");
                return Json(new { user.UserName, user.TokenId, user.Roles, user.InstallationId });
            };
        }

        /// <summary>
        /// api/{kind}: POST stores, GET lists by instId (any other query key is a JSON path in the
        /// stored object, e.g. scc.Id). api/{kind}/{id}: GET, PUT (id -1 stores a new one) and
        /// DELETE.
        /// </summary>
        Reply Resource(Request r)
        {
            string[] parts = r.Path.Split('/');
            if (parts.Length < 2 || parts.Length > 3 || !parts[0].Equals("api", StringComparison.OrdinalIgnoreCase))
                return null;
            List<Item> items = Kind(parts[1]);
            if (parts.Length == 2 && r.Method == "POST")
                return Json(Add(parts[1], (JObject)r.Body, InstOf(r.Body, r.Query)).Body);
            if (parts.Length == 2 && r.Method == "GET")
            {
                IEnumerable<Item> found = items;
                foreach (string key in r.Query.AllKeys)
                    found = key == "instId" ? found.Where(i => i.InstId.ToString() == r.Query[key]) : found.Where(i => i.Body.SelectToken(key)?.ToString() == r.Query[key]);
                return Json(found.Select(i => i.Body));
            }
            int id;
            if (parts.Length == 2 || !int.TryParse(parts[2], out id))
                return null;
            if (r.Method == "PUT" && id == -1)
                return Json(Add(parts[1], (JObject)r.Body, InstOf(r.Body, r.Query)).Body);
            Item item = items.FirstOrDefault(i => i.Id == id);
            if (item == null)
                return Refuse(404, parts[1] + " " + id + " is not stored");
            if (r.Method == "DELETE")
                items.Remove(item);
            if (r.Method == "PUT")
            {
                // The object keeps its id, its device's id and the fields the program does not send.
                JObject body = (JObject)r.Body;
                body["Id"] = id;
                foreach (JProperty kept in item.Body.Properties().Where(p => body[p.Name] == null).ToList())
                    body[kept.Name] = kept.Value.DeepClone();
                if (body["Device"] is JObject && item.Body["Device"] is JObject)
                    body["Device"]["Id"] = item.Body["Device"]["Id"];
                item.Body = body;
            }
            return Json(item.Body);
        }

        /// <summary>
        /// The installation an object belongs to: the query's instId, else the installation it
        /// names, else the installation of a device it refers to.
        /// </summary>
        int InstOf(JToken body, NameValueCollection query)
        {
            int inst;
            if (int.TryParse(query["instId"], out inst))
                return inst;
            foreach (JToken id in body.SelectTokens("$..Installation.Id").Concat(body.SelectTokens("$..InstallationId")))
                if (id.Type == JTokenType.Integer && (int)id > 0)
                    return (int)id;
            foreach (JToken id in body.SelectTokens("$..Device.Id").Concat(body.SelectTokens("$..deviceId")))
                if (id.Type == JTokenType.Integer && deviceInst.TryGetValue((int)id, out inst))
                    return inst;
            return 0;
        }

        int NewInstallation(NameValueCollection query)
        {
            Item inst = Add("Installations", new JObject { ["Name"] = query["name"], ["AdrCountry"] = query["country"], ["AdrCity"] = query["city"], ["ExtraInformation"] = null }, 0);
            inst.InstId = inst.Id;
            return inst.Id;
        }

        /// <summary>
        /// A Util path that stores an object of the kind built from the query, in the existing
        /// installation instId.
        /// </summary>
        void UtilCreate(string path, string kind, Func<NameValueCollection, JObject> build)
        {
            routes["GET Util/" + path] = r =>
            {
                int inst;
                if (!int.TryParse(r.Query["instId"], out inst) || !Kind("Installations").Any(i => i.Id == inst))
                    return Text(false);
                Add(kind, build(r.Query), inst);
                return Text(true);
            };
        }

        /// <summary>
        /// Sets fields of the installation instId from query keys, given as field, key pairs.
        /// </summary>
        Reply SetOnInstallation(Request r, params string[] fieldsAndKeys)
        {
            Item inst = Kind("Installations").FirstOrDefault(i => i.Id.ToString() == r.Query["instId"]);
            if (inst == null)
                return Text(false);
            for (int n = 0; n < fieldsAndKeys.Length; n += 2)
                inst.Body[fieldsAndKeys[n]] = V(r.Query[fieldsAndKeys[n + 1]]);
            return Text(true);
        }

        static JObject Device(NameValueCollection query, string addressKey)
        {
            JObject device = new JObject { ["Name"] = query["name"] };
            if (addressKey != null)
                device["Address"] = V(query[addressKey]);
            return device;
        }

        /// <summary>
        /// A query value as JSON: a number or true/false where it reads as one, else the text.
        /// </summary>
        static JToken V(string text)
        {
            long whole;
            double number;
            bool flag;
            if (long.TryParse(text, out whole))
                return whole;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            if (bool.TryParse(text, out flag))
                return flag;
            return text;
        }

        static string Mac(string mac)
        {
            return (mac ?? "").ToUpperInvariant().Replace(':', '-');
        }
    }
}
