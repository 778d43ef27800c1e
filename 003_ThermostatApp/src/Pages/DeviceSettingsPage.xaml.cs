using ThermostatApp.Controls;
using ThermostatApp.Model;
using ThermostatApp.Model.Settings;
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
			var ctx = BindingContext as DeviceSettingsContext;
			var selItem = lvSetting.SelectedItem as SettingItem;

			lvSetting.SelectedItem = null;
		}
	}
}
