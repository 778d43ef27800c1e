/*
 * A Xamarin.Forms page lists devices from the shared device-list view model and starts the app's
 * refresh timer when it is built. The top-left menu button shows or hides the master-detail menu,
 * and the top-right button opens the system page. When the page appears, it reloads the list on
 * the first visit or when the view model asks for it.
 */
using Xamarin.Forms;
using ThermostatApp.ViewModels;
using ThermostatApp.Models;

namespace ThermostatApp.Pages
{
    public partial class DeviceListPage : BasePage
    {
        public DeviceListPage()
        {
            InitializeComponent();

            ContentPageEx.InitLoadingControl(this);
            BindingContext = VMLocator.DeviceListVM;
            ((App)Application.Current).InitRefreshTimer();
        }

        public override bool HasTopLeftButton
        {
            get { return true; }
        }

        public override bool HasTopLeftArrow
        {
            get { return false; }
        }

        public override string TopLeftImageName
        {
            get { return "threelines.png"; }
        }

        public override string TopLeftButtonText
        {
            get { return string.Empty; }
        }

        public override void OnLeftTopButtonTapped()
        {
            var mPage = Application.Current.MainPage as MasterDetailPage;
            mPage.IsPresented = !mPage.IsPresented;
        }

        public override void OnRightTopButtonTapped()
        {
            Navigation.PushAsync(new SystemPage());
        }

        /// <summary>
        /// Static, so it is shared by every instance: only the first DeviceListPage created
        /// triggers the initial load.
        /// </summary>
        static bool IsFirstTimeLoaded { get; set; } = true;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (IsFirstTimeLoaded || VMLocator.DeviceListVM.ShouldUpdateDeviceList)
            {
                // Both flags are cleared before loading, so later appearances skip the reload
                // until the view model sets ShouldUpdateDeviceList again.
                IsFirstTimeLoaded = false;
                VMLocator.DeviceListVM.ShouldUpdateDeviceList = false;
                VMLocator.DeviceListVM.LoadDeviceList();
            }
        }

        void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var device = lvDevices.SelectedItem as DeviceItem;

            VMLocator.DeviceListVM.GoToDetails(device);

            // Clearing the selection keeps the row from staying highlighted when the user comes
            // back.
            lvDevices.SelectedItem = null;
        }
    }
}
