/*
 * Shows vacation schedule entries bound to a VacationScheduleViewModel and passes user actions on
 * to it: a tapped row goes to editing, and the top-bar handlers pop the page, start a new entry or
 * save changes. Dates load on the first appearance only.
 */
using Xamarin.Forms;
using ThermostatApp.Models;
using ThermostatApp.Controls;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class DateListPage : BasePage
	{
		public DateListPage()
		{
			InitializeComponent();
			ContentPageEx.InitLoadingControl(this, null);
			VM = new VacationScheduleViewModel();
			BindingContext = VM;
			lv.ItemTapped += (s, e) => {
				// The `as` cast passes null when the tapped item is not a VacationSchedule.
				VM.GoToEditScheduleItem(e.Item as VacationSchedule);
				// Clearing the selection removes the row highlight once the tap has been handed
				// on.
				lv.SelectedItem = null;
			};
		}

		public override bool HasTopLeftArrow {
			get {
				return false;
			}
		}

		public override bool HasTopLeftButton {
			get {
				return true;
			}
		}

		public override bool HasTopRightButton {
			get {
				return true;
			}
		}

		public override string TopRightImageName {
			get {
				return "plus.png";
			}
		}

		public override string TopRightButtonText {
			get {
				return "DONE";
			}
		}

		public override string TopLeftButtonText {
			get {
				return "CANCEL";
			}
		}

		VacationScheduleViewModel VM{ get; set; }

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Later appearances skip the reload and keep the list the view model already holds.
			if (FirstTimeLoad)
			{
				FirstTimeLoad = false;
				VM.LoadVacationDates();
			}
		}

		public override void OnLeftTopButtonTapped ()
		{
			Navigation.PopAsync ();
		}

		public override void OnRightTopButtonTapped ()
		{
			VM.GoToAddScheduleItem ();
		}

		public override void OnSecondRightTopButtonTapped ()
		{
			VM.SaveChanges ();
		}
	}
}
