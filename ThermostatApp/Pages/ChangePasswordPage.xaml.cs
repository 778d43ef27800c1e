/*
 * Loads the XAML page and forwards save clicks to its view model.
 */
using System;

using Xamarin.Forms;

namespace ThermostatApp.Pages
{
	public partial class ChangePasswordPage : BasePage
	{
		public ChangePasswordPage ()
		{
			this.InitializeComponent();
            ContentPageEx.InitLoadingControl(this, null);
        }

		/// <summary>
		/// BindingContext must be a ChangeEmailPasswordViewModel, or the as-cast yields null and
		/// this throws.
		/// </summary>
		void btnSave_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as ViewModels.ChangeEmailPasswordViewModel).SaveNewPassword();
        }

	}
}
