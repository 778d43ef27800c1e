/*
 * Backs the screens that change the signed-in user's email or password. Each Save method first
 * validates the form. Validation sets the Is...Valid flags so the view can mark bad fields, shows
 * an alert, and stops at the first problem. If the form is valid, the method posts an action with
 * the user's token and current password through PostData. It pops the page only when the server
 * reports success; otherwise PostData has already shown any alert and the page stays open with its
 * input.
 */
using System;
using ThermostatApp.Models;

namespace ThermostatApp.ViewModels
{
    public class ChangeEmailPasswordViewModel : BaseViewModel
    {
        public string Password { get; set; }
        public string NewEmail { get; set; }
        public string ConfirmEmail { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Each Is...Valid property raises a change notice on set so the view can mark its field.
        /// The backing fields start true, so no field shows as invalid before the first save.
        /// </summary>
        public bool IsPasswordValid
        {
            get
            {
                return _ispassValid;
            }

            set
            {
                _ispassValid = value;
                this.RaisePropertyChanged(p => p.IsPasswordValid);
            }
        }

        public bool IsNewEmailValid
        {
            get
            {
                return _isNewEmailValid;
            }

            set
            {
                _isNewEmailValid = value;
                this.RaisePropertyChanged(p => p.IsNewEmailValid);
            }
        }

        public bool IsConfirmEmailValid
        {
            get
            {
                return _isConfirmEmailValid;
            }

            set
            {
                _isConfirmEmailValid = value;
                this.RaisePropertyChanged(p => p.IsConfirmEmailValid);
            }
        }

        public bool IsNewPasswordValid
        {
            get
            {
                return _isNewPassValid;
            }

            set
            {
                _isNewPassValid = value;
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
        private bool _ispassValid = true;
        private bool _isNewEmailValid = true;
        private bool _isConfirmEmailValid = true;
        private bool _isNewPassValid = true;
        private bool _ispassConValid = true;

        /// <summary>
        /// Being async void, it gives the caller no task to wait on or to observe errors through.
        /// </summary>
        public async void SaveNewEmail()
        {
            if (!ValidateEmail())
            {
                return;
            }
            // The empty resource posts to BaseUrl itself. The action field names the operation,
            // and the current Password is sent with the new email.
            var response = await PostData<ResponseBase>("", new
            {
                action = "accountChangeEmail",
                token = VMLocator.CurrentUser.Token,
                password = Password,
                newEmail = NewEmail,
            });

            // On failure PostData has already shown any alert, so the page simply stays open.
            if (response.Success)
            {
                await Navigation.PopAsync();
            }
        }

        public async void SaveNewPassword()
        {
            if (!ValidatePassword())
            {
                return;
            }
            // Same request shape as SaveNewEmail, with the new password in place of the new email.
            var response = await PostData<ResponseBase>("", new
            {
                action = "accountChangePassword",
                token = VMLocator.CurrentUser.Token,
                password = Password,
                newPassword = NewPassword,
            });

            if (response.Success)
            {
                // A remembered sign-in keeps the password with the user (LoginViewModel); keep it current.
                if (VMLocator.CurrentUser.Password != null)
                {
                    VMLocator.CurrentUser.Password = NewPassword;
                    VMLocator.SaveUserData(VMLocator.CurrentUser);
                }
                await Navigation.PopAsync();
            }
        }

        private bool ValidateEmail()
        {
            // All three flags are set before the check, so every empty field is marked at once,
            // not only the first.
            IsPasswordValid = !string.IsNullOrEmpty(Password);
            IsNewEmailValid = !string.IsNullOrEmpty(NewEmail);
            IsConfirmEmailValid = !string.IsNullOrEmpty(ConfirmEmail);
            if (!IsPasswordValid || !IsNewEmailValid || !IsConfirmEmailValid)
            {
                // DisplayAlert is not awaited: validation returns false at once and the alert
                // stays up on its own.
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            if (!IsEmail(NewEmail))
            {
                Page.DisplayAlert("Invalid Email", "Email format is incorrect", "Close");
                IsNewEmailValid = false;
                return false;
            }
            if (NewEmail != ConfirmEmail)
            {
                Page.DisplayAlert("Invalid Email", "Confirm Email and New Email must be equal.", "Close");
                IsNewEmailValid = false;
                IsConfirmEmailValid = false;
                return false;
            }
            return true;
        }

        private bool ValidatePassword()
        {
            IsPasswordValid = !string.IsNullOrEmpty(Password);
            IsNewPasswordValid = !string.IsNullOrEmpty(NewPassword);
            IsConfirmPasswordValid = !string.IsNullOrEmpty(ConfirmPassword);
            if (!IsPasswordValid || !IsNewPasswordValid || !IsConfirmPasswordValid)
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            // NewPassword is non-empty here, as checked above. Length counts UTF-16 chars, so five
            // characters fail and six pass.
            if (NewPassword.Length < 6)
            {
                Page.DisplayAlert("Invalid Password", "Password must be at least 6 characters long.", "Close");
                IsNewPasswordValid = false;
                return false;
            }
            // An ordinal comparison, so differences in case or spaces make the two fail to match.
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
