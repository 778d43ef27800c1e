/*
 * Binds to the shared device-list view model and sends each tapped row's ID to its
 * SystemItemCommand.
 */
using Xamarin.Forms;

using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class SystemPage : BasePage
	{
		public SystemPage()
		{
			InitializeComponent();

			BindingContext = VMLocator.DeviceListVM;
		}
		void lv_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var item = lvSystem.SelectedItem as SettingItemModel;
			// Cleared after reading, so the tapped row does not stay highlighted.
			lvSystem.SelectedItem = null;
			VMLocator.DeviceListVM.SystemItemCommand.Execute(item.ID);
		}
	}
}
