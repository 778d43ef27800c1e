/*
 * Sign-up page that builds a RegistrationViewModel, binds the page to it and hands sign-up clicks
 * to it; a second button opens the terms of use outside the app.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{

	public partial class SignUpPage : BasePage
	{
        public RegistrationViewModel RegVM { get; set; }

        public SignUpPage()
		{
			InitializeComponent();

            ContentPageEx.InitLoadingControl(this, null);

            RegVM = new RegistrationViewModel();

            // From here on, XAML bindings resolve against RegVM.
            BindingContext = RegVM;
        }

        void btnSignUp_Clicked(object sender, EventArgs e)
        {
            RegVM.SignUp();
        }

        void btnAgreement_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.thermostat-vendor.example/user/index.php/termsofuse"));
        }
	}
}
