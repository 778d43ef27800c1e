/*
 * Backs the sign-up form. SignUp checks the fields locally, posts a createUser request with login,
 * password, name and email, and returns to the previous page when the server reports success. Each
 * field has a validity flag, defaulting to true, that raises a change notification for the bound
 * view.
 */
using System;
using ThermostatApp.Models;

namespace ThermostatApp.ViewModels
{
    public class RegistrationViewModel : BaseViewModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string Email { get; set; }
        public string ConfirmEmail { get; set; }
        public string Name { get; set; }

        public bool IsUserNameValid
        {
            get
            {
                return _isuserValid;
            }

            set
            {
                _isuserValid = value;
                this.RaisePropertyChanged(p => p.IsUserNameValid);
            }
        }

        public bool IsEmailValid
        {
            get
            {
                return _isEmailValid;
            }

            set
            {
                _isEmailValid = value;
                this.RaisePropertyChanged(p => p.IsEmailValid);
            }
        }
        /// <summary>
        /// Validity flag for the confirm-email field.
        /// </summary>
        public bool IsEmailValid2
        {
            get
            {
                return _isEmailValid2;
            }

            set
            {
                _isEmailValid2 = value;
                this.RaisePropertyChanged(p => p.IsEmailValid2);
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
                this.RaisePropertyChanged(p => p.IsPasswordValid);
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

        public bool IsNameValid
        {
            get
            {
                return _isNameValid;
            }

            set
            {
                _isNameValid = value;
                this.RaisePropertyChanged(p => p.IsNameValid);
            }
        }
        private bool _isuserValid = true;
        private bool _isEmailValid = true;
        private bool _isEmailValid2 = true;
        private bool _ispassValid = true;
        private bool _ispassConValid = true;
        private bool _isNameValid = true;

        /// <summary>
        /// Returns without a request when validation fails; on a failed response it stays on the
        /// page and shows nothing here.
        /// </summary>
        public async void SignUp()
        {
            if (!ValidateData())
            {
                return;
            }
            // The confirm fields are checked only locally and are not sent.
            var response = await PostData<UserData>("", new
            {
                action="createUser",
                login = UserName,
                password = Password,
                name = Name,
                email = Email,
            });

            if (response.Success)
            {
                await Navigation.PopAsync();
            }
        }
        /// <summary>
        /// Clears every flag, then checks in a fixed order and stops at the first failure, so only
        /// one problem is reported per attempt. Example: a filled username, password "abc" and an
        /// empty email flag the email, because the presence checks run before the length check.
        /// </summary>
        private bool ValidateData()
        {
            IsUserNameValid = true;
            IsPasswordValid = true;
            IsConfirmPasswordValid = true;
            IsEmailValid = true;
            IsEmailValid2 = true;
            IsNameValid = true;
            // Only when all four main fields are empty are they flagged together; the two confirm
            // fields are not flagged in this case.
            if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(Name))
            {
                IsUserNameValid = false;
                IsPasswordValid = false;
                IsEmailValid = false;
                IsNameValid = false;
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
            if (string.IsNullOrEmpty(Email))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsEmailValid = false;
                return false;
            }
            if (string.IsNullOrEmpty(Name))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsNameValid = false;
                return false;
            }
            // Length is checked only after every required field is present.
            if (Password.Length < 6)
            {
                Page.DisplayAlert("Invalid Password", "Password must be at least 6 characters long.", "Close");
                IsPasswordValid = false;
                return false;
            }

            if (string.IsNullOrEmpty(ConfirmPassword))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsConfirmPasswordValid = false;
                return false;
            }
            if (string.IsNullOrEmpty(ConfirmEmail))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsEmailValid2 = false;
                return false;
            }
            // A mismatch flags both password fields. The string comparison is ordinal and
            // case-sensitive.
            if (ConfirmPassword != Password)
            {
                Page.DisplayAlert("Invalid Password", "Confirm Password and Password must match.", "Close");
                IsPasswordValid = false;
                IsConfirmPasswordValid = false;
                return false;
            }
            // The emails must match exactly, including case; only presence and equality are
            // checked here.
            if (Email != ConfirmEmail)
            {
                Page.DisplayAlert("Invalid Email", "Confirm Email and Email must match.", "Close");
                IsEmailValid = false;
                IsEmailValid2 = false;
                return false;
            }
            return true;
        }
    }
}
