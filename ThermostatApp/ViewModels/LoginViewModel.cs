/*
 * Backs the login screen. It fills in the saved username and password when a user record was
 * stored earlier, checks the fields, and posts a login request. On success it makes the response
 * the current user, then either saves or clears the remembered credentials, registers the push
 * device token and moves to the device list. Validation results are exposed as bool properties
 * that raise change notifications for the bound fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ThermostatApp.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using ThermostatApp.Pages;
using ThermostatApp.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        public LoginViewModel()
        {
            var userJson = CrossSettings.Current.GetValueOrDefault("USER_KEY", string.Empty);
            if (!string.IsNullOrEmpty(userJson))
            {
                var userData = JsonConvert.DeserializeObject<UserData>(userJson);
                UserName = userData.UserName;
                // Waits synchronously on the secure-storage read, because a constructor cannot
                // await.
                Password = SecureStorage.GetAsync("USER_PASSWORD").Result;
                IsRemember = true;
            }
            AppName = "I3 Wi-Fi Thermostat";
        }

        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsRemember { get; set; }
        public bool IsUserNameValid
        {
            get
            {
                return _userNameValid;
            }

            set
            {
                _userNameValid = value;
                this.RaisePropertyChanged(p => IsUserNameValid);
            }
        }

        public bool IsPasswordValid
        {
            get
            {
                return _ispassValid;
            }

            set
            {
                _ispassValid = value;
                this.RaisePropertyChanged(p => IsPasswordValid);
            }
        }

        /// <summary>
        /// Both flags start true, so no field is shown as invalid before the first attempt.
        /// </summary>
        private bool _userNameValid = true;
        private bool _ispassValid = true;

        public string AppName { get; set; }

        public async Task<bool> Login()
        {
            // ValidateData has already shown the alert and flagged the field, so this simply
            // stops.
            if (!ValidateData())
            {
                return false;
            }

            var response = await PostData<UserData>("", new
            {
                action = "login",
                username = UserName,
                password = Password,
            });

            if (response.Success)
            {
                // Stored before the token registration below, which reads Token from the current
                // user.
                VMLocator.CurrentUser = response;
                if (IsRemember)
                {
                    // The password is put on the response so that it is saved along with the user
                    // data.
                    response.Password = Password;
                    VMLocator.SaveUserData(response);
                }
                else
                {
                    // Clears both stored values so the constructor will not fill in the fields
                    // next time.
                    CrossSettings.Current.AddOrUpdateValue("USER_KEY", string.Empty);
                    SecureStorage.Remove("USER_PASSWORD");
                }
                // Sends the stored push token and platform name; the response is not checked, so
                // login succeeds even if this call fails.
                await PostData<UserData>("", new
                {
                    action="setDeviceToken",
                    token = VMLocator.CurrentUser.Token,
                    device_token = CrossSettings.Current.GetValueOrDefault(Constants.PUSH_DEVICE_TOKEN_KEY, string.Empty),
                    device_type = Device.OS == TargetPlatform.Android ? "Android" : "iOS",
                }, false, false, true, true, true, Constants.REQUEST_TIMEOUT);
                // The device list is pushed before RemoveAllPrevs runs.
                await Navigation.PushAsync(new DeviceListPage());
                RemoveAllPrevs();
                    
                return true;
            }
            return false;
        }
        /// <summary>
        /// Resets both flags, then checks in order and stops at the first failure. The alerts are
        /// not awaited. Example: an empty username with a 4-character password flags only the
        /// username, since the length check is never reached.
        /// </summary>
        private bool ValidateData()
        {
            IsUserNameValid = true;
            IsPasswordValid = true;
            if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password))
            {
                IsUserNameValid = false;
                IsPasswordValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (string.IsNullOrEmpty(UserName))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsUserNameValid = false;
                return false;
            }
            if (string.IsNullOrEmpty(Password))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsPasswordValid = false;
                return false;
            }
            if (Password.Length < 6)
            {
                Page.DisplayAlert("Invalid Fields", "Password must be at least 6 characters long.", "Close");
                IsPasswordValid = false;
                return false;
            }
            return true;
        }
    }
}
