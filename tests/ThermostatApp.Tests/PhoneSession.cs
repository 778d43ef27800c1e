using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThermostatApp.Phone;
using ThermostatApp.ViewModels;
using ThermostatServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThermostatApp.Tests
{
    /// <summary>
    /// The app started as the phone starts it, against a server stand-in of its own, with the phone's
    /// settings in a folder of their own. Commands name what they touch by the text of its line.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        static readonly string data = Path.Combine(Path.GetTempPath(), "thermostat-tests-" + Environment.ProcessId);
        static readonly HttpClient http = new HttpClient();

        static PhoneSession()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            // The test's thread waits on the phone; spare pool threads keep the app's short delays on time.
            ThreadPool.SetMinThreads(16, 16);
        }

        public CloudServer Server { get; } = new CloudServer();
        public Device Phone { get; private set; }
        public string Screen => Phone.Screen;

        public PhoneSession()
        {
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            Launch();
        }

        /// <summary>Starts the app again, as after the process was ended: its statics are new.</summary>
        public string Launch()
        {
            typeof(VMLocator).GetField("deviceList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            VMLocator.CurrentUser = null;
            typeof(Pages.DeviceListPage).GetProperty("IsFirstTimeLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            Phone = Device.Launch(Server.Url);
            return Screen;
        }

        public void Dispose()
        {
            // The app goes to the background, which stops its refresh timer: no later session sees its ticks.
            Phone.Run("sleep");
            Server.Dispose();
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Phone.Run(command);
            }
            return Screen;
        }

        /// <summary>The number of the first numbered line that holds the text.</summary>
        public int NumberOf(string text)
        {
            var line = Screen.Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith("[") && l.Contains(text));
            Assert.True(line != null, "no numbered line with \"" + text + "\" on the screen:\n" + Screen);
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        public string Tap(string text) => Do("tap " + NumberOf(text));

        public string Type(string text, string value) => Do($"type {NumberOf(text)} {value}");

        public string Set(string text, string value) => Do($"set {NumberOf(text)} {value}");

        /// <summary>Calls the cloud as the app would; for making accounts and thermostats a test starts from.</summary>
        public JObject Call(object request) =>
            JObject.Parse(http.PostAsync(Server.Url + "/lorbefen/api/call", new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
                .Result.Content.ReadAsStringAsync().Result);

        /// <summary>Makes an account with the given thermostats and returns its token.</summary>
        public string Account(string name, params string[] thermostats)
        {
            Call(new { action = "createUser", login = name, password = "secret1", name, email = name + "@mail.test" });
            var token = (string)Call(new { action = "login", username = name, password = "secret1" })["Token"];
            foreach (var key in thermostats)
            {
                Call(new { type = "addThermostat", uniqueKey = key, token });
            }
            return token;
        }

        /// <summary>Signs in on the login screen.</summary>
        public string SignIn(string name, string password = "secret1")
        {
            Type("\"Username\"", name);
            Type("\"Password\"", password);
            return Tap("LOGIN");
        }

        /// <summary>Shows the screen again until the condition holds, for what the app does after a wait of its own
        /// (the side menu acts 300 ms after it closes).</summary>
        public string Until(Func<bool> condition)
        {
            for (var i = 0; i < 20 && !condition(); i++)
            {
                Do("show");
            }
            return Screen;
        }
    }
}
