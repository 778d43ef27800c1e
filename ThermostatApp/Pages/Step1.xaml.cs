/*
 * First wizard page; it shows a Next button that moves on to Step2.
 */
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class Step1 : BasePage
    {
        public Step1()
        {
            InitializeComponent();
            this.InitLoadingControl();
        }

        public override bool HasNextButton => true;
        /// <summary>
        /// Step2 gets this page's BindingContext, so both pages work on one view model instance.
        /// </summary>
        public override void OnNextButtonTapped() => Navigation.PushAsync(new Step2 {BindingContext = BindingContext});
    }
}
