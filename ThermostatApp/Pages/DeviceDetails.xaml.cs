/*
 * Page code-behind: tapping a list row passes the selected detail to the bound view model, then
 * clears the selection.
 */
using Xamarin.Forms;
using ThermostatApp.Models;

namespace ThermostatApp.Pages
{
    public partial class DeviceDetails : BasePage
    {
        public DeviceDetails()
        {
            InitializeComponent();
        }

        private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var viewModel = this.BindingContext as ViewModels.DeviceDetailsViewModel;
            var detail = lvDetails.SelectedItem as Models.DetailFormatted;
            viewModel.OpenChangeDetailPage(detail);

            // Setting the selection back to null removes the row's highlight after the tap.
            lvDetails.SelectedItem = null;
        }
    }
}
