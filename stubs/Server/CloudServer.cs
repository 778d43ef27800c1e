// Stand-in of the thermostat cloud, the thermostat's setup access point and the weather service (not the real ones).
// One HttpListener on 127.0.0.1 serves all three; the state is kept in memory and every answer is computed from it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ThermostatServer
{
    public class User
    {
        public string UserName, Password, Name, Email, DeviceToken, DeviceType, ResetCode;
    }

    /// <summary>
    /// A simulated thermostat. State holds the DeviceState fields the app reads, by their names.
    /// </summary>
    public class Thermostat
    {
        public string Key, Owner, Name, Description = "", ZipCode = "", Ssid, AuthType, AlertEmail = "0", AlertMobile = "0";
        public int ID;
        public List<string> SharedWith = new List<string>();
        public Dictionary<string, int> State;
        public JArray Vacations = new JArray(), Alerts;
        public DateTime Updated = DateTime.Now;
        // null while the thermostat is online; otherwise the time it was last seen.
        public DateTime? OfflineSince;
    }

    public class CloudServer : IDisposable
    {
        static readonly string[] Days = { "M", "T", "W", "TH", "F", "SA", "SU" }, Periods = { "W", "L", "R", "S" }, Items = { "H", "M", "C", "HT" };
        static readonly string[] AlertTypes = { "CHANGE_FILTER", "FAIL_TO_COOL", "FAIL_TO_HEAT", "HIGH_SET_POINT", "HIGH_TEMP", "LOW_SET_POINT", "LOW_TEMP" };
        // thermostatSetFields: the names ItemValueCalculation.GetUpdateValue sends, and the state field each sets.
        static readonly Dictionary<string, string> Fields = new Dictionary<string, string>
        {
            ["SystemMode"] = "MD", ["FanMode"] = "FAN", ["HumidityMode"] = "HUST", ["AwayMode"] = "VACST",
            ["LockMode"] = "LKD", ["ScheduleEnable"] = "SCH", ["ResetAlarms"] = "GEN9"
        };
        const StringComparison IgnoreCase = StringComparison.OrdinalIgnoreCase;

        readonly HttpListener listener = new HttpListener();
        readonly object sync = new object();
        readonly Random random = new Random();
        readonly JArray networks;
        readonly Dictionary<string, double> weather;
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        int lastId;

        public readonly Dictionary<string, User> Users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Thermostat> Thermostats = new Dictionary<string, Thermostat>();
        /// <summary>Every line the server printed to its console (e-mails it would send, the router joined).</summary>
        public readonly List<string> Output = new List<string>();
        /// <summary>The router the thermostat took at setup (POST / with action Add).</summary>
        public string RouterSsid, RouterPassword;
        /// <summary>e.g. http://127.0.0.1:5080 (no trailing slash).</summary>
        public string Url { get; }

        /// <summary>Starts listening on 127.0.0.1; port 0 picks a free port.</summary>
        public CloudServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            networks = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "networks.json")));
            weather = JsonConvert.DeserializeObject<Dictionary<string, double>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "weather.json")));
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Listen);
        }

        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--port");
            using (var server = new CloudServer(i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : 5080))
            {
                server.Print("Thermostat cloud, access point and weather stand-in listening on " + server.Url + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        public void Print(string line)
        {
            lock (Output)
                Output.Add(line);
            Console.WriteLine(line);
        }

        async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            string body = new StreamReader(request.InputStream).ReadToEnd(), path = request.Url.AbsolutePath, type = "application/json", answer;
            int status = 200;
            try
            {
                lock (sync)
                {
                    if (request.HttpMethod == "POST" && path == "/lorbefen/api/call")
                        answer = Cloud(body).ToString();
                    else if (request.HttpMethod == "GET" && path == "/availablenetworks.json")
                        answer = new JArray(networks.Select((n, index) => { var o = (JObject)n.DeepClone(); o["Index"] = (index + 1).ToString(); return o; })).ToString();
                    else if (request.HttpMethod == "GET" && path == "/ws" && request.Url.Query == "?SCAN")
                    {
                        type = "text/xml";
                        answer = new XElement("ws_scan", networks.Select(n => new XElement("rec",
                            new XElement("ssid", (string)n["SSID"]), new XElement("bssid", (string)n["BSSID"]), new XElement("rssi", (string)n["RSSI"]),
                            new XElement("sec", (string)n["Security"]), new XElement("band", (int)n["Chnl"] > 14 ? "5GHz" : "2.4GHz"),
                            new XElement("chnl", (string)n["Chnl"])))).ToString();
                    }
                    else if (request.HttpMethod == "POST" && path == "/")
                        answer = JoinRouter(body, request.QueryString).ToString();
                    else if (request.HttpMethod == "GET" && path == "/data/2.5/weather")
                        answer = Weather(request.QueryString, out status).ToString();
                    else
                    {
                        status = 404;
                        answer = Fail("Not found: " + request.HttpMethod + " " + request.Url.PathAndQuery).ToString();
                    }
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = Fail(e.Message).ToString();
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        #region Cloud

        JObject Cloud(string body)
        {
            JObject r;
            try { r = JObject.Parse(body); }
            catch (JsonException) { return Fail("The request is not JSON"); }
            string action = Str(r, "action") ?? Str(r, "type") ?? Str(r, "method") ?? "", token = Str(r, "token") ?? Str(r, "licenseKey"), key = Str(r, "uniqueKey");
            User u;
            switch (action)
            {
                case "createUser":
                    string login = Str(r, "login") ?? Str(r, "username");
                    if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(Str(r, "password")))
                        return Fail("User name and password are required");
                    if (Users.ContainsKey(login))
                        return Fail("The user name " + login + " is taken");
                    Users[login] = new User { UserName = login, Password = Str(r, "password"), Name = Str(r, "name"), Email = Str(r, "email") };
                    return Ok();
                case "login":
                    if (!Users.TryGetValue(Str(r, "username") ?? "", out u) || u.Password != Str(r, "password"))
                        return Fail("Invalid user name or password");
                    token = Guid.NewGuid().ToString("N");
                    tokens[token] = u.UserName;
                    return Ok(new JObject { ["Token"] = token, ["UserName"] = u.UserName, ["Name"] = u.Name, ["Email"] = u.Email });
                case "accountForgetUserName":
                    var found = Users.Values.Where(x => string.Equals(x.Email, Str(r, "email"), IgnoreCase)).ToList();
                    if (found.Count == 0)
                        return Fail("No account has this e-mail address");
                    found.ForEach(x => Print($"E-mail to {x.Email}: your user name is {x.UserName}"));
                    return Ok();
                case "accountResetPassword":
                    string code = Str(r, "code"), name = Str(r, "username");
                    if (code == null)
                    {
                        if (!Users.TryGetValue(name ?? "", out u) || !string.Equals(u.Email, Str(r, "email"), IgnoreCase))
                            return Fail("The user name and e-mail do not match an account");
                        u.ResetCode = random.Next(100000, 1000000).ToString();
                        Print($"E-mail to {u.Email}: the code to reset the password of {u.UserName} is {u.ResetCode}");
                        return Ok();
                    }
                    u = Users.Values.FirstOrDefault(x => x.ResetCode == code && (name == null || string.Equals(x.UserName, name, IgnoreCase)));
                    if (u == null)
                        return Fail("The code is not valid");
                    if (string.IsNullOrEmpty(Str(r, "newPassword")))
                        return Fail("A new password is required");
                    u.Password = Str(r, "newPassword");
                    u.ResetCode = null;
                    return Ok();
            }

            if (token == null || !tokens.TryGetValue(token, out var userName))
                return Fail("Invalid user token");
            u = Users[userName];
            Thermostat t = null;
            if (action.StartsWith("thermostat") || action == "removeThermostat")
            {
                if (!Thermostats.TryGetValue(key ?? "", out t) || !(t.Owner == u.UserName || t.SharedWith.Contains(u.UserName)))
                    return Fail("The thermostat " + key + " is not on this account");
                if (action.Contains("Set"))
                    t.Updated = DateTime.Now;
            }
            switch (action)
            {
                case "setDeviceToken":
                    u.DeviceToken = Str(r, "device_token") ?? Str(r, "newdevicetoken");
                    u.DeviceType = Str(r, "device_type") ?? Str(r, "OSType");
                    Print($"Push device token of {u.UserName}: {u.DeviceToken} ({u.DeviceType})");
                    return Ok();
                case "accountChangeEmail":
                case "accountChangePassword":
                    string value = action == "accountChangeEmail" ? Str(r, "newEmail") ?? Str(r, "email") : Str(r, "newPassword");
                    if (Str(r, "password") != u.Password)
                        return Fail("The current password is not correct");
                    if (string.IsNullOrEmpty(value))
                        return Fail("A new value is required");
                    if (action == "accountChangeEmail")
                        u.Email = value;
                    else
                        u.Password = value;
                    return Ok();
                case "getThermostats":
                    var p = r["parameter"];
                    if (p?.Type == JTokenType.String && ((string)p).StartsWith("["))
                        p = JArray.Parse((string)p);
                    var extra = p is JArray a ? a.Select(x => (string)x).ToList() : new List<string>();
                    return Ok(new JObject
                    {
                        ["thermostats"] = new JArray(Thermostats.Values.Where(x => x.Owner == u.UserName || x.SharedWith.Contains(u.UserName)).OrderBy(x => x.ID).Select(x =>
                        {
                            var o = new JObject
                            {
                                ["ID"] = x.ID, ["Name"] = x.Name, ["Description"] = x.Description, ["ZipCode"] = x.ZipCode, ["unique_key"] = x.Key,
                                ["model_name"] = Model(x), ["Owned"] = x.Owner == u.UserName ? 1 : 0, ["Online"] = x.OfflineSince == null ? 1 : 0
                            };
                            var state = CurrentState(x);
                            foreach (var f in extra.Where(state.ContainsKey))
                                o[f] = state[f].ToString();
                            return o;
                        }))
                    });
                case "addThermostat":
                    if (string.IsNullOrWhiteSpace(key))
                        return Fail("A thermostat ID is required");
                    if (Thermostats.TryGetValue(key, out t))
                        return Fail(t.Owner == u.UserName ? "The thermostat is already on this account" : "The thermostat is held by another account");
                    Thermostats[key] = new Thermostat
                    {
                        Key = key, ID = ++lastId, Owner = u.UserName, Name = key, State = FactoryState(),
                        Alerts = new JArray(AlertTypes.Select(x => new JObject { ["alert_type"] = x, ["enabled"] = 0, ["nValue"] = "0" }))
                    };
                    return Ok();
                case "removeThermostat":
                    // The owner gives the thermostat up (a later add starts from its factory state); a shared user leaves it.
                    if (t.Owner == u.UserName)
                        Thermostats.Remove(t.Key);
                    else
                        t.SharedWith.Remove(u.UserName);
                    return Ok();
                case "thermostatGetDetail":
                    var now = DateTime.Now;
                    return Ok(new JObject
                    {
                        ["unique_key"] = t.Key,
                        ["Detail"] = new JObject
                        {
                            ["ID"] = t.ID, ["Name"] = t.Name, ["Description"] = t.Description, ["ZipCode"] = t.ZipCode, ["unique_key"] = t.Key,
                            ["model_id"] = Model(t), ["user_id"] = t.Owner, ["last_online"] = Time(t.OfflineSince ?? now),
                            ["last_update"] = Time(t.Updated), ["server_time"] = Time(now), ["CurrentState"] = JObject.FromObject(CurrentState(t))
                        }
                    });
                case "thermostatSetModeData":
                    // value = system mode, fan, schedule mode, 0, cool setpoint, heat setpoint (HeatCoolSetpointHelper), kept as sent.
                    if (!(r["value"] is JArray v) || v.Count < 6)
                        return Fail("value must hold mode, fan, schedule, 0, cool and heat setpoints");
                    t.State["MD"] = (int)v[0];
                    t.State["FAN"] = (int)v[1];
                    t.State["SCH"] = (int)v[2];
                    t.State["CST"] = (int)v[4];
                    t.State["HST"] = (int)v[5];
                    return Ok();
                case "thermostatSetFields":
                    if (!(r["value"] is JObject fields) || !fields.HasValues)
                        return Fail("value must name the fields to set");
                    var unknown = fields.Properties().FirstOrDefault(x => !Fields.ContainsKey(x.Name));
                    if (unknown != null)
                        return Fail("Unknown field " + unknown.Name);
                    foreach (var f in fields.Properties())
                        t.State[Fields[f.Name]] = f.Name == "ResetAlarms" ? 0 : (int)f.Value;
                    return Ok();
                case "thermostatSetBlock":
                    // The block the app sends is the away (vacation) block; its first value turns Away on or off.
                    if (!(r["block"] is JArray block) || block.Count == 0 || block.Count != (int?)r["blockLength"])
                        return Fail("block must hold blockLength values");
                    t.State["VACST"] = (int)block[0];
                    return Ok();
                case "thermostatSetSchedule":
                    // Seven days from Monday, each wake, leave, return, sleep as hour, minute, cool, heat (ScheduleViewModel).
                    if (!(r["schedule"] is JArray s) || s.Count != 112)
                        return Fail("schedule must hold 112 values");
                    for (int i = 0; i < 112; i++)
                        t.State[Days[i / 16] + Periods[i / 4 % 4] + Items[i % 4]] = (int)s[i];
                    return Ok();
                case "thermostatGetVacationSchedule":
                    return Ok(new JObject { ["scheduleData"] = t.Vacations.DeepClone() });
                case "thermostatSetVacationSchedule":
                    if (!(r["scheduleData"] is JArray list) || list.Any(x => string.IsNullOrEmpty(Str(x as JObject, "name"))))
                        return Fail("scheduleData must list vacations, each with a name");
                    t.Vacations = list;
                    return Ok();
                case "thermostatSetProfile":
                    // From the profile page: name, description, zipCode; from the add flow: zipCode, ssid, authType.
                    t.Name = Str(r, "name") ?? t.Name;
                    t.Description = Str(r, "description") ?? t.Description;
                    t.ZipCode = Str(r, "zipCode") ?? t.ZipCode;
                    t.Ssid = Str(r, "ssid") ?? t.Ssid;
                    t.AuthType = Str(r, "authType") ?? t.AuthType;
                    return Ok();
                case "thermostatGetShareWith":
                    return Ok(new JObject { ["shareWith"] = new JArray(t.SharedWith.Select(x => new JObject { ["UserName"] = x, ["Name"] = Users[x].Name })) });
                case "thermostatSetShareWith":
                    if (t.Owner != u.UserName)
                        return Fail("Only the owner can share this thermostat");
                    var names = (Str(r, "userName") ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToList();
                    var stranger = names.FirstOrDefault(x => !Users.ContainsKey(x) || string.Equals(x, u.UserName, IgnoreCase));
                    if (stranger != null)
                        return Fail("No other account is named " + stranger);
                    t.SharedWith = names.Select(x => Users[x].UserName).Distinct().ToList();
                    return Ok();
                case "thermostatGetAlerts":
                    return Ok(new JObject { ["alerts"] = t.Alerts.DeepClone(), ["email"] = t.AlertEmail, ["mobile"] = t.AlertMobile });
                case "thermostatSetAlert":
                    // alerts: a list of {alert_type, enabled, nValue}, or one alert's fields in the request itself; email and mobile ("1" on) optional.
                    var changes = r["alerts"] as JArray ?? (r["alert_type"] != null ? new JArray(r) : new JArray());
                    var bad = changes.FirstOrDefault(x => !t.Alerts.Any(y => (string)y["alert_type"] == (string)x["alert_type"]));
                    if (bad != null)
                        return Fail("Unknown alert type " + bad["alert_type"]);
                    foreach (var c in changes)
                    {
                        var alert = t.Alerts.First(y => (string)y["alert_type"] == (string)c["alert_type"]);
                        alert["enabled"] = (int?)c["enabled"] ?? (int)alert["enabled"];
                        alert["nValue"] = Str(c as JObject, "nValue") ?? (string)alert["nValue"];
                    }
                    t.AlertEmail = Str(r, "email") ?? t.AlertEmail;
                    t.AlertMobile = Str(r, "mobile") ?? t.AlertMobile;
                    return Ok();
            }
            return Fail("Unknown action " + action);
        }

        static Dictionary<string, int> FactoryState()
        {
            var s = new Dictionary<string, int>
            {
                ["MD"] = 0, ["CF"] = 0, ["RMT"] = 72, ["HST"] = 68, ["CST"] = 76, ["FAN"] = 0, ["HUST"] = 40, ["SCH"] = 0, ["VACST"] = 0,
                ["LKD"] = 0, ["MXH"] = 90, ["MNH"] = 45, ["DB"] = 2, ["GEN14"] = 255, ["GEN15"] = 255, ["GEN16"] = 255, ["GEN17"] = 255,
                ["RMH"] = 40, ["F100H"] = 0, ["F1H"] = 0, ["FLT"] = 3, ["OUTST"] = 0, ["GEN0"] = 0, ["GEN9"] = 0, ["GEN10"] = 0,
                ["GEN11"] = 0, ["MODEL5"] = 49, ["MODEL10"] = 2
            };
            // The same day every day: wake 6:00, leave 8:00, return 18:00, sleep 22:00 (hour, minute, cool, heat).
            int[] day = { 6, 0, 78, 70, 8, 0, 85, 62, 18, 0, 78, 70, 22, 0, 82, 62 };
            for (int i = 0; i < 112; i++)
                s[Days[i / 16] + Periods[i / 4 % 4] + Items[i % 4]] = day[i % 16];
            return s;
        }

        /// <summary>
        /// The state with GEN0 set to the schedule period in force now (day*4+period, Monday first): the one whose start
        /// lies least far back in the week.
        /// </summary>
        static Dictionary<string, int> CurrentState(Thermostat t)
        {
            var now = DateTime.Now;
            int minute = ((int)now.DayOfWeek + 6) % 7 * 1440 + now.Hour * 60 + now.Minute;
            t.State["GEN0"] = Enumerable.Range(0, 28).OrderBy(i =>
            {
                string name = Days[i / 4] + Periods[i % 4];
                return (minute - (i / 4 * 1440 + t.State[name + "H"] * 60 + t.State[name + "M"]) + 7 * 1440 * 2) % (7 * 1440);
            }).First();
            return t.State;
        }

        static string Model(Thermostat t) => $"Model {t.State["MODEL10"]}-{t.State["MODEL5"]}";

        static string Time(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");

        static string Str(JObject o, string name) => o?[name] is JValue v && v.Value != null ? v.ToString() : null;

        static JObject Ok(JObject answer = null)
        {
            var o = new JObject { ["Success"] = true };
            if (answer != null)
                o.Merge(answer);
            return o;
        }

        static JObject Fail(string message) => new JObject { ["Success"] = false, ["Message"] = message };

        #endregion

        #region Setup access point and weather

        /// <summary>POST / with action Add: the thermostat takes the router chosen (ssid) and its password (password or code).</summary>
        JObject JoinRouter(string body, NameValueCollection query)
        {
            var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (body.TrimStart().StartsWith("{"))
                foreach (var p in JObject.Parse(body).Properties())
                    f[p.Name] = p.Value.ToString();
            else
                foreach (var q in new[] { HttpUtility.ParseQueryString(body), query })
                    foreach (string k in q.AllKeys.Where(k => k != null))
                        f[k] = q[k];
            if (!f.TryGetValue("action", out var action) || action != "Add")
                return Fail("Unknown action " + action);
            f.TryGetValue("ssid", out var ssid);
            var password = f.TryGetValue("password", out var pw) ? pw : f.TryGetValue("code", out pw) ? pw : null;
            var network = networks.FirstOrDefault(n => (string)n["SSID"] == ssid);
            if (network == null)
                return Fail("The thermostat does not see the network " + ssid);
            if ((string)network["Security"] != "0" && string.IsNullOrEmpty(password))
                return Fail("The network " + ssid + " is secured: a password is required");
            RouterSsid = ssid;
            RouterPassword = password;
            Print("Access point: the thermostat joins the router " + ssid);
            return Ok();
        }

        JObject Weather(NameValueCollection query, out int status)
        {
            var zip = (query["zip"] ?? "").Split(',')[0].Trim();
            if (!weather.TryGetValue(zip, out var celsius))
            {
                status = 404;
                return new JObject { ["cod"] = 404, ["message"] = "city not found" };
            }
            status = 200;
            var units = query["units"];
            var temp = units == "imperial" ? celsius * 9 / 5 + 32 : units == "metric" ? celsius : celsius + 273.15;
            var hour = DateTime.Now.Hour;
            // The public service returns the observed conditions, coordinates, wind, sunrise,
            // sunset and the place's name, with its day or night icon set by that place's sun.
            // Here the condition is always clear sky (800), name holds the zip, and main holds
            // only temp. The icon follows the server clock's hour, day from 6 through 17: at 18:30
            // it gives 01n.
            return new JObject
            {
                ["weather"] = new JArray(new JObject { ["id"] = 800, ["icon"] = hour >= 6 && hour < 18 ? "01d" : "01n" }),
                ["main"] = new JObject { ["temp"] = Math.Round(temp, 2) }, ["name"] = zip, ["cod"] = 200
            };
        }

        #endregion
    }
}
