/*
 * Handles account recovery: a forgotten-username request by email, a password-reset request by
 * email and username, and then a new password set with a code. ResetPasswordRequest opens the code
 * page bound to this same instance, so Username stays available when SetNewPasswordRequest sends
 * the code, the new password and the username. Success on the final step returns to the root page.
 * Each step runs its own validator first; a validator flags the bad fields through properties that
 * raise change notifications and shows an alert.
 */
using System;
using ThermostatApp.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using ThermostatApp.Pages;
using ThermostatApp.Utils;

namespace ThermostatApp.ViewModels
{
	public class RestoreViewModel : BaseViewModel
	{
		public string Username { get; set; }
		public string Email { get; set; }
		public string NewPassword { get; set; }
		public string ConfirmPassword { get; set; }
		public string Code { get; set; }
        public bool IsEmailValid
        {
            get
            {
                return _isEmailValid;
            }

            set
            {
                _isEmailValid = value;
                this.RaisePropertyChanged(p => IsEmailValid);
            }
        }
        public bool IsUsernameValid
        {
            get
            {
                return _isusernameValid;
            }

            set
            {
                _isusernameValid = value;
                this.RaisePropertyChanged(p => p.IsUsernameValid);
            }
        }
        public bool IsNewPasswordValid
        {
            get
            {
                return _isnewPAssValid;
            }

            set
            {
                _isnewPAssValid = value;
                this.RaisePropertyChanged(p => p.IsNewPasswordValid);
            }
        }

        public bool IsConfirmPasswordValid
        {
            get
            {
                return _ispassConValid;
            }

            set
            {
                _ispassConValid = value;
                this.RaisePropertyChanged(p => p.IsConfirmPasswordValid);
            }
        }
        public bool IsCodeValid
        {
            get
            {
                return _iscodeValid;
            }

            set
            {
                _iscodeValid = value;
                this.RaisePropertyChanged(p => p.IsCodeValid);
            }
        }
        private bool _isEmailValid = true;
        private bool _isusernameValid = true;
        private bool _isnewPAssValid = true;
        private bool _ispassConValid = true;
        private bool _iscodeValid = true;

        /// <summary>
        /// Posts only the email; returns to the previous page on success.
        /// </summary>
        public async void ResetUsername()
		{
            if (!ValidateForgetUsername())
            {
                return;
            }
            
            var response = await PostData<ResponseBase>("", new
			{
                action = "accountForgetUserName",
                userKey = "YOUR_USER_KEY",
                email = Email
            });

			if (response.Success)
			{
                await Navigation.PopAsync();
			}
		}

		public async void ResetPasswordRequest()
		{
            if (!ValidateResetPassword())
            {
                return;
            }
           
            // Both email and username are sent; the code page opens only on success.
            var response = await PostData<ResponseBase>("", new
			{
                action = "accountResetPassword",
                userKey = "YOUR_USER_KEY",
                email = Email,
                username = Username
            });

			if (response.Success)
			{
				// Sharing this instance keeps Username and Email filled in for the code step.
				await Navigation.PushAsync(new ResetPasswordCodePage() { BindingContext = this });
			}
		}

		public async void SetNewPasswordRequest()
		{
            if (!ValidateCodePage())
            {
                return;
            }
			// Uses the same action name as ResetPasswordRequest; this call sends the code and the
			// new password instead of the email.
			var response = await PostData<ResponseBase>("", new
			{
                action = "accountResetPassword",
                userKey = "YOUR_USER_KEY",
                code = Code,
                newPassword = NewPassword,
                username = Username
            });

			if (response.Success)
			{
				// Goes back to the root, past both recovery pages.
				await Navigation.PopToRootAsync();
			}
		}

        /// <summary>
        /// Rejects an empty email first, then any email that IsEmail does not accept. Both cases
        /// flag the email field.
        /// </summary>
        private bool ValidateForgetUsername()
        {
            IsEmailValid = true;
            if (string.IsNullOrEmpty(Email))
            {
                IsEmailValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (!IsEmail(Email))
            {
                Page.DisplayAlert("Invalid Email", "Email format is incorrect", "Close");
                IsEmailValid = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// The username flag is reset before the email checks run, so a stale error is cleared even
        /// when the email fails. Email problems are reported before a missing username.
        /// </summary>
        private bool ValidateResetPassword()
        {
            IsUsernameValid = true;
            if (!ValidateForgetUsername())
                return false;
            if (string.IsNullOrEmpty(Username))
            {
                IsUsernameValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Presence is checked in the order code, new password, confirm password, then length, then
        /// match. Example: the code "123", new password "abc" and confirm "abc" fail on length,
        /// flagging only the new password.
        /// </summary>
        private bool ValidateCodePage()
        {
            IsCodeValid = true;
            IsNewPasswordValid = true;
            IsConfirmPasswordValid = true;
            if (string.IsNullOrEmpty(Code) && string.IsNullOrEmpty(NewPassword) && string.IsNullOrEmpty(ConfirmPassword))
            {
                IsCodeValid = false;
                IsNewPasswordValid = false;
                IsConfirmPasswordValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (string.IsNullOrEmpty(Code))
            {
                IsCodeValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (string.IsNullOrEmpty(NewPassword))
            {
                IsNewPasswordValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (string.IsNullOrEmpty(ConfirmPassword))
            {
                IsConfirmPasswordValid = false;
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (NewPassword.Length < 6)
            {
                Page.DisplayAlert("Invalid Password", "Password must be at least 6 characters long.", "Close");
                IsNewPasswordValid = false;
                return false;
            }
            // A mismatch flags both password fields; the comparison is ordinal and case-sensitive.
            if (ConfirmPassword != NewPassword)
            {
                Page.DisplayAlert("Invalid Password", "Confirm Password and Password must match.", "Close");
                IsNewPasswordValid = false;
                IsConfirmPasswordValid = false;
                return false;
            }
            return true;
        }
    }
}
