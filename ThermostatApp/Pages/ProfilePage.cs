/*
 * Lists two account settings and, when a row is tapped, opens either the email or the password
 * change page, each with a new ChangeEmailPasswordViewModel.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class ProfilePage : BasePage
	{
		public ProfilePage ()
		{
			InitializeComponent ();
			var items = new List<SettingItemModel> ();

			items.Add (new SettingItemModel () {
				Name = "Change Email",
				Detail = "Change email address associated with this account",
				Icon = "change_email.png"
			});

			items.Add (new SettingItemModel () {
				Name = "Change Password",
				Detail = "Change account password",
				Icon = "change_pass.png"
			});

			BindingContext = items;
		}

		void lv_ItemTapped(object sender, ItemTappedEventArgs e) {
			// The item must be read before SelectedItem is cleared, or it would come back null.
			var item = (lvSystem.SelectedItem as SettingItemModel);
			lvSystem.SelectedItem = null;

			// "Change Email" contains "Email" and opens the email page; any other row, here
			// "Change Password", falls to the password page.
			if (item.Name.Contains ("Email")) {
				Navigation.PushAsync( new ChangeEmailPage {
					BindingContext = new ChangeEmailPasswordViewModel()
				});
			} else {
				Navigation.PushAsync( new ChangePasswordPage {
					BindingContext = new ChangeEmailPasswordViewModel()
				});
			}
		}
	}
}
