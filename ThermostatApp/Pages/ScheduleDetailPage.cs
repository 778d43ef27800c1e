/*
 * Builds the schedule detail page in code: a row with two arrow buttons around the bound Title,
 * then wake, leave, return and sleep rows, each an icon, a time picker and a Heat To / Cool To
 * pair of setpoint pickers, with a thin separator after each. Times bind through TimeProperty and
 * setpoints two-way through SelectedIndexProperty, so the view model deals in list positions, not
 * temperatures. Fields keep the arrows and the eight setpoint pickers for use after layout.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ThermostatApp.Controls;

namespace ThermostatApp.Pages
{
	public partial class ScheduleDetailPage : BasePage 
	{ 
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

		/// <summary>
		/// Replaces Resources with a dictionary holding imgStyle before any row is built, since
		/// MakePeriodLayout looks that style up through FindResource; the arrow and picker fields
		/// stay null until this runs.
		/// </summary>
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
			pickerLeaveHeat = MakeSetpointPicker ("LeaveHeatIndex", Color.Red, true, false);
			pickerLeaveCool = MakeSetpointPicker ("LeaveCoolIndex", Color.Blue, false, true);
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

		/// <summary>
		/// Page resources win over the application's, and a key found in neither makes the
		/// application dictionary's indexer throw.
		/// </summary>
		object FindResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;

			return Application.Current.Resources [key];
		}

		/// <summary>
		/// The time picker and the End-aligned setpoint grid share column 1 of one row, so they
		/// overlap and are kept apart only by alignment; the wake row gives its stretched time
		/// picker a right margin of 120 for this.
		/// </summary>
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

	}
}
