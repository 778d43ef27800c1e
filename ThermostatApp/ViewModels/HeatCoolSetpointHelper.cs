/*
 * Changes a thermostat's heat and cool setpoints one step at a time, within the device's minimum
 * and maximum limits, and sends the result to the server. The constructor keeps a JSON round-trip
 * copy of the device so that RevertChanges can restore the starting setpoints. ChangeHeat and
 * ChangeCool edit the live device object in place and raise the formatted-property notifications.
 * UpdateSetpoints or UpdateModeAndSetpoints then posts the mode, fan and setpoint values with the
 * thermostatSetModeData action. In auto mode, the stepping logic keeps the cool setpoint at least
 * the deadband above the heat setpoint by pushing the other setpoint along.
 */
using Plugin.Settings;
using System;
using System.Threading.Tasks;
using ThermostatApp.Models;
using ThermostatApp.Utils;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace ThermostatApp.ViewModels
{
    public class HeatCoolSetpointHelper: BaseViewModel
    {
        /// <summary>
        /// The live device the UI binds to; every setpoint change is written here.
        /// </summary>
        DeviceItem SelectedDevice { get; set; }
        /// <summary>
        /// Snapshot taken at construction; RevertChanges reads only its two setpoints back.
        /// </summary>
        DeviceItem BackupDeviceItem { get; set; }
        public DetailItem DetailsData { get; set; }

        public HeatCoolSetpointHelper(DeviceItem device, DetailItem deviceDetails = null)
        {
            SelectedDevice = device;
            DetailsData = deviceDetails;
            // Serializing and deserializing produces a separate object, so later edits to
            // SelectedDevice leave the backup's setpoints unchanged.
            var serialized = JsonConvert.SerializeObject(SelectedDevice);
            BackupDeviceItem = JsonConvert.DeserializeObject<DeviceItem>(serialized);
            // The schedule list is shared by reference with the live device instead of being taken
            // from the round-tripped copy.
            BackupDeviceItem.ScheduleList = SelectedDevice.ScheduleList;
        }

        /// <summary>
        /// Works on local copies of the setpoints and writes back only the values that moved. If a
        /// limit blocks the step, nothing changes.
        /// </summary>
        void ChangeSetpoint(bool bToChangeHeatSetpoint, bool increase)
        {
            int heatSetpoint = SelectedDevice.Heat_Setpoint;
            int coolSetpoint = SelectedDevice.Cool_Setpoint;
            int deadBand = SelectedDevice.Deadband;
            bool isAutoMode = SelectedDevice.System_Mode == (int)ThermostatMode.AUTO;
            if (increase)
            {
                int maxHeatSetpoint = SelectedDevice.Maximum_Heat_Setpoint;
                int maxCoolSetpoint = SelectedDevice.Maximum_Cool_Setpoint;
                if (bToChangeHeatSetpoint)
                {
                    if (heatSetpoint < maxHeatSetpoint)
                    {
                        if (isAutoMode)
                        {
                            // Example with heat 68, cool 72 and deadband 2: heat goes to 69
                            // because 68 < 70. At heat 70, 70 < 70 fails, so heat goes to 71 and
                            // cool to 73, unless cool is already at its maximum, in which case
                            // neither moves.
                            if (heatSetpoint < coolSetpoint - deadBand)
                            {
                                heatSetpoint++;
                            }
                            else if (coolSetpoint < maxCoolSetpoint)
                            {
                                heatSetpoint++;
                                coolSetpoint++;
                            }
                        }
                        else
                        {
                            heatSetpoint++;
                        }
                    }
                }
                else
                {
                    if (coolSetpoint < maxCoolSetpoint)
                    {
                        coolSetpoint++;
                    }
                }
          
            }
            else
            {
                int minHeatSetpoint = SelectedDevice.Minimum_Heat_Setpoint;
                int minCoolSetpoint = SelectedDevice.Minimum_Cool_Setpoint;
                if (bToChangeHeatSetpoint)
                {
                    if (heatSetpoint > minHeatSetpoint)
                    {
                        heatSetpoint--;
                    }
                }
                else
                {
                    if (coolSetpoint > minCoolSetpoint)
                    {
                        if (isAutoMode)
                        {
                            // Mirror of the increase case, with cool 72, heat 70 and deadband 2:
                            // 72 > 72 fails, so both drop to 71 and 69, unless heat is already at
                            // its minimum.
                            if (coolSetpoint > heatSetpoint + deadBand)
                            {
                                coolSetpoint--;
                            }
                            else if (heatSetpoint > minHeatSetpoint)
                            {
                                heatSetpoint--;
                                coolSetpoint--;
                            }
                        }
                        else
                        {
                            coolSetpoint--;
                        }
                    }
                }
            }

            // Only changed values are assigned, so an unchanged setpoint raises no notification
            // here.
            if (coolSetpoint != SelectedDevice.Cool_Setpoint)
            {
                SelectedDevice.Cool_Setpoint = coolSetpoint;
                SelectedDevice.RaisePropertyChanged(s => s.CoolSetpointFormatted);
            }
            if (heatSetpoint != SelectedDevice.Heat_Setpoint)
            {
                SelectedDevice.Heat_Setpoint = heatSetpoint;
                SelectedDevice.RaisePropertyChanged(s => s.HeatSetpointFormatted);
            }

        }

        /// <summary>
        /// Raises both notifications again after ChangeSetpoint, because in auto mode either
        /// setpoint may have moved.
        /// </summary>
        public void ChangeHeat(bool increase)
        {
            ChangeSetpoint(true, increase);
            SelectedDevice.RaisePropertyChanged(s => s.HeatSetpointFormatted);
            SelectedDevice.RaisePropertyChanged(s => s.CoolSetpointFormatted);

        }
        public void ChangeCool(bool increase)
        {
            ChangeSetpoint(false, increase);
            SelectedDevice.RaisePropertyChanged(s => s.HeatSetpointFormatted);
            SelectedDevice.RaisePropertyChanged(s => s.CoolSetpointFormatted);

        }

        /// <summary>
        /// Restores only the two setpoints; mode, fan and other fields keep their current values.
        /// </summary>
        public void RevertChanges()
        {
            SelectedDevice.Heat_Setpoint = BackupDeviceItem.Heat_Setpoint;
            SelectedDevice.Cool_Setpoint = BackupDeviceItem.Cool_Setpoint;
            SelectedDevice.RaisePropertyChanged(s => s.HeatSetpointFormatted);
            SelectedDevice.RaisePropertyChanged(s => s.CoolSetpointFormatted);
        }

        public async Task<bool> UpdateSetpoints(bool alertOldData = true)
        {
            // When the device was last online two or more minutes before the server time, the user
            // is asked first. "No" returns false without a request, and "Yes" continues.
            // DetailsData must be non-null on this path, although the constructor defaults it to
            // null.
            if (alertOldData && DeviceDetailsViewModel.GetMinutesSinceOnline(DetailsData.LastOnlineFormatted, DetailsData.ServerTime) >= 2)
            {
                var asnwer = await Page.DisplayAlert("Confirm Action", "Cannot apply your change. Device has been offline.", "Yes", "No");
                if (!asnwer)
                    return false;
            }
            // In any mode other than cool, heat or auto, nothing is sent and false is returned.
            if (SelectedDevice.System_Mode == (int)ThermostatMode.COOL || SelectedDevice.System_Mode == (int)ThermostatMode.HEAT || SelectedDevice.System_Mode == (int)ThermostatMode.AUTO)
            {
                return await UpdateModeAndSetpoints();
            }

            return false;
        }

        public async Task<bool> UpdateModeAndSetpoints()
        {
            // Fixed six-slot order: mode, combined fan value, schedule mode, 0, cool, heat. The
            // fan slot holds Fan_Mode in the low four bits and Fan_Speed_Mode above them; for
            // example, fan mode 1 and speed mode 2 give 1 + (2 << 4) = 33.
            int[] values = new int[]
            {
                SelectedDevice.System_Mode,
                SelectedDevice.Fan_Mode+(SelectedDevice.Fan_Speed_Mode<<4),
                SelectedDevice.Schedule_Mode,
                0,
                SelectedDevice.Cool_Setpoint,
                SelectedDevice.Heat_Setpoint
            };
            return await PostUpdate(values);
        }

        private async Task<bool> PostUpdate(object value)
        {
            // The result is the response's Success flag; the user's token and the device's
            // UniqueKey identify the target.
            var response = await PostData<ResponseBase>("", new
            {
                action="thermostatSetModeData",
                uniqueKey = SelectedDevice.UniqueKey,
                token = VMLocator.CurrentUser.Token,
                value,
            }, false, true, true, true, true, Constants.REQUEST_TIMEOUT);
            return response.Success;
        }
    }
}
