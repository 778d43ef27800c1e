/*
 * Lets the user copy the selected thermostat's weekly schedule to every other thermostat in the
 * device list, then closes the page.
 */
using System.Collections.Generic;
using System.Linq;

namespace ThermostatApp.ViewModels
{
    public class CopySettingsViewModel : BaseViewModel
    {
        public CopySettingsViewModel()
        {
            Settings = new List<CopySettingItem>
            {
                new CopySettingItem { Name = "Weekly Schedule", Description = "Copy this thermostat's weekly schedule to the other thermostats" }
            };
        }

        public List<CopySettingItem> Settings { get; set; }

        /// <summary>
        /// The weekly schedule is what can be posted for another thermostat's key.
        /// </summary>
        public async void ApplySettings()
        {
            // Settings[0] is the single item made in the constructor. When it is ticked, one
            // ScheduleViewModel posts once for each device whose UniqueKey differs from the
            // selected one's, and nothing from those calls is waited on before the pop. When it is
            // unticked, the page just closes.
            if (Settings[0].IsChecked)
            {
                var schedule = new ScheduleViewModel();
                var selectedKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey;
                foreach (var device in VMLocator.DeviceListVM.DeviceList.Where(d => d.UniqueKey != selectedKey))
                {
                    schedule.PostScheduleData(device.UniqueKey, false);
                }
            }
            await Navigation.PopAsync();
        }
    }

    public class CopySettingItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsChecked { get; set; }
    }
}
