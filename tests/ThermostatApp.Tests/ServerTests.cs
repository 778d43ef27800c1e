/*
 * Talks to a CloudServer over real HTTP, posting JSON to its single call endpoint and reading the
 * JSON reply, to check the account, sharing, ownership, schedule and request-format rules the app
 * relies on. xUnit makes a new instance for each test, so each test gets a fresh server and
 * client, and Dispose shuts both down. SignUp creates a user and returns the login token that
 * later calls pass as token or licenseKey. The server's Output lines let tests read values it
 * writes there, such as the reset code and device tokens.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThermostatServer;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>The rules of the server stand-in that the app's requests rest on.</summary>
    public class ServerTests : IDisposable
    {
        readonly CloudServer server = new CloudServer();
        readonly HttpClient http = new HttpClient();

        public void Dispose()
        {
            server.Dispose();
            http.Dispose();
        }

        /// <summary>
        /// A string request is posted unchanged, so a test can control the exact JSON; anything
        /// else is serialized first. Both .Result calls block until the reply arrives, and the body
        /// is then parsed.
        /// </summary>
        JObject Call(object request) =>
            JObject.Parse(http.PostAsync(server.Url + "/lorbefen/api/call", new StringContent(request as string ?? JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
                .Result.Content.ReadAsStringAsync().Result);

        string SignUp(string name)
        {
            // Each account gets the password secret1 and an e-mail built from its name, and the
            // token comes from a separate login call.
            Assert.True((bool)Call(new { action = "createUser", login = name, password = "secret1", name, email = name + "@mail.test" })["Success"]);
            return (string)Call(new { action = "login", username = name, password = "secret1" })["Token"];
        }

        /// <summary>
        /// Lists the unique_key of each thermostat that the token's user can see.
        /// </summary>
        string[] Keys(string token) =>
            Call(new { action = "getThermostats", token })["thermostats"].Select(t => (string)t["unique_key"]).ToArray();

        [Fact]
        public void SignInChecksPasswordAndTokenAndResetCodeWorks()
        {
            SignUp("alice");
            // A wrong password fails, and an unknown token returns a message naming both user and
            // token.
            var bad = Call(new { action = "login", username = "alice", password = "wrong12" });
            Assert.False((bool)bad["Success"]);
            var expired = (string)Call(new { action = "getThermostats", token = "nope" })["Message"];
            Assert.Contains("user", expired);
            Assert.Contains("token", expired);

            // The first reset call, with e-mail and user name, issues a code, which the server
            // writes as the last word of its last Output line.
            Assert.True((bool)Call(new { action = "accountResetPassword", userKey = "k", email = "alice@mail.test", username = "alice" })["Success"]);
            var code = server.Output.Last().Split(' ').Last();
            // A different code is refused, while the issued one sets the new password, which login
            // then accepts.
            Assert.False((bool)Call(new { action = "accountResetPassword", code = "000", newPassword = "newpass1", username = "alice" })["Success"]);
            Assert.True((bool)Call(new { action = "accountResetPassword", code, newPassword = "newpass1", username = "alice" })["Success"]);
            Assert.True((bool)Call(new { action = "login", username = "alice", password = "newpass1" })["Success"]);
        }

        [Fact]
        public void UserSeesOwnedAndSharedThermostatsOnly()
        {
            string alice = SignUp("alice"), bob = SignUp("bob");
            // addThermostat is sent under type instead of action. The key belongs to alice only,
            // so bob can neither list nor read it.
            Call(new { type = "addThermostat", uniqueKey = "A1", token = alice });
            Assert.Empty(Keys(bob));
            Assert.False((bool)Call(new { action = "thermostatGetDetail", uniqueKey = "A1", token = bob })["Success"]);

            // Sharing calls use method and pass the owner's token as licenseKey, and a list that
            // names an unknown user fails.
            Assert.False((bool)Call(new { method = "thermostatSetShareWith", uniqueKey = "A1", licenseKey = alice, userName = "bob,nobody" })["Success"]);
            Assert.True((bool)Call(new { method = "thermostatSetShareWith", uniqueKey = "A1", licenseKey = alice, userName = "bob" })["Success"]);
            Assert.Equal(new[] { "A1" }, Keys(bob));
            Assert.True((bool)Call(new { action = "thermostatGetDetail", uniqueKey = "A1", token = bob })["Success"]);

            // An empty user-name list withdraws the share.
            Call(new { method = "thermostatSetShareWith", uniqueKey = "A1", licenseKey = alice, userName = "" });
            Assert.Empty(Keys(bob));
        }

        [Fact]
        public void HeldKeyCannotBeAddedAndRemovedThermostatLeavesAccount()
        {
            string alice = SignUp("alice"), bob = SignUp("bob");
            // A key already on one account cannot be added to another until the owner removes it;
            // after that, bob can add it.
            Assert.True((bool)Call(new { type = "addThermostat", uniqueKey = "A1", token = alice })["Success"]);
            Assert.False((bool)Call(new { type = "addThermostat", uniqueKey = "A1", token = bob })["Success"]);

            Assert.True((bool)Call(new { action = "removeThermostat", uniqueKey = "A1", token = alice })["Success"]);
            Assert.Empty(Keys(alice));
            Assert.True((bool)Call(new { type = "addThermostat", uniqueKey = "A1", token = bob })["Success"]);
            Assert.Equal(new[] { "A1" }, Keys(bob));
        }

        [Fact]
        public void Gen0IsSchedulePeriodInForceNow()
        {
            var token = SignUp("alice");
            Call(new { type = "addThermostat", uniqueKey = "A1", token });
            // Every day: wake 0:00, leave 6:00, return 12:00, sleep 18:00 (hour, minute, cool, heat).
            var schedule = Enumerable.Range(0, 112).Select(i => (i % 4) switch { 0 => i / 4 % 4 * 6, 1 => 0, 2 => 80, _ => 60 + i / 16 }).ToArray();
            // The schedule is sent under method, with the token as licenseKey.
            Assert.True((bool)Call(new { method = "thermostatSetSchedule", uniqueKey = "A1", licenseKey = token, schedule })["Success"]);

            // GEN0 counts periods from Monday 00:00: DayOfWeek is shifted so Monday is 0 and
            // Sunday 6, multiplied by 4, and the six-hour period is added; e.g. Wednesday 14:00
            // gives 2 × 4 + 2 = 10.
            var now = DateTime.Now;
            var state = Call(new { action = "thermostatGetDetail", uniqueKey = "A1", token })["Detail"]["CurrentState"];
            Assert.Equal(((int)now.DayOfWeek + 6) % 7 * 4 + now.Hour / 6, (int)state["GEN0"]);
            // Sunday's WHT and WC read back the values sent: 60 + 6 = 66 and 80.
            Assert.Equal(66, (int)state["SUWHT"]);
            Assert.Equal(80, (int)state["SUWC"]);
        }

        [Fact]
        public void RequestShapesTheAppSendsAreAccepted()
        {
            var token = SignUp("alice");
            // Both the login shape (device_token, device_type) and the later shape
            // (newdevicetoken, OSType) are accepted, and each token shows up in Output.
            Assert.True((bool)Call(new { action = "setDeviceToken", token, device_token = "tok-login", device_type = "Android" })["Success"]);
            Assert.True((bool)Call(new { action = "setDeviceToken", token, newdevicetoken = "tok-new", OSType = "Android" })["Success"]);
            Assert.Contains(server.Output, l => l.Contains("tok-login"));
            Assert.Contains(server.Output, l => l.Contains("tok-new"));

            Call(new { type = "addThermostat", uniqueKey = "A1", token });
            // The app places the extra fields as a raw JSON array.
            var raw = "{\"action\":\"getThermostats\",\"parameter\":[\"MD\",\"CF\",\"RMT\"],\"token\":\"" + token + "\"}";
            // RMT comes back as the string "72" for a newly added thermostat.
            Assert.Equal("72", (string)Call(raw)["thermostats"][0]["RMT"]);

            // Positions 0, 2, 4 and 5 of the mode data land in MD, SCH, CST and HST, as the last
            // check shows. The LockMode set through thermostatSetFields reads back as LKD.
            Assert.True((bool)Call(new { action = "thermostatSetModeData", uniqueKey = "A1", token, value = new[] { 2, 0, 1, 0, 50, 44 } })["Success"]);
            Assert.True((bool)Call(new { action = "thermostatSetFields", uniqueKey = "A1", token, value = new { LockMode = 1 } })["Success"]);
            // Vacations are sent under type as a scheduleData array, and the get call returns them
            // in the same shape.
            Assert.True((bool)Call(new { type = "thermostatSetVacationSchedule", uniqueKey = "A1", token, scheduleData = new[] { new { name = "Trip", start = "2030-01-01", end = "2030-01-09" } } })["Success"]);
            Assert.Equal("Trip", (string)Call(new { type = "thermostatGetVacationSchedule", uniqueKey = "A1", token })["scheduleData"][0]["name"]);
            var state = Call(new { action = "thermostatGetDetail", uniqueKey = "A1", token })["Detail"]["CurrentState"];
            Assert.Equal(new[] { 2, 1, 50, 44, 1 }, new[] { "MD", "SCH", "CST", "HST", "LKD" }.Select(f => (int)state[f]));
        }
    }
}
