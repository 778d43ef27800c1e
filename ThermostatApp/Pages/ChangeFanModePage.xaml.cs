/*
 * Lets the user pick a fan mode from a list: each tapped item goes to the bound
 * DeviceDetailsViewModel, Cancel pops the page and the second right top button asks that view
 * model to save the mode.
 */
using ThermostatApp.ViewModels;

using Xamarin.Forms;

namespace ThermostatApp.Pages
{
	public partial class ChangeFanModePage : BasePage
	{
		public ChangeFanModePage()
		{
			InitializeComponent();

			ContentPageEx.InitLoadingControl(this, null);


			lv.ItemTapped += (s, e) =>
			{
				var vm = this.BindingContext as DeviceDetailsViewModel;
				var item = lv.SelectedItem as ModeItem;
	
				vm.SelectFanMode(item);

				// Clears the selection once the view model has the item, so the tapped row does
				// not stay highlighted.
				lv.SelectedItem = null;
			};
		}

		public override bool HasTopLeftArrow{
			get {
				return false;
			}
		}

		public override string TopLeftButtonText
		{
			get
			{
				return "CANCEL";
			}
		}

		public override string TopRightButtonText
		{
			get
			{
				return "DONE";
			}
		}

		public override void OnLeftTopButtonTapped()
		{
			this.Navigation.PopAsync();
		}

		public override void OnSecondRightTopButtonTapped()
		{
			var vm = (this.BindingContext as DeviceDetailsViewModel);

			vm.SaveFanMode();
		}
	}
}
