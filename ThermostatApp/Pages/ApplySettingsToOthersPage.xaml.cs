/*
 * Shows a page whose bindings come from a CopySettingsViewModel created in the constructor. The
 * top-left button pops the page off the navigation stack without applying anything. The second
 * right top button asks that view model to apply the settings.
 */
using Galberio.Forms.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class ApplySettingsToOthersPage : BasePage
    {
        public ApplySettingsToOthersPage()
        {
            this.InitializeComponent();
            
            this.InitLoadingControl();
            // The view model is assigned after InitializeComponent, so the XAML bindings resolve
            // against it once the controls exist.
            BindingContext = new CopySettingsViewModel();
        }

        public override bool HasTopLeftArrow { get { return false; } }
        public override bool HasTopLeftButton { get { return true; } }
        public override bool HasTopRightButton { get { return true; } }
        public override string TopLeftButtonText { get { return "CANCEL"; } }
        public override string TopRightButtonText { get { return "DONE"; } }

        public override void OnLeftTopButtonTapped()
        {
            this.Navigation.PopAsync();
        }

        /// <summary>
        /// Relies on BindingContext still being the CopySettingsViewModel set in the constructor.
        /// </summary>
        public override void OnSecondRightTopButtonTapped()
        {
            (BindingContext as CopySettingsViewModel).ApplySettings();
        }

        private void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection keeps the tapped row from staying highlighted, so the same
            // row can be tapped again.
            lv.SelectedItem = null;
        }
    }
}
