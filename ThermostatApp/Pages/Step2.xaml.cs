/*
 * Wizard page whose Next button asks the view model to open the connect page.
 */
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class Step2 : BasePage
    {
        public Step2()
        {
            InitializeComponent();
            this.InitLoadingControl();
        }

        public override bool HasNextButton => true;
        /// <summary>
        /// BindingContext must be an AddDeviceViewModel, or the as-cast yields null and the call
        /// throws.
        /// </summary>
        public override void OnNextButtonTapped() => (BindingContext as AddDeviceViewModel).GoToConnectPage();
    }
}
