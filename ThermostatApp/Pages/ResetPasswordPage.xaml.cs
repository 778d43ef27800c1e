/*
 * Sends a password-reset request through the view model in BindingContext, or opens the code-entry
 * page bound to that same view model.
 */
using System;
using Xamarin.Forms;


namespace ThermostatApp.Pages
{
	public partial class ResetPasswordPage : BasePage
	{
		public ResetPasswordPage()
		{
			InitializeComponent();

            this.InitLoadingControl(null);
		}

        void btnRequest_Clicked(object sender, EventArgs e)
        {
			var vm = BindingContext as ViewModels.RestoreViewModel;
			vm.ResetPasswordRequest();
        }

		void btnGoToReset_Clicked(object sender, EventArgs e)
		{
			var vm = BindingContext as ViewModels.RestoreViewModel;
            // Passes this page's own view model instance rather than creating a new one.
            Navigation.PushAsync(new ResetPasswordCodePage() { BindingContext = vm });
		}
    }
}
