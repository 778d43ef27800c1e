/*
 * Edits a thermostat's weekly schedule by working on copies of the selected device's days. The
 * chosen schedule type decides which days GoToScheduleDetails clones into TempScheduleList before
 * it opens the detail page. The picker-index and time properties then read and write the clone on
 * screen (ScheduleData). SaveSchedule writes the clones back into the device's list and calls
 * PostScheduleData, which sends all seven days to the server. GoToScheduleDetails must run before
 * anything reads SelectedSchedule or ScheduleData, since both dereference it.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using Plugin.Connectivity;
using Plugin.Settings.Abstractions;
using Plugin.Settings;
using ThermostatApp.Pages;
using Refractored.XamForms.PullToRefresh;
using ThermostatApp.Models;
using ThermostatApp.Utils;

namespace ThermostatApp.ViewModels
{
    public class ScheduleViewModel : BaseViewModel
    {
        public ScheduleViewModel()
        {
			// The four IDs drive every branch below: 1 edits each of seven days separately, 2
			// edits day 0 and copies it to days 0–4, 3 edits day 5 and copies it to days 5 and 6,
			// 4 edits day 0 and copies it to all seven.
			ScheduleList = new List<ScheduleType> {
				new ScheduleType { ID = 1, Name = "Individual Days" },
				new ScheduleType { ID = 2, Name = "Weekdays" },
				new ScheduleType { ID = 3, Name = "Weekends" },
				new ScheduleType { ID = 4, Name = "All Days" }
			};
			// Needs a selected device when constructed. The setpoint choices run from the device's
			// minimum heat setpoint to its maximum cool setpoint, in steps of 0.5 for Celsius
			// devices and 1 otherwise.
			var device = VMLocator.DeviceListVM.SelectedDevice;
			SetpointList = new List<double> (VMLocator.DeviceListVM.FloatRange (
				ItemValueCalculation.GetSetPoint (device.Temperature_Scale, device.Minimum_Heat_Setpoint),
				ItemValueCalculation.GetSetPoint (device.Temperature_Scale, device.Maximum_Cool_Setpoint),
				device.IsCelsiusTemp ? 0.5 : 1));
        }

        #region Properties

		public ScheduleType SelectedSchedule { get; set; }
		public List<ScheduleType> ScheduleList { get; set; }
		/// <summary>
		/// Only Individual Days shows the current day's own title, which changes as Index moves;
		/// the other types show a fixed label.
		/// </summary>
		public string Title
		{
			get{
				if (SelectedSchedule.ID == 1) {
					return ScheduleData.Title;
				}
				else if (SelectedSchedule.ID == 2) {
					return "Weekdays";
				}
				else if (SelectedSchedule.ID == 3) {
					return "Weekends";
				}
				return "All Days";
			}
		}
		/// <summary>
		/// Clones of the device's days, so edits leave the device's list untouched until
		/// SaveSchedule.
		/// </summary>
		public List<DayModel> TempScheduleList{ get; set; }
        /// <summary>
        /// Current day (0–6) in Individual Days mode, changed only by NextDay and PreviousDay.
        /// </summary>
        private int Index { get; set; }
		/// <summary>
		/// In Individual Days mode this is the clone at Index; every other type holds a single
		/// clone at position 0.
		/// </summary>
		public DayModel ScheduleData{ 
			get{
				if (SelectedSchedule.ID == 1) {
					return TempScheduleList [Index];
				}
				return TempScheduleList [0];
			}
		}

		/// <summary>
		/// Static, so all instances share it, and each new ScheduleViewModel replaces it with the
		/// range for the device selected at that time.
		/// </summary>
		public static List<double> SetpointList{ get; set; }

		/// <summary>
		/// The getter returns -1 when the formatted setpoint is not exactly one of the list's
		/// doubles. The setter ignores negative values, such as a picker's "no selection", so the
		/// stored value stays. The other seven index properties follow the same pattern.
		/// </summary>
		public int WakeHeatIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Wake_Heat_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Wake_Heat_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int WakeCoolIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Wake_Cool_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Wake_Cool_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int LeaveHeatIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Leave_Heat_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Leave_Heat_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int LeaveCoolIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Leave_Cool_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Leave_Cool_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int ReturnHeatIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Return_Heat_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Return_Heat_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int ReturnCoolIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Return_Cool_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Return_Cool_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int SleepHeatIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Sleep_Heat_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Sleep_Heat_SetpointFormatted = SetpointList [value];
				}

			}
		}
		public int SleepCoolIndex
		{
			get{
				return SetpointList.IndexOf(ScheduleData.Sleep_Cool_SetpointFormatted);
			}
			set{
				if (value >= 0) {
					ScheduleData.Sleep_Cool_SetpointFormatted = SetpointList [value];
				}

			}
		}
		/// <summary>
		/// Only hours and minutes of the picked value are kept. A wake time at or after Leave is
		/// rejected: an alert is shown and a property change is raised so the picker re-reads the
		/// stored time. Example: Leave 08:00, picking 08:00 is rejected, 07:45 is stored.
		/// </summary>
		public TimeSpan WakeTime
		{
			get{
				return TimeSpan.FromHours (ScheduleData.Wake_Hour) + TimeSpan.FromMinutes (ScheduleData.Wake_Minute);
			}
			set{
				if (TimeSpan.FromHours (value.Hours) + TimeSpan.FromMinutes (value.Minutes) >= LeaveTime) {
					Page.DisplayAlert ("Error", "Selected time for Wake is overlapping Leave time.", "Close");
					this.RaisePropertyChanged (v => WakeTime);
				} else {
					ScheduleData.Wake_Hour = value.Hours;
					ScheduleData.Wake_Minute = value.Minutes;
				}
			}
		}
		/// <summary>
		/// Leave must lie strictly between Wake and Return, and the Return bound is checked first.
		/// Example: Wake 07:00, Return 17:00, picking 07:00 or 17:30 is rejected, 08:30 is stored.
		/// </summary>
		public TimeSpan LeaveTime
		{
			get {
				return TimeSpan.FromHours(ScheduleData.Leave_Hour) + TimeSpan.FromMinutes(ScheduleData.Leave_Minute);
			}
			set {
				var currentleaveTime = TimeSpan.FromHours (value.Hours) + TimeSpan.FromMinutes (value.Minutes);
				if (currentleaveTime >= ReturnTime) {
					Page.DisplayAlert ("Invalid Time", "Selected time for Leave is overlapping Return time.", "Close");
					this.RaisePropertyChanged (v => LeaveTime);
				} else if (currentleaveTime <= WakeTime) {
					Page.DisplayAlert ("Invalid Time", "Selected time for Leave is overlapping Wake time.", "Close");
					this.RaisePropertyChanged (v => LeaveTime);
				}else {
					ScheduleData.Leave_Hour = value.Hours;
					ScheduleData.Leave_Minute = value.Minutes;
				}
			}
		}
		/// <summary>
		/// Return must lie strictly between Leave and Sleep, and the Sleep bound is checked first.
		/// </summary>
		public TimeSpan ReturnTime
		{
			get {
				return TimeSpan.FromHours(ScheduleData.Return_Hour) + TimeSpan.FromMinutes(ScheduleData.Return_Minute);
			}
			set {
				var currentReturnTime = TimeSpan.FromHours (value.Hours) + TimeSpan.FromMinutes (value.Minutes);
				if (currentReturnTime >= SleepTime) {
					Page.DisplayAlert ("Invalid Time", "Selected time for Return is overlapping Sleep time.", "Close");
					this.RaisePropertyChanged (v => ReturnTime);
				} else if (currentReturnTime <= LeaveTime) {
					Page.DisplayAlert ("Invalid Time", "Selected time for Return is overlapping Leave time.", "Close");
					this.RaisePropertyChanged (v => ReturnTime);
				} else {
					ScheduleData.Return_Hour = value.Hours;
					ScheduleData.Return_Minute = value.Minutes;
				}
			}
		}
		/// <summary>
		/// Sleep has only a lower bound: it must come after Return.
		/// </summary>
		public TimeSpan SleepTime
		{
			get {
				return TimeSpan.FromHours(ScheduleData.Sleep_Hour) + TimeSpan.FromMinutes(ScheduleData.Sleep_Minute);
			}
			set {
				if (TimeSpan.FromHours (value.Hours) + TimeSpan.FromMinutes (value.Minutes) <= ReturnTime) {
					Page.DisplayAlert ("Invalid Time", "Selected time for Sleep is overlapping Return time.", "Close");
					this.RaisePropertyChanged (v => SleepTime);
				} else {
					ScheduleData.Sleep_Hour = value.Hours;
					ScheduleData.Sleep_Minute = value.Minutes;
				}
			}
		}

        #endregion

		#region Methods

		/// <summary>
		/// Individual Days clones every device day. Weekends clones day 5, and Weekdays and All
		/// Days clone day 0; that single clone is what SaveSchedule later spreads over its days.
		/// The page gets true only for Individual Days.
		/// </summary>
		public void GoToScheduleDetails(ScheduleType selectedSchedule)
		{
			SelectedSchedule = selectedSchedule;
			TempScheduleList = new List<DayModel> ();
			var orignalSchedule = VMLocator.DeviceListVM.SelectedDevice.ScheduleList;
			if (SelectedSchedule.ID == 1) {
				foreach (var item in orignalSchedule) {
					TempScheduleList.Add (item.Clone ());
				}
			} else if (SelectedSchedule.ID == 3) {
				TempScheduleList.Add (orignalSchedule [5].Clone ());
			} else {
				TempScheduleList.Add (orignalSchedule [0].Clone ());
			}

			if (SelectedSchedule.ID == 1) {
				Navigation.PushAsync (new ScheduleDetailPage (true,this));
			} else {
				Navigation.PushAsync (new ScheduleDetailPage (false,this));
			}
		}
		/// <summary>
		/// Individual Days puts the clone objects themselves into the device list at positions 0–6.
		/// The other types copy values into the existing day objects. The device list needs at
		/// least seven entries.
		/// </summary>
		public void SaveSchedule()
		{
			var orignalSchedule = VMLocator.DeviceListVM.SelectedDevice.ScheduleList;
			if (SelectedSchedule.ID == 1) {
				for (int i = 0; i < 7; i++) {
					orignalSchedule [i] = TempScheduleList [i];
				}
			} 
			else if (SelectedSchedule.ID == 2) {
				for (int i = 0; i < 5; i++) {
					orignalSchedule [i].CopyValues (TempScheduleList[0]);
				}
			}
			else if (SelectedSchedule.ID == 3) {
					orignalSchedule[5].CopyValues (TempScheduleList[0]);
					orignalSchedule[6].CopyValues (TempScheduleList[0]);
			}
			else if (SelectedSchedule.ID == 4) {
				for (int i = 0; i < 7; i++) {
					orignalSchedule [i].CopyValues (TempScheduleList[0]);
				}
			}

			PostScheduleData ();
		}

		/// <summary>
		/// Flattens days 0–6 into 112 ints, 16 per day: wake, leave, return, sleep, each as hour,
		/// minute, cool setpoint, heat setpoint. It reads the device's stored setpoints, not the
		/// formatted ones. Being async void, callers cannot await it.
		/// </summary>
		public async void PostScheduleData(string uniqueKey="", bool bExitPage = true)
		{
			var device = VMLocator.DeviceListVM.SelectedDevice;
			var scheduleValues = new int[]{
				device.ScheduleList[0].Wake_Hour,
				device.ScheduleList[0].Wake_Minute,
				device.ScheduleList[0].Wake_Cool_Setpoint,
				device.ScheduleList[0].Wake_Heat_Setpoint,
				device.ScheduleList[0].Leave_Hour,
				device.ScheduleList[0].Leave_Minute,
				device.ScheduleList[0].Leave_Cool_Setpoint,
				device.ScheduleList[0].Leave_Heat_Setpoint,
				device.ScheduleList[0].Return_Hour,
				device.ScheduleList[0].Return_Minute,
				device.ScheduleList[0].Return_Cool_Setpoint,
				device.ScheduleList[0].Return_Heat_Setpoint,
				device.ScheduleList[0].Sleep_Hour,
				device.ScheduleList[0].Sleep_Minute,
				device.ScheduleList[0].Sleep_Cool_Setpoint,
				device.ScheduleList[0].Sleep_Heat_Setpoint,
				device.ScheduleList[1].Wake_Hour,
				device.ScheduleList[1].Wake_Minute,
				device.ScheduleList[1].Wake_Cool_Setpoint,
				device.ScheduleList[1].Wake_Heat_Setpoint,
				device.ScheduleList[1].Leave_Hour,
				device.ScheduleList[1].Leave_Minute,
				device.ScheduleList[1].Leave_Cool_Setpoint,
				device.ScheduleList[1].Leave_Heat_Setpoint,
				device.ScheduleList[1].Return_Hour,
				device.ScheduleList[1].Return_Minute,
				device.ScheduleList[1].Return_Cool_Setpoint,
				device.ScheduleList[1].Return_Heat_Setpoint,
				device.ScheduleList[1].Sleep_Hour,
				device.ScheduleList[1].Sleep_Minute,
				device.ScheduleList[1].Sleep_Cool_Setpoint,
				device.ScheduleList[1].Sleep_Heat_Setpoint,
				device.ScheduleList[2].Wake_Hour,
				device.ScheduleList[2].Wake_Minute,
				device.ScheduleList[2].Wake_Cool_Setpoint,
				device.ScheduleList[2].Wake_Heat_Setpoint,
				device.ScheduleList[2].Leave_Hour,
				device.ScheduleList[2].Leave_Minute,
				device.ScheduleList[2].Leave_Cool_Setpoint,
				device.ScheduleList[2].Leave_Heat_Setpoint,
				device.ScheduleList[2].Return_Hour,
				device.ScheduleList[2].Return_Minute,
				device.ScheduleList[2].Return_Cool_Setpoint,
				device.ScheduleList[2].Return_Heat_Setpoint,
				device.ScheduleList[2].Sleep_Hour,
				device.ScheduleList[2].Sleep_Minute,
				device.ScheduleList[2].Sleep_Cool_Setpoint,
				device.ScheduleList[2].Sleep_Heat_Setpoint,
				device.ScheduleList[3].Wake_Hour,
				device.ScheduleList[3].Wake_Minute,
				device.ScheduleList[3].Wake_Cool_Setpoint,
				device.ScheduleList[3].Wake_Heat_Setpoint,
				device.ScheduleList[3].Leave_Hour,
				device.ScheduleList[3].Leave_Minute,
				device.ScheduleList[3].Leave_Cool_Setpoint,
				device.ScheduleList[3].Leave_Heat_Setpoint,
				device.ScheduleList[3].Return_Hour,
				device.ScheduleList[3].Return_Minute,
				device.ScheduleList[3].Return_Cool_Setpoint,
				device.ScheduleList[3].Return_Heat_Setpoint,
				device.ScheduleList[3].Sleep_Hour,
				device.ScheduleList[3].Sleep_Minute,
				device.ScheduleList[3].Sleep_Cool_Setpoint,
				device.ScheduleList[3].Sleep_Heat_Setpoint,
				device.ScheduleList[4].Wake_Hour,
				device.ScheduleList[4].Wake_Minute,
				device.ScheduleList[4].Wake_Cool_Setpoint,
				device.ScheduleList[4].Wake_Heat_Setpoint,
				device.ScheduleList[4].Leave_Hour,
				device.ScheduleList[4].Leave_Minute,
				device.ScheduleList[4].Leave_Cool_Setpoint,
				device.ScheduleList[4].Leave_Heat_Setpoint,
				device.ScheduleList[4].Return_Hour,
				device.ScheduleList[4].Return_Minute,
				device.ScheduleList[4].Return_Cool_Setpoint,
				device.ScheduleList[4].Return_Heat_Setpoint,
				device.ScheduleList[4].Sleep_Hour,
				device.ScheduleList[4].Sleep_Minute,
				device.ScheduleList[4].Sleep_Cool_Setpoint,
				device.ScheduleList[4].Sleep_Heat_Setpoint,
				device.ScheduleList[5].Wake_Hour,
				device.ScheduleList[5].Wake_Minute,
				device.ScheduleList[5].Wake_Cool_Setpoint,
				device.ScheduleList[5].Wake_Heat_Setpoint,
				device.ScheduleList[5].Leave_Hour,
				device.ScheduleList[5].Leave_Minute,
				device.ScheduleList[5].Leave_Cool_Setpoint,
				device.ScheduleList[5].Leave_Heat_Setpoint,
				device.ScheduleList[5].Return_Hour,
				device.ScheduleList[5].Return_Minute,
				device.ScheduleList[5].Return_Cool_Setpoint,
				device.ScheduleList[5].Return_Heat_Setpoint,
				device.ScheduleList[5].Sleep_Hour,
				device.ScheduleList[5].Sleep_Minute,
				device.ScheduleList[5].Sleep_Cool_Setpoint,
				device.ScheduleList[5].Sleep_Heat_Setpoint,
				device.ScheduleList[6].Wake_Hour,
				device.ScheduleList[6].Wake_Minute,
				device.ScheduleList[6].Wake_Cool_Setpoint,
				device.ScheduleList[6].Wake_Heat_Setpoint,
				device.ScheduleList[6].Leave_Hour,
				device.ScheduleList[6].Leave_Minute,
				device.ScheduleList[6].Leave_Cool_Setpoint,
				device.ScheduleList[6].Leave_Heat_Setpoint,
				device.ScheduleList[6].Return_Hour,
				device.ScheduleList[6].Return_Minute,
				device.ScheduleList[6].Return_Cool_Setpoint,
				device.ScheduleList[6].Return_Heat_Setpoint,
				device.ScheduleList[6].Sleep_Hour,
				device.ScheduleList[6].Sleep_Minute,
				device.ScheduleList[6].Sleep_Cool_Setpoint,
				device.ScheduleList[6].Sleep_Heat_Setpoint
			};
			// When no key is passed, the selected device's key is used.
			if (uniqueKey.Length == 0)
				uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey;
			var response = await PostData<ResponseBase>("", new { method = "thermostatSetSchedule", uniqueKey = uniqueKey, licenseKey = VMLocator.CurrentUser.Token, schedule= scheduleValues});

			// Only a successful post with bExitPage set refreshes the device list binding and
			// leaves the page; a failed post changes nothing here.
			if (response.Success & bExitPage) {
				VMLocator.DeviceListVM.RaisePropertyChanged (v => v.DeviceList);
				await Navigation.PopAsync ();
			}
		}
		/// <summary>
		/// Stops at 6, the seventh day; at either end nothing is refreshed.
		/// </summary>
		public void NextDay()
		{
			if (Index < 6) {
				Index++;
				RefreshUI ();
			}
		}
		public void PreviousDay()
		{
			if (Index > 0) {
				Index--;
				RefreshUI ();
			}
		}
		/// <summary>
		/// Every property below derives from ScheduleData, which follows Index, so all are raised
		/// for the bindings to show the new day.
		/// </summary>
		private void RefreshUI()
		{
			this.RaisePropertyChanged (v => Title);

			this.RaisePropertyChanged (v => WakeHeatIndex);
			this.RaisePropertyChanged (v => WakeCoolIndex);
			this.RaisePropertyChanged (v => LeaveCoolIndex);
			this.RaisePropertyChanged (v => LeaveHeatIndex);
			this.RaisePropertyChanged (v => ReturnCoolIndex);
			this.RaisePropertyChanged (v => ReturnHeatIndex);
			this.RaisePropertyChanged (v => SleepCoolIndex);
			this.RaisePropertyChanged (v => SleepHeatIndex);

			this.RaisePropertyChanged (v => WakeTime);
			this.RaisePropertyChanged (v => LeaveTime);
			this.RaisePropertyChanged (v => ReturnTime);
			this.RaisePropertyChanged (v => SleepTime);
		}

		#endregion

    }

	/// <summary>
	/// ID selects the editing mode used throughout ScheduleViewModel; Name is the label shown for
	/// it.
	/// </summary>
	public class ScheduleType
	{
		public int ID{ get; set; }
		public string Name{ get; set; }
	}
}
