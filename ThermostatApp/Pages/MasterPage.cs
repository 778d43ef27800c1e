/*
 * Root page showing the menu list as Master and the login page inside navigation as Detail; the
 * menu swipe gesture is turned on once login raises LogedIn.
 */
using Xamarin.Forms;
using ThermostatApp.Pages;

namespace ThermostatApp.Pages
{
    public class MasterPage : MasterDetailPage
    {
        public MasterPage()
        {
            MasterListPage masterListPage = new MasterListPage();
            LoginPage login = new LoginPage();
            login.LogedIn += LoginPage_LogedIn;
            Master = masterListPage;
            Detail = new NavigationPage(login);

        }

        void LoginPage_LogedIn(object sender, System.EventArgs e)
        {

            IsGestureEnabled = true;
        }
    }
}
