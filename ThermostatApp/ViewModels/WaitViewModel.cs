/*
 * Drives the page shown while a new thermostat is registered. StartAddingDevice waits for an
 * internet connection, then TryAddDevice posts two requests in order and reports the result
 * through bound text, color and visibility properties. Each setter raises PropertyChanged, so the
 * page follows the flow as it moves on. DoneAddingDevice, called when the user leaves, hands the
 * success flag to the shared device list view model and returns to the root page.
 */
using System;
using Plugin.Connectivity;
using ThermostatApp.Models;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    public class WaitViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the device entered earlier and the chosen Wi-Fi network. TryAddDevice reads from
        /// both, so neither may be null when adding starts.
        /// </summary>
        public WaitViewModel(DeviceItem newDevice, ConnectModel selectedConnect)
        {
            NewDevice = newDevice;
            SelectedConnect = selectedConnect;
        }

        public DeviceItem NewDevice { get; set; }

        public ConnectModel SelectedConnect { get; set; }

        /// <summary>
        /// This first message stays until a request finishes, when "Success" or a server message
        /// replaces it.
        /// </summary>
        private string waitTxt = "Adding thermostat...";
        public string WaitText
        {
            get
            {
                return waitTxt;
            }

            set
            {
                waitTxt = value;
                RaisePropertyChanged(() => WaitText);
            }
        }

        /// <summary>
        /// Read from the application resources when the view model is constructed, so a "DarkGray"
        /// resource must exist by then.
        /// </summary>
        private Color waitColor = (Color)Application.Current.Resources["DarkGray"];
        public Color WaitTextColor
        {
            get
            {
                return waitColor;
            }

            set
            {
                waitColor = value;
                RaisePropertyChanged(() => WaitTextColor);
            }
        }

        private bool waitSuccessVisibility = false;
        public bool WaitSuccessVisibility
        {
            get
            {
                return waitSuccessVisibility;
            }
            set
            {
                waitSuccessVisibility = value;
                RaisePropertyChanged(() => WaitSuccessVisibility);
            }
        }

        private bool waitButtonVisibility = false;
        public bool WaitNextButtonVisability
        {
            get
            {
                return waitButtonVisibility;
            }
            set
            {
                waitButtonVisibility = value;
                RaisePropertyChanged(() => WaitNextButtonVisability);
            }
        }

        /// <summary>
        /// While offline, this polls every second. Returning false stops that timer, and on
        /// reconnect the method runs again and goes to TryAddDevice.
        /// </summary>
        public void StartAddingDevice()
        {
            if(!CrossConnectivity.Current.IsConnected)
            {
                WaitText = "Not connected to the internet. Please check your network settings.";
                WaitTextColor = Color.Red;
                // Kept false during the offline wait; TryAddDevice sets it again once adding
                // really starts.
                IsBusy = false;

                // If the connection drops again before the nested call runs its own check, that
                // call starts a fresh timer and shows the offline message again.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if(CrossConnectivity.Current.IsConnected)
                    {
                        StartAddingDevice();
                        return false;
                    }
                    return true;
                });
            }
            else
            {
                TryAddDevice();
            }
        }

        /// <summary>
        /// Started without being awaited. VMLocator.CurrentUser must already hold a token, since
        /// both requests read it.
        /// </summary>
        async void TryAddDevice()
        {
            // Stays true across both awaited posts and is cleared only after the outcome has been
            // shown.
            IsBusy = true;
            //add device to list 
            var response = await PostData<ResponseBase>(
                "",
                new
                {
                    type = "addThermostat",
                    uniqueKey = NewDevice.UniqueKey,
                    token = VMLocator.CurrentUser.Token,
                },
                false);

            // The Wi-Fi profile is sent only after the thermostat has been added to the account.
            // Either failure shows that response's Message.
            if (response.Success)
            {
                //try to connect to WiFi
                var profileResponse = await PostData<ResponseBase>(
                    "",
                    new
                    {
                        type = "thermostatSetProfile",
                        uniqueKey = NewDevice.UniqueKey,
                        name = NewDevice.Name,
                        description = NewDevice.Description,
                        zipCode = NewDevice.ZipCode,
                        ssid = SelectedConnect.SSID,
                        authType = SelectedConnect.Security,
                        token = VMLocator.CurrentUser.Token,
                    },
                    false);


                if (profileResponse.Success)
                {
                    WaitText = "Success";
                    WaitTextColor = Color.FromHex("#FF41AD49");
                    // This is true only when both requests succeed, and DoneAddingDevice uses it
                    // to decide whether the device list refreshes.
                    WaitSuccessVisibility = true;
                }
                else
                {
                    WaitText = profileResponse.Message;
                    WaitTextColor = Color.Red;
                }
            }
            else
            {
                WaitText = response.Message;
                WaitTextColor = Color.Red;
            }

            // The Next button appears whatever the outcome, so the user can always leave this
            // page.
            WaitNextButtonVisability = true;
            IsBusy = false;
        }


        public void DoneAddingDevice()
        {
            // Stored on the shared instance from VMLocator, so the flag outlives this page once it
            // is popped.
            VMLocator.DeviceListVM.ShouldUpdateDeviceList = WaitSuccessVisibility;
            // Not awaited, so the method returns before the navigation finishes.
            Navigation.PopToRootAsync();
        }
    }

}
