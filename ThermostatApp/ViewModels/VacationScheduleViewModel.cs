/*
 * Loads a device's vacation schedules from the server and lets the user add, edit or remove
 * entries through an edit page bound to this same view model. It then posts the whole list back.
 * Adding and editing both stage work in CurrentSchedule, and editing also keeps the listed entry
 * in TempVacationSchedule so SaveItem can replace or remove it. SaveItem validates, changes
 * VacationScheduleList, pops the page and raises OrderedVacationList. Requests use VMLocator's
 * current user token and selected device key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ThermostatApp.Pages;

namespace ThermostatApp.ViewModels
{ 
    public class VacationScheduleViewModel : BaseViewModel
    {
        public ObservableCollection<Models.VacationSchedule> VacationScheduleList { get; set; }= new ObservableCollection<Models.VacationSchedule>();

        public Models.VacationSchedule CurrentSchedule { get; set; }
        public Models.VacationSchedule TempVacationSchedule { get; set; }
        

        /// <summary>
        /// Builds a new sorted list on each read, so views bound to it only refresh when this
        /// property's change is raised.
        /// </summary>
        public List<Models.VacationSchedule> OrderedVacationList => VacationScheduleList.OrderBy(s => s.StartDateTime).ToList();

        public void GoToAddScheduleItem()
        {
            CurrentSchedule = new Models.VacationSchedule();
            Navigation.PushAsync(new EditVacationSchedulePage(false){BindingContext = this});
        }

        public void GoToEditScheduleItem(Models.VacationSchedule item)
        {
            //create a copy of the item that we are editing and navigate to edit page
            string itemData = JsonConvert.SerializeObject(item);
            // The JSON round trip gives an independent object, so edits on the page leave the
            // listed item untouched until SaveItem swaps it in.
            CurrentSchedule = JsonConvert.DeserializeObject<Models.VacationSchedule>(itemData);
            TempVacationSchedule = item;
            Navigation.PushAsync(new EditVacationSchedulePage(true){BindingContext = this});
        }

        public void RemoveItem()
        {
            VacationScheduleList.Remove(TempVacationSchedule);
            TempVacationSchedule = null;
            CurrentSchedule = null;
        }

        public void SaveItem(bool isEdit)
        {
            if(ValidateData())
            {
                if (isEdit)
                {
                    // An edit marked Remove deletes the original entry instead of replacing it.
                    if (CurrentSchedule.Remove)
                    {
                        RemoveItem();
                    }
                    else
                    {
                        // Finds the original entry's slot so the edited copy takes its place in
                        // the list.
                        var currentIndex = VacationScheduleList.IndexOf(TempVacationSchedule);
                        VacationScheduleList[currentIndex] = CurrentSchedule;
                        TempVacationSchedule = null;
                    }
                }
                else
                {
                    VacationScheduleList.Add(CurrentSchedule);
                }
                
                CurrentSchedule = null;
                Navigation.PopAsync();
                RaisePropertyChanged(() => OrderedVacationList);
            }
        }

        bool ValidateData()
        {
            // Reset first so that a name fixed since an earlier failed attempt loses its invalid
            // mark.
            CurrentSchedule.IsNameValid = true;
            if (string.IsNullOrEmpty(CurrentSchedule.Name))
            {
                CurrentSchedule.IsNameValid = false;
                Page.DisplayAlert("Error", "Name field is required.", "OK");
                return false;
            }

            // Compares full start and end moments by adding each time of day to its date; equal
            // moments pass.
            if (CurrentSchedule.StartDate.AddMinutes(CurrentSchedule.StartTime.TotalMinutes) >
                 CurrentSchedule.EndDate.AddMinutes(CurrentSchedule.EndTime.TotalMinutes))
            {
                Page.DisplayAlert("Error", $"\"{CurrentSchedule.Name}\" has an incorrect start date/time. The Start date/time cannot occur before the End date/time.", "OK");

                return false;
            }

            return true;
        }

        public async void SaveChanges()
        {
            var response = await PostData<Models.ResponseBase>(
                "",
                new
                {
                    type = "thermostatSetVacationSchedule",
                    token = VMLocator.CurrentUser.Token,
                    uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey,
                    scheduleData = VacationScheduleList.Select(s => new { name = s.Name, start = s.Start, end = s.End }),
                });

            // On failure nothing is cached and the page stays open.
            if (response.Success)
            {
                // Copies the list into the selected device so its stored schedules match what was
                // sent.
                VMLocator.DeviceListVM.SelectedDevice.VacationScheduleList = new List<Models.VacationSchedule>(VacationScheduleList);
                Navigation.PopAsync();
            }
        }

        public async void LoadVacationDates()
        {
            var response = await PostData<VacationScheduleList>(
                "",
                new
                {
                    type = "thermostatGetVacationSchedule",
                    token = VMLocator.CurrentUser.Token,
                    uniqueKey = VMLocator.DeviceListVM.SelectedDevice.UniqueKey,
                });

            if (response.Success)
            {
                // A missing scheduleData becomes an empty collection rather than null, so later
                // Add and OrderBy calls have a collection to work on.
                if(response.scheduleData != null)
                {
                    VacationScheduleList = response.scheduleData;
                }
                else
                {
                    VacationScheduleList = new ObservableCollection<Models.VacationSchedule>();
                }
                RaisePropertyChanged(() => OrderedVacationList);
            }
        }
    }

    /// <summary>
    /// Response body whose scheduleData is deserialized straight into the collection type the view
    /// model uses.
    /// </summary>
    public class VacationScheduleList : Models.ResponseBase
    {
        public ObservableCollection<Models.VacationSchedule> scheduleData { get; set; }
    }
}
