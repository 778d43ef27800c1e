/*
 * Code-behind page that builds its XAML view and passes share-button clicks to the bound view
 * model.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class ShareControlPage : BasePage
	{
		public ShareControlPage()
		{
			InitializeComponent();
            this.InitLoadingControl(null);   
		}

		/// <summary>
		/// BindingContext must be a ShareControlViewModel, else the as-cast gives null and the call
		/// throws.
		/// </summary>
		void btnShare_Clicked(object sender, EventArgs e)
		{
			(BindingContext as ShareControlViewModel).AddUser();
		}
	}
}
