/*
 * Shows the selected device's alert settings and lets the user edit each alert's value with one of
 * four pickers. The constructor fills the pickers before creating the view model and making it the
 * BindingContext. Data loads on the page's first appearance. Tapping a non-group row makes it the
 * view model's SelectedAlert and focuses the picker for its value type. The chosen picker text is
 * then passed to that alert's UpdateValue, and the top-right button saves through the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ThermostatApp.ViewModels;
using ThermostatApp.Controls;

namespace ThermostatApp.Pages
{
	public partial class DeviceAlerts : BasePage
	{
		public override bool HasTopRightButton
		{
			get
			{
				return base.HasTopRightButton;
			}
		}

		public override string TopRightButtonText
		{
			get
			{
				return "Apply";
			}
		}

		/// <summary>
		/// The handlers below read this same instance back by casting BindingContext.
		/// </summary>
		public AlertViewModel VM { get; set; }

		public DeviceAlerts()
		{
			InitializeComponent();

			ContentPageEx.InitLoadingControl(this, null);

			LoadPicker();

			VM = new AlertViewModel();

			BindingContext = VM;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// LoadData runs only on the first appearance, not each time the page returns to view.
			if (FirstTimeLoad)
			{
				FirstTimeLoad = false;
				VM.LoadData();
			}
		}

		public override void OnSecondRightTopButtonTapped()
		{
			(BindingContext as AlertViewModel).SaveChanges();
		}

		void lv_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
		{
			var vm = BindingContext as AlertViewModel;

			var selectedItem = (lvDevices.SelectedItem as AlertModel);
			// Group rows act as headers and carry no editable value.
			if (selectedItem.AlertItemType == AlertItemType.Group)
				return;

			vm.SelectedAlert = selectedItem;
			// Clearing the selection lets the same row be tapped again.
			lvDevices.SelectedItem = null;
			if (Device.OS == TargetPlatform.iOS)
			{
				// With the index at -1 the picker opens with nothing chosen, so any pick changes
				// the index and raises SelectedIndexChanged.
				if (selectedItem.ValueType == AlertValueType.Temperature)
					temperaturePicker.SelectedIndex = -1;
				if (selectedItem.ValueType == AlertValueType.Time)
					timePicker.SelectedIndex = -1;
				if (selectedItem.ValueType == AlertValueType.YesNo)
					yesNoPicker.SelectedIndex = -1;
				if (selectedItem.ValueType == AlertValueType.EnabledDisabled)
					enabledDisabledPicker.SelectedIndex = -1;
			}

			// Any value type other than Temperature, Time or YesNo uses the enabled/disabled
			// picker.
			if (selectedItem.ValueType == AlertValueType.Temperature)
                temperaturePicker.Focus();
			else if (selectedItem.ValueType == AlertValueType.Time)
				timePicker.Focus();
			else if (selectedItem.ValueType == AlertValueType.YesNo)
				yesNoPicker.Focus();
			else
				enabledDisabledPicker.Focus();
		}

		void LoadPicker()
		{
			IEnumerable<double> tempRange = null;
			// Celsius devices get 7 to 32 in 0.5 steps; Fahrenheit devices get 45 to 90 in steps
			// of 1.
			if (VMLocator.DeviceListVM.SelectedDevice.IsCelsiusTemp)
				tempRange = VMLocator.DeviceListVM.FloatRange(7, 32, 0.5).ToList();
			else
				tempRange = VMLocator.DeviceListVM.FloatRange(45, 90, 1).ToList();

			temperaturePicker.Items.Add("Disabled");
			foreach (var item in tempRange)
				temperaturePicker.Items.Add(item.ToString());

			// Hour choices run from 1 to 48.
			var hours = Enumerable.Range(1, 48);

			timePicker.Items.Add("Disabled");
			foreach (var item in hours)
				timePicker.Items.Add(item.ToString());

			enabledDisabledPicker.Items.Add("Disabled");
			enabledDisabledPicker.Items.Add("Enabled");

			yesNoPicker.Items.Add("No");
			yesNoPicker.Items.Add("Yes");

			yesNoPicker.SelectedIndexChanged += Picker_SelectedIndexChanged;
			enabledDisabledPicker.SelectedIndexChanged += Picker_SelectedIndexChanged;
			temperaturePicker.SelectedIndexChanged += Picker_SelectedIndexChanged;
			timePicker.SelectedIndexChanged += Picker_SelectedIndexChanged;
		}

		void Picker_SelectedIndexChanged(object sender, EventArgs e)
		{
			var picker = sender as Picker;

			//we need it for android because we need to treat the behavior like ios, with on-click item
			if (picker.SelectedIndex == -1)
				return;

			var alertVm = BindingContext as AlertViewModel;
			// The alert receives the item's display text, such as "Disabled" or "Yes".
			var value = picker.Items[picker.SelectedIndex];
			alertVm.SelectedAlert.UpdateValue(value);

			// This reset raises the event again, and the -1 check above stops that second call.
			if (Device.OS == TargetPlatform.Android)
				picker.SelectedIndex = -1;
		}
	}
}
