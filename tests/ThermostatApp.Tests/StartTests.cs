/*
 * Checks that a new phone session opens on the login screen, with its Username entry and LOGIN
 * button, and that the menu action shows the side menu with all eight expected rows, from My
 * Thermostats to Log Out.
 */
using Xunit;

namespace ThermostatApp.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsLoginScreenAndSideMenu()
        {
            using (var session = new PhoneSession())
            {
                Assert.Contains("entry \"Username\"", session.Screen);
                Assert.Contains("button LOGIN", session.Screen);
                var menu = session.Do("menu");
                Assert.Contains("== menu ==", menu);
                foreach (var item in new[] { "My Thermostats", "Alerts", "Add thermostat to account", "Connect thermostat to router",
                    "My Profile", "About", "Terms of Use", "Log Out" })
                {
                    Assert.Contains("row " + item, menu);
                }
            }
        }
    }
}
