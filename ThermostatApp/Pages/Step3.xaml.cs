/*
 * Wizard page with the same Next action as Step2: the view model opens the connect page.
 */
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class Step3 : BasePage
    {
        public Step3()
        {
            InitializeComponent();
            this.InitLoadingControl();
        }

        public override bool HasNextButton => true;
        /// <summary>
        /// The call works only when the BindingContext is an AddDeviceViewModel.
        /// </summary>
        public override void OnNextButtonTapped() => (BindingContext as AddDeviceViewModel).GoToConnectPage();
    }
}
