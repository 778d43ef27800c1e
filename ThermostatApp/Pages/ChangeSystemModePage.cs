/*
 * Lets the user pick a system mode from a list and step the heat and cool setpoints, with every
 * action forwarded to the DeviceDetailsViewModel that must be the BindingContext. CANCEL calls
 * CancelSystemModeChanges and then pops the page, while DONE calls SaveSystemMode and does no
 * navigation here; the four buttons call ChangeHeat or ChangeCool with true to raise and false to
 * lower.
 */
using System;
using Xamarin.Forms;

using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{ 
	public partial class ChangeSystemModePage : BasePage
	{
		public ChangeSystemModePage()
		{
			InitializeComponent();

			this.InitLoadingControl(null);

			lv.ItemTapped += (s, e) =>
			{
				var vm = BindingContext as DeviceDetailsViewModel;
                ModeItem mode = lv.SelectedItem as ModeItem;
				vm.SelectSystemMode(mode);

				// SelectedItem is read above, before this reset; clearing it keeps the tapped row
				// from staying selected.
				lv.SelectedItem = null;
			};
		}

		public override bool HasTopLeftArrow { get { return false; }}

		public override string TopLeftButtonText
		{
			get { return "CANCEL"; }
		}

		public override string TopRightButtonText
		{
			get { return "DONE"; }
		}

		public override void OnLeftTopButtonTapped()
		{
		    var vm = (DeviceDetailsViewModel)this.BindingContext;
		    vm.CancelSystemModeChanges();
            Navigation.PopAsync();
		}

        public override void OnSecondRightTopButtonTapped()
        {
			var vm = BindingContext as DeviceDetailsViewModel;
            vm.SaveSystemMode();
        }

	    void btnHeatIncrease_Click(object sender, EventArgs e)
	    {
            var vm = (DeviceDetailsViewModel)this.BindingContext;
            vm.ChangeHeat(true);
	    }

        void btnHeatDeacresed_Click(object sender, EventArgs e)
        {
            var vm = (DeviceDetailsViewModel)this.BindingContext;
            vm.ChangeHeat(false);
        }

        void btnCoolIncrease_Click(object sender, EventArgs e)
        {
            var vm = (DeviceDetailsViewModel)this.BindingContext;
            vm.ChangeCool(true);
        }

        void btnCoolDeacresed_Click(object sender, EventArgs e)
        {
            var vm = (DeviceDetailsViewModel)this.BindingContext;
            vm.ChangeCool(false);
        }
	}
}
