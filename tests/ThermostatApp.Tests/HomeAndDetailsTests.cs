/*
 * Drives the thermostat app through PhoneSession: each test seeds alice's thermostat on the
 * server, signs in, then taps, sets and types on lines found by their text. It checks both the
 * rendered screen and the server's state fields. Home builds the common starting point, and TapNth
 * reaches repeated controls such as the second arrow. Two tests skip the screen and work on a
 * DeviceItem built in place, through HeatCoolSetpointHelper and HomeViewModel. The last test feeds
 * each details item's FormattedUpdateValue straight to thermostatSetFields to see which state
 * field and value the server keeps.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ThermostatApp.Models;
using ThermostatApp.ViewModels;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>The thermostat's home screen, its setpoints, system and fan mode, and the details list.</summary>
    public class HomeAndDetailsTests
    {
        /// <summary>A session signed in as alice with the thermostat KEY1 in the given state, on its home screen.</summary>
        static PhoneSession Home(Action<ThermostatServer.Thermostat> setUp = null)
        {
            // The setUp action runs on the server's thermostat before sign-in, so the app's first
            // load already sees the seeded state; with KEY1 the account's only thermostat, sign-in
            // opens its home screen rather than the list.
            var s = new PhoneSession();
            s.Account("alice", "KEY1");
            setUp?.Invoke(s.Server.Thermostats["KEY1"]);
            s.SignIn("alice");
            return s;
        }

        /// <summary>Taps the index-th (from 0) numbered line holding the text, e.g. the cool arrow after the heat arrow.</summary>
        static string TapNth(PhoneSession s, string text, int index)
        {
            // Only numbered lines ("[n] ...") count, ElementAt throws when fewer than index + 1
            // lines match, and the number in the first brackets is what gets tapped;
            // PhoneSession.Tap always takes the first match, which cannot reach the cool arrow.
            var line = s.Screen.Split('\n').Where(l => l.TrimStart().StartsWith("[") && l.Contains(text)).ElementAt(index);
            return s.Do("tap " + Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        [Fact]
        public void HomeScreenShowsTemperatureSetpointsWeatherLinksAndOfflineNote()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                var t = s.Server.Thermostats["KEY1"];
                t.ZipCode = "10001";
                t.State["MD"] = 2;
                // Every state field whose name ends in HT is set to 68, the heat value the KEY1
                // home screen is expected to show.
                foreach (var name in t.State.Keys.Where(k => k.EndsWith("HT")).ToList())
                    t.State[name] = 68;
                // KEY2 gets MD 3 and an OfflineSince an hour back, so its screen must show both
                // setpoints and the offline note, while KEY1 with MD 2 shows Heat To alone and no
                // note.
                s.Server.Thermostats["KEY2"].State["MD"] = 3;
                s.Server.Thermostats["KEY2"].OfflineSince = DateTime.Now.AddHours(-1);
                s.SignIn("alice");
                var home = s.Tap("row KEY1");
                Assert.Contains("== HomePageAndroid ==", home);
                Assert.Contains("72°", home);
                Assert.Contains("40°", home);
                Assert.Contains("Heat To:\n68°", home);
                Assert.DoesNotContain("Cool To:", home);
                Assert.Contains("button Running on Schedule", home);
                Assert.Contains("button Fan: Auto", home);
                Assert.DoesNotContain("Information is not current", home);

                // Switching thermostats goes through the side menu back to the list, then into
                // KEY2.
                s.Do("menu");
                home = s.Tap("row My Thermostats");
                home = s.Tap("row KEY2");
                Assert.Contains("Information is not current. Device has been offline.", home);
                Assert.Contains("Heat To:\n68°", home);
                Assert.Contains("Cool To:\n76°", home);
            }
        }

        [Fact]
        public void ArrowsChangeSetpointsWithinDeadbandApplySendsCancelReverts()
        {
            // With MD 3 both setpoints are shown, so index 0 of an arrow picks the heat arrow and
            // index 1 the cool arrow.
            using (var s = Home(t => t.State["MD"] = 3))
            {
                var state = s.Server.Thermostats["KEY1"].State;
                // Cool down once moves 76 to 75 on screen only, and Cancel must bring back the
                // server's 76.
                TapNth(s, "arrow_down.png", 1);
                Assert.Contains("Cool To:\n75°", s.Screen);
                var home = s.Tap("button Cancel");
                Assert.Contains("Cool To:\n76°", home);
                // Seven heat steps take 68 to 75; past 74 the cool setpoint is pushed from 76 to
                // 77 to keep the gap, yet the server still holds CST 76 until Apply sends both.
                for (int i = 0; i < 7; i++)
                    TapNth(s, "arrow_up.png", 0);
                Assert.Contains("Heat To:\n75°", s.Screen);
                Assert.Contains("Cool To:\n77°", s.Screen);
                Assert.Equal(76, state["CST"]);
                home = s.Tap("button Apply");
                // The applied setpoints no longer match the schedule, so the link turns to
                // Schedule Override.
                Assert.Contains("button Schedule Override", home);
                Assert.Equal(75, state["HST"]);
                Assert.Equal(77, state["CST"]);
            }
        }

        [Fact]
        public void SystemModeChangedFromHomeLinkAndFromDetails()
        {
            using (var s = Home())
            {
                var state = s.Server.Thermostats["KEY1"].State;
                // From Off, choosing HEAT and one heat step (68 to 69) on the mode screen sends MD
                // 2 and HST 69 together on DONE.
                s.Tap("button System is Off");
                s.Tap("row HEAT");
                TapNth(s, "arrow_up.png", 0);
                var home = s.Tap("button DONE");
                Assert.Contains("Heat To:\n69°", home);
                Assert.Equal(2, state["MD"]);
                Assert.Equal(69, state["HST"]);

                // The same mode can be set from the details list; choosing COOL stores MD 1 and
                // the home screen then shows Cool To.
                s.Tap("button systemi.png");
                s.Tap("row System Mode");
                s.Tap("row COOL");
                var details = s.Tap("button DONE");
                Assert.Contains("row System Mode | Cool", details);
                Assert.Equal(1, state["MD"]);
                Assert.Contains("Cool To:\n76°", s.Do("back"));
            }
        }

        [Fact]
        public void FanModeHourlyAtLowSpeedKeptAndShownAfterReload()
        {
            using (var s = Home(t => t.State["MD"] = 2))
            {
                // Hourly with the low-speed switch on is stored as FAN 2 + 16, the low-speed flag
                // added to the mode value, and the link shows it as "Hourly  (Low)".
                s.Tap("button Fan: Auto");
                s.Tap("row Hourly");
                s.Set("switch Run at Low Speed", "on");
                var home = s.Tap("button DONE");
                Assert.Contains("button Fan: Hourly  (Low)", home);
                Assert.Equal(2 + 16, s.Server.Thermostats["KEY1"].State["FAN"]);

                // Relaunching and signing in again shows the fan mode is read back from the
                // server, not kept in the app.
                s.Launch();
                home = s.SignIn("alice");
                Assert.Contains("button Fan: Hourly  (Low)", home);
                s.Tap("button systemi.png");
                s.Tap("row Fan Mode");
                s.Tap("row On");
                s.Set("switch Run at Low Speed", "off");
                Assert.Contains("row Fan Mode | On", s.Tap("button DONE"));
                // On with low speed off is stored as FAN 1, with no 16 added.
                Assert.Equal(1, s.Server.Thermostats["KEY1"].State["FAN"]);

                // A refresh that fails keeps the thermostat: its fan link still opens the fan modes.
                s.Do("back");
                s.Server.Thermostats.Remove("KEY1");
                Assert.Contains("The thermostat KEY1 is not on this account", s.Tap("pull to refresh"));
                s.Tap("button OK");
                // After OK the link still reads "Fan: On", taken from the data loaded before the
                // failed refresh.
                Assert.Contains("row Hourly", s.Tap("button Fan: On"));
            }
        }

        [Fact]
        public void SettingsButtonOpensGroupedDetails()
        {
            using (var s = Home())
            {
                // Groups are read from the "-- name --" headers and must come in exactly this
                // order; each row string is "label | value" as shown for a thermostat in its
                // default state.
                var details = s.Tap("button systemi.png");
                Assert.Contains("== DeviceDetails ==", details);
                var groups = Regex.Matches(details, "-- (.*) --").Select(m => m.Groups[1].Value);
                Assert.Equal(new[] { "System Settings", "Schedule", "Lock / Unlock", "Alarm", "Operation Status", "Device Settings" }, groups);
                foreach (var row in new[] { "System Mode | Off", "Fan Mode | Auto", "Humidity | Set to 40%", "Run on Schedule | Yes", "Away | No",
                    "Weekly Schedule", "Lock | Unlocked", "Alarm Status | Normal", "Remote Sensor | Not Connected", "Filter Life | 0 Hours (100%)",
                    "Thermostat last online | Moments ago", "Thermostat Profile", "Remove Thermostat from Account" })
                {
                    Assert.Contains("row " + row, details);
                }
            }
        }

        [Fact]
        public void DetailItemsChangedAreKeptAndShown()
        {
            // GEN9 3 makes the details show "Reset Alarm | Alarm Detected", and resetting it must
            // bring GEN9 back to 0.
            using (var s = Home(t => { t.State["MD"] = 2; t.State["GEN9"] = 3; }))
            {
                var state = s.Server.Thermostats["KEY1"].State;
                s.Tap("button systemi.png");
                s.Tap("row Humidity");
                s.Set("picker", "42");
                s.Tap("button DONE");
                s.Tap("row Run on Schedule");
                // Turning Follow the 7-day schedule off stores SCH 1, the opposite sense of the
                // switch, and the home link then reads Schedule Deactivated.
                s.Set("switch Follow the 7-day schedule", "off");
                s.Tap("button DONE");
                s.Tap("row Lock");
                s.Set("switch Disable local control", "on");
                s.Tap("button DONE");
                s.Tap("row Reset Alarm | Alarm Detected");
                s.Set("switch Reset alarm condition", "on");
                var details = s.Tap("button DONE");
                foreach (var row in new[] { "Humidity | Set to 42%", "Run on Schedule | No", "Lock | Locked" })
                    Assert.Contains("row " + row, details);
                Assert.Equal(new[] { 42, 1, 1, 0 }, new[] { state["HUST"], state["SCH"], state["LKD"], state["GEN9"] });
                Assert.Contains("button Schedule Deactivated", s.Do("back"));

                s.Tap("button systemi.png");
                s.Tap("row Away");
                // Away on stores VACST 1, and the home link then reads Set to Away in place of
                // Schedule Deactivated.
                s.Set("switch Run vacation mode", "on");
                Assert.Contains("row Away | Yes", s.Tap("button DONE"));
                Assert.Equal(1, state["VACST"]);
                Assert.Contains("button Set to Away", s.Do("back"));
                // After a refresh the alarm row reads Normal, because the server's GEN9 was
                // cleared.
                s.Tap("pull to refresh");
                Assert.Contains("row Alarm Status | Normal", s.Tap("button systemi.png"));
            }
        }

        [Fact]
        public void SetpointRulesKeepLimitsAndDeadbandAndRevert()
        {
            // Heat 72 and cool 75 sit 3 apart with a deadband of 2 and a cool maximum of 76;
            // System_Mode 3 is the mode that applies the deadband.
            var d = new DeviceItem { MD = "3", System_Mode = 3, Heat_Setpoint = 72, Cool_Setpoint = 75, Deadband = 2, Minimum_Heat_Setpoint = 45,
                Maximum_Heat_Setpoint = 90, Minimum_Cool_Setpoint = 45, Maximum_Cool_Setpoint = 76 };
            var helper = new HeatCoolSetpointHelper(d);
            // Heat up to 73 leaves cool at 75 (gap 2), heat up to 74 pushes cool to 76, and a
            // further heat step would need cool 77, above the maximum, as would cool up, so both
            // stay at 74 and 76.
            helper.ChangeHeat(true);
            Assert.Equal((73, 75), (d.Heat_Setpoint, d.Cool_Setpoint));
            helper.ChangeHeat(true);
            Assert.Equal((74, 76), (d.Heat_Setpoint, d.Cool_Setpoint));
            helper.ChangeHeat(true);
            helper.ChangeCool(true);
            Assert.Equal((74, 76), (d.Heat_Setpoint, d.Cool_Setpoint));
            // Cool down to 75 pushes heat down to 73 to keep the deadband; RevertChanges then
            // restores the values from when the helper was built, 72 and 75.
            helper.ChangeCool(false);
            Assert.Equal((73, 75), (d.Heat_Setpoint, d.Cool_Setpoint));
            helper.RevertChanges();
            Assert.Equal((72, 75), (d.Heat_Setpoint, d.Cool_Setpoint));

            // Heat only: no deadband; the minimum stops the arrow.
            d.System_Mode = 2;
            d.Heat_Setpoint = 75;
            helper.ChangeHeat(true);
            Assert.Equal((76, 75), (d.Heat_Setpoint, d.Cool_Setpoint));
            d.Heat_Setpoint = 45;
            helper.ChangeHeat(false);
            Assert.Equal(45, d.Heat_Setpoint);
        }

        [Fact]
        public void BottomLinksFollowModeAwayScheduleAndFan()
        {
            // ScheduleList[4]'s return setpoints are set equal to the current 70 and 78, so a
            // scheduled mode reads Running on Schedule until a setpoint differs; Fan_Mode 2 reads
            // as Hourly.
            var d = new DeviceItem { System_Mode = 0, Heat_Setpoint = 70, Cool_Setpoint = 78, Schedule_Period = 4 * 4 + 2, Fan_Mode = 2 };
            d.ScheduleList[4].Return_Heat_Setpoint = 70;
            d.ScheduleList[4].Return_Cool_Setpoint = 78;
            var vm = new HomeViewModel { SelectedDevice = d };
            Assert.Equal("System is Off", vm.Link1);
            Assert.Equal("Fan: Hourly", vm.Link2);
            // System_Mode 0 reads System is Off whatever the schedule; in mode 3 a matching
            // schedule reads Running on Schedule, and cool 77 turns it into Schedule Override.
            d.System_Mode = 3;
            Assert.Equal("Running on Schedule", vm.Link1);
            d.Cool_Setpoint = 77;
            Assert.Equal("Schedule Override", vm.Link1);
            // In System_Mode 2 the changed cool setpoint no longer counts, so the link is back to
            // Running on Schedule; Schedule_Mode 1 and then Away_Mode 1 each take over in turn.
            d.System_Mode = 2;
            Assert.Equal("Running on Schedule", vm.Link1);
            d.Schedule_Mode = 1;
            Assert.Equal("Schedule Deactivated", vm.Link1);
            d.Away_Mode = 1;
            Assert.Equal("Set to Away", vm.Link1);
        }

        [Fact]
        public async Task DetailItemsSendTheValuesTheServerKeeps()
        {
            using (var s = Home(t => t.State["GEN9"] = 255))
            {
                // The details view model is built outside the UI from the device and details data
                // the signed-in app already loaded, and every item of every group is indexed by
                // ID.
                var device = VMLocator.DeviceListVM.SelectedDevice;
                var vm = new DeviceDetailsViewModel(device, VMLocator.DeviceListVM.SelectedDeviceDetailsData);
                await vm.Init(false);
                var items = vm.FormattedDetails.SelectMany(g => g).ToDictionary(i => i.ID);
                var state = s.Server.Thermostats["KEY1"].State;
                // Send serializes an item's FormattedUpdateValue for the given value, posts it as
                // thermostatSetFields for KEY1 with the app's token, requires Success and returns
                // what was sent.
                JObject Send(string id, int value)
                {
                    var sent = JObject.FromObject(items[id].FormattedUpdateValue(value));
                    Assert.True((bool)s.Call(new { action = "thermostatSetFields", uniqueKey = "KEY1", token = VMLocator.CurrentUser.Token, value = sent })["Success"]);
                    return sent;
                }

                // Run on Schedule is inverted: sending 1 stores SCH 0, and 0 stores SCH 1.
                Send("Run on Schedule", 1);
                Assert.Equal(0, state["SCH"]);
                Send("Run on Schedule", 0);
                Assert.Equal(1, state["SCH"]);
                Send("Lock", 1);
                Assert.Equal(1, state["LKD"]);
                Send("Humidity", 55);
                Assert.Equal(55, state["HUST"]);
                // With Fan_Speed_Mode 1 on the device, Fan Mode 1 goes out as 1 + 16 = 17.
                device.Fan_Speed_Mode = 1;
                Send("Fan Mode", 1);
                Assert.Equal(17, state["FAN"]);
                // Away 1 sends AwayMode 1, sets VACST 1 on the server and changes the device's
                // Schedule_Mode to 2 locally; Away 0 sets both back to 0.
                Assert.Equal(1, (int)Send("Away", 1)["AwayMode"]);
                Assert.Equal((1, 2), (state["VACST"], device.Schedule_Mode));
                Send("Away", 0);
                Assert.Equal((0, 0), (state["VACST"], device.Schedule_Mode));
                // Reset Alarm 1 sends ResetAlarms 1 and clears GEN9 from 255 to 0, while for 0 the
                // item produces no update at all.
                Assert.Equal(1, (int)Send("Reset Alarm", 1)["ResetAlarms"]);
                Assert.Equal(0, state["GEN9"]);
                Assert.Null(items["Reset Alarm"].FormattedUpdateValue(0));
            }
        }
    }
}
