/*
 * Menu page whose list binds to the shared device-list view model; tapping a row runs that model's
 * system-item command with the row's ID.
 */
using System.Collections.Generic;
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class MasterListPage : ContentPage
    {
        public MasterListPage()
        {
            InitializeComponent();

            BindingContext = VMLocator.DeviceListVM;

            //Setting Text for MasterDetailPage 
            lblAppName.Text = "I3 Wi-Fi Thermostat";

            lv.ItemTapped += lv_ItemTapped;

        }

        private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = lv.SelectedItem as SettingItemModel;
            // The tapped item is read before the selection is cleared, so the row highlight goes
            // away but the command still gets its ID.
            lv.SelectedItem = null;

            VMLocator.DeviceListVM.SystemItemCommand.Execute(item.ID);
        }

        public ListView List { get { return lv; } }
    }
}
