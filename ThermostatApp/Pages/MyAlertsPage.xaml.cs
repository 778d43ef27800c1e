/*
 * Lists the user's alerts via a view model bound as context; tapping a row opens that alert, and
 * the second top-right button clears all messages.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ThermostatApp.Models;

namespace ThermostatApp.Pages
{
	public partial class MyAlertsPage : BasePage
	{
		ThermostatApp.ViewModels.MyAlertViewModel VM { get; set; }

		public MyAlertsPage ()
		{
			InitializeComponent ();

			VM = new ViewModels.MyAlertViewModel ();
			this.BindingContext = VM;
		}

		public override string TopRightButtonText
		{
			get { return "Dismiss"; }
		}

		private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// manually deselect the item
			AlertData toLoad = lvAlerts.SelectedItem as AlertData;
			// Read toLoad before this, because clearing the selection makes SelectedItem null.
			lvAlerts.SelectedItem = null;

			VM.OpenAlertMessage (toLoad);
		}

		public override void OnSecondRightTopButtonTapped ()
		{
			VM.ClearAllMessages ();
		}
	}
}
