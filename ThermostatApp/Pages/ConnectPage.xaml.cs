/*
 * Shows connection options loaded by an AddDeviceViewModel on first appearance and hands a tapped
 * option to that view model to open the code page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ThermostatApp.ViewModels;
using ThermostatApp.Controls;
using ThermostatApp.Models;
using ThermostatApp;

namespace ThermostatApp.Pages
{
	public partial class ConnectPage : BasePage
	{
		public ConnectPage ()
		{
			InitializeComponent ();
			ContentPageEx.InitLoadingControl (this, null);
		}

		private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			
			(BindingContext as AddDeviceViewModel).GoToCodePage (this.lvConnect.SelectedItem as ConnectModel);
			// Cleared only after GoToCodePage has read the selection, so the row loses its
			// highlight.
			this.lvConnect.SelectedItem = null;

		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

			// Loads items once per page instance, not on every reappearance.
			if (this.FirstTimeLoad)
			{
				(this.BindingContext as AddDeviceViewModel).LoadConnectItems();
				this.FirstTimeLoad = false;
			}
		}
	}
}
