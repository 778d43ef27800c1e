/*
 * Page whose remove button calls RemoveDevice on its DeviceDetailsViewModel binding context.
 */
using System;

namespace ThermostatApp.Pages {


	public partial class RemoveDevicePage : BasePage {


		public RemoveDevicePage() {
			InitializeComponent();

			ContentPageEx.InitLoadingControl(this, null);
		}

		/// <summary>
		/// BindingContext must be a DeviceDetailsViewModel, or the as-cast yields null and the call
		/// throws.
		/// </summary>
		void btnRemove_Clicked(object sender, EventArgs e) {
			(BindingContext as ViewModels.DeviceDetailsViewModel).RemoveDevice();
		}
	}
}
