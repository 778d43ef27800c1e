/*
 * Walks a thermostat onto the home Wi-Fi: check the new device's fields, show the instructions,
 * list the networks the thermostat sees, then send the chosen network and its password to the
 * thermostat's access point. Each page is pushed with this same instance as BindingContext, so
 * NewDevice, SelectedConnect and isAdding set on one page are read on the next. isAdding decides
 * the end: a WaitPage with a WaitViewModel built from NewDevice and SelectedConnect, or a
 * confirmation and a return to the root page. The two HTTP calls catch their own failures and show
 * alerts instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ThermostatApp.Models;
using ThermostatApp.Pages;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    public class AddDeviceViewModel : BaseViewModel
    {
        /// <summary>
        /// Without a device (menu "Connect thermostat to router") the setup only hands the router
        /// to the thermostat.
        /// </summary>
        public AddDeviceViewModel(DeviceItem device = null)
        {
            // NewDevice is never null afterwards, so validation and bindings can read it; the
            // router-only flow leaves it empty.
            NewDevice = device ?? new DeviceItem();
        }

        public DeviceItem NewDevice { get; set; }

        public ConnectModel SelectedConnect { get; set; }

        /// <summary>
        /// Set only by GoToMessagePage and read only at the end of GoToWaitPage.
        /// </summary>
        private bool isAdding;

        public string MsgText { get; } = "Make sure the thermostat is powered on and within reach of your Wi-Fi router, then tap NEXT to connect it to the router.";
        public string MsgText1 { get; } = "Set the thermostat to AP (setup) mode as its manual describes. It then offers its own Wi-Fi network.";
        public string MsgText2 { get; } = "Open the phone's Wi-Fi settings and join the thermostat's network (its name starts with \"" + Constants.SSID_START + "\"), then come back and tap Next.";
        public string MsgText3 { get; } = "The phone is connected to the thermostat. Tap Next to choose your Wi-Fi router.";

        private List<ConnectModel> connectList;
        public List<ConnectModel> ConnectList
        {
            get
            {
                return connectList;
            }

            set
            {
                connectList = value;
                RaisePropertyChanged(v => ConnectList);
            }
        }

        /// <summary>
        /// Turned off while the password is being sent, so Next cannot start a second send, and
        /// back on whatever the outcome.
        /// </summary>
        private bool codeNextButtonVisability = true;
        public bool CodeNextButtonVisability
        {
            get
            {
                return codeNextButtonVisability;
            }

            set
            {
                codeNextButtonVisability = value;
                this.RaisePropertyChanged(p => p.CodeNextButtonVisability);
            }
        }

        public bool IsUniqueKeyValid
        {
            get
            {
                return _isUniqueKeyValid;
            }

            set
            {
                _isUniqueKeyValid = value;
                this.RaisePropertyChanged(p => p.IsUniqueKeyValid);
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

        public bool IsDescriptionValid
        {
            get
            {
                return _isDescriptionValid;
            }

            set
            {
                _isDescriptionValid = value;
                this.RaisePropertyChanged(p => p.IsDescriptionValid);
            }
        }

        public bool IsZipcodeValid
        {
            get
            {
                return _isZipcodeValid;
            }

            set
            {
                _isZipcodeValid = value;
                this.RaisePropertyChanged(p => p.IsZipcodeValid);
            }
        }
        /// <summary>
        /// All four start true, so no field is marked red before TryAddDevice has run once.
        /// </summary>
        private bool _isUniqueKeyValid = true;
        private bool _isNameValid = true;
        private bool _isDescriptionValid = true;
        private bool _isZipcodeValid = true;

        /// <summary>
        /// Every flag is set before the single check, so all bad fields turn red together. The zip
        /// code must be 3 to 10 characters inclusive: "12" fails, "12345" passes and eleven
        /// characters fail. Passing all four starts the Wi-Fi flow with isAdding true.
        /// </summary>
        public void TryAddDevice()
        {
            IsUniqueKeyValid = !string.IsNullOrEmpty(NewDevice.UniqueKey);
            IsNameValid = !string.IsNullOrEmpty(NewDevice.Name);
            IsDescriptionValid = !string.IsNullOrEmpty(NewDevice.Description);
            IsZipcodeValid = !string.IsNullOrEmpty(NewDevice.ZipCode) && NewDevice.ZipCode.Length >= 3 && NewDevice.ZipCode.Length <= 10;
            if (!IsUniqueKeyValid || !IsNameValid || !IsDescriptionValid || !IsZipcodeValid)
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return;
            }
            GoToMessagePage(true);
        }

        public async void ScanThermostatId()
        {
            var scanPage = new ZXing.Net.Mobile.Forms.ZXingScannerPage();
            // The handler returns to the main thread, closes the scanner, stores the scanned text
            // and raises UniqueKey on NewDevice itself so the field bound to it shows the new key.
            scanPage.OnScanResult += result =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                    NewDevice.UniqueKey = result.Text;
                    NewDevice.RaisePropertyChanged(p => p.UniqueKey);
                });
            };
            await Navigation.PushAsync(scanPage);
        }

        /// <summary>
        /// true: the Wi-Fi setup of a thermostat being added to the account, which WaitPage adds
        /// after it; false: the router only, for a thermostat already on the account.
        /// </summary>
        public void GoToMessagePage(bool isAdding)
        {
            this.isAdding = isAdding;
            // PushAsync is not awaited, so this returns as soon as navigation starts.
            Navigation.PushAsync(new MessagePage { BindingContext = this });
        }

        public void GoToConnectPage()
        {
            Navigation.PushAsync(new ConnectPage { BindingContext = this });
        }

        /// <summary>
        /// The networks the thermostat sees, asked of its access point: the JSON list, or the
        /// ws_scan XML of thermostats with the other Wi-Fi module when the JSON list fails.
        /// </summary>
        public async void LoadConnectItems()
        {
            // IsBusy is cleared after the outer catch, so it drops whether or not either request
            // worked.
            IsBusy = true;
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(Constants.REQUEST_TIMEOUT) })
                {
                    try
                    {
                        // Any failure here, whether a timeout, an HTTP error status or JSON that
                        // cannot be parsed, falls through to the XML scan on the same client.
                        ConnectList = JsonConvert.DeserializeObject<List<ConnectModel>>(await client.GetStringAsync(Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE));
                    }
                    catch (Exception)
                    {
                        var xml = await client.GetStringAsync(Constants.INVENTEK_SCAN_URL);
                        var scan = (ws_scan)new XmlSerializer(typeof(ws_scan)).Deserialize(new StringReader(xml));
                        // A scan with no rec elements gives an empty list rather than null, and
                        // every entry built from the XML gets ApiOption 2.
                        ConnectList = (scan.RecItems ?? new List<rec>()).Select(r => new ConnectModel { SSID = r.ssid, BSSID = r.bssid, Security = r.sec, Chnl = r.chnl, ApiOption = 2 }).ToList();
                    }
                }
            }
            catch (Exception)
            {
                // Reached when the XML request or its parsing fails too; ConnectList then keeps
                // its last value.
                await Page.DisplayAlert("Error", "Failed to communicate with the thermostat. Please check that the phone is connected to the thermostat's Wi-Fi network.", "Close");
            }
            IsBusy = false;
        }

        public void GoToCodePage(ConnectModel item)
        {
            // A null item is ignored, and SelectedConnect keeps its earlier value.
            if (item == null)
            {
                return;
            }
            SelectedConnect = item;
            Navigation.PushAsync(new CodePage { BindingContext = this });
        }

        /// <summary>
        /// Hands the chosen router and its password to the thermostat's access point.
        /// </summary>
        public async void GoToWaitPage()
        {
            IsBusy = true;
            CodeNextButtonVisability = false;
            // A new ResponseBase has Success false, so a thrown request leaves this default in
            // place and ends in the generic error alert.
            var response = new ResponseBase();
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(Constants.REQUEST_TIMEOUT) })
                {
                    // Built from SelectedConnect as chosen in GoToCodePage; the password field
                    // carries its Code.
                    var body = JsonConvert.SerializeObject(new
                    {
                        action = Constants.ACTION_CONNECT_CODE,
                        ssid = SelectedConnect.SSID,
                        password = SelectedConnect.Code,
                        security = SelectedConnect.Security,
                    });
                    var answer = await client.PostAsync(Constants.ADD_DEVICE_CONNECT_CODE_RESOURCE, new StringContent(body, Encoding.UTF8, "application/json"));
                    // A body of JSON null deserializes to null, and ?? then keeps the failing
                    // default.
                    response = JsonConvert.DeserializeObject<ResponseBase>(await answer.Content.ReadAsStringAsync()) ?? response;
                }
            }
            catch (Exception)
            {
            }
            IsBusy = false;
            CodeNextButtonVisability = true;

            if (!response.Success)
            {
                // The thermostat's own Message is shown when it sent one, otherwise the generic
                // connection text.
                await Page.DisplayAlert("Error", string.IsNullOrEmpty(response.Message) ? "Failed to communicate with the thermostat. Please check that the phone is connected to the thermostat's Wi-Fi network." : response.Message, "Close");
                return;
            }
            if (isAdding)
            {
                await Navigation.PushAsync(new WaitPage { BindingContext = new WaitViewModel(NewDevice, SelectedConnect) });
            }
            else
            {
                await Page.DisplayAlert("Connect Thermostat", "The thermostat has taken the router's password and is connecting to it.", "OK");
                await Navigation.PopToRootAsync();
            }
        }
    }
}
