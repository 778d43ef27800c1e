/*
 * Lists the users an item is shared with, using one view model that this page creates and binds.
 * Both the add-share page and the stop-sharing page get that same instance, so a selected user and
 * the loaded list carry over to them.
 */
using ThermostatApp.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class ShareUserList : BasePage
    {
        public ShareControlViewModel VM { get; set; }

        public ShareUserList()
        {
            InitializeComponent();
            ContentPageEx.InitLoadingControl(this, null);

            VM = new ShareControlViewModel();
            BindingContext = VM;

            // Users are loaded only here, when the page is built.
            VM.LoadUsers();
        }


        public override bool HasTopRightButton
        {
            get
            {
                return true;
            }
        }

        public override string TopRightImageName
        {
            get
            {
                return "plus.png";
            }
        }

        public override void OnRightTopButtonTapped()
        {
            Navigation.PushAsync(new ShareControlPage { BindingContext = VM});
        }


        private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            
            // The tapped user is stored on the view model before the list selection is cleared, so
            // the next page reads it from there.
            VM.SelectedUser = lvDevices.SelectedItem as AuthUser;
            lvDevices.SelectedItem = null;
            Navigation.PushAsync(new StopSharePage() { BindingContext = VM });
        }

      
    }
}
