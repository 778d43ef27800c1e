/*
 * Loads a thermostat's alert settings from the server as a flat list of rows for the alert screen,
 * and sends them back. LoadData posts thermostatGetAlerts for the selected device with the current
 * user's token, keeps the answer in data, and builds a header, the e-mail and phone rows, a second
 * header and one row for each alert of a known type. SaveChanges posts data.alerts with the two
 * flags and leaves the page on success. The alert rows hold the AlertSetting objects of
 * data.alerts themselves, so edits made through a row's Setting are what get saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ThermostatApp.Models;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    public class AlertViewModel : BaseViewModel
    {
        /// <summary>
        /// Name, description and value kind of each alert type the thermostat answers.
        /// </summary>
        static readonly Dictionary<string, Tuple<string, string, AlertValueType>> AlertKinds = new Dictionary<string, Tuple<string, string, AlertValueType>>
        {
            { AlertSetting.HIGH_TEMP, Tuple.Create("High Temperature", "Room temperature rises above", AlertValueType.Temperature) },
            { AlertSetting.LOW_TEMP, Tuple.Create("Low Temperature", "Room temperature falls below", AlertValueType.Temperature) },
            { AlertSetting.HIGH_SET_POINT, Tuple.Create("High Setpoint", "A setpoint is set above", AlertValueType.Temperature) },
            { AlertSetting.LOW_SET_POINT, Tuple.Create("Low Setpoint", "A setpoint is set below", AlertValueType.Temperature) },
            { AlertSetting.FAIL_TO_COOL, Tuple.Create("Failed to Cool", "Setpoint not reached cooling within", AlertValueType.Time) },
            { AlertSetting.FAIL_TO_HEAT, Tuple.Create("Failed to Heat", "Setpoint not reached heating within", AlertValueType.Time) },
            { AlertSetting.CHANGE_FILTER, Tuple.Create("Change Filter", "Filter life is used up", AlertValueType.EnabledDisabled) },
        };

        /// <summary>
        /// Set only by a successful LoadData; while it is null, SaveChanges does nothing.
        /// </summary>
        Alerts data;
        /// <summary>
        /// Built together with data, so SaveChanges can read their Enabled values.
        /// </summary>
        AlertModel emailItem;
        AlertModel mobileItem;

        public AlertViewModel()
        {
        }

        public List<AlertModel> Alerts { get; set; }

        public AlertModel SelectedAlert { get; set; }

        bool showPullToRefresh;
        public bool ShowPullToRefresh
        {
            get
            {
                return showPullToRefresh;
            }
            set
            {
                showPullToRefresh = value;
                this.RaisePropertyChanged(v => ShowPullToRefresh);
            }
        }

        public async void LoadData()
        {
            var response = await PostData<Alerts>("", new
            {
                action = "thermostatGetAlerts",
                uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey,
                token = VMLocator.CurrentUser.Token
            });

            if (response.Success)
            {
                data = response;
                // Only the exact string "1" counts as on; any other value, null included, gives
                // Enabled 0.
                emailItem = new AlertModel { Name = "E-mail", AlertItemType = 1, ValueType = AlertValueType.YesNo, Setting = new AlertSetting { Enabled = response.email == "1" ? 1 : 0 } };
                mobileItem = new AlertModel { Name = "Phone", AlertItemType = 2, ValueType = AlertValueType.YesNo, Setting = new AlertSetting { Enabled = response.mobile == "1" ? 1 : 0 } };
                var list = new List<AlertModel>
                {
                    new AlertModel { Name = "Send Alerts To", AlertItemType = AlertItemType.Group },
                    emailItem,
                    mobileItem,
                    new AlertModel { Name = "Alerts", AlertItemType = AlertItemType.Group },
                };
                // Alerts whose type has no entry in AlertKinds get no row but stay in data.alerts,
                // so SaveChanges sends them back unchanged.
                foreach (var setting in response.alerts ?? new List<AlertSetting>())
                {
                    Tuple<string, string, AlertValueType> kind;
                    if (AlertKinds.TryGetValue(setting.Type ?? "", out kind))
                    {
                        list.Add(new AlertModel { TypeName = setting.Type, Name = kind.Item1, Description = kind.Item2, ValueType = kind.Item3, AlertItemType = 3, Setting = setting });
                    }
                }
                Alerts = list;
                // Alerts has a plain auto-property setter, so the change is raised here after the
                // new list is in place.
                this.RaisePropertyChanged(v => Alerts);
            }
        }

        public async void SaveChanges()
        {
            if (data == null)
            {
                return;
            }
            // The flags go back as Enabled.ToString(), which is "1" or "0" for the values LoadData
            // sets, matching the "1" test on reading.
            var response = await PostData<ResponseBase>("", new
            {
                action = "thermostatSetAlert",
                uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey,
                token = VMLocator.CurrentUser.Token,
                alerts = data.alerts,
                email = emailItem.Setting.Enabled.ToString(),
                mobile = mobileItem.Setting.Enabled.ToString()
            });

            if (response.Success)
            {
                await Navigation.PopAsync();
            }
        }

        public ICommand RefreshCommand
        {
            // A new Command is made on each read of this property.
            get { return new Command(s => OnRefreshTapped(s)); }
        }
        public async void OnRefreshTapped(object parameter)
        {
            ShowPullToRefresh = true;
            // LoadData is async void and not awaited, so the indicator hides after 100 ms whether
            // or not the reload has finished.
            LoadData();
            await Task.Delay(100);
            ShowPullToRefresh = false;
        }
    }

    /// <summary>
    /// The picker an alert row opens: a temperature, hours, Yes/No, or Enabled/Disabled.
    /// </summary>
    public enum AlertValueType
    {
        Temperature,
        Time,
        YesNo,
        EnabledDisabled
    }

    /// <summary>
    /// AlertModel.AlertItemType: 0 a group header, 1 and 2 Yes/No rows, 3 an alert value.
    /// </summary>
    public static class AlertItemType
    {
        public const int Group = 0;
    }
}
