/*
 * Page whose button click calls StopSharingFor on its bound ShareControlViewModel.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class StopSharePage : BasePage
	{
		public StopSharePage()
		{
			InitializeComponent();
			this.InitLoadingControl(null);
		}

		/// <summary>
		/// BindingContext must be a ShareControlViewModel, or the as-cast yields null.
		/// </summary>
		void btnStopShare_Clicked(object sender, EventArgs e)
		{
			(BindingContext as ShareControlViewModel).StopSharingFor();
		}
	}
}
