/*
 * Manages who a selected thermostat is shared with. LoadUsers fetches the current list into
 * AuthorizedUsers. AddUser and StopSharingFor each rebuild the full user-name list from
 * AuthorizedUsers and post it comma-joined as the complete new list. On success they pop the page
 * and reload. Both need AuthorizedUsers to have been loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Newtonsoft.Json;
using System.Windows.Input;
using System.Net.Http;
using Plugin.Connectivity;
using Plugin.Settings.Abstractions;
using Plugin.Settings;
using ThermostatApp.Pages;
using Refractored.XamForms.PullToRefresh;
using ThermostatApp.Models;

namespace ThermostatApp.ViewModels
{
    public class ShareControlViewModel : BaseViewModel
    {
        #region Properties

		public List<AuthUser> AuthorizedUsers{ get; set; }
		public AuthUser SelectedUser{ get; set; }

		public string NewUserName{ get; set; }

		bool _isuserValid = true;
		/// <summary>
		/// Raises a change so the view can show the invalid state of the name entry.
		/// </summary>
		public bool IsUserNameValid
		{
			get {
				return _isuserValid;
			}

			set {
				_isuserValid = value;
				this.RaisePropertyChanged (p => p.IsUserNameValid);
			}
		}

		bool showPullToRefresh;
		public bool ShowPullToRefresh
		{
			get { 
				return showPullToRefresh;
			}
			set { 
				showPullToRefresh = value; 
				this.RaisePropertyChanged (v => ShowPullToRefresh);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// A successful reply with no users becomes an empty list, so the Select calls in AddUser
		/// and StopSharingFor still work. On failure the old list is kept.
		/// </summary>
		public async void LoadUsers()
		{
			var response = await PostData<ListAuthUser>("", new { method = "thermostatGetShareWith", uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey, licenseKey = VMLocator.CurrentUser.Token });

			if (response.Success) {
				if (response.Users == null) {
					AuthorizedUsers = new List<AuthUser> ();
				} else {
					AuthorizedUsers = response.Users;
				}
				this.RaisePropertyChanged (v => AuthorizedUsers);
			}
		}
		/// <summary>
		/// Sends the whole list plus the new name rather than a single addition; the name is not
		/// checked against existing entries.
		/// </summary>
		public async void AddUser()
		{
			if (!ValidateData ()) {
				return;
			}
			var lstUsers = AuthorizedUsers.Select (s => s.UserName).ToList ();
			lstUsers.Add (NewUserName);

			var response = await PostData<ResponseBase>("", new { method = "thermostatSetShareWith", uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey, licenseKey = VMLocator.CurrentUser.Token, userName=String.Join(",",lstUsers) });

			if (response.Success) {
				NewUserName = string.Empty;
				await Navigation.PopAsync ();
				LoadUsers ();
			}
		}

		/// <summary>
		/// Removes only the first entry matching the selected user's name before posting the rest.
		/// </summary>
		public async void StopSharingFor()
		{
			var lstUsers = AuthorizedUsers.Select (s => s.UserName).ToList ();
			lstUsers.Remove (SelectedUser.UserName);

			var response = await PostData<ResponseBase>("", new { method = "thermostatSetShareWith", uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey, licenseKey = VMLocator.CurrentUser.Token, userName=String.Join(",",lstUsers) });

			if (response.Success) {
				await Navigation.PopAsync ();
				LoadUsers ();
			}
		}

		/// <summary>
		/// Resets the flag first so an earlier error is cleared on a valid retry.
		/// </summary>
		private bool ValidateData()
		{
			IsUserNameValid = true;
			if (String.IsNullOrEmpty (NewUserName)) {
				IsUserNameValid = false;
				Page.DisplayAlert ("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
				return false;
			}
			return true;
		}
		public ICommand RefreshCommand
		{
			get{ return new Command (s => OnRefreshTapped (s)); }
		}
		/// <summary>
		/// LoadUsers is not awaited, so the indicator hides after 100 ms whether or not loading has
		/// finished.
		/// </summary>
		public async void OnRefreshTapped(object parameter)
		{
			ShowPullToRefresh = true;
			LoadUsers ();
			await Task.Delay (100);
			ShowPullToRefresh = false;
		}

		#endregion

    }

	public class AuthUser : ResponseBase
	{
		public string UserName { get; set; }

		public string Name { get; set; }
	}
	/// <summary>
	/// Reads the user list from the JSON "shareWith" field.
	/// </summary>
	public class ListAuthUser : ResponseBase
	{
		[JsonProperty (PropertyName = "shareWith")]
		public List<AuthUser> Users { get; set; }
	}
}
