/*
 * Shows the stored alert messages, opens one on a detail page that shares this view model, and
 * deletes all of them after the user confirms. Building the view model also turns off the
 * highlight on the device list's notification item.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ThermostatApp.Models;
using ThermostatApp.Utils;
using ThermostatApp.Pages;

namespace ThermostatApp.ViewModels
{
    public class MyAlertViewModel: BaseViewModel
    {
		public MyAlertViewModel()
        {
            AlertList = AlertUtil.GetAlertMessages();
            //Device list "Alarms" button is highlighted: if there is alarms, when users get in "Alarms" page, need to unhighlight "Alarms" button
            VMLocator.DeviceListVM.SystemItems.First(s => s.ID == (int)settingsId.NOTIFICATION).ShouldUseOtherColor = false;
        }

        public List<AlertData> AlertList { get; set; }

        public AlertData SelectedAlert { get; set; }

        /// <summary>
        /// NoAlerts and HasAlerts are computed from the list and raise no notifications themselves;
        /// ClearAllMessages raises them by hand.
        /// </summary>
        public bool NoAlerts
        {
            get
            {
                return (AlertList.Count == 0);
            }
        }

        public bool HasAlerts
        {
            get
            {
                return (AlertList.Count > 0);
            }
        }
        public void OpenAlertMessage(AlertData selectedItem)
        {
            SelectedAlert = selectedItem;
            // The detail page is bound to this same instance and reads SelectedAlert from it.
            Navigation.PushAsync(new AlertMessagePage() { BindingContext = this });
        }

        public async void ClearAllMessages()
        {
            if (AlertList.Count == 0)
            {
                return;
            }
            var asnwer = await Page.DisplayAlert("Confirm Action", "Are you sure want to delete all alert messages?", "Yes", "No");
            if (asnwer)
            {
                // Empties both the in-memory list and the stored alerts. A List raises no change
                // events, so all three bound properties are notified explicitly.
                AlertList.Clear();
                AlertUtil.ClearAlerts();
                this.RaisePropertyChanged(v => AlertList);
                this.RaisePropertyChanged(v => NoAlerts);
                this.RaisePropertyChanged(v => HasAlerts);
            }
        }
    }
}
