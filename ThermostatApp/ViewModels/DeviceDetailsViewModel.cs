/*
 * Drives the details screen for one thermostat. It turns the device's reported state into grouped
 * setting rows, sends taps on those rows to edit pages, and posts edits to the server. Init awaits
 * DisplayDetails first, which stores the detail data, builds FormattedDetails and works out how
 * long ago the device was online; only then does it create the HeatCoolHelper used for system-mode
 * editing. Editable rows carry closures that write a new value into
 * VMLocator.DeviceListVM.SelectedDevice and turn it into an update payload. After each successful
 * save the rows are rebuilt, so their defaults and captured state match the updated device.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ThermostatApp.Models;
using ThermostatApp.Pages;
using ThermostatApp.Utils;
using ValueType = ThermostatApp.Models.ValueType;

namespace ThermostatApp.ViewModels
{
    /// <summary>
    /// One instance serves one device. The edit pages it opens are given this same instance as
    /// BindingContext, so they share its selection state and row data.
    /// </summary>
    public class DeviceDetailsViewModel : BaseViewModel
    {
        #region Constructors
        /// <summary>
        /// Holds the detail data passed to the constructor until Init hands it to DisplayDetails.
        /// It is also passed to HeatCoolSetpointHelper. DetailsData is the copy the rows are built
        /// from.
        /// </summary>
        DetailItem Details = null;
        /// <summary>
        /// Both validation flags start true, so no profile field shows as invalid until
        /// ValidateDeviceProfile has run.
        /// </summary>
        private bool _isNameValid = true;
        private bool _isZipcode = true;
        public DeviceDetailsViewModel(DeviceItem deviceItem, DetailItem details)
        {
            Device = deviceItem;
            Details = details;
        }

        /// <summary>
        /// The order matters: the helper is created only after DisplayDetails has finished, so
        /// anything that uses HeatCoolHelper needs Init to have completed first.
        /// </summary>
        public async Task Init(bool displayAlertOnLoad = true)
        {
            // Load Device Settings
            await DisplayDetails(Details, displayAlertOnLoad);
            HeatCoolHelper = new HeatCoolSetpointHelper(Device, Details);
        }
        #endregion

        #region Public Properties
        public DeviceItem Device { get; set; }
        /// <summary>
        /// Set by DisplayDetails. GroupDetailsData reads CurrentState from it, and the online check
        /// reads LastOnlineFormatted and ServerTime from it.
        /// </summary>
        public DetailItem DetailsData { get; set; }

        /// <summary>
        /// The row being edited. OpenChangeDetailPage, SaveFanMode and OpenRunOnschedulePage set
        /// it, and the edit pages bound to this view model read it to know which row's EditUiInfo
        /// and FormattedUpdateValue to use.
        /// </summary>
        public DetailFormatted CurrentSeelectedDetail { get; set; }

        /// <summary>
        /// The rows grouped by GroupName. DisplayDetails, SaveItemDetailChanges, SaveAwayChanges
        /// and SaveSystemMode replace the whole collection and then raise a change for it.
        /// </summary>
        public ObservableCollection<Grouping<string, DetailFormatted>> FormattedDetails { get; set; }
        /// <summary>
        /// True when the device reported less than two minutes before the server time. When it is
        /// false, both save methods ask for confirmation before posting.
        /// </summary>
        public bool IsDetailsUpToDate { get; set; }
        /// <summary>
        /// Measured in minutes. It is 5256000 when no online date is set, and it can be negative if
        /// the online date is later than the server time.
        /// </summary>
        public double LastOnlineHowLongAgo { get; set; }

        /// <summary>
        /// A working copy of the profile fields. The profile page edits this copy, and
        /// SaveDeviecProfile copies it back into Device only after the server accepts it.
        /// </summary>
        public DeviceItem TempProfileDevice { get; set; }

        /// <summary>
        /// Set to false for the switch-style rows (Run on Schedule, Away, Lock, Reset Alarm), so
        /// the edit page does not pre-fill a default value for them.
        /// </summary>
        public bool ShouldDisplayDefaultNewValue { get; set; }

        /// <summary>
        /// The setter raises a change notification so the profile page can redraw the name field as
        /// valid or invalid at once.
        /// </summary>
        public bool IsNameValid
        {
            get { return _isNameValid; }
            set
            {
                _isNameValid = value;
                this.RaisePropertyChanged(p => p.IsNameValid);
            }
        }

        /// <summary>
        /// Like IsNameValid, the setter notifies the UI so the zip code field's invalid state shows
        /// as soon as validation sets it.
        /// </summary>
        public bool IsZipCode
        {
            get
            {
                return _isZipcode;
            }
            set
            {
                _isZipcode = value;
                this.RaisePropertyChanged(p => p.IsZipCode);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Filled by LoadSystemModeList with upper-case names. SelectSystemMode keeps exactly one
        /// item selected. The visibility getters and SaveSystemMode read that selected item.
        /// </summary>
        public List<ModeItem> SystemList { get; set; }
        /// <summary>
        /// Filled by LoadFanList with mixed-case names. SelectFanMode keeps one item selected, and
        /// SaveFanMode reads it.
        /// </summary>
        public List<ModeItem> FanList { get; set; }

        public HeatCoolSetpointHelper HeatCoolHelper { get; set; }

        /// <summary>
        /// Heat controls are shown for every selected mode except COOL and OFF, so they appear for
        /// AUTO and HEAT. The comparisons use upper-cased literals because SystemList stores
        /// upper-case names. For example, a selected "COOL" returns false.
        /// </summary>
        public bool HeatVisibility
        {
            get
            {
                ModeItem selectedItem = SystemList.FirstOrDefault(s => s.IsSelected);
                if (selectedItem.Name == "Cool".ToUpper() || selectedItem.Name == "Off".ToUpper())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Mirrors HeatVisibility. Cool controls are hidden for HEAT and OFF, so they show for AUTO
        /// and COOL. SelectSystemMode raises both properties whenever the selection changes.
        /// </summary>
        public bool CoolVisibility
        {
            get
            {
                ModeItem selectedItem = SystemList.FirstOrDefault(s => s.IsSelected);
                if (selectedItem.Name == "Heat".ToUpper() || selectedItem.Name == "Off".ToUpper())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Display list of settings.
        /// </summary>
        /// <param name="existingDetail"></param>
        /// <param name="displayAlertOnload"></param>
        /// <returns></returns>
        public async Task DisplayDetails(DetailItem existingDetail = null, bool displayAlertOnload = true)
        {
            // The short delay runs only on iOS; on other platforms the data is applied at once.
            if (Xamarin.Forms.Device.OS == TargetPlatform.iOS)
            {
                await Task.Delay(300); // Give time for document to finish loading.
            }

            // The data is stored and announced before the rows are built, because GroupDetailsData
            // reads DetailsData.CurrentState.
            DetailsData = existingDetail;
            this.RaisePropertyChanged(v => DetailsData);

            FormattedDetails = GroupDetailsData();
            this.RaisePropertyChanged(v => FormattedDetails);

            // This is computed after the rows are built. That still works because the "Thermostat
            // last online" row reads LastOnlineHowLongAgo lazily through its DisplayValueStr
            // closure, when it is displayed.
            LastOnlineHowLongAgo = GetMinutesSinceOnline(DetailsData.LastOnlineFormatted, DetailsData.ServerTime);
            // For example, 1.5 minutes gives true and 2.0 minutes gives false. A negative value,
            // where the online time is later than the server time, also counts as up to date.
            IsDetailsUpToDate = (LastOnlineHowLongAgo < 2);
        }

        /// <summary>
        /// How many minutes before the server time the thermostat was last online.
        /// </summary>
        /// <param name="onlineDate"></param>
        /// <param name="serverTime"></param>
        /// <returns></returns>
        public static double GetMinutesSinceOnline(DateTime onlineDate, DateTime serverTime)
        {
            // DateTime.MinValue marks an online date that was never set; in that case the ten-year
            // default is returned unchanged. Otherwise the result is the gap in minutes. For
            // example, a server time of 12:05 and an online time of 12:02 give 3.0.
            TimeSpan maxCalc = TimeSpan.FromMinutes(5256000); // 10 years. If online date is not set. Return maxCalc.
            if (onlineDate != DateTime.MinValue)
            {
                maxCalc = serverTime - onlineDate;
            }

            return maxCalc.TotalMinutes;
        }

        /// <summary>
        /// Map remote status json response to UI friendly format.
        /// </summary>
        private ObservableCollection<Grouping<string, DetailFormatted>> GroupDetailsData()
        {
            // A single ItemValueCalculation is built from the current state and captured by every
            // update closure below. A row list is therefore tied to the state it was built from,
            // which is one reason the list is rebuilt after each save.
            DeviceState deviceState = DetailsData.CurrentState;
            var tempList = new List<DetailFormatted>();
            ItemValueCalculation valueCalc = new ItemValueCalculation(deviceState);

            // Row order here becomes group order: GroupBy keeps the order in which keys first
            // appear, so System Settings, which starts with this row, becomes group 0. System Mode
            // has no FormattedUpdateValue because it is saved through SaveSystemMode and
            // HeatCoolHelper; its DefaultNewValue is taken from the device when the row is built.
            tempList.AddRange(new DetailFormatted[] {
                            new DetailFormatted(){ID = "System Mode", GroupName = "System Settings",Name = "System Mode",  DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.System_ModeFormatted), ItemValueType = ValueType.String, IsEditable = true, EditUiInfo = new UIRangeInfo()
                            { DefaultNewValue= VMLocator.DeviceListVM.SelectedDevice.System_Mode, MinValRange = 0, MaxValRange = 3}},
                            new DetailFormatted(){ID = "Fan Mode",GroupName = "System Settings",Name = "Fan Mode", DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.Fan_ModeFormatted), ItemValueType = ValueType.String, IsEditable = true, EditUiInfo = new UIRangeInfo()
                            { DefaultNewValue= VMLocator.DeviceListVM.SelectedDevice.Fan_Mode, MinValRange = 0, MaxValRange = 2}, FormattedUpdateValue = (newValue)=> {
                                // The new fan mode is written into the selected device before the
                                // payload is built, so the UI bound to the device shows it even
                                // before the server replies.
                                VMLocator.DeviceListVM.SelectedDevice.Fan_Mode = newValue;

                                // Models with multiple fan speeds pass their current
                                // Fan_Speed_Mode as the third argument of the payload, so the
                                // speed is sent along with the mode. All other models pass 0.
                                if (VMLocator.DeviceListVM.SelectedDevice.Is_DK_Multiple_Speeds())
                                
                                {
                                    return valueCalc.GetUpdateValue("Fan Mode", newValue, VMLocator.DeviceListVM.SelectedDevice.Fan_Speed_Mode);
                                }
                                else {
                                    return valueCalc.GetUpdateValue("Fan Mode", newValue, 0);
                                }

                            }
                            }});

            // Add humidity model only if Humidity Control (IsHRV = Humidity)
            if (VMLocator.DeviceListVM.SelectedDevice.IsHumidityModel())
            {
                // The humidity row shows the setpoint as its main value and the measured humidity
                // as its second value. Editing is limited to 5 through 95, and the new setpoint is
                // written into the device before the payload is built.
                tempList.Add(new DetailFormatted() { ID = "Humidity", GroupName = "System Settings", Name = "Humidity", DisplayValueStr = (() => VMLocator.DeviceListVM.SelectedDevice.Humidity_SetpointFormatted), DisplayValueStr2 = (() => VMLocator.DeviceListVM.SelectedDevice.HumidityFormatted), ItemValueType = ValueType.String, IsEditable = true, EditUiInfo = new UIRangeInfo()
                    {
                        DefaultNewValue = VMLocator.DeviceListVM.SelectedDevice.Humidity_Setpoint,
                        MinValRange = 5,
                        MaxValRange = 95

                    },
                    FormattedUpdateValue = (newValue) =>
                    {
                        VMLocator.DeviceListVM.SelectedDevice.Humidity_Setpoint = newValue;
                        return valueCalc.GetUpdateValue("Humidity", newValue, 0);
                    }
                });
            }

            // Weekly Schedule and Vacation Dates have no EditUiInfo because OpenChangeDetailPage
            // sends them to their own pages. Run on Schedule can be edited only while
            // Device.Away_Mode is 0, checked at build time. Its switch shows on unless
            // Schedule_Mode is AlwaysHold.
            tempList.AddRange(new DetailFormatted[] {new DetailFormatted(){ID = "Weekly Schedule", GroupName = "Schedule", Name = "Weekly Schedule",DisplayValueStr = (()=>""), IsEditable = true, ItemValueType = ValueType.String},
                            new DetailFormatted(){ID = "Vacation Dates",GroupName = "Schedule",Name = "Vacation Dates", DisplayValueStr = (()=>""), ItemValueType = ValueType.String, IsEditable = true},
                            new DetailFormatted(){ID = "Run on Schedule",GroupName = "System Settings",Name = "Run on Schedule", DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.Schedule_ModeFormatted), ItemValueType = ValueType.String, IsEditable = Device.Away_Mode == 0, EditUiInfo = new UISwitchInfo()
                            { DefaultNewValue = VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode == (int)ScheduleModeType.AlwaysHold ? false : true}, FormattedUpdateValue = (newValue)=>
                            {
                                // The switch value is inverted before it is stored: switching on
                                // (any value above 0) stores Schedule_Mode 0, and switching off
                                // stores 1.
                                if (newValue > 0)
                                {
                                    newValue = 0;
                                }
                                else
                                {
                                    newValue = 1;
                                }
                                VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode = newValue;
                                return valueCalc.GetUpdateValue("Run on Schedule", newValue, 0);

                            }},
                            new DetailFormatted(){ID = "Away",GroupName = "System Settings",Name = "Away", DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.Vacation_ModeFormatted), ItemValueType = ValueType.String, IsEditable = true, EditUiInfo = new UISwitchInfo()
                            { DefaultNewValue = VMLocator.DeviceListVM.SelectedDevice.Away_Mode > 0 ? true : false}, FormattedUpdateValue = (newValue)=>
                {
                                // Turning Away on sets Away_Mode to 1 and Schedule_Mode to 2.
                                // Turning it off clears Schedule_Mode only if it is 2, so other
                                // schedule modes are left alone. The resulting Schedule_Mode goes
                                // out with Away_Mode as the third argument of the payload.
                                if (newValue > 0)
                                {
                                    newValue = 1;
                                    VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode = 2;
                                }
                                else
                                {
                                    if (VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode == 2)
                                    {
                                        VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode = 0;
                                    }

                                }
                                VMLocator.DeviceListVM.SelectedDevice.Away_Mode = newValue;
                    return valueCalc.GetUpdateValue("Away", newValue,VMLocator.DeviceListVM.SelectedDevice.Schedule_Mode);
                }},
                            new DetailFormatted(){ID = "Lock", GroupName = "Lock / Unlock",Name = "Lock", DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.Lock_ModeFormatted), ItemValueType = ValueType.String, IsEditable = true, EditUiInfo = new UISwitchInfo()
                            { DefaultNewValue = VMLocator.DeviceListVM.SelectedDevice.Lock_Mode > 0 ? true : false}, FormattedUpdateValue = (newValue)=>
                {
                    // Any positive switch value becomes 1 and anything else becomes 0, so
                    // Lock_Mode always holds 0 or 1.
                    if (newValue > 0)
                    {
                        newValue = 1;
                    }
                    else
                    {
                        newValue = 0;
                    }
                    VMLocator.DeviceListVM.SelectedDevice.Lock_Mode = newValue;
                    return  valueCalc.GetUpdateValue("Lock", newValue, 0);
                }}
            });

            // Add Reset Alarm Model
            if (VMLocator.DeviceListVM.SelectedDevice.Is_DK_Model())
            {
                // This row exists only on DK models. Its label and whether it can be edited are
                // fixed at build time from Alarm_State: with no alarm it is a read-only "Alarm
                // Status" row.
                tempList.Add(new DetailFormatted()
                {
                    ID = "Reset Alarm",
                    GroupName = "Alarm",
                    Name = VMLocator.DeviceListVM.SelectedDevice.Alarm_State > 0 ? "Reset Alarm" : "Alarm Status",
                    DisplayValueStr = (() => VMLocator.DeviceListVM.SelectedDevice.Alarm_ModeFormatted),
                    ItemValueType = ValueType.String,
                    IsEditable= VMLocator.DeviceListVM.SelectedDevice.Alarm_State > 0,
                    EditUiInfo = new UISwitchInfo()
                    {
                        DefaultNewValue = false
                    },
                    FormattedUpdateValue = (newValue) =>
                    {
                        if (newValue > 0)
                        {
                            // Each reset increments Alarm_State and wraps it into 1 through 255.
                            // For example, 255 becomes 256 and is then set to 1; it never returns
                            // to 0. The incremented value itself is sent.
                            VMLocator.DeviceListVM.SelectedDevice.Alarm_State = VMLocator.DeviceListVM.SelectedDevice.Alarm_State + 1;
                            if (VMLocator.DeviceListVM.SelectedDevice.Alarm_State >= 256)
                            {
                                VMLocator.DeviceListVM.SelectedDevice.Alarm_State = 1;
                            }
                            

                            return valueCalc.GetUpdateValue("Reset Alarm", VMLocator.DeviceListVM.SelectedDevice.Alarm_State, 0);
                        }

                        // Turning the switch off produces no payload; the closure returns null.
                        return null;
                    }
                });
            }

            // DK models have one remote sensor, labelled without a number. Other models get both
            // "Remote Sensor 1" and the "Remote Sensor 2" row added below.
            tempList.AddRange(new DetailFormatted[] {
                            new DetailFormatted(){ID = "Remote Sensor 1", GroupName = "Operation Status", Name = VMLocator.DeviceListVM.SelectedDevice.Is_DK_Model() ? "Remote Sensor" : "Remote Sensor 1",DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.RemoteSensor1TemperatureFormatted), ItemValueType = ValueType.String},
            });

            // Add Remote sensor 2 only if apply
            if (!VMLocator.DeviceListVM.SelectedDevice.Is_DK_Model())
            {
                tempList.Add(new DetailFormatted() { ID = "Remote Sensor 2", GroupName = "Operation Status", Name = "Remote Sensor 2", DisplayValueStr = (() => VMLocator.DeviceListVM.SelectedDevice.RemoteSensor2TemperatureFormatted), ItemValueType = ValueType.String });
            }

            // The last-online text is chosen from LastOnlineHowLongAgo each time the row is shown.
            // For example, 5000 minutes is at least 4320, so it shows "3 days ago" (5000 / 1440
            // truncated). 4000 minutes falls to the hours branch and shows "66 hours ago". Values
            // below 1, negative ones included, show "Moments ago".
            tempList.AddRange(new DetailFormatted[] {     new DetailFormatted(){ID = "Filter Life", GroupName = "Operation Status",Name = "Filter Life", DisplayValueStr = (()=>VMLocator.DeviceListVM.SelectedDevice.FilterFormatted), ItemValueType = ValueType.String},
                    new DetailFormatted(){ID = "Thermostat last online", GroupName = "Operation Status", Name = "Thermostat last online",Ending = "",DisplayValueStr = (()=>{
                        int calcValue = 0;
                        if (LastOnlineHowLongAgo > 5256000) // more than 10 years ago
                            return "Never online";
                    else if(LastOnlineHowLongAgo > 525600) // more than a year ago
                        return "More than a year ago";
                    else if(LastOnlineHowLongAgo >= 60 * 24 * 3) // 3 days more above
                    {
                        calcValue = (int) (LastOnlineHowLongAgo / (60*24));
                        return $"{calcValue} days ago";
                    }
                    else if(LastOnlineHowLongAgo >= 60 * 3) // 3 hours or more
                    {
                        calcValue = (int)(LastOnlineHowLongAgo / 60);
                        return $"{calcValue} hours ago";
                    }
                    else if(LastOnlineHowLongAgo >= 1) // More than a minute ago
                    {
                        calcValue = (int)LastOnlineHowLongAgo;
                        return $"{calcValue} minutes ago";
                    }
                    // moments ago
                    return "Moments ago";
                }), ItemValueType = ValueType.String, IsEditable = false}});


            // The Device Settings rows are action entries with no value. Their IsCustom codes 1 to
            // 5 are the numbers OnSettingItemTapped switches on, so a new entry needs a matching
            // case there.
            tempList.AddRange(
                    new List<DetailFormatted>(){ //Fooder
                    new DetailFormatted(){ID = "Apply Settings to All Thermostats ",GroupName = "Device Settings",Name = "Apply Settings to All Thermostats ",IsCustom = 5, IsEditable = true},
                    new DetailFormatted(){ID = "Thermostat Profile",GroupName = "Device Settings",Name = "Thermostat Profile",IsCustom = 1, IsEditable = true},
                    new DetailFormatted(){ID = "Share Thermostat Control", GroupName = "Device Settings",Name = "Share Thermostat Control",IsCustom = 2, IsEditable = true},
                    new DetailFormatted(){ID = "Set Alerts", GroupName = "Device Settings",Name = "Set Alerts",IsCustom = 3, IsEditable = true},
                    new DetailFormatted(){ID = "Remove Thermostat from Account",GroupName = "Device Settings",Name = "Remove Thermostat from Account",IsCustom = 4, IsEditable = true}
                }
            );

            // We use GroupBy to get setting according to group
            var tempGroup = tempList.GroupBy(i => i.GroupName).Select(g => new Grouping<string, DetailFormatted>(g.Key, g));
            // Because grouping keeps the first-seen key order and the row order inside each group,
            // the screen order is the order in which rows were added above.
            return new ObservableCollection<Grouping<string, DetailFormatted>>(tempGroup);
        }

        #region Device functions
        /// <summary>
        /// To Remove a Deivce from the user list
        /// </summary>
        public async void RemoveDevice()
        {
            // Nothing is sent unless the user confirms. Only when the server reports success is
            // the device taken out of the shared device list and the whole navigation stack
            // popped. A failed post leaves both unchanged.
            var result = await Page.DisplayAlert("Confirm Action", "Are you sure want to remove this Device?", "Yes", "No");
            if (result)
            {
                // Send to Server
                var returnResult = await PostData<ResponseBase>("",
                    new KeyValueTriplet<string, string, string>(
                        "removeThermostat",
                        Device.UniqueKey,
                        VMLocator.CurrentUser.Token));
                if (returnResult.Success == true)
                {
                    //remove device from uder's list
                    VMLocator.DeviceListVM.DeviceList.Remove(Device);
                    // Navigate Back 
                    await Navigation.PopToRootAsync();
                }
            }
        }
        #endregion

        #region Device Profile

        /// <summary>
        /// Only the key, name, description and zip code are copied. The profile page edits this
        /// copy, so cancelling leaves the live device untouched.
        /// </summary>
        public void CacheDeviceProfile()
        {
            TempProfileDevice = new DeviceItem()
            {
                UniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey,
                Name = VMLocator.DeviceListVM.SelectedDevice.Name,
                Description = VMLocator.DeviceListVM.SelectedDevice.Description,
                ZipCode = VMLocator.DeviceListVM.SelectedDevice.ZipCode
            };
        }

        /// <summary>
        /// The profile is validated first, which also trims the fields. The trimmed copy is then
        /// posted, and on success its values are copied into Device before the page is popped.
        /// </summary>
        public async void SaveDeviecProfile()
        {

            if (ValidateDeviceProfile())
            {
                var returnResult = await PostData<ResponseBase>("",
                        new KeyValueOctuple<string, string, string, string, string, string>(
                            "thermostatSetProfile",
                            Device.UniqueKey,
                            TempProfileDevice.Name,
                            TempProfileDevice.Description,
                            TempProfileDevice.ZipCode,
                            VMLocator.CurrentUser.Token)
                    );
                if (returnResult.Success)
                {
                    // A non-empty message on a successful reply is shown as a warning, but the
                    // save is still applied afterwards.
                    if (returnResult.Message != null
                        && returnResult.Message.Length > 0)
                    {
                        await Page.DisplayAlert("Warning", returnResult.Message, "OK");
                    }

                    Device.Name = TempProfileDevice.Name;
                    Device.Description = TempProfileDevice.Description;
                    Device.ZipCode = TempProfileDevice.ZipCode;

                    // Raise property changed
                    Device.RaisePropertyChanged(m => m.Name);
                    // Only Name and Description are announced; ZipCode is assigned without a
                    // change notification.
                    Device.RaisePropertyChanged(m => m.Description);
                    await Navigation.PopAsync();
                }
            }
        }

        /// <summary>
        /// Both flags are reset to true and the fields trimmed before any check, so whitespace-only
        /// input counts as empty. Each failing branch marks only its own fields. For example, a zip
        /// code of "12" is too short, while a 10-character zip code still passes.
        /// </summary>
        private bool ValidateDeviceProfile()
        {
            IsZipCode = true;
            IsNameValid = true;

            TempProfileDevice.Name = TempProfileDevice.Name.Trim();
            TempProfileDevice.Description = TempProfileDevice.Description.Trim();
            TempProfileDevice.ZipCode = TempProfileDevice.ZipCode.Trim();

            // Validations
            if (String.IsNullOrEmpty(TempProfileDevice.Name) && String.IsNullOrEmpty(TempProfileDevice.ZipCode))
            {
                IsNameValid = false;
                IsZipCode = false;

                // The alerts in this method are not awaited, so false is returned while the alert
                // is still showing.
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                return false;
            }
            else if (String.IsNullOrEmpty(TempProfileDevice.Name))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsNameValid = false;
                return false;
            }
            else if (String.IsNullOrEmpty(TempProfileDevice.ZipCode))
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsZipCode = false;
                return false;
            }
            else if (TempProfileDevice.ZipCode.Length < 3 || TempProfileDevice.ZipCode.Length > 10)
            {
                Page.DisplayAlert("Invalid Fields", "Please complete all the fields in red to continue.", "Close");
                IsZipCode = false;
                return false;
            }


            return true;
        }

        #endregion

        #region Change item detail
        /// <summary>
        /// Open a page to change specific information.
        /// </summary>
        /// <param name="item"></param>
        public void OpenChangeDetailPage(DetailFormatted item)
        {
            // The selected row is stored first, so the page opened next can read it. Custom rows
            // pass their IsCustom code as a string through SettingItemCommand, and
            // OnSettingItemTapped parses it back to an int.
            CurrentSeelectedDetail = item;
            if (item.IsCustom > 0)
            {
                // Navigation will be inside OnSettingItemTapped
                SettingItemCommand.Execute(item.IsCustom.ToString());
                return;
            }

            //Open new UI for each. If it can be edit
            if (item.IsEditable)
            {
                // Navigate to Schedule
                if (item.ID == "Weekly Schedule")
                {
                    Navigation.PushAsync(new ScheduleListPage());
                }
                else if (item.ID == "Vacation Dates")
                {
                    // Navigate to Vacation Dates
                    Navigation.PushAsync(new DateListPage());
                }
                else if (item.ID == "System Mode")
                {
                    // Load System List
                    LoadSystemModeList(Device);

                    // Navigate to UI
                    Navigation.PushAsync(new ChangeSystemModePage()
                    {
                        BindingContext = this
                    });
                }
                else if (item.ID == "Fan Mode")
                {
                    // Load Fan List
                    LoadFanList(Device);

                    // Navigate to UI
                    Navigation.PushAsync(new ChangeFanModePage()
                    {
                        BindingContext = this
                    });
                }
                else
                {
                    // Common control for all remaining UI model.
                    ChangeDetailItemPage changeDetailItemPage = null;
                    // Switch-style rows suppress the pre-filled default value, while other rows
                    // such as Humidity show it.
                    ShouldDisplayDefaultNewValue = !(item.ID == "Run on Schedule" || item.ID == "Away" || item.ID == "Lock" || item.ID == "Reset Alarm");
                    // Humidity and the switch rows use the page variant with a top bar; any other
                    // editable row gets the plain ChangeDetailItemPage.
                    if (item.ID == "Humidity" || item.ID == "Run on Schedule" || item.ID == "Away" || item.ID == "Lock" || item.ID == "Reset Alarm")
                    {
                        changeDetailItemPage = new ChangeDetailItemWithTopBar()
                        {
                            BindingContext = this
                        };
                    }
                    else
                    {
                        changeDetailItemPage = new ChangeDetailItemPage()
                        {
                            BindingContext = this
                        };
                    }
                    // LoadItemControl is called after BindingContext is set, because it builds its
                    // control from this view model and CurrentSeelectedDetail.
                    changeDetailItemPage.LoadItemControl();
                    Navigation.PushAsync(changeDetailItemPage);
                }
            }
        }

        /// <summary>
        /// When the device is out of date, answering "Yes" sends the change anyway and "No" returns
        /// false without posting. On success the device list is notified and the rows are rebuilt,
        /// so their closures and defaults see the values the update closure wrote into the device.
        /// withLoading is passed through to PostData.
        /// </summary>
        public async Task<bool> SaveItemDetailChanges(object value, bool withLoading = true)
        {
            if (!IsDetailsUpToDate)
            {
                // If we checked there's a update
                var result = await Page.DisplayAlert("Confirm Action", "Cannot apply your change. Device has been offline.", "Yes", "No");
                if (!result)
                {
                    return false;
                }
            }

            var returnResult = await PostData<ResponseBase>("",
                    new KeyValueQuad<string, string, string, object>(
                        "thermostatSetFields",
                        Device.UniqueKey,
                        VMLocator.CurrentUser.Token, value), withLoading);
            if (returnResult.Success)
            {
                VMLocator.DeviceListVM.RaisePropertyChanged(v => v.DeviceList);

                // generate deviceview from data
                FormattedDetails = GroupDetailsData();
                this.RaisePropertyChanged(v => FormattedDetails);
                return true;
            }
            return false;
        }

        public async Task<bool> SaveAwayChanges(int value)
        {
            if (!IsDetailsUpToDate)
            {
                // If we checked there's a update
                var result = await Page.DisplayAlert("Confirm Action", "Cannot apply your change. Device has been offline.", "Yes", "No");
                if (!result)
                {
                    return false;
                }
            }
            // The block has 11 elements with the caller's value first, and the 11 passed alongside
            // it is that length. The two must change together.
            int[] vacationBlock = new int[] { value, 0, 0, 0, 0, 0, 99, 12, 30, 1, 1 };
            // This posts through thermostatSetBlock with the vacation transaction type, not the
            // field update that SaveItemDetailChanges uses. The confirmation and the rebuild on
            // success are the same.
            var returnResult = await PostData<ResponseBase>("",
                    new KeyValueOperand<string, string, string, int, int, int[]>(
                        "thermostatSetBlock",
                        Device.UniqueKey,
                        VMLocator.CurrentUser.Token,
                        (int)TransactionType.Vacation,
                        11, vacationBlock));
            if (returnResult.Success)
            {
                VMLocator.DeviceListVM.RaisePropertyChanged(v => v.DeviceList);

                // generate deviceview from data
                FormattedDetails = GroupDetailsData();
                this.RaisePropertyChanged(v => FormattedDetails);
                return true;
            }
            return false;
        }
        #endregion

        #region Change System Mode

        /// <summary>
        /// The names are upper case, and the current mode is matched by upper-casing
        /// System_ModeFormatted, so the match does not depend on case.
        /// </summary>
        public void LoadSystemModeList(DeviceItem deviceItem)
        {
            SystemList = new List<ModeItem>();
            SystemList.Add(new ModeItem() { Name = "Off".ToUpper() });
            SystemList.Add(new ModeItem() { Name = "Auto".ToUpper() });
            SystemList.Add(new ModeItem() { Name = "Cool".ToUpper() });
            SystemList.Add(new ModeItem() { Name = "Heat".ToUpper() });

            // Set default selected
            SystemList.FirstOrDefault(s => s.Name == deviceItem.System_ModeFormatted.ToUpper()).IsSelected = true;
        }

        /// <summary>
        /// The list is built again on each open, and only the item whose name matches the first
        /// word of the device's fan mode text is selected.
        /// </summary>
        public void LoadFanList(DeviceItem deviceItem)
        {
            FanList = new List<ModeItem>();
            FanList.Add(new ModeItem() { Name = "Auto" });
            FanList.Add(new ModeItem() { Name = "On" });
            FanList.Add(new ModeItem() { Name = "Hourly" });

            string fanMode = deviceItem.Fan_ModeFormatted;

            // There was 3rd parameter (null oclock) when human sensor is triggered.
            int spaceIndex = fanMode.IndexOf(' ');
            if (spaceIndex > 0)
            {
                fanMode = fanMode.Substring(0, spaceIndex);
            }

            // Set default selected
            FanList.FirstOrDefault(s => s.Name == fanMode).IsSelected = true;
            this.RaisePropertyChanged((v) => FanList);
        }

        /// <summary>
        /// All items are cleared before one is selected, which keeps exactly one mode selected. The
        /// heat and cool visibility properties are raised because both depend on that selection.
        /// </summary>
        public void SelectSystemMode(ModeItem selectedItem)
        {
            foreach (var unSelectItemInSystemList in SystemList)
            {
                unSelectItemInSystemList.IsSelected = false;
            }

            // select only one
            selectedItem.IsSelected = true;

            // Raise both heat and cool visibility to update UI
            this.RaisePropertyChanged((v) => HeatVisibility);
            this.RaisePropertyChanged((v) => CoolVisibility);
        }

        /// <summary>
        /// Uses the same clear-then-select steps as SelectSystemMode; fan choice affects no other
        /// visible property, so no extra notification is raised.
        /// </summary>
        public void SelectFanMode(ModeItem selectedItem)
        {
            foreach (var unSelectItemInFanList in FanList)
            {
                unSelectItemInFanList.IsSelected = false;
            }

            // select only one
            selectedItem.IsSelected = true;
        }

        /// <summary>
        /// Setpoint changes are delegated to HeatCoolHelper, which Init created with the device and
        /// details.
        /// </summary>
        public void ChangeHeat(bool increase)
        {
            HeatCoolHelper.ChangeHeat(increase);
        }

        public void ChangeCool(bool increase)
        {
            HeatCoolHelper.ChangeCool(increase);
        }

        /// <summary>
        /// The chosen mode is written into the selected device before the helper sends mode and
        /// setpoints together. IsBusy covers only the helper call. If it fails, the page stays open
        /// and the device keeps the new System_Mode.
        /// </summary>
        public async void SaveSystemMode()
        {
            int newSystemMode = DeviceItem.SystemModeFromString(SystemList.FirstOrDefault(s => s.IsSelected).Name);
            VMLocator.DeviceListVM.SelectedDevice.System_Mode = newSystemMode;
            IsBusy =  true;
            bool result = await HeatCoolHelper.UpdateModeAndSetpoints();
            IsBusy = false;
            if (result)
            {
                // generate deviceview from data
                VMLocator.DeviceListVM.RaisePropertyChanged(v => v.DeviceList); // This will set the DeviceDetails VM to a new instance. So need to recreate the FormattedDetail
                FormattedDetails = GroupDetailsData();
                this.RaisePropertyChanged(v => FormattedDetails);
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Undoes any setpoint changes held by HeatCoolHelper.
        /// </summary>
        public void CancelSystemModeChanges()
        {
            HeatCoolHelper.RevertChanges();
        }

        /// <summary>
        /// The Fan Mode row is looked up again from the current FormattedDetails, so its closure,
        /// which writes the fan mode into the device and builds the payload, uses the
        /// ItemValueCalculation from the latest rebuild. The save is posted without PostData's
        /// loading indicator because IsBusy is set here, and IsBusy is cleared only after the page
        /// has been popped.
        /// </summary>
        public async void SaveFanMode()
        {
            int newFanMode = DeviceItem.FanModeFromString(FanList.FirstOrDefault(s => s.IsSelected).Name);

            CurrentSeelectedDetail = FormattedDetails.FirstOrDefault(s=>s.Key == "System Settings").FirstOrDefault(s=>s.ID =="Fan Mode");

            var newValue = CurrentSeelectedDetail.FormattedUpdateValue(newFanMode);

            IsBusy = true;
            var result = await SaveItemDetailChanges(newValue, false);
            if (result)
            {
                await Navigation.PopAsync();
            }
            IsBusy = false;
        }

        #endregion

        #region Change run on schedule (Away)
        public void OpenRunOnschedulePage()
        {
            /** When change it to this UI, 
             * If schedule_mod is set to 1(run on schedule) and change to this page. Then Away must be set to 1.
             * If Away already is not 0. it will be either same as schedule_mode or at least 1 higher than scheudle mode.
             * Else it will be 1 when schedule_mode is set to 2
            **/
            String settingToChange = "";
            // While Away is active, the Away row is edited; otherwise the Run on Schedule row is.
            if (VMLocator.DeviceListVM.SelectedDevice.Away_Mode > 0)
            {
                settingToChange = "Away";
            }
            else
            {
                settingToChange = "Run on Schedule";
            }

            // Index 0 is the System Settings group, because GroupDetailsData adds System Mode
            // first and grouping keeps the first-seen key order. Both the Away and Run on Schedule
            // rows live in that group.
            CurrentSeelectedDetail = FormattedDetails[0].FirstOrDefault(s => s.ID == settingToChange);
            ShouldDisplayDefaultNewValue = false;
            // Navigate to UI
            var changeDetailItemPage = new ChangeDetailItemWithTopBar()
            {
                BindingContext = this
            };
            changeDetailItemPage.LoadItemControl();
            Navigation.PushAsync(changeDetailItemPage);
        }

        #endregion
        #region Action Command

        /// <summary>
        /// Each read returns a new Command that passes its parameter to OnSettingItemTapped.
        /// OpenChangeDetailPage calls it with an IsCustom code as a string.
        /// </summary>
        public ICommand SettingItemCommand
        {
            get
            {
                return new Command(s =>
                {
                    OnSettingItemTapped(s);
                });
            }
        }

        /// <summary>
        /// The parameter is converted to text and parsed as an int. Codes 1 to 5 match the IsCustom
        /// values of the Device Settings rows; any other number does nothing.
        /// </summary>
        public async void OnSettingItemTapped(Object parameter)
        {
            if (parameter != null)
            {
                int intParameter = int.Parse(parameter.ToString());
                switch (intParameter)
                {
                    case 1:
                        // Thermostat profile
                        CacheDeviceProfile();
                        await Navigation.PushAsync(new DeviceProfilePage()
                        {
                            BindingContext = this
                        });
                        break;
                    case 2:
                        // Share Device Control
                        await Navigation.PushAsync(new ShareUserList());
                        break;
                    case 3:
                        // Set Alerts
                        await Navigation.PushAsync(new DeviceAlerts());
                        break;
                    case 4:
                        // Remove Device
                        await Navigation.PushAsync(new RemoveDevicePage()
                        {
                            BindingContext = this
                        });
                        break;
                    case 5:
                        // Apply Settings to All Thermostat
                        await Navigation.PushAsync(new ApplySettingsToOthersPage());
                        break;
                }
            }
        }

        #endregion

        #endregion
    }
}
