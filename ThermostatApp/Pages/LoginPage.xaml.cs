/*
 * Runs the login screen: binds a new LoginViewModel, calls its Login on button press, raises
 * LogedIn only on success, and pushes recovery or sign-up pages onto the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ThermostatApp.ViewModels;
using Galberio.Forms.Controls;
using ThermostatApp.Controls;


namespace ThermostatApp.Pages {
	public partial class LoginPage : BasePage {

		public LoginViewModel LoginVM { get; set; }

		/// <summary>
		/// Raised only when Login returns true; with no subscriber attached, a successful login
		/// raises nothing.
		/// </summary>
		public event EventHandler LogedIn;

		public LoginPage () {
			InitializeComponent ();

			ContentPageEx.InitLoadingControl (this, null);

			LoginVM = new LoginViewModel ();
			this.BindingContext = LoginVM;
		}

		public override bool HasHeader {
			get { return false; }
		}

		public async void btnLogin_Clicked (object sender, EventArgs e) {
			var res = await LoginVM.Login ();

			if (res && LogedIn != null) {
				LogedIn (this, EventArgs.Empty);
			}
		}

		public void btnForgotUsername_Clicked (object sender, EventArgs e) {
			// Each visit builds a fresh RestoreViewModel, so no recovery state carries over
			// between pages.
			this.Navigation.PushAsync (new ForgotUserNamePage {
				BindingContext = new RestoreViewModel ()
			});
		}

		public void btnReset_Clicked (object sender, EventArgs e) {
			this.Navigation.PushAsync (new ResetPasswordPage {
				BindingContext = new RestoreViewModel ()
			});
		}

		public void btnSignUp_Clicked (object sender, EventArgs e) {
			this.Navigation.PushAsync (new SignUpPage ());
		}

		protected override void OnAppearing () {
			base.OnAppearing ();
			// On iOS only, each appearance resets the main page's bar text colour to black.
			if (Device.OS == TargetPlatform.iOS) {
				Xamarin.Forms.Application.Current.MainPage.SetValue (NavigationPage.BarTextColorProperty, Color.Black);
			}
		}

		void btnAgreement_Clicked (object sender, EventArgs e) {
			Device.OpenUri (new Uri ("https://www.vendor.example/user/index.php/termsofuse"));
		}
	}
}
