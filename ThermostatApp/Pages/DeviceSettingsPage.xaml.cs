/*
 * Xamarin.Forms settings page code-behind that clears its list view's selection whenever an item
 * is tapped.
 */
using ThermostatApp.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
	public partial class DeviceSettingsPage : BasePage
	{
		public DeviceSettingsPage()
		{
			InitializeComponent();
		}

		void lv_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Clearing the selection removes the highlight the tap leaves on the row.
			lvSetting.SelectedItem = null;
		}
	}
}
