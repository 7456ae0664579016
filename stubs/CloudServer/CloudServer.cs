// Stand-in for the servers TelriVex talks to: the cloud (ECAPI) server that CloudCom calls, the
// points service of PointSystemCom and the account service. It is not the real service: one
// HttpListener keeps in memory what the program sends, gives new ids and answers from what it
// holds. Users are created through the account service and through the cloud's GET
// auth2/CreateUser (the hidden test page's "Create test user"). Each service is a part of this
// class in its own file (CloudServer.Cloud.cs, CloudServer.Points.cs, CloudServer.Accounts.cs)
// that registers its routes.
// Start: mono CloudServer.exe http://127.0.0.1:5080/   (tests use StartOnFreePort)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelriVex.Stubs
{
    public partial class CloudServer : IDisposable
    {
        /// <summary>
        /// A request as a route sees it: Path has no leading '/' and no query, Body is the JSON
        /// sent (null when none).
        /// </summary>
        public class Request
        {
            public string Method;
            public string Path;
            public NameValueCollection Query;
            public JToken Body;
        }

        public class Reply
        {
            public int Status = 200;
            public string Text = "";
            public string ContentType = "text/plain";
        }

        /// <summary>
        /// A stored object: Body is what the program sent, with the Id given here.
        /// </summary>
        class Item
        {
            public int Id;
            public int InstId;
            public JObject Body;
        }

        /// <summary>
        /// A user account: the name and password are kept as read from the encrypted login.
        /// </summary>
        public class UserAccount
        {
            public string UserName;
            public string Password;
            public string Name;
            public string Email;
            public string Phone;
            public int InstallationId;
            public List<string> Roles = new List<string>();
            public string TokenId;
        }

        /// <summary>
        /// Read once: Mono's configuration is not safe to read while the listener reads it.
        /// </summary>
        static readonly string aesKey = ConfigurationManager.AppSettings["AesKey"];
        static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed "METHOD path", the case of the path ignored.
        /// </summary>
        readonly Dictionary<string, Func<Request, Reply>> routes = new Dictionary<string, Func<Request, Reply>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Asked in turn when no route has the path; each answers null for a path not its own.
        /// </summary>
        readonly List<Func<Request, Reply>> fallbacks = new List<Func<Request, Reply>>();
        readonly Dictionary<string, List<Item>> store = new Dictionary<string, List<Item>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The installation of each device id given out.
        /// </summary>
        readonly Dictionary<int, int> deviceInst = new Dictionary<int, int>();
        readonly object sync = new object();
        int lastId;
        /// <summary>
        /// CloudData.json beside the program: the feature point costs and the reference lists.
        /// </summary>
        readonly JObject data;

        public string BaseUrl { get; }
        /// <summary>
        /// The SoftControlApiKey header of the last request.
        /// </summary>
        public string LastApiKey { get; private set; }
        /// <summary>
        /// The users the logins are checked against; the account service adds to them.
        /// </summary>
        public List<UserAccount> Users { get; } = new List<UserAccount>();

        public CloudServer(string baseUrl)
        {
            BaseUrl = baseUrl;
            listener.Prefixes.Add(baseUrl);
            data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudData.json")));
            RegisterCloud();
            RegisterPoints();
            RegisterAccounts();
        }

        partial void RegisterCloud();
        partial void RegisterPoints();
        partial void RegisterAccounts();

        /// <summary>
        /// Starts a server on a free loopback port.
        /// </summary>
        public static CloudServer StartOnFreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            CloudServer server = new CloudServer("http://127.0.0.1:" + port + "/");
            server.Start();
            return server;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: mono CloudServer.exe http://127.0.0.1:5080/");
                return;
            }
            CloudServer server = new CloudServer(args[0]);
            server.Start();
            Console.WriteLine("Cloud stand-in listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                string text = new StreamReader(context.Request.InputStream).ReadToEnd();
                Request request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath.Trim('/'),
                    Query = context.Request.QueryString,
                    Body = text == "" ? null : JsonConvert.DeserializeObject<JToken>(text, jsonSettings)
                };
                lock (sync)
                {
                    LastApiKey = context.Request.Headers["SoftControlApiKey"];
                    Func<Request, Reply> route;
                    if (routes.TryGetValue(request.Method + " " + request.Path, out route))
                        reply = route(request);
                    else
                        reply = fallbacks.Select(f => f(request)).FirstOrDefault(r => r != null) ?? Refuse(404, "No such path: " + request.Path);
                }
            }
            catch (Exception ex)
            {
                reply = Refuse(500, ex.ToString());
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply.Text);
            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static Reply Text(object value)
        {
            return new Reply { Text = value is bool ? ((bool)value ? "true" : "false") : value.ToString() };
        }

        static Reply Json(object value)
        {
            return new Reply { Text = JsonConvert.SerializeObject(value), ContentType = "application/json" };
        }

        static Reply Refuse(int status, string why)
        {
            return new Reply { Status = status, Text = why };
        }

        List<Item> Kind(string kind)
        {
            List<Item> items;
            if (!store.TryGetValue(kind, out items))
                store[kind] = items = new List<Item>();
            return items;
        }

        /// <summary>
        /// Stores body as a new object of the kind: it gets a new Id, and so does each device in
        /// it that is not one given out before (a device given out before is a reference).
        /// </summary>
        Item Add(string kind, JObject body, int instId)
        {
            Item item = new Item { Id = ++lastId, InstId = instId, Body = body };
            body["Id"] = item.Id;
            // A ZigBee device (SquidLinkDevice) is a device of its own, which groups name by id.
            foreach (JObject device in body.SelectTokens("$..Device").Concat(body.SelectTokens("SquidLinkDevice")).OfType<JObject>().ToList())
            {
                if (!deviceInst.ContainsKey((int?)device["Id"] ?? 0))
                {
                    device["Id"] = ++lastId;
                    deviceInst[lastId] = instId;
                }
            }
            Kind(kind).Add(item);
            return item;
        }

        /// <summary>
        /// The stored objects of a kind that belong to the installation.
        /// </summary>
        public List<JObject> Stored(string kind, int instId)
        {
            lock (sync)
            {
                return Kind(kind).Where(i => i.InstId == instId).Select(i => i.Body).ToList();
            }
        }

        /// <summary>
        /// Adds a user that can log in with these credentials.
        /// </summary>
        public UserAccount AddUser(string userName, string password, int installationId, params string[] roles)
        {
            UserAccount user = new UserAccount { UserName = userName, Password = password, InstallationId = installationId, Roles = roles.ToList() };
            lock (sync)
            {
                Users.Add(user);
            }
            return user;
        }

        /// <summary>
        /// Reads a user name or password as TelriVex encrypts it (AES with the shared AesKey, zero
        /// IV, Base64). The program sends it URL-decoded, so a '+' may arrive as a space.
        /// </summary>
        public static string Decrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(aesKey);
                aes.IV = new byte[16];
                byte[] cipher = Convert.FromBase64String(text.Replace(' ', '+'));
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
