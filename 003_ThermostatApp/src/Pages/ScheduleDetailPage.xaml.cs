using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ThermostatApp.Controllers;
using ThermostatApp.Contracts.ViewModel;
using ThermostatApp.Controls;
using ThermostatApp.Pages.Helpers;
using ThermostatApp.Resources;

namespace ThermostatApp.Pages
{
	public partial class ScheduleDetailPage : BasePage 
	{ 
		ThermostatAppController controller {get { return ThermostatAppController.Instance; } }

		Grid weekSelectionLayout;
		ImgButton imgLeft;
		ImgButton imgRight;
		TransparentPicker pickerWakeHeat;
		TransparentPicker pickerWakeCool;
		TransparentPicker pickerLeaveHeat;
		TransparentPicker pickerLeaveCool;
		TransparentPicker pickerReturnHeat;
		TransparentPicker pickerReturnCool;
		TransparentPicker pickerSleepHeat;
		TransparentPicker pickerSleepCool;

		#region Layout

		void InitializeComponent()
		{
			var imgStyle = new Style (typeof(Image));
			imgStyle.Setters.Add (new Setter { Property = VisualElement.WidthRequestProperty, Value = 75d });
			imgStyle.Setters.Add (new Setter { Property = VisualElement.HeightRequestProperty, Value = 75d });
			Resources = new ResourceDictionary ();
			Resources.Add ("imgStyle", imgStyle);

			this.SetBinding (HeaderTitleProperty, new Binding ("SelectedSchedule.Name"));

			var contentStack = new StackLayout { Padding = new Thickness (10, 0, 10, 0) };

			weekSelectionLayout = new Grid { Padding = new Thickness (0, 7, 0, 0) };
			weekSelectionLayout.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.25, GridUnitType.Star) });
			weekSelectionLayout.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.5, GridUnitType.Star) });
			weekSelectionLayout.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.25, GridUnitType.Star) });

			imgLeft = new ImgButton {
				NormalImg = "left.png",
				PressedImg = "left_pressed.png",
				WidthRequest = 25,
				HeightRequest = 25,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End
			};
			weekSelectionLayout.Children.Add (imgLeft);

			var weekLabel = new Label {
				FontSize = 22,
				TextColor = (Color)FindResource ("DarkGray2"),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			weekLabel.SetBinding (Label.TextProperty, "Title");
			Grid.SetColumn (weekLabel, 1);
			weekSelectionLayout.Children.Add (weekLabel);

			imgRight = new ImgButton {
				NormalImg = "right.png",
				PressedImg = "right_pressed.png",
				WidthRequest = 25,
				HeightRequest = 25,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn (imgRight, 2);
			weekSelectionLayout.Children.Add (imgRight);

			contentStack.Children.Add (weekSelectionLayout);

			// wake
			var wakeTimePicker = MakeTimePicker ("WakeTime");
			wakeTimePicker.HorizontalOptions = LayoutOptions.FillAndExpand;
			wakeTimePicker.Margin = new Thickness (0, 0, 120, 0);
			pickerWakeHeat = MakeSetpointPicker ("WakeHeatIndex", Color.Red, true, false);
			pickerWakeCool = MakeSetpointPicker ("WakeCoolIndex", Color.Blue, false, true);
			contentStack.Children.Add (MakePeriodLayout ("wake.png", wakeTimePicker, MakeSetpointLayout (pickerWakeHeat, pickerWakeCool)));
			contentStack.Children.Add (MakeSeparator ());

			// leave
			pickerLeaveHeat = MakeSetpointPicker ("LeaveHeatIndex", Color.Red, false, false);
			pickerLeaveCool = MakeSetpointPicker ("LeaveCoolIndex", Color.Blue, true, true);
			contentStack.Children.Add (MakePeriodLayout ("leave.png", MakeTimePicker ("LeaveTime"), MakeSetpointLayout (pickerLeaveHeat, pickerLeaveCool)));
			contentStack.Children.Add (MakeSeparator ());

			// return
			pickerReturnHeat = MakeSetpointPicker ("ReturnHeatIndex", Color.Red, true, false);
			pickerReturnCool = MakeSetpointPicker ("ReturnCoolIndex", Color.Blue, false, true);
			contentStack.Children.Add (MakePeriodLayout ("return_home.png", MakeTimePicker ("ReturnTime"), MakeSetpointLayout (pickerReturnHeat, pickerReturnCool)));
			contentStack.Children.Add (MakeSeparator ());

			// sleep
			pickerSleepHeat = MakeSetpointPicker ("SleepHeatIndex", Color.Red, true, false);
			pickerSleepCool = MakeSetpointPicker ("SleepCoolIndex", Color.Blue, false, true);
			contentStack.Children.Add (MakePeriodLayout ("sleep.png", MakeTimePicker ("SleepTime"), MakeSetpointLayout (pickerSleepHeat, pickerSleepCool)));
			contentStack.Children.Add (MakeSeparator ());

			ContentLayout = contentStack;
		}

		object FindResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;

			return Application.Current.Resources [key];
		}

		Grid MakePeriodLayout(string imageFile, TransparentTimePicker timePicker, Grid setpointLayout)
		{
			var layout = new Grid { ColumnSpacing = 15, Padding = new Thickness (0, 5, 0, 0) };
			layout.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			layout.ColumnDefinitions.Add (new ColumnDefinition ());

			layout.Children.Add (new Image { Source = imageFile, Style = (Style)FindResource ("imgStyle") });

			Grid.SetColumn (timePicker, 1);
			layout.Children.Add (timePicker);

			Grid.SetColumn (setpointLayout, 1);
			layout.Children.Add (setpointLayout);

			return layout;
		}

		TransparentTimePicker MakeTimePicker(string timePath)
		{
			var picker = new TransparentTimePicker {
				FontSize = 12,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			picker.SetBinding (TimePicker.TimeProperty, timePath);
			return picker;
		}

		Grid MakeSetpointLayout(TransparentPicker heatPicker, TransparentPicker coolPicker)
		{
			var layout = new Grid { HorizontalOptions = LayoutOptions.End };
			layout.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			layout.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			layout.RowDefinitions.Add (new RowDefinition ());
			layout.RowDefinitions.Add (new RowDefinition ());

			layout.Children.Add (MakeSetpointLabel ("Heat To:", 0));
			Grid.SetColumn (heatPicker, 1);
			layout.Children.Add (heatPicker);

			layout.Children.Add (MakeSetpointLabel ("Cool To:", 1));
			Grid.SetRow (coolPicker, 1);
			Grid.SetColumn (coolPicker, 1);
			layout.Children.Add (coolPicker);

			return layout;
		}

		Label MakeSetpointLabel(string text, int row)
		{
			var label = new Label {
				Text = text,
				TextColor = (Color)FindResource ("DarkGray2"),
				FontSize = 14,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness (0, 4, 0, 0)
			};
			Grid.SetRow (label, row);
			return label;
		}

		TransparentPicker MakeSetpointPicker(string indexPath, Color textColor, bool fixedWidth, bool centered)
		{
			var picker = new TransparentPicker { TextColor = textColor, FontSize = 22 };
			picker.SetBinding (Picker.SelectedIndexProperty, indexPath, BindingMode.TwoWay);

			if (fixedWidth)
				picker.WidthRequest = PlatformDependentValue.ScheduleDetail_SetpointWidth;

			if (centered)
				picker.VerticalOptions = LayoutOptions.Center;

			return picker;
		}

		BoxView MakeSeparator()
		{
			return new BoxView {
				Color = (Color)FindResource ("SeparatorColor"),
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
		}

		#endregion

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
