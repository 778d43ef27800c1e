/*
 * Drives a signed-in phone session through the weekly schedule, vacation and alert screens, then
 * checks what the server's thermostat KEY1 holds afterwards. It also tests on their own how
 * AlertModel turns a setting into display text and back. Most tests start from Details, and the
 * Week and Vacations helpers read the server's stored fields, so each check compares the screen
 * flow with the saved data. Screen actions find a control by its label text. Repeating a label, as
 * with "picker : 70", reaches the next control still showing it, because the one already changed
 * no longer does.
 */
using System;
using System.Linq;
using ThermostatApp.Models;
using ThermostatApp.ViewModels;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>Weekly schedule, vacation dates and set alerts, and the rules they rest on.</summary>
    public class ScheduleVacationAlertTests
    {
        /// <summary>
        /// Monday-first order, so Week's index 0 is Monday and 6 is Sunday. Each prefix is joined
        /// to a field name to form the state key, e.g. "SU" + "WHT" gives "SUWHT", the key
        /// ServerTests reads directly.
        /// </summary>
        static readonly string[] Days = { "M", "T", "W", "TH", "F", "SA", "SU" };

        /// <summary>Signs alice in with one thermostat (its home screen) and opens its details list.</summary>
        static PhoneSession Details()
        {
            var s = new PhoneSession();
            s.Account("alice", "KEY1");
            s.SignIn("alice");
            // Tapping the thermostat's image on the home screen opens its details list, from which
            // each caller below taps Weekly Schedule, Vacation Dates or Set Alerts.
            s.Tap("systemi.png");
            return s;
        }

        /// <summary>One schedule field of the thermostat, Monday to Sunday, e.g. "WHT" (wake heat).</summary>
        static int[] Week(PhoneSession s, string field) => Days.Select(d => s.Server.Thermostats["KEY1"].State[d + field]).ToArray();

        /// <summary>
        /// Label of a date picker still showing today's date. In the vacation editor it reaches the
        /// end-date picker once the start date has been moved away from today.
        /// </summary>
        static string Today => "date " + DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>
        /// One line per stored vacation, as "name start end" with 24-hour times, in the order the
        /// server keeps them.
        /// </summary>
        static string[] Vacations(PhoneSession s) =>
            s.Server.Thermostats["KEY1"].Vacations.Select(v => $"{v["name"]} {(DateTime)v["start"]:yyyy-MM-dd HH:mm} {(DateTime)v["end"]:yyyy-MM-dd HH:mm}").ToArray();

        [Fact]
        public void WeeklyScheduleIsKeptAndHomeLinkFollows()
        {
            // Built by hand instead of through Details, so MD can be set to 2 on the server before
            // sign-in, which makes the home screen offer Schedule Override.
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1");
                s.Server.Thermostats["KEY1"].State["MD"] = 2;
                Assert.Contains("button Schedule Override", s.SignIn("alice"));
                s.Tap("systemi.png");
                s.Tap("Weekly Schedule");
                s.Tap("All Days");
                // In All Days the 08:00 picker is Leave, and 05:00 falls before the 06:00 wake
                // time, so it is refused and Close dismisses the message.
                Assert.Contains("Selected time for Leave is overlapping Wake time.", s.Set("time 08:00", "05:00"));
                s.Tap("Close");
                // 07:30 lies between wake and return, so it is kept and later read back as LH 7
                // and LM 30.
                s.Set("time 08:00", "07:30");
                // the thermostat heats to 68: every period's heat setpoint becomes 68
                s.Set("picker : 70", "68");
                // The second Set on the same label reaches the next picker showing 70, since the
                // first now shows 68; the two 62 pickers are reached the same way.
                s.Set("picker : 70", "68");
                s.Set("picker : 62", "68");
                s.Set("picker : 62", "68");
                // DONE saves and returns to the schedule-type list, recognised by its Individual
                // Days row.
                Assert.Contains("row Individual Days", s.Tap("DONE"));

                // All seven days match because All Days copies the edit into every day. WC keeps
                // its 78 because only pickers showing 70 or 62 were changed.
                foreach (var (field, value) in new[] { ("LH", 7), ("LM", 30), ("WHT", 68), ("LHT", 68), ("RHT", 68), ("SHT", 68), ("WC", 78) })
                    Assert.Equal(Enumerable.Repeat(value, 7), Week(s, field));
                // Two backs return to the home screen, where the saved schedule replaces the
                // Schedule Override link with Running on Schedule.
                Assert.Contains("button Running on Schedule", s.Do("back", "back"));
            }
        }

        [Fact]
        public void ScheduleTimesMustKeepTheirOrder()
        {
            using (var s = Details())
            {
                s.Tap("Weekly Schedule");
                s.Tap("All Days");
                // wake 6:00, leave 8:00, return 18:00, sleep 22:00; an equal time overlaps too
                foreach (var (time, value, message) in new[] {
                    ("time 06:00", "08:00", "Wake is overlapping Leave"),
                    ("time 08:00", "18:00", "Leave is overlapping Return"),
                    ("time 08:00", "06:00", "Leave is overlapping Wake"),
                    ("time 18:00", "22:00", "Return is overlapping Sleep"),
                    ("time 18:00", "08:00", "Return is overlapping Leave"),
                    ("time 22:00", "18:00", "Sleep is overlapping Return") })
                {
                    // Each time set onto or past a neighbour is refused with a message naming the
                    // pair.
                    Assert.Contains(message, s.Set(time, value));
                    // After Close the picker still shows its old time, so a refused value is not
                    // kept and every case starts from the same four times.
                    Assert.Contains(time, s.Tap("Close"));
                }
                // One minute short of a neighbour is accepted: wake 07:59 before leave 08:00, and
                // sleep 18:01 after return 18:00.
                s.Set("time 06:00", "07:59");
                s.Set("time 22:00", "18:01");
                s.Tap("DONE");
                // Index 3 is Thursday. All Days wrote the same values into every day, so any day
                // would show 7:59, 8:00, 18:00 and 18:01.
                Assert.Equal(new[] { 7, 59, 8, 0, 18, 0, 18, 1 }, new[] { "WH", "WM", "LH", "LM", "RH", "RM", "SH", "SM" }.Select(f => Week(s, f)[3]));
            }
        }

        [Fact]
        public void ScheduleTypesCopyIntoTheSevenDays()
        {
            using (var s = Details())
            {
                s.Tap("Weekly Schedule");
                // individual days: the arrows go from Monday to Saturday, which alone changes
                s.Tap("Individual Days");
                // Individual Days opens on Monday, so five right arrows pass Tuesday to Friday and
                // stop on Saturday.
                for (int i = 0; i < 5; i++)
                    s.Tap("right.png");
                Assert.Contains("Saturday", s.Screen);
                // The first picker showing 70 is WHT, as the check below shows, so only Saturday's
                // WHT becomes 60.
                s.Set("picker : 70", "60");
                s.Tap("DONE");
                Assert.Equal(new[] { 70, 70, 70, 70, 70, 60, 70 }, Week(s, "WHT"));

                // weekends start from Saturday and copy it all into Saturday and Sunday
                Assert.Contains("picker : 60", s.Tap("Weekends"));
                // Saturday's WC of 78 is raised to 80. On DONE all of Saturday, including its WHT
                // of 60, is copied to Sunday, and Monday to Friday stay as they were.
                s.Set("picker : 78", "80");
                s.Tap("DONE");
                Assert.Equal(new[] { 78, 78, 78, 78, 78, 80, 80 }, Week(s, "WC"));
                Assert.Equal(new[] { 70, 70, 70, 70, 70, 60, 60 }, Week(s, "WHT"));

                // weekdays: Monday to Friday only
                s.Tap("Weekdays");
                // Weekdays shows Monday's WC of 78; 75 goes into Monday to Friday only, leaving
                // the weekend at 80.
                s.Set("picker : 78", "75");
                s.Tap("DONE");
                Assert.Equal(new[] { 75, 75, 75, 75, 75, 80, 80 }, Week(s, "WC"));

                // all days start from Monday and copy it into every day
                s.Tap("All Days");
                // All Days loads Monday (WHT 70, WC 75) and lowers LHT to 58. DONE then overwrites
                // the weekend's 60 and 80 with Monday's values.
                s.Set("picker : 62", "58");
                s.Tap("DONE");
                Assert.Equal(new[] { 58, 58, 58, 58, 58, 58, 58 }, Week(s, "LHT"));
                Assert.Equal(new[] { 75, 75, 75, 75, 75, 75, 75 }, Week(s, "WC"));
                Assert.Equal(new[] { 70, 70, 70, 70, 70, 70, 70 }, Week(s, "WHT"));
            }
        }

        [Fact]
        public void VacationDatesAreKeptEditedAndRemoved()
        {
            using (var s = Details())
            {
                s.Tap("Vacation Dates");
                s.Tap("plus.png");
                // A new item with no name is refused on DONE, and after OK the screen carries a
                // (red) marker.
                var screen = s.Tap("DONE");
                Assert.Contains("Name field is required.", screen);
                Assert.Contains("(red)", s.Tap("OK"));
                // The start is set first: the first date picker and the first 00:00 time picker
                // belong to it.
                s.Type("entry", "Beach");
                s.Set("date ", "2030-07-10");
                s.Set("time 00:00", "09:00");
                // With the start moved, Today's label matches only the end-date picker. The end of
                // 2030-07-01 18:00 then comes before the start of 2030-07-10 09:00, so DONE
                // reports an incorrect start.
                s.Set(Today, "2030-07-01");
                s.Set("time 00:00", "18:00");
                Assert.Contains("\"Beach\" has an incorrect start date/time.", s.Tap("DONE"));
                s.Tap("OK");
                // The end picker is found by its current date and moved to 2030-07-20, after the
                // start, so DONE accepts the item.
                s.Set("date 2030-07-01", "2030-07-20");
                s.Tap("DONE");
                s.Tap("plus.png");
                s.Type("entry", "Ski");
                // Ski's times stay at 00:00, so it spans midnight 2030-01-05 to midnight
                // 2030-01-12.
                s.Set("date ", "2030-01-05");
                s.Set(Today, "2030-01-12");
                // The list shows Ski above Beach although Beach was added first.
                Assert.Contains("row Ski | 01/05/2030 12:00 AM - 01/12/2030 12:00 AM\n[5] row Beach | 07/10/2030 9:00 AM - 07/20/2030 6:00 PM", s.Tap("DONE"));
                // The second DONE closes the vacation list, and the server then holds both items
                // with Beach first, in the order they were added.
                s.Tap("DONE");
                Assert.Equal(new[] { "Beach 2030-07-10 09:00 2030-07-20 18:00", "Ski 2030-01-05 00:00 2030-01-12 00:00" }, Vacations(s));

                Assert.Contains("row Ski", s.Tap("Vacation Dates"));
                Assert.Contains("row Beach | 07/10/2030 9:00 AM - 07/20/2030 6:00 PM", s.Screen);
                s.Tap("row Beach");
                // Renaming Beach keeps its dates and times.
                s.Type("entry", "Beach trip");
                s.Tap("DONE");
                s.Tap("row Ski");
                // Checking Remove and pressing DONE drops Ski, and the list's DONE sends what is
                // left.
                s.Set("checkbox Remove", "on");
                s.Tap("DONE");
                s.Tap("DONE");
                Assert.Equal(new[] { "Beach trip 2030-07-10 09:00 2030-07-20 18:00" }, Vacations(s));
                // Reopening the list shows the saved state: the new name is there and Ski is gone.
                screen = s.Tap("Vacation Dates");
                Assert.Contains("row Beach trip", screen);
                Assert.DoesNotContain("row Ski", screen);
            }
        }

        [Fact]
        public void VacationEditsFollowTheirBranches()
        {
            using (var s = Details())
            {
                s.Tap("Vacation Dates");
                // a start equal to the end is accepted
                s.Tap("plus.png");
                s.Type("entry", "A");
                Assert.Contains("row A", s.Tap("DONE"));
                // on the same date the times decide
                s.Tap("plus.png");
                s.Type("entry", "B");
                s.Set("date ", "2030-03-01");
                s.Set(Today, "2030-03-01");
                // Both dates are 2030-03-01. The start time becomes 22:00 and the end, the next
                // 00:00 picker, 21:00, an hour earlier, so DONE reports an incorrect start.
                s.Set("time 00:00", "22:00");
                s.Set("time 00:00", "21:00");
                Assert.Contains("\"B\" has an incorrect start date/time.", s.Tap("DONE"));
                s.Tap("OK");
                // The end picker is now labelled 21:00, and moving it to 23:00 puts it after the
                // start.
                s.Set("time 21:00", "23:00");
                s.Tap("DONE");
                // CANCEL leaves the item as it was
                s.Tap("row A");
                s.Type("entry", "X");
                // Typing X and then pressing CANCEL leaves the row named A.
                Assert.Contains("row A", s.Tap("CANCEL"));
                // an edited item keeps its place in the list sent
                s.Tap("row A");
                s.Type("entry", "A2");
                s.Tap("DONE");
                s.Tap("DONE");
                // A2 stays ahead of B on the server, so the edit replaced A where it stood instead
                // of adding a new item.
                Assert.Equal(new[] { "A2", "B" }, Vacations(s).Select(v => v.Split(' ')[0]));
                // B keeps the 22:00 to 23:00 span fixed after its error.
                Assert.EndsWith("2030-03-01 22:00 2030-03-01 23:00", Vacations(s)[1]);
            }
        }

        [Fact]
        public void AlertSettingsAreKeptAndShownAgain()
        {
            using (var s = Details())
            {
                var screen = s.Tap("Set Alerts");
                // Both delivery rows start at No, and High Temperature starts Disabled.
                Assert.Contains("row Send Alerts To\n[9] row E-mail | No\n[10] row Phone | No\n[11] row Alerts\n", screen);
                Assert.Contains("row High Temperature | Room temperature rises above | Disabled", screen);
                s.Tap("High Temperature");
                // The picker is found by the start of its option list, Disabled then 45. Choosing
                // 80 enables the alert, and the row shows 80° at once.
                Assert.Contains("row High Temperature | Room temperature rises above | 80°", s.Set("(Disabled | 45 |", "80"));
                s.Tap("Failed to Heat");
                // Failed to Heat's options start Disabled, 1, and the chosen 3 later shows as 3
                // Hours.
                s.Set("(Disabled | 1 |", "3");
                s.Tap("E-mail");
                s.Set("(No | Yes)", "Yes");
                // Apply sends the settings. The server then holds AlertEmail "1", HIGH_TEMP
                // enabled with nValue "80", and exactly two enabled alerts, the two that were set.
                s.Tap("Apply");

                var t = s.Server.Thermostats["KEY1"];
                Assert.Equal("1", t.AlertEmail);
                var high = t.Alerts.First(a => (string)a["alert_type"] == "HIGH_TEMP");
                Assert.Equal((1, "80"), ((int)high["enabled"], (string)high["nValue"]));
                Assert.Equal(2, t.Alerts.Count(a => (int)a["enabled"] == 1));
                // Reopening Set Alerts shows the applied values instead of the defaults.
                screen = s.Tap("Set Alerts");
                Assert.Contains("row E-mail | Yes", screen);
                Assert.Contains("row High Temperature | Room temperature rises above | 80°", screen);
                Assert.Contains("row Failed to Heat | Setpoint not reached heating within | 3 Hours", screen);
            }
        }

        /// <summary>
        /// Builds an alert whose Setting carries the same type name, so Value and UpdateValue can
        /// be checked without a session.
        /// </summary>
        static AlertModel Alert(int itemType, AlertValueType valueType, string typeName, int enabled, string value) =>
            new AlertModel { AlertItemType = itemType, ValueType = valueType, TypeName = typeName, Setting = new AlertSetting { Type = typeName, Enabled = enabled, Value = value } };

        [Fact]
        public void AlertValueTexts()
        {
            // Value is read with a blank DeviceItem selected on the static VMLocator.DeviceListVM,
            // and this assignment stays there for any later test that uses the locator.
            VMLocator.DeviceListVM.SelectedDevice = new DeviceItem();
            // Group rows have no value text.
            Assert.Equal("", Alert(AlertItemType.Group, AlertValueType.YesNo, null, 1, null).Value);
            Assert.Equal("Yes", Alert(1, AlertValueType.YesNo, null, 1, null).Value);
            Assert.Equal("No", Alert(2, AlertValueType.YesNo, null, 0, null).Value);
            // Temperature shows Disabled whenever Enabled is 0, whatever the stored value; with
            // Enabled 1 the value gets a degree sign.
            Assert.Equal("Disabled", Alert(3, AlertValueType.Temperature, AlertSetting.HIGH_TEMP, 0, "80").Value);
            Assert.Equal("80°", Alert(3, AlertValueType.Temperature, AlertSetting.HIGH_TEMP, 1, "80").Value);
            // Time uses the singular for 1 and the plural otherwise, e.g. 2 Hours.
            Assert.Equal("1 Hour", Alert(3, AlertValueType.Time, AlertSetting.FAIL_TO_COOL, 1, "1").Value);
            Assert.Equal("2 Hours", Alert(3, AlertValueType.Time, AlertSetting.FAIL_TO_COOL, 1, "2").Value);
            // EnabledDisabled text follows Enabled alone, and the Value of "0" plays no part.
            Assert.Equal("Enabled", Alert(3, AlertValueType.EnabledDisabled, AlertSetting.CHANGE_FILTER, 1, "0").Value);
        }

        [Fact]
        public void AlertUpdateValueSetsEnabledAndOnlyAlertValues()
        {
            var temperature = Alert(3, AlertValueType.Temperature, AlertSetting.LOW_TEMP, 1, "50");
            string changed = null;
            temperature.PropertyChanged += (sender, e) => changed = e.PropertyName;
            // Disabled clears Enabled, keeps the old 50 and raises PropertyChanged for Value;
            // changed holds the last name raised.
            temperature.UpdateValue("Disabled");
            Assert.Equal((0, "50", "Value"), (temperature.Setting.Enabled, temperature.Setting.Value, changed));
            // A number sets Value and turns Enabled back to 1.
            temperature.UpdateValue("55");
            Assert.Equal((1, "55"), (temperature.Setting.Enabled, temperature.Setting.Value));

            var filter = Alert(3, AlertValueType.EnabledDisabled, AlertSetting.CHANGE_FILTER, 0, "0");
            // For EnabledDisabled only the flag changes, and Value stays "0".
            filter.UpdateValue("Enabled");
            Assert.Equal((1, "0"), (filter.Setting.Enabled, filter.Setting.Value));

            var mobile = Alert(2, AlertValueType.YesNo, null, 0, null);
            // YesNo maps Yes to 1 and No to 0 and leaves Value null.
            mobile.UpdateValue("Yes");
            Assert.Equal((1, null), (mobile.Setting.Enabled, mobile.Setting.Value));
            mobile.UpdateValue("No");
            Assert.Equal(0, mobile.Setting.Enabled);
        }
    }
}
