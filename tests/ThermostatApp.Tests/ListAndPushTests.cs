/*
 * Exercises the signed-in app around its thermostat list. It covers the list rows and how they
 * reload by pull, menu, direct refresh and resume, the side menu's pages and log-out, the push
 * token reported to the server, and push alerts kept per remembered user. Refresh calls the app's
 * RefreshThermostatData itself, TokenLines counts the server's log lines for one token, and Marked
 * reads the Alerts menu item's colour flag. The last test calls AlertUtil directly while switching
 * the saved user.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.OS;
using Plugin.Settings;
using ThermostatApp.Models;
using ThermostatApp.Utils;
using ThermostatApp.ViewModels;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>The thermostat list, the side menu, auto refresh, push token and push alerts.</summary>
    public class ListAndPushTests
    {
        static string Refresh(PhoneSession s)
        {
            // Calls RefreshThermostatData on the main looper without waiting for any timer, then
            // "show" renders the screen it left.
            Looper.MainLooper.Invoke(() => ((App)Xamarin.Forms.Application.Current).RefreshThermostatData());
            return s.Do("show");
        }

        static string[] TokenLines(PhoneSession s, string token)
        {
            // Counts the log lines reporting this exact token for alice from Android, reading the
            // log under a lock on the list itself.
            lock (s.Server.Output)
                return s.Server.Output.Where(l => l == $"Push device token of alice: {token} (Android)").ToArray();
        }

        /// <summary>
        /// True while the side menu's Alerts item uses its other colour, which a push sets and
        /// opening Alerts clears.
        /// </summary>
        static bool Marked() => VMLocator.DeviceListVM.SystemItems.Single(i => i.Name == "Alerts").ShouldUseOtherColor;

        [Fact]
        public void ListShowsEachThermostatAndReloads()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                // KEY2 with MD 1 and RMT 75 must show as Cool 75°, while KEY1 keeps the default
                // Off 72°.
                s.Server.Thermostats["KEY2"].State["MD"] = 1;
                s.Server.Thermostats["KEY2"].State["RMT"] = 75;
                var list = s.SignIn("alice");
                Assert.Contains("row KEY1 | Mode: | Off | 72°", list);
                Assert.Contains("row KEY2 | Mode: | Cool | 75°", list);

                // A renamed thermostat shows after pull to refresh, and a temperature change shows
                // after returning to the list from the menu.
                s.Server.Thermostats["KEY1"].Name = "Hall";
                Assert.Contains("row Hall | Mode: | Off | 72°", s.Tap("pull to refresh"));
                s.Server.Thermostats["KEY1"].State["RMT"] = 70;
                s.Do("menu");
                Assert.Contains("row Hall | Mode: | Off | 70°", s.Tap("row My Thermostats"));

                // With KEY2 removed only one thermostat is left, and the refresh opens its home
                // screen instead of the list.
                s.Server.Thermostats.Remove("KEY2");
                var home = s.Tap("pull to refresh");
                Assert.Contains("== HomePageAndroid ==", home);
                Assert.Contains("Hall", home);
            }
        }

        [Fact]
        public void MenuItemsOpenTheirScreensAndLogOutReturnsToLogin()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                s.SignIn("alice");
                // Each menu item must open the page whose header starts the screen; My Thermostats
                // comes last, so the log-out steps start from the list.
                foreach (var (item, page) in new[] { ("Alerts", "MyAlertsPage"), ("Add thermostat to account", "AddDevicePage"),
                    ("Connect thermostat to router", "MessagePage"), ("My Profile", "ProfilePage"), ("About", "AboutPage"),
                    ("My Thermostats", "DeviceListPage") })
                {
                    s.Do("menu");
                    Assert.StartsWith($"== {page} ==", s.Tap("row " + item));
                }
                s.Do("menu");
                s.Tap("row Terms of Use");
                // Terms of Use opens an address outside the app, so the check reads the phone's
                // output rather than a page.
                Assert.Contains("OPEN https://www.vendor.example/user/index.php/termsofuse", s.Phone.Output);

                s.Do("menu");
                // Cancel on the log-out prompt keeps the list, and only the Log Out button returns
                // to the login page.
                Assert.Contains("Are you sure you want to log out?", s.Tap("row Log Out"));
                Assert.StartsWith("== DeviceListPage ==", s.Tap("button Cancel"));
                s.Do("menu");
                s.Tap("row Log Out");
                Assert.StartsWith("== LoginPage ==", s.Tap("button Log Out"));
            }
        }

        [Fact]
        public void TimerAndResumeAfterFiveMinutesReloadListAndHomeScreen()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                s.SignIn("alice");
                var key1 = s.Server.Thermostats["KEY1"].State;
                key1["RMT"] = 70;
                Assert.Contains("row KEY1 | Mode: | Off | 70°", Refresh(s));

                s.Tap("row KEY1");
                key1["RMT"] = 66;
                // On the home screen the same refresh updates the temperature shown.
                Assert.Contains("66°", Refresh(s));

                key1["RMT"] = 64;
                // Sleep then resume at once keeps 66° though the server has 64°; setting the
                // private WentToBackground six minutes back makes the next resume reload and show
                // 64°.
                Assert.Contains("66°", s.Do("sleep", "resume"));
                s.Do("sleep");
                typeof(App).GetProperty("WentToBackground", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(Xamarin.Forms.Application.Current, DateTime.Now.AddMinutes(-6));
                Assert.Contains("64°", s.Do("resume"));
            }
        }

        [Fact]
        public void PushTokenIsSentAtSignInAndAgainWhenItChanges()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1", "KEY2");
                // The token is already in settings at launch, before sign-in, and sign-in posts it
                // exactly once.
                var first = CrossSettings.Current.GetValueOrDefault(Constants.PUSH_DEVICE_TOKEN_KEY, "");
                Assert.NotEmpty(first);
                s.SignIn("alice");
                Assert.Single(TokenLines(s, first));

                // A relaunch produces a new token, which the next sign-in posts once.
                s.Launch();
                var second = CrossSettings.Current.GetValueOrDefault(Constants.PUSH_DEVICE_TOKEN_KEY, "");
                Assert.NotEqual(first, second);
                s.SignIn("alice");
                Assert.Single(TokenLines(s, second));
                // OnRegistered posts the changed token again 20 s after it came, once a user is signed in.
                var clock = Stopwatch.StartNew();
                // Polls every 200 ms for up to 30 s, then requires exactly two posts and the
                // server's stored token to be the new one.
                while (TokenLines(s, second).Length < 2 && clock.Elapsed < TimeSpan.FromSeconds(30))
                    Thread.Sleep(200);
                Assert.Equal(2, TokenLines(s, second).Length);
                Assert.Equal(second, s.Server.Users["alice"].DeviceToken);
            }
        }

        [Fact]
        public void PushShowsNotificationAndMyAlertsListsOpensAndClearsIt()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "KEY1");
                // Remember password keeps the user's data saved, which AlertUtil needs before it
                // keeps any alert, as the last test shows.
                s.Set("checkbox Remember password", "on");
                s.SignIn("alice");
                // Two pushes: the notification text of the first is checked, and the Alerts list
                // shows the newer one, Filter due, above the older.
                s.Do("push Something happened. Details", "push Filter due");
                Assert.Contains("NOTIFICATION I3 Wi-Fi Thermostat: Something happened. Details", s.Phone.Output);
                Assert.True(Marked());

                s.Do("menu");
                var alerts = s.Tap("row Alerts");
                Assert.True(alerts.IndexOf("row Filter due") < alerts.IndexOf("row Something happened. Details"), alerts);
                Assert.False(Marked());
                var alert = s.Tap("row Something happened");
                Assert.StartsWith("== AlertMessagePage ==", alert);
                Assert.Contains("Something happened. Details", alert);

                s.Do("back");
                // Dismiss asks for confirmation, and Yes deletes all messages.
                Assert.Contains("Are you sure want to delete all alert messages?", s.Tap("button Dismiss"));
                var cleared = s.Tap("button Yes");
                Assert.Contains("You have no alert messages.", cleared);
                Assert.DoesNotContain("row Filter due", cleared);
            }
        }

        [Fact]
        public void AlertsAreKeptListedAndClearedPerRememberedUser()
        {
            using (new PhoneSession())
            {
                // With no saved user an alert is dropped; after that, alerts come back newest
                // first and are kept per user name, and ClearAlerts empties only the current
                // user's list, so alice's two remain.
                AlertUtil.SaveAlertMessage("no user kept");
                Assert.Empty(AlertUtil.GetAlertMessages());

                VMLocator.SaveUserData(new UserData { UserName = "alice" });
                AlertUtil.SaveAlertMessage("one");
                AlertUtil.SaveAlertMessage("two");
                Assert.Equal(new[] { "two", "one" }, AlertUtil.GetAlertMessages().Select(a => a.Message));

                VMLocator.SaveUserData(new UserData { UserName = "bob" });
                Assert.Empty(AlertUtil.GetAlertMessages());
                AlertUtil.SaveAlertMessage("three");
                AlertUtil.ClearAlerts();
                Assert.Empty(AlertUtil.GetAlertMessages());

                VMLocator.SaveUserData(new UserData { UserName = "alice" });
                Assert.Equal(new[] { "two", "one" }, AlertUtil.GetAlertMessages().Select(a => a.Message));
            }
        }
    }
}
