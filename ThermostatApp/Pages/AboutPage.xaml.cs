/*
 * Fills the about page's four labels with fixed help text when the page is built: a feature list
 * with steps for adding a thermostat, a question-and-answer section split across two labels, and a
 * footer with version and credits. No text is loaded at runtime; every string is a literal in the
 * constructor, so changing the help means editing this code.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
	public partial class AboutPage : BasePage
	{
        public AboutPage()
		{
			// This call must come before any label is touched, because the labels are created from
			// the XAML here and are null until it has run, so setting Text earlier would throw a
			// NullReferenceException.
			InitializeComponent ();

            // Each line ends in a CR-LF pair, and an empty pair makes a blank line between
            // paragraphs; the two trailing breaks leave space below the label's last step.
            lblAbout1.Text = "Key features of the thermostat app:\r\n\r\n" +
                "* Control thermostat from anywhere.\r\n" +
                "* Set and receive alerts for things such as failed to cool or heat.\r\n" +
                "* Visual confirmation of connection status.\r\n" +
                "* Unlock/lock thermostat remotely.\r\n" +
                "* Apply settings to all thermostats within account.\r\n" +
                "* Add/edit vacation and schedule times.\r\n" +
                "\r\n" +
                "To add a thermostat to your account:\r\n" +
                "\r\n" +
                "(1) From the menu; select \"Add thermostat to account\"\r\n" +
                "(2) Fill in all of the parameters\r\n" +
                "(3) Select add.\r\n" +
                "(4) From the menu; select \"Connect thermostat to router.\" Follow instructions on the following screens.\r\n" +
                "\r\n";

            // The questions are split over this label and lblAbout2B; this part ends on an answer
            // with no trailing blank line, and the second part continues the same question list.
            lblAbout2A.Text = "Frequently questioned answers:\r\n" +
                "\r\n" +
                "Q. How do I remove a thermostat from my account?\r\n" +
                "\r\n" +
                "A. Go to \"My thermostats\", choose thermostat to be removed, go to settings (upper right corner), and select remove thermostat from account.\r\n" +
                "\r\n" +
                "Q. How do I connect the thermostat to the internet?\r\n" +
                "\r\n" +
                "A. Go to \"Connect thermostat to router\" follow instructions on the following screens.\r\n" +
                "\r\n" +
                "Q. How do I enable/disable the programmed schedule?\r\n" +
                "\r\n" +
                "A. Select thermostat from \"My thermostats\", settings (upper right corner), \"Run on Schedule\", turn schedule on or off and select \"done\".\r\n" +
                "\r\n" +
                "Q. Is the Fan supposed to be in Auto, On, or Hourly mode?\r\n" +
                "\r\n" +
                "A. If you want the Fan to come on only when there is a call for heating or cooling, use Auto Mode. For continuous fan operation use the ON mode. Please refer to the manual for Hourly Fan options.\r\n" +
                "\r\n" +
                "Q. What is a thermostat's SSID#?\r\n" +
                "\r\n" +
                "A. It is the Identification number which is printed on a label affixed to the thermostat and appears on the Mobile device in the list of available networks when the thermostat is being provisioned to a Router. This ID Identifies the thermostat being connected.\r\n" +
                "\r\n" +
                "Q. What is the Thermostat ID?\r\n" +
                "\r\n" +
                "A. The thermostat ID is printed on a label affixed to the thermostat. This identifies the thermostat and is used to add the thermostat to an account.\r\n";

            // Each question and answer keeps the same pattern as the first part, with a blank line
            // after the question and after the answer.
            lblAbout2B.Text = "Q. What if I forget my password?\r\n" +
                "\r\n" +
                "A. You can change your password from the account profile in the App.\r\n" +
                "\r\n" +
                "Q. What if my e-mail changes?\r\n" +
                "\r\n" +
                "A. You can change your e-mail from the account profile in the App.\r\n" +
                "\r\n" +
                "Q. Can more than one person access my thermostats?\r\n" +
                "\r\n" +
                "A. You can authorize other users to share the control of the thermostats on the App.\r\n" +
                "\r\n";

            // The version is hard-coded here rather than read from the app package, so it must be
            // updated by hand; this assignment replaces any earlier text, and the next line
            // appends to it.
            lblAbout3.Text = "App Version: 24\r\n";
            // The three line breaks leave extra space between the credits and the weather
            // attribution.
            lblAbout3.Text += "Copyright @ LORBEFEN Controls Corp. 2017\r\nPowered by LORBEFEN's thermostat-cloud.example\r\n\r\n\r\nWeather information is provided by OpenWeatherMap.org";
        }
	}
}
