using Newtonsoft.Json;
using Plugin.Settings;
using ThermostatApp.Models;
using Xamarin.Essentials;

namespace ThermostatApp.ViewModels
{
    public class VMLocator
    {
        static DeviceListViewModel deviceList;

        /// <summary>
        /// Created on first access and shared afterwards.
        /// </summary>
        public static DeviceListViewModel DeviceListVM
        {
            get
            {
                if (deviceList == null)
                    deviceList = new DeviceListViewModel();

                return deviceList;
            }
        }

        public static UserData CurrentUser{ get; set; }

        /// <summary>
        /// AlertUtil reads this "USER_KEY" entry back to get the user name that prefixes alert
        /// storage keys. The password goes to the secure storage.
        /// </summary>
        public static void SaveUserData(Models.UserData data)
        {
            var userData = JsonConvert.SerializeObject(data);
            CrossSettings.Current.AddOrUpdateValue("USER_KEY", userData);
            SecureStorage.SetAsync("USER_PASSWORD", data.Password);
        }
    }
}
