/*
 * Covers the details screen's profile, sharing, removal and apply-to-all actions, and adding a
 * thermostat or passing router credentials through the multi-page setup. Details, Menu and Setup
 * carry a session to a starting screen. Thermostats logs in again through the API to list an
 * account's thermostat keys, and Red counts the fields marked invalid. Results are checked on the
 * server's thermostats and router fields as well as on the screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>The thermostat's profile, sharing, removal and apply-to-all; adding a thermostat and connecting it to the router.</summary>
    public class ProfileShareAddTests
    {
        /// <summary>
        /// The 112 state field names (7 days × 4 periods × 4 items), in day, then period, then item
        /// order; this matches the flat 112-value schedule the apply-to-all test sends.
        /// </summary>
        static readonly string[] ScheduleFields =
            (from day in new[] { "M", "T", "W", "TH", "F", "SA", "SU" }
             from period in new[] { "W", "L", "R", "S" }
             from item in new[] { "H", "M", "C", "HT" }
             select day + period + item).ToArray();

        /// <summary>Signs in as alice, who has the given thermostats, and opens the details of one of them.</summary>
        static PhoneSession Details(string key, params string[] keys)
        {
            // key picks the row to open, and keys are all the account's thermostats; with more
            // than one, sign-in lands on the list where that row is tapped.
            var s = new PhoneSession();
            s.Account("alice", keys);
            s.SignIn("alice");
            s.Tap("row " + key);
            s.Tap("systemi.png");
            Assert.Contains("== DeviceDetails ==", s.Screen);
            return s;
        }

        /// <summary>
        /// Logs in again with the shared password to get a fresh token, then returns the unique
        /// keys getThermostats lists for that user, in the server's order.
        /// </summary>
        static string[] Thermostats(PhoneSession s, string name) =>
            s.Call(new { action = "getThermostats", token = (string)s.Call(new { action = "login", username = name, password = "secret1" })["Token"] })["thermostats"]
                .Select(t => (string)t["unique_key"]).ToArray();

        static int Red(string screen) => Regex.Matches(screen, @"\(red\)").Count;

        /// <summary>Opens a side menu item; the menu acts 300 ms after it closes, so the screen is shown again until it has.</summary>
        static string Menu(PhoneSession s, string item, string expect)
        {
            s.Do("menu");
            s.Tap("row " + item);
            // At most 20 re-renders, then whatever is shown is returned; callers assert on the
            // result.
            for (var i = 0; i < 20 && !s.Screen.Contains(expect); i++)
            {
                s.Do("show");
            }
            return s.Screen;
        }

        /// <summary>From the message page to the router password's Next.</summary>
        static string Setup(PhoneSession s, string router, string password)
        {
            // Three pages come before the router list; the chosen router's password is then typed
            // and sent with Next.
            s.Tap("button NEXT");
            s.Tap("button Next");
            s.Tap("button Next");
            s.Tap("row " + router);
            s.Type("\"Router password\"", password);
            return s.Tap("button Next");
        }

        [Fact]
        public void ProfileIsKeptAndShownAndEmptyNameOrBadZipAlerts()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                // KEY1's profile then has an empty name field, and its list row is reached by the
                // "Mode:" text every row carries, tapping the first match.
                s.Server.Thermostats["KEY1"].Name = "";
                s.SignIn("alice");
                s.Tap("Mode:");
                s.Tap("systemi.png");
                s.Tap("Thermostat Profile");
                // Fields 3 and 4 get a description and a zip of 12; the first Apply flags only the
                // empty name, the second only the zip, and only 10001 saves.
                s.Do("type 3 Downstairs", "type 4 12");
                var screen = s.Tap("button Apply");
                Assert.Contains("alert: Invalid Fields", screen);
                Assert.Contains("entry \"\" =  (red)", screen);
                Assert.Equal(1, Red(screen));
                s.Tap("button Close");
                s.Type("entry \"\" = ", "Hall");
                screen = s.Tap("button Apply");
                Assert.Contains("alert: Invalid Fields", screen);
                Assert.Contains("= 12 (red)", screen);
                s.Tap("button Close");
                s.Type("= 12", "10001");
                Assert.Contains("== DeviceDetails ==", s.Tap("button Apply"));
                var t = s.Server.Thermostats["KEY1"];
                Assert.Equal(new[] { "Hall", "Downstairs", "10001" }, new[] { t.Name, t.Description, t.ZipCode });
                Assert.Contains("Hall", s.Do("back"));
                Assert.Contains("row Hall", Menu(s, "My Thermostats", "row Hall"));
            }
        }

        [Fact]
        public void SharedUserSeesThermostatUntilSharingStops()
        {
            using (var s = Details("KEY1", "KEY1", "KEY2"))
            {
                s.Account("bob");
                // Sharing with bob puts KEY1, and only KEY1, on bob's account; stopping sharing
                // takes it off both the screen and his account.
                s.Tap("Share Thermostat Control");
                s.Tap("plus.png");
                s.Type("username of the authorized user", "bob");
                Assert.Contains("row bob", s.Tap("button Add"));
                Assert.Equal(new[] { "KEY1" }, Thermostats(s, "bob"));
                s.Tap("row bob");
                Assert.DoesNotContain("row bob", s.Tap("STOP SHARING"));
                Assert.Empty(Thermostats(s, "bob"));
            }
        }

        [Fact]
        public void RemovedThermostatIsGoneFromAccountAndList()
        {
            using (var s = Details("KEY2", "KEY1", "KEY2", "KEY3"))
            {
                // No on the prompt keeps KEY2 on the server; Yes takes it off alice's account,
                // leaving KEY1 and KEY3 in order.
                s.Tap("Remove Thermostat from Account");
                s.Tap("button Remove");
                s.Tap("button No");
                Assert.True(s.Server.Thermostats.ContainsKey("KEY2"));
                s.Tap("button Remove");
                s.Tap("button Yes");
                Assert.Equal(new[] { "KEY1", "KEY3" }, Thermostats(s, "alice"));
                var list = Menu(s, "My Thermostats", "row KEY3");
                Assert.Contains("row KEY3", list);
                Assert.DoesNotContain("row KEY2", list);
            }
        }

        [Fact]
        public void ApplyToAllCopiesWeeklyScheduleToOtherThermostats()
        {
            using (var s = new PhoneSession())
            {
                var token = s.Account("alice", "KEY1", "KEY2", "KEY3");
                // 16 values per day for 7 days; two of each day's values depend on d, so every day
                // differs and days copied out of place would fail the check.
                var schedule = Enumerable.Range(0, 7).SelectMany(d => new[] { 5, d * 5, 80, 66, 9, 0, 86, 60, 17, 30, 79, 69, 23, d, 81, 63 }).ToArray();
                Assert.True((bool)s.Call(new { type = "thermostatSetSchedule", uniqueKey = "KEY2", token, schedule })["Success"]);
                s.SignIn("alice");
                s.Tap("row KEY2");
                s.Tap("systemi.png");
                // Checking Weekly Schedule and tapping DONE copies KEY2's schedule to KEY1 and
                // KEY3, compared field by field in ScheduleFields order.
                s.Tap("Apply Settings to All Thermostats");
                s.Set("checkbox Weekly Schedule", "on");
                Assert.Contains("== DeviceDetails ==", s.Tap("button DONE"));
                foreach (var key in new[] { "KEY1", "KEY3" })
                {
                    Assert.Equal(schedule, ScheduleFields.Select(f => s.Server.Thermostats[key].State[f]));
                }
            }
        }

        [Fact]
        public void AddWithScanPutsThermostatOnAccountAndList()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                s.SignIn("alice");
                Menu(s, "Add thermostat to account", "== AddDevicePage ==");
                // The scan fills the ID field with the scanned text; after Add the setup pages
                // run, and DONE returns to a list holding the new row.
                Assert.Contains("== ZXingScannerPage ==", s.Tap("button Scan"));
                Assert.Contains("\"Thermostat ID on label\" = NEWKEY9", s.Do("scan NEWKEY9"));
                s.Type("\"Name of the thermostat\"", "Den");
                s.Type("\"Description\"", "Upstairs");
                s.Type("\"Zip Code or Postal Code\"", "10001");
                Assert.Contains("== MessagePage ==", s.Tap("button Add"));
                Assert.Contains("Success", Setup(s, "HomeRouter", "routerpw1"));
                Assert.Contains("row Den", s.Tap("button DONE"));
                var t = s.Server.Thermostats["NEWKEY9"];
                // The new thermostat belongs to alice with the typed profile and the chosen
                // router's name, and the server holds the router password.
                Assert.Equal(new[] { "alice", "Den", "Upstairs", "10001", "HomeRouter" }, new[] { t.Owner, t.Name, t.Description, t.ZipCode, t.Ssid });
                Assert.Equal("routerpw1", s.Server.RouterPassword);
            }
        }

        [Fact]
        public void ConnectToRouterHandsRouterAndPasswordToThermostat()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                s.SignIn("alice");
                Menu(s, "Connect thermostat to router", "== MessagePage ==");
                // Without adding a thermostat, the same setup pages hand the router name and
                // password to the server.
                Assert.Contains("has taken the router's password", Setup(s, "Office-2G", "officepw"));
                Assert.Equal(new[] { "Office-2G", "officepw" }, new[] { s.Server.RouterSsid, s.Server.RouterPassword });
            }
        }

        [Fact]
        public void AddFormMarksInvalidFieldsAndRouterListReadsJsonAndScanXml()
        {
            // The items resource is a static that every test shares, so its value is kept here and
            // restored in finally even when an assert fails.
            var itemsUrl = Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE;
            try
            {
                using (var s = new PhoneSession())
                {
                    s.Account("alice", "KEY1", "KEY2");
                    s.SignIn("alice");
                    Menu(s, "Add thermostat to account", "== AddDevicePage ==");
                    // An empty form flags 4 fields; after ID, name, description and a zip of 12
                    // are filled in, only the zip stays red.
                    var screen = s.Tap("button Add");
                    Assert.Contains("alert: Invalid Fields", screen);
                    Assert.Equal(4, Red(screen));
                    s.Tap("button Close");
                    s.Do("type 2 NEWKEY9", "type 4 Den", "type 5 Upstairs", "type 6 12");
                    screen = s.Tap("button Add");
                    Assert.Equal(1, Red(screen));
                    Assert.Contains("= 12 (red)", screen);
                    s.Tap("button Close");
                    s.Type("= 12", "10001");
                    s.Tap("button Add");
                    s.Tap("button NEXT");
                    s.Tap("button Next");
                    var routers = s.Tap("button Next");
                    // With the items resource reachable, each network shows its own security type.
                    Assert.Contains("row HomeRouter | WPA2", routers);
                    Assert.Contains("row OldLink | WEP", routers);
                    Assert.Contains("row CafeGuest | Open", routers);

                    // With the resource pointed at a path named missing.json on the server, the
                    // list shows only Secured or Open, and the open network connects with no
                    // password typed.
                    Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE = s.Server.Url + "/missing.json";
                    s.Do("back");
                    routers = s.Tap("button Next");
                    Assert.Contains("row HomeRouter | Secured", routers);
                    Assert.Contains("row OldLink | Secured", routers);
                    Assert.Contains("row CafeGuest | Open", routers);
                    s.Tap("row CafeGuest");
                    Assert.Contains("Success", s.Tap("button Next"));
                    Assert.Equal("CafeGuest", s.Server.RouterSsid);
                }
            }
            finally
            {
                Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE = itemsUrl;
            }
        }
    }
}
