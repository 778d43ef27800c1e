// Members of ScheduleDetailPage from another version of the app (its controller, resources and temperature
// unit settings are not in this one). Kept out of the build; see the README.
using System;
using System.Linq;

using Xamarin.Forms;

using ThermostatApp.Controllers;
using ThermostatApp.Controls;
using ThermostatApp.Resources;

namespace ThermostatApp.Pages
{
	public partial class ScheduleDetailPage : BasePage 
	{ 
		ThermostatAppController controller {get { return ThermostatAppController.Instance; } }

		#region Custom methods

		public override void HandlePageSpecificSettingTap (TempUnitSourceType newTempUnitSource)
		{
			UpdatePickers ();
		}

		void UpdatePickers()
		{
			MakePickerContent (pickerWakeHeat, 0, true);
			MakePickerContent (pickerWakeCool, 0, false);
			MakePickerContent (pickerLeaveHeat, 0, true);
			MakePickerContent (pickerLeaveCool, 0, false);
			MakePickerContent (pickerReturnHeat, 0, true);
			MakePickerContent (pickerReturnCool, 0, false);
			MakePickerContent (pickerSleepHeat, 0, true);
			MakePickerContent (pickerSleepCool, 0, false);
		}

		// builds a list of entries from tempFromIndex up to the max for the current mode (or min if lower)
		// for each tempFromIndex + i + 1
		//     pickerItems[i] = tempFromIndex + i + 1

		void MakePickerContent(Picker thePicker, int tempFromIndex, bool forHeatSetpoint, bool hasOffChoice = false)
		{
			thePicker.Items.Clear();

			if (hasOffChoice)
			{
				MakeOffOnChoices(thePicker, controller.GetMaxHeatingSetpoint()); //because we're gonna tag on the End of Temp.

				int maxTemp = forHeatSetpoint ? controller.GetMaxHeatingSetpoint() : controller.GetMaxCoolingSetpoint();

				for (int i = 0; (tempFromIndex + i) < maxTemp; i++)
				{
					thePicker.Items.Add((tempFromIndex + i + 1).ToString());
				}
			}
			else
			{
				int maxTemp = forHeatSetpoint ? controller.GetMaxHeatingSetpoint() : controller.GetMaxCoolingSetpoint();
				int minTemp = forHeatSetpoint ? controller.GetMinHeatingSetpoint() : controller.GetMinCoolingSetpoint();

				for (int i = 0; ((tempFromIndex + i) < maxTemp) && ((tempFromIndex + i) < minTemp); i++)
				{
					thePicker.Items.Add((tempFromIndex + i + 1).ToString());
				}
			}
		}

		void MakeOffOnChoices(Picker thePicker, int defaultTemp)
		{
			if (!thePicker.Items.Contains(AppResources.SetpointOffLabel))
				thePicker.Items.Add(AppResources.SetpointOffLabel);

			if (!thePicker.Items.Contains(AppResources.SetpointOnLabel))
				thePicker.Items.Add(AppResources.SetpointOnLabel);


			if (!thePicker.Items.Contains(defaultTemp.ToString()))
			{
				thePicker.Items.Add(defaultTemp.ToString());
			}


		}
		#endregion
	}
}
