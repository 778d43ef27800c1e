/*
 * Drives the thermostat app's account screens through a PhoneSession: it types into entries found
 * by their label, taps buttons, and reads back the screen as text. Each test then checks that text
 * and the fake server's Users and Output, or the phone's Output. Every test opens its own session
 * in a using block and disposes of it at the end. Alert and Menu wrap two steps the tests repeat:
 * taking down an error alert, and opening a side-menu item and then waiting until it has done
 * something.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ThermostatApp.Tests
{
    /// <summary>Sign in, sign up, forgot user name, reset password, agreements, account profile and About.</summary>
    public class AccountTests
    {
        /// <summary>
        /// These are matched as substrings of the screen text, so each must keep the app's exact
        /// wording.
        /// </summary>
        const string Fill = "Please complete all the fields in red to continue.";
        const string Short = "Password must be at least 6 characters long.";
        const string Differ = "Confirm Password and Password must match.";
        const string BadEmail = "Email format is incorrect";

        /// <summary>Taps the button, checks that the alert shows the message, and closes the alert.</summary>
        static void Alert(PhoneSession s, string button, string message)
        {
            // The alert text is only checked on the screen that the tap returns. Close is then
            // tapped so that later taps reach the page beneath the alert.
            var screen = s.Tap(button);
            Assert.Contains("-- alert:", screen);
            Assert.Contains(message, screen);
            s.Tap("Close");
        }

        /// <summary>Taps the side menu's item and waits until it has acted.</summary>
        static string Menu(PhoneSession s, string item, Func<bool> acted)
        {
            // Until receives a condition rather than a fixed page. The menu item's effect may
            // arrive later, or may not change the page at all.
            s.Do("menu");
            s.Tap(item);
            return s.Until(acted);
        }

        [Fact]
        public void SignInOpensListSendsTokenAndRemembersPassword()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice", "K1", "K2");
                s.Type("\"Username\"", "alice");
                s.Type("\"Password\"", "secret1");
                s.Tap("Remember password");
                var list = s.Tap("LOGIN");
                Assert.Contains("== DeviceListPage ==", list);
                Assert.Contains("row K1", list);
                Assert.Contains("row K2", list);
                // A non-empty device token on the server account shows that the phone registered
                // itself during sign-in.
                Assert.False(string.IsNullOrEmpty(s.Server.Users["alice"].DeviceToken));
                // Remembering the password must not write the typed text into the app's settings
                // file.
                var settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ThermostatApp", "settings.json");
                Assert.DoesNotContain("secret1", File.ReadAllText(settings));

                // On relaunch the login page is filled in again. The password shows seven
                // asterisks, one per character of the seven-character password typed above.
                var login = s.Launch();
                Assert.Contains("entry \"Username\" = alice", login);
                Assert.Contains("entry \"Password\" = *******", login);
                Assert.Contains("Remember password: on", login);
                Assert.Contains("== DeviceListPage ==", s.Tap("LOGIN"));
            }
        }

        [Fact]
        public void SignUpMakesAccountThatSignsIn()
        {
            using (var s = new PhoneSession())
            {
                s.Tap("Sign up");
                s.Type("Your Name", "Bob");
                s.Type("Your Email Address", "bob@mail.test");
                s.Type("Confirm Email Address", "bob@mail.test");
                s.Type("\"Username\"", "bob");
                s.Type("\"Password\"", "secret1");
                s.Type("Confirm Password", "secret1");
                // A successful sign-up goes back to the login page, not to the device list.
                Assert.Contains("== LoginPage ==", s.Tap("Sign Up"));
                Assert.Contains("== DeviceListPage ==", s.SignIn("bob"));
            }
        }

        [Fact]
        public void ForgotUserNameSendsItByEmail()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice");
                s.Tap("Forgot Username?");
                s.Type("Email associated", "alice@mail.test");
                Assert.Contains("== LoginPage ==", s.Tap("Email me my Username"));
                // The server writes the e-mail to its Output instead of sending it, so the test
                // reads it from there.
                Assert.Contains("E-mail to alice@mail.test: your user name is alice", s.Server.Output);
            }
        }

        [Fact]
        public void ResetPasswordCodeSetsNewPassword()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice");
                s.Tap("Reset Password");
                s.Type("My Account Username", "alice");
                s.Type("My Email Address", "alice@mail.test");
                Assert.Contains("== ResetPasswordCodePage ==", s.Tap("Reset my Password"));
                // The reset code is the last word of the newest Output line that mentions "code".
                // A line ending in "code 482913" gives "482913".
                var code = s.Server.Output.Last(l => l.Contains("code")).Split(' ').Last();
                s.Type("Reset Code", code);
                s.Type("Enter New Password", "newpass1");
                s.Type("Confirm Password", "newpass1");
                Assert.Contains("== LoginPage ==", s.Tap("Set New Password"));
                Assert.Contains("== DeviceListPage ==", s.SignIn("alice", "newpass1"));
            }
        }

        [Fact]
        public void AgreementLinksOpenTheirAddress()
        {
            using (var s = new PhoneSession())
            {
                // The same agreements are opened from three places: the login page, the sign-up
                // page and the side menu.
                s.Tap("agree to the Agreements");
                s.Tap("Sign up");
                s.Tap("Agreements");
                s.Do("back");
                // Opening a link only writes an OPEN line and changes no page, so the wait counts
                // those lines until it reaches three.
                Menu(s, "Terms of Use", () => s.Phone.Output.Count(l => l.StartsWith("OPEN")) == 3);
                // The order matters: the login link and the menu link open the same address, and
                // the sign-up link opens the second one.
                Assert.Equal(new[] { "OPEN https://www.vendor.example/user/index.php/termsofuse",
                    "OPEN https://www.thermostat-vendor.example/user/index.php/termsofuse",
                    "OPEN https://www.vendor.example/user/index.php/termsofuse" }, s.Phone.Output.Where(l => l.StartsWith("OPEN")));
            }
        }

        [Fact]
        public void ProfileChangesEmailAndPassword()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice");
                s.SignIn("alice");
                Menu(s, "My Profile", () => s.Screen.Contains("== ProfilePage =="));
                s.Tap("Change Email");
                s.Type("Current Account Password", "secret1");
                s.Type("New Email Address", "alice@new.test");
                s.Type("Confirm Email Address", "alice@new.test");
                Assert.Contains("== ProfilePage ==", s.Tap("Apply"));
                // The new address has to reach the server account, not just the profile screen.
                Assert.Equal("alice@new.test", s.Server.Users["alice"].Email);

                s.Tap("Change Password");
                s.Type("Current Password", "secret1");
                s.Type("New Password", "newpass1");
                s.Type("Confirm Password", "newpass1");
                Assert.Contains("== ProfilePage ==", s.Tap("Apply"));
                // The app is relaunched before signing in so that the new password is checked by a
                // fresh sign-in.
                s.Launch();
                Assert.Contains("== DeviceListPage ==", s.SignIn("alice", "newpass1"));
            }
        }

        [Fact]
        public void AboutShowsAboutAndHelpTexts()
        {
            using (var s = new PhoneSession())
            {
                // The wait is for the About page to appear. The texts below are then read from the
                // screen that Menu returns.
                var about = Menu(s, "About", () => s.Screen.Contains("== AboutPage =="));
                Assert.Contains("About and Help", about);
                Assert.Contains("Key features of the thermostat app:", about);
                Assert.Contains("Frequently questioned answers:", about);
                Assert.Contains("Q. What if I forget my password?", about);
            }
        }

        [Fact]
        public void LoginSignUpAndRestoreRejectWrongInput()
        {
            using (var s = new PhoneSession())
            {
                // LoginViewModel: both fields empty, then a short password; nothing is sent.
                Alert(s, "LOGIN", Fill);
                // An empty field that failed the check is drawn in red. That is why two spaces
                // come before the marker.
                Assert.Contains("entry \"Username\" =  (red)", s.Screen);
                s.Type("\"Username\"", "alice");
                s.Type("\"Password\"", "abc");
                // A three-character password fails the six-character minimum, and the app stays on
                // the login page.
                Alert(s, "LOGIN", Short);
                Assert.Contains("== LoginPage ==", s.Screen);

                // RegistrationViewModel: empty form, short password, confirm fields missing or differing.
                s.Tap("Sign up");
                Alert(s, "Sign Up", Fill);
                s.Type("Your Name", "Bob");
                s.Type("Your Email Address", "bob@mail.test");
                s.Type("\"Username\"", "bob");
                s.Type("\"Password\"", "abc");
                Alert(s, "Sign Up", Short);
                s.Type("\"Password\"", "secret1");
                s.Type("Confirm Password", "secret2");
                // Confirm Password differs here, but the empty Confirm Email field is reported
                // first. The check for empty fields comes before the check that the two passwords
                // match.
                Alert(s, "Sign Up", Fill);
                Assert.Contains("entry \"Confirm Email Address\" =  (red)", s.Screen);
                s.Type("Confirm Email Address", "bob@other.test");
                // Both confirmations are now filled and both differ. The password mismatch is
                // reported before the e-mail mismatch.
                Alert(s, "Sign Up", Differ);
                s.Type("Confirm Password", "secret1");
                Alert(s, "Sign Up", "Confirm Email and Email must match.");
                // None of the rejected attempts created the account on the server.
                Assert.False(s.Server.Users.ContainsKey("bob"));
                s.Do("back");

                // RestoreViewModel: forgot user name needs a well-formed e-mail; reset needs the user name.
                s.Tap("Forgot Username?");
                Alert(s, "Email me my Username", Fill);
                // An address with no dot after the @ is refused as badly formed.
                s.Type("Email associated", "alice@mail");
                Alert(s, "Email me my Username", BadEmail);
                s.Do("back");
                s.Tap("Reset Password");
                s.Type("My Email Address", "alice@mail.test");
                // Entering the e-mail alone is not enough. The empty user name field stays red.
                Alert(s, "Reset my Password", Fill);
                Assert.Contains("entry \"My Account Username\" =  (red)", s.Screen);

                // The code page: empty, short new password, confirm differing.
                s.Tap("I already have a code");
                Alert(s, "Set New Password", Fill);
                s.Type("Reset Code", "123456");
                s.Type("Enter New Password", "abc");
                s.Type("Confirm Password", "abc");
                Alert(s, "Set New Password", Short);
                s.Type("Enter New Password", "newpass1");
                Alert(s, "Set New Password", Differ);
                // None of the checks above sent an e-mail, so every rejection happened on the
                // phone.
                Assert.DoesNotContain(s.Server.Output, l => l.StartsWith("E-mail"));
            }
        }

        [Fact]
        public void ChangeEmailAndPasswordRejectWrongInput()
        {
            using (var s = new PhoneSession())
            {
                s.Account("alice");
                s.SignIn("alice");
                Menu(s, "My Profile", () => s.Screen.Contains("== ProfilePage =="));
                s.Tap("Change Email");
                Alert(s, "Apply", Fill);
                s.Type("Current Account Password", "secret1");
                s.Type("New Email Address", "alice@new");
                s.Type("Confirm Email Address", "alice@new");
                Alert(s, "Apply", BadEmail);
                s.Type("New Email Address", "alice@new.test");
                // The change-email page reports a mismatch with its own wording, not the sign-up
                // message.
                Alert(s, "Apply", "Confirm Email and New Email must be equal.");
                s.Type("Confirm Email Address", "alice@new.test");
                s.Type("Current Account Password", "wrong12");
                // A wrong current password passes every check on the phone and is only refused
                // afterwards. That refusal comes in a dialog closed with OK, not Close, so the
                // Alert helper is not used here.
                var screen = s.Tap("Apply");
                Assert.Contains("The current password is not correct", screen);
                Assert.Equal("alice@mail.test", s.Server.Users["alice"].Email);
                s.Tap("OK");
                // Going back leaves the change-email page and returns to the profile, where Change
                // Password is tapped.
                s.Do("back");

                s.Tap("Change Password");
                Alert(s, "Apply", Fill);
                s.Type("Current Password", "secret1");
                s.Type("New Password", "abc");
                s.Type("Confirm Password", "abc");
                Alert(s, "Apply", Short);
                s.Type("New Password", "newpass1");
                Alert(s, "Apply", Differ);
                // The stored password is unchanged after every rejected attempt.
                Assert.Equal("secret1", s.Server.Users["alice"].Password);
            }
        }
    }
}
