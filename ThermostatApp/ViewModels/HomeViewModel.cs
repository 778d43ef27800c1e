/*
 * Drives a thermostat home screen: it fetches the selected thermostat's detail record, copies that
 * state onto the shared device object, and exposes computed flags and link texts that the page
 * binds to. LoadDetails is the central path; it calls RefreshInternalVarriables, builds a
 * HeatCoolSetpointHelper and then RefreshUI to push change notifications for the computed
 * properties, none of which notify on their own. Setpoint editing runs ChangeHeat/ChangeCool
 * first, then ApplySetpointChanges or CancelSetpointchanges, with IsSetpointChanging and
 * IsPullRefreshEnabled switched together along the way. The device object is shared with
 * VMLocator.DeviceListVM, so edits made here are seen through that locator too.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using Xamarin.Forms;
using ThermostatApp.Models;
using ThermostatApp.Utils;

namespace ThermostatApp.ViewModels
{
	public class HomeViewModel : BaseViewModel
	{
		/// <summary>
		/// Backing field for IsSetpointChanging; true from the first ChangeHeat/ChangeCool until
		/// the change is applied successfully or cancelled.
		/// </summary>
		private bool isSetpointChange;
		private bool showPullToRefresh;
		/// <summary>
		/// Starts true so pull-to-refresh works until a setpoint edit begins.
		/// </summary>
		private bool isPullrefreshEnabled = true;

		/// <summary>
		/// Init only fills the static settings menu; device data stays null until LoadDetails
		/// succeeds.
		/// </summary>
		public HomeViewModel ()
		{
			Init ();
		}

		/// <summary>
		/// Plain auto-properties with no change notification; after assigning them, callers must
		/// raise notifications themselves, as LoadDetails does with RaisePropertyChanged and
		/// RefreshUI.
		/// </summary>
		public DeviceItem SelectedDevice{ get; set;}
		public DetailItem DetailsData{ get; set;}
		public List<SettingItemModel> SettingItems{ get; set;}
		/// <summary>
		/// Only assigned in a successful LoadDetails, so ChangeHeat, ChangeCool,
		/// ApplySetpointChanges and CancelSetpointchanges need a load to have succeeded first.
		/// </summary>
		public HeatCoolSetpointHelper HeatCoolHelper{ get; set;}

		/// <summary>
		/// Recomputed on every read, so the view only sees a new text after RefreshUI raises a
		/// notification for it.
		/// </summary>
		public string Link1{ get { return FormatBottomLink (true); } }

		public string Link2{ get { return FormatBottomLink (false); } }

		/// <summary>
		/// Raises only its own notification; the link visibilities that depend on it are refreshed
		/// separately by HideNavButtons.
		/// </summary>
		public bool IsSetpointChanging{ 
			get{ 
				return isSetpointChange; 
			} set { 
				isSetpointChange = value; 
				RaisePropertyChanged (v => IsSetpointChanging);
			} 
		}

		//dynamic layout stuffs
		public bool CoolVisibility {
			// Hidden with no device or in OFF or HEAT mode; COOL, AUTO and any other mode value
			// show the cool controls.
			get{ 
				if(SelectedDevice==null)
					return false;
				if (SelectedDevice.System_Mode == (int)ThermostatMode.OFF || 
					SelectedDevice.System_Mode == (int)ThermostatMode.HEAT)
					return false;
				return true;
			}
		}

		public bool HeatVisibility {
			// Mirror of CoolVisibility: hidden in OFF or COOL mode, shown for HEAT, AUTO and any
			// other value.
			get{ 
				if(SelectedDevice==null)
					return false;
				if (SelectedDevice.System_Mode == (int)ThermostatMode.OFF || 
					SelectedDevice.System_Mode == (int)ThermostatMode.COOL)
					return false;
				return true;
			}
		}

		public bool Link1Visibility{
			// The left link is hidden while a setpoint edit is pending, whatever the mode.
			get{
				if(SelectedDevice==null)
					return false;
				if (!IsSetpointChanging ) {
					return true;
				}
				return false;
			}
		}

		public bool Link2Visibility{
			// Hidden when there is no device, during a setpoint edit, or when the mode is OFF with
			// the fan on AUTO; OFF with any other fan mode still shows it.
			get{
				if(SelectedDevice==null)
					return false;
				//Only the off state hides this one
				if ((SelectedDevice.System_Mode == (int)ThermostatMode.OFF && SelectedDevice.Fan_Mode == (int)ThermostatFanMode.AUTO) ||
					IsSetpointChanging)
					return false;
				return true;
			}
		}

		public bool ShowPullToRefresh{
			get{
				return showPullToRefresh;
			}
			set{
				showPullToRefresh = value;
				RaisePropertyChanged (v => ShowPullToRefresh);
			}
		}

		public bool IsPullRefreshEnabled {
			get{
				return isPullrefreshEnabled;
			}
			set{
				isPullrefreshEnabled = value;
				RaisePropertyChanged (v => IsPullRefreshEnabled);
			}
		}

		/// <summary>
		/// A new Command is built on every read; each one forwards its parameter to
		/// OnRefreshTapped.
		/// </summary>
		public ICommand RefreshCommand{
			get { 
				return new Command (s => { OnRefreshTapped(s); }); 
			}
		}

		/// <summary>
		/// LoadDetails is async void and not awaited, so the indicator is cleared about 100 ms
		/// later whether or not the request has finished.
		/// </summary>
		public async void OnRefreshTapped(object parameter){
			ShowPullToRefresh = true;
			LoadDetails ();
			await Task.Delay (100);
			ShowPullToRefresh = false;
		}

		/// <summary>
		/// The list is built with IDs 1, 2 and 4, and then ID 3 is inserted at index 2, so the
		/// final order is 1, 2, 3, 4.
		/// </summary>
		private void Init(){
			SettingItems = new List<SettingItemModel> {
				new SettingItemModel{ ID=1, Name="Thermostat Profile", Detail="Change the thermostat's name, description and location", Icon=ImageSource.FromFile("sett_deviceProfile.png")},
				new SettingItemModel{ ID=2, Name="Share Thermostat Control", Detail="Authorize other users to control this thermostat", Icon=ImageSource.FromFile("sett_shareDevice.png")},
				new SettingItemModel{ ID=4, Name="Remove Thermostat from Account", Detail="Remove this thermostat from this account", Icon=ImageSource.FromFile("sett_removeDevice.png")}
			};
			SettingItems.Insert(2, new SettingItemModel{ ID=3, Name="Set Alerts", Detail="Set criteria to trigger an alert", Icon=ImageSource.FromFile("sett_alerts.png")});
		}

		public async void GoToDeviceDetails(){
			//decided to move Init out of the constructor for performance consideration
			DeviceDetailsViewModel vm = new DeviceDetailsViewModel(VMLocator.DeviceListVM.SelectedDevice, DetailsData);
			// Init is awaited before the push, so the page is bound to a view model that has
			// finished initializing.
			await vm.Init (true);

			await Navigation.PushAsync (new Pages.DeviceDetails () { BindingContext = vm });
		}

		/// <summary>
		/// IsBusy is true for the request and is cleared on both the success and failure paths.
		/// </summary>
		public async void LoadDetails(){
			IsBusy = true;
			// The request carries the command name, the device's UniqueKey and the user's token;
			// REQUEST_TIMEOUT bounds the wait.
			var result = await PostData<DeviceDetail> ("", new KeyValueTriplet<string, string, string> ("thermostatGetDetail", VMLocator.DeviceListVM.SelectedDevice.UniqueKey, VMLocator.CurrentUser.Token), false, true, true, true, true, Constants.REQUEST_TIMEOUT);

			//reset this before checking to make it refresh
			SelectedDevice = null;

			// On success the shared device object is updated in place, so VMLocator.DeviceListVM
			// sees the same new values.
			if (result.Success) {
				SelectedDevice = VMLocator.DeviceListVM.SelectedDevice;

				DetailsData = result.Detail;
				// The detail record is also stored on the list view model, so other screens read
				// the same snapshot.
				VMLocator.DeviceListVM.SelectedDeviceDetailsData = result.Detail;

				// State must be copied onto the device before the weather call and the helper are
				// built, because both read fields such as ZipCode, Temperature_Scale and the
				// setpoints.
				RefreshInternalVarriables (SelectedDevice, DetailsData);

				//get wd
				var weatherData = await WeatherUtil.Instance.GetWeatherCondition(SelectedDevice.ZipCode, SelectedDevice.Temperature_Scale>0);
				SelectedDevice.WeatherData = weatherData;


				// A new helper is built on each successful load, which drops any unapplied edit
				// held by the old one.
				HeatCoolHelper = new HeatCoolSetpointHelper (SelectedDevice, null);
				HeatCoolHelper.DetailsData = result.Detail;

				RaisePropertyChanged (m => SelectedDevice);
				RefreshUI ();
				// Busy is cleared before the offline alert so the busy indicator is not left on
				// while the dialog is open.
				IsBusy = false;

				// A gap of two minutes or more between the last-online time and the server time
				// counts as offline; for example 1 minute gives no alert and 5 minutes shows one.
				var minutesSinceOnline = DeviceDetailsViewModel.GetMinutesSinceOnline (DetailsData.LastOnlineFormatted, DetailsData.ServerTime);
				if (minutesSinceOnline >= 2) {
					// On iOS a 300 ms pause runs before the alert is shown.
					if (Device.OS == TargetPlatform.iOS) {
						await Task.Delay (300);
					}
					await Page.DisplayAlert ("Note", "Information is not current. Device has been offline.", "Close");
				}
			} else {
				//a failed refresh keeps the thermostat shown
				SelectedDevice = VMLocator.DeviceListVM.SelectedDevice;
			}
			// No SelectedDevice notification is raised on the failure path.
			IsBusy = false;
		}

		/// <summary>
		/// Copies every field of the detail record's CurrentState onto the device; ScheduleList
		/// must hold at least seven entries, one for each day, or the schedule writes throw.
		/// </summary>
		public static void RefreshInternalVarriables(DeviceItem SelectedDevice, DetailItem DetailsData) {
			SelectedDevice.System_Mode = DetailsData.CurrentState.MD;
			// Mode values above AUTO are treated as OFF.
			if (SelectedDevice.System_Mode > (int)ThermostatMode.AUTO) {
				SelectedDevice.System_Mode = (int)ThermostatMode.OFF;
			}

			SelectedDevice.Temperature_Scale = DetailsData.CurrentState.CF;
			SelectedDevice.RoomTempVal = DetailsData.CurrentState.RMT;

			SelectedDevice.Heat_Setpoint = DetailsData.CurrentState.HST;
			SelectedDevice.Cool_Setpoint = DetailsData.CurrentState.CST;

			// Only the low four bits of FAN hold the fan mode; values above Hourly fall back to
			// AUTO.
			SelectedDevice.Fan_Mode = DetailsData.CurrentState.FAN & 0x0f;
			if (SelectedDevice.Fan_Mode > (int)FanModeType.Hourly) {
				SelectedDevice.Fan_Mode = (int)ThermostatFanMode.AUTO;
			}

			// Bit 0x10 of FAN selects the speed: set gives Low, clear gives High. For example FAN
			// = 0x12 gives fan mode 2 and Low speed.
			SelectedDevice.Fan_Speed_Mode = ((DetailsData.CurrentState.FAN & 0x10) == 0x10) ? (int)FanSpeedModeType.Low : (int)FanSpeedModeType.High;

			SelectedDevice.Humidity_Setpoint = DetailsData.CurrentState.HUST;
			SelectedDevice.Schedule_Mode = DetailsData.CurrentState.SCH;
			SelectedDevice.Away_Mode = DetailsData.CurrentState.VACST;
			SelectedDevice.Lock_Mode = DetailsData.CurrentState.LKD;

			SelectedDevice.Maximum_Heat_Setpoint = DetailsData.CurrentState.MXH;
			// The minimum heat and maximum cool limits are fixed constants chosen by
			// Temperature_Scale, not read from the device.
			if (SelectedDevice.Temperature_Scale > 0) {
				SelectedDevice.Minimum_Heat_Setpoint = 14;
			} else {
				SelectedDevice.Minimum_Heat_Setpoint = 45;
			}
			if (SelectedDevice.Temperature_Scale > 0) {
				SelectedDevice.Maximum_Cool_Setpoint = 64;
			} else {
				SelectedDevice.Maximum_Cool_Setpoint = 90;
			}
			SelectedDevice.Minimum_Cool_Setpoint = DetailsData.CurrentState.MNH;
			SelectedDevice.Deadband = DetailsData.CurrentState.DB;

			// Each pair is combined as high byte * 256 + low byte; for example GEN14 = 1 and GEN15
			// = 44 give 300.
			SelectedDevice.Remote_Temperature_1 = DetailsData.CurrentState.GEN14 * 256 + DetailsData.CurrentState.GEN15;
			SelectedDevice.Remote_Temperature_2 = DetailsData.CurrentState.GEN16 * 256 + DetailsData.CurrentState.GEN17;
			SelectedDevice.Room_Humidity = DetailsData.CurrentState.RMH;

			// Hours used are also built as high*256+low, and the limit is FLT in hundreds of
			// hours.
			int Filter_Used = DetailsData.CurrentState.F100H * 256 + DetailsData.CurrentState.F1H;
			int Filter_Limit = DetailsData.CurrentState.FLT * 100;

			SelectedDevice.Filter_Hours = Filter_Used;
			// A zero limit or usage at or past the limit gives 0 percent; this also prevents
			// division by zero.
			if ((Filter_Limit == 0) || (Filter_Used >= Filter_Limit)) {
				SelectedDevice.Filter_Life = 0;
			} else {
				// Remaining life in whole percent, truncated; for example limit 300 and used 120
				// give (180*100)/300 = 60.
				SelectedDevice.Filter_Life = ((Filter_Limit - Filter_Used) * 100) / Filter_Limit;
			}

			SelectedDevice.OutputStatus = DetailsData.CurrentState.OUTST;
			SelectedDevice.Schedule_Period = DetailsData.CurrentState.GEN0;
			SelectedDevice.Alarm_State = DetailsData.CurrentState.GEN9;
			// Run time uses the same high/low byte combination as the remote temperatures.
			SelectedDevice.Run_Time = DetailsData.CurrentState.GEN10 * 256 + DetailsData.CurrentState.GEN11;

			SelectedDevice.Humidity_Model = DetailsData.CurrentState.MODEL5;
			SelectedDevice.Oem_Model = DetailsData.CurrentState.MODEL10;

			// Update schedule info

			// Mon Start
			SelectedDevice.ScheduleList [0].Wake_Hour = DetailsData.CurrentState.MWH;
			// Each day's sixteen values are Wake, Leave, Return and Sleep, each with hour, minute,
			// heat setpoint and cool setpoint, read from fields with a day prefix.
			SelectedDevice.ScheduleList [0].Wake_Minute = DetailsData.CurrentState.MWM;
			SelectedDevice.ScheduleList [0].Wake_Heat_Setpoint = DetailsData.CurrentState.MWHT;
			SelectedDevice.ScheduleList [0].Wake_Cool_Setpoint = DetailsData.CurrentState.MWC;
			SelectedDevice.ScheduleList [0].Leave_Hour = DetailsData.CurrentState.MLH;
			SelectedDevice.ScheduleList [0].Leave_Minute = DetailsData.CurrentState.MLM;
			SelectedDevice.ScheduleList [0].Leave_Heat_Setpoint = DetailsData.CurrentState.MLHT;
			SelectedDevice.ScheduleList [0].Leave_Cool_Setpoint = DetailsData.CurrentState.MLC;
			SelectedDevice.ScheduleList [0].Return_Hour = DetailsData.CurrentState.MRH;
			SelectedDevice.ScheduleList [0].Return_Minute = DetailsData.CurrentState.MRM;
			SelectedDevice.ScheduleList [0].Return_Heat_Setpoint = DetailsData.CurrentState.MRHT;
			SelectedDevice.ScheduleList [0].Return_Cool_Setpoint = DetailsData.CurrentState.MRC;
			SelectedDevice.ScheduleList [0].Sleep_Hour = DetailsData.CurrentState.MSH;
			SelectedDevice.ScheduleList [0].Sleep_Minute = DetailsData.CurrentState.MSM;
			SelectedDevice.ScheduleList [0].Sleep_Heat_Setpoint = DetailsData.CurrentState.MSHT;
			SelectedDevice.ScheduleList [0].Sleep_Cool_Setpoint = DetailsData.CurrentState.MSC;


			// Tue Start
			SelectedDevice.ScheduleList [1].Wake_Hour = DetailsData.CurrentState.TWH;
			SelectedDevice.ScheduleList [1].Wake_Minute = DetailsData.CurrentState.TWM;
			SelectedDevice.ScheduleList [1].Wake_Heat_Setpoint = DetailsData.CurrentState.TWHT;
			SelectedDevice.ScheduleList [1].Wake_Cool_Setpoint = DetailsData.CurrentState.TWC;
			SelectedDevice.ScheduleList [1].Leave_Hour = DetailsData.CurrentState.TLH;
			SelectedDevice.ScheduleList [1].Leave_Minute = DetailsData.CurrentState.TLM;
			SelectedDevice.ScheduleList [1].Leave_Heat_Setpoint = DetailsData.CurrentState.TLHT;
			SelectedDevice.ScheduleList [1].Leave_Cool_Setpoint = DetailsData.CurrentState.TLC;
			SelectedDevice.ScheduleList [1].Return_Hour = DetailsData.CurrentState.TRH;
			SelectedDevice.ScheduleList [1].Return_Minute = DetailsData.CurrentState.TRM;
			SelectedDevice.ScheduleList [1].Return_Heat_Setpoint = DetailsData.CurrentState.TRHT;
			SelectedDevice.ScheduleList [1].Return_Cool_Setpoint = DetailsData.CurrentState.TRC;
			SelectedDevice.ScheduleList [1].Sleep_Hour = DetailsData.CurrentState.TSH;
			SelectedDevice.ScheduleList [1].Sleep_Minute = DetailsData.CurrentState.TSM;
			SelectedDevice.ScheduleList [1].Sleep_Heat_Setpoint = DetailsData.CurrentState.TSHT;
			SelectedDevice.ScheduleList [1].Sleep_Cool_Setpoint = DetailsData.CurrentState.TSC;


			// Wed Start
			SelectedDevice.ScheduleList [2].Wake_Hour = DetailsData.CurrentState.WWH;
			SelectedDevice.ScheduleList [2].Wake_Minute = DetailsData.CurrentState.WWM;
			SelectedDevice.ScheduleList [2].Wake_Heat_Setpoint = DetailsData.CurrentState.WWHT;
			SelectedDevice.ScheduleList [2].Wake_Cool_Setpoint = DetailsData.CurrentState.WWC;
			SelectedDevice.ScheduleList [2].Leave_Hour = DetailsData.CurrentState.WLH;
			SelectedDevice.ScheduleList [2].Leave_Minute = DetailsData.CurrentState.WLM;
			SelectedDevice.ScheduleList [2].Leave_Heat_Setpoint = DetailsData.CurrentState.WLHT;
			SelectedDevice.ScheduleList [2].Leave_Cool_Setpoint = DetailsData.CurrentState.WLC;
			SelectedDevice.ScheduleList [2].Return_Hour = DetailsData.CurrentState.WRH;
			SelectedDevice.ScheduleList [2].Return_Minute = DetailsData.CurrentState.WRM;
			SelectedDevice.ScheduleList [2].Return_Heat_Setpoint = DetailsData.CurrentState.WRHT;
			SelectedDevice.ScheduleList [2].Return_Cool_Setpoint = DetailsData.CurrentState.WRC;
			SelectedDevice.ScheduleList [2].Sleep_Hour = DetailsData.CurrentState.WSH;
			SelectedDevice.ScheduleList [2].Sleep_Minute = DetailsData.CurrentState.WSM;
			SelectedDevice.ScheduleList [2].Sleep_Heat_Setpoint = DetailsData.CurrentState.WSHT;
			SelectedDevice.ScheduleList [2].Sleep_Cool_Setpoint = DetailsData.CurrentState.WSC;


			// Thu Start
			SelectedDevice.ScheduleList [3].Wake_Hour = DetailsData.CurrentState.THWH;
			SelectedDevice.ScheduleList [3].Wake_Minute = DetailsData.CurrentState.THWM;
			SelectedDevice.ScheduleList [3].Wake_Heat_Setpoint = DetailsData.CurrentState.THWHT;
			SelectedDevice.ScheduleList [3].Wake_Cool_Setpoint = DetailsData.CurrentState.THWC;
			SelectedDevice.ScheduleList [3].Leave_Hour = DetailsData.CurrentState.THLH;
			SelectedDevice.ScheduleList [3].Leave_Minute = DetailsData.CurrentState.THLM;
			SelectedDevice.ScheduleList [3].Leave_Heat_Setpoint = DetailsData.CurrentState.THLHT;
			SelectedDevice.ScheduleList [3].Leave_Cool_Setpoint = DetailsData.CurrentState.THLC;
			SelectedDevice.ScheduleList [3].Return_Hour = DetailsData.CurrentState.THRH;
			SelectedDevice.ScheduleList [3].Return_Minute = DetailsData.CurrentState.THRM;
			SelectedDevice.ScheduleList [3].Return_Heat_Setpoint = DetailsData.CurrentState.THRHT;
			SelectedDevice.ScheduleList [3].Return_Cool_Setpoint = DetailsData.CurrentState.THRC;
			SelectedDevice.ScheduleList [3].Sleep_Hour = DetailsData.CurrentState.THSH;
			SelectedDevice.ScheduleList [3].Sleep_Minute = DetailsData.CurrentState.THSM;
			SelectedDevice.ScheduleList [3].Sleep_Heat_Setpoint = DetailsData.CurrentState.THSHT;
			SelectedDevice.ScheduleList [3].Sleep_Cool_Setpoint = DetailsData.CurrentState.THSC;


			// Fri Start
			SelectedDevice.ScheduleList [4].Wake_Hour = DetailsData.CurrentState.FWH;
			SelectedDevice.ScheduleList [4].Wake_Minute = DetailsData.CurrentState.FWM;
			SelectedDevice.ScheduleList [4].Wake_Heat_Setpoint = DetailsData.CurrentState.FWHT;
			SelectedDevice.ScheduleList [4].Wake_Cool_Setpoint = DetailsData.CurrentState.FWC;
			SelectedDevice.ScheduleList [4].Leave_Hour = DetailsData.CurrentState.FLH;
			SelectedDevice.ScheduleList [4].Leave_Minute = DetailsData.CurrentState.FLM;
			SelectedDevice.ScheduleList [4].Leave_Heat_Setpoint = DetailsData.CurrentState.FLHT;
			SelectedDevice.ScheduleList [4].Leave_Cool_Setpoint = DetailsData.CurrentState.FLC;
			SelectedDevice.ScheduleList [4].Return_Hour = DetailsData.CurrentState.FRH;
			SelectedDevice.ScheduleList [4].Return_Minute = DetailsData.CurrentState.FRM;
			SelectedDevice.ScheduleList [4].Return_Heat_Setpoint = DetailsData.CurrentState.FRHT;
			SelectedDevice.ScheduleList [4].Return_Cool_Setpoint = DetailsData.CurrentState.FRC;
			SelectedDevice.ScheduleList [4].Sleep_Hour = DetailsData.CurrentState.FSH;
			SelectedDevice.ScheduleList [4].Sleep_Minute = DetailsData.CurrentState.FSM;
			SelectedDevice.ScheduleList [4].Sleep_Heat_Setpoint = DetailsData.CurrentState.FSHT;
			SelectedDevice.ScheduleList [4].Sleep_Cool_Setpoint = DetailsData.CurrentState.FSC;


			// Sat Start
			SelectedDevice.ScheduleList [5].Wake_Hour = DetailsData.CurrentState.SAWH;
			SelectedDevice.ScheduleList [5].Wake_Minute = DetailsData.CurrentState.SAWM;
			SelectedDevice.ScheduleList [5].Wake_Heat_Setpoint = DetailsData.CurrentState.SAWHT;
			SelectedDevice.ScheduleList [5].Wake_Cool_Setpoint = DetailsData.CurrentState.SAWC;
			SelectedDevice.ScheduleList [5].Leave_Hour = DetailsData.CurrentState.SALH;
			SelectedDevice.ScheduleList [5].Leave_Minute = DetailsData.CurrentState.SALM;
			SelectedDevice.ScheduleList [5].Leave_Heat_Setpoint = DetailsData.CurrentState.SALHT;
			SelectedDevice.ScheduleList [5].Leave_Cool_Setpoint = DetailsData.CurrentState.SALC;
			SelectedDevice.ScheduleList [5].Return_Hour = DetailsData.CurrentState.SARH;
			SelectedDevice.ScheduleList [5].Return_Minute = DetailsData.CurrentState.SARM;
			SelectedDevice.ScheduleList [5].Return_Heat_Setpoint = DetailsData.CurrentState.SARHT;
			SelectedDevice.ScheduleList [5].Return_Cool_Setpoint = DetailsData.CurrentState.SARC;
			SelectedDevice.ScheduleList [5].Sleep_Hour = DetailsData.CurrentState.SASH;
			SelectedDevice.ScheduleList [5].Sleep_Minute = DetailsData.CurrentState.SASM;
			SelectedDevice.ScheduleList [5].Sleep_Heat_Setpoint = DetailsData.CurrentState.SASHT;
			SelectedDevice.ScheduleList [5].Sleep_Cool_Setpoint = DetailsData.CurrentState.SASC;


			// Sun Start
			SelectedDevice.ScheduleList [6].Wake_Hour = DetailsData.CurrentState.SUWH;
			SelectedDevice.ScheduleList [6].Wake_Minute = DetailsData.CurrentState.SUWM;
			SelectedDevice.ScheduleList [6].Wake_Heat_Setpoint = DetailsData.CurrentState.SUWHT;
			SelectedDevice.ScheduleList [6].Wake_Cool_Setpoint = DetailsData.CurrentState.SUWC;
			SelectedDevice.ScheduleList [6].Leave_Hour = DetailsData.CurrentState.SULH;
			SelectedDevice.ScheduleList [6].Leave_Minute = DetailsData.CurrentState.SULM;
			SelectedDevice.ScheduleList [6].Leave_Heat_Setpoint = DetailsData.CurrentState.SULHT;
			SelectedDevice.ScheduleList [6].Leave_Cool_Setpoint = DetailsData.CurrentState.SULC;
			SelectedDevice.ScheduleList [6].Return_Hour = DetailsData.CurrentState.SURH;
			SelectedDevice.ScheduleList [6].Return_Minute = DetailsData.CurrentState.SURM;
			SelectedDevice.ScheduleList [6].Return_Heat_Setpoint = DetailsData.CurrentState.SURHT;
			SelectedDevice.ScheduleList [6].Return_Cool_Setpoint = DetailsData.CurrentState.SURC;
			SelectedDevice.ScheduleList [6].Sleep_Hour = DetailsData.CurrentState.SUSH;
			SelectedDevice.ScheduleList [6].Sleep_Minute = DetailsData.CurrentState.SUSM;
			SelectedDevice.ScheduleList [6].Sleep_Heat_Setpoint = DetailsData.CurrentState.SUSHT;
			SelectedDevice.ScheduleList [6].Sleep_Cool_Setpoint = DetailsData.CurrentState.SUSC;
		}

		private void SelectedDevice_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// isLeft selects the status text (mode, away or schedule state); otherwise it returns the
		/// fan text. With no device it returns an empty string, so the bindings show nothing.
		/// </summary>
		public string FormatBottomLink(bool isLeft){
			if (SelectedDevice == null)
				return string.Empty;
			if (isLeft) {
				// OFF is checked before away and schedule, so an off system always reads "System
				// is Off".
				if (SelectedDevice.System_Mode == (int)ThermostatMode.OFF) {
					return "System is Off";
				}
				if (SelectedDevice.Away_Mode > 0)
					return "Set to Away";

				bool running_schedule = false;
				// The schedule is only compared when the device follows a schedule; any other
				// schedule mode reads "Schedule Deactivated".
				if (SelectedDevice.Schedule_Mode == (int)ScheduleModeType.FollowSchedule) {

					// Schedule_Period packs day and period as day*4 + period; for example 9 gives
					// day 2 and period 1, and day indexes ScheduleList.
					int day = SelectedDevice.Schedule_Period / 4;
					int period = SelectedDevice.Schedule_Period % 4;
					int checkSchedHeat = 45, checkSchedCool = 90;
					// Any period that does not match WAKE, LEAVE or RETURN uses the Sleep
					// setpoints.
					switch(period){
					case (int)ScheduleMode.WAKE:
						checkSchedHeat = SelectedDevice.ScheduleList [day].Wake_Heat_Setpoint;
						checkSchedCool = SelectedDevice.ScheduleList [day].Wake_Cool_Setpoint;
						break;
					case (int)ScheduleMode.LEAVE:
						checkSchedHeat = SelectedDevice.ScheduleList [day].Leave_Heat_Setpoint;
						checkSchedCool = SelectedDevice.ScheduleList [day].Leave_Cool_Setpoint;
						break;
					case (int)ScheduleMode.RETURN:
						checkSchedHeat = SelectedDevice.ScheduleList [day].Return_Heat_Setpoint;
						checkSchedCool = SelectedDevice.ScheduleList [day].Return_Cool_Setpoint;
						break;
					default:
						checkSchedHeat = SelectedDevice.ScheduleList [day].Sleep_Heat_Setpoint;
						checkSchedCool = SelectedDevice.ScheduleList [day].Sleep_Cool_Setpoint;
						break;
					}

					//Compare against the displayed Heat_Setpoint and Cool_Setpoint values
					int currentHeat = SelectedDevice.Heat_Setpoint;
					int currentCool = SelectedDevice.Cool_Setpoint;

					// Only the setpoints that the mode uses are compared: heat for HEAT, cool for
					// COOL, both for AUTO. Any other mode value leaves running_schedule false.
					switch (SelectedDevice.System_Mode) {
					case (int)ThermostatMode.OFF:
						return string.Empty;
					case (int)ThermostatMode.HEAT:
						if (currentHeat == checkSchedHeat) {
							running_schedule = true;
						}
						break;
					case (int)ThermostatMode.COOL:
						if (currentCool == checkSchedCool) {
							running_schedule = true;
						}
						break;
					case (int)ThermostatMode.AUTO:
						if (currentHeat == checkSchedHeat && currentCool == checkSchedCool) {
							running_schedule = true;
						}
						break;
					}
					
					// A mismatch of the compared setpoints with the current schedule period is
					// reported as an override.
					if (running_schedule) {
						return "Running on Schedule";
					}
					return "Schedule Override";
				} else {
					return "Schedule Deactivated";
				}
			} else {
				// Relies on the device's own formatted fan text, which RefreshUI refreshes through
				// RefreshAllFormattedProperties.
				return "Fan: " + SelectedDevice.Fan_ModeFormatted;
			}

		}
				
		//control button set point stuffs below
		public void ChangeHeat(bool increase){
				// Pull-to-refresh is disabled first so a reload cannot replace the helper while an
				// edit is pending.
				IsPullRefreshEnabled = false;
				HeatCoolHelper.ChangeHeat(increase);
				// The flag must be set before HideNavButtons, which reads it to decide what to
				// hide.
				IsSetpointChanging = true;
				HideNavButtons ();
		}

		/// <summary>
		/// Same sequence as ChangeHeat, applied to the cool setpoint.
		/// </summary>
		public void ChangeCool(bool increase){
				IsPullRefreshEnabled = false;
				HeatCoolHelper.ChangeCool(increase);
				IsSetpointChanging = true;
				HideNavButtons ();
		}
		 

		public async void ApplySetpointChanges(){
			IsBusy = true;

			// The pending setpoints are sent through the helper; busy covers only this call.
			var updatedResult = await HeatCoolHelper.UpdateSetpoints(true);
			IsBusy = false;
			
			// On failure the edit stays pending, so the apply and cancel controls remain, but
			// pull-to-refresh is still turned back on below.
			if (updatedResult) 
			{
				IsSetpointChanging = false;
				HideNavButtons ();
			}

			IsPullRefreshEnabled = true;
		}

		/// <summary>
		/// Reverts through the helper first, then leaves edit mode in the same order as a
		/// successful apply.
		/// </summary>
		public void CancelSetpointchanges(){
			HeatCoolHelper.RevertChanges ();
			IsSetpointChanging = false;
			HideNavButtons ();
			IsPullRefreshEnabled = true;
		}

		private void HideNavButtons(){
			// The cast throws if Page is not a BasePage, so this screen must be hosted by one.
			var basePage = (Pages.BasePage)Page;
			// The top corner buttons are hidden while an edit is pending and shown again once it
			// ends.
			basePage.TopLeftLayout.IsVisible = !IsSetpointChanging;
			basePage.TopRightLayout.IsVisible = !IsSetpointChanging;

			// Both link visibilities depend on IsSetpointChanging, so they are re-raised here.
			RaisePropertyChanged (v => Link1Visibility);
			RaisePropertyChanged (v => Link2Visibility);
		}
				
		/// <summary>
		/// Uses the list view model's device, which after a successful load is the same object as
		/// SelectedDevice.
		/// </summary>
		public async void GoToLink1(){
			//Go to change the sys mode of the unit, first check
			DeviceDetailsViewModel detailVM = new DeviceDetailsViewModel(VMLocator.DeviceListVM.SelectedDevice, DetailsData);
			await detailVM.Init (true);

			// An OFF system opens the mode picker; any other mode hands off to
			// OpenRunOnschedulePage instead.
			if (VMLocator.DeviceListVM.SelectedDevice.System_Mode == (int)ThermostatMode.OFF) {
				detailVM.LoadSystemModeList (VMLocator.DeviceListVM.SelectedDevice);
				await Navigation.PushAsync (new Pages.ChangeSystemModePage () { BindingContext = detailVM });
			} else {
				detailVM.OpenRunOnschedulePage ();
			}
		}

		public async void GoToLink2 (){
			//Go to change the fan mode property
			DeviceDetailsViewModel vm = new DeviceDetailsViewModel(VMLocator.DeviceListVM.SelectedDevice, DetailsData);
			// Initialized with false, unlike the other navigation paths, before the fan list is
			// loaded.
			await vm.Init (false);

			vm.LoadFanList (SelectedDevice);
			await Navigation.PushAsync (new Pages.ChangeFanModePage(){ BindingContext=vm});
		}

		/// <summary>
		/// Raises a notification for every computed property because they have no setters and never
		/// notify by themselves.
		/// </summary>
		public void RefreshUI(){
			RaisePropertyChanged (s => HeatVisibility);
			RaisePropertyChanged (s => CoolVisibility);

			RaisePropertyChanged (v => Link1Visibility);
			RaisePropertyChanged (v => Link2Visibility);

			RaisePropertyChanged (s => Link1);
			RaisePropertyChanged (s => Link2);

			// Skipped when no device is loaded, for example during a failed reload.
			if (SelectedDevice != null)
				SelectedDevice.RefreshAllFormattedProperties ();
		}
	}
}
