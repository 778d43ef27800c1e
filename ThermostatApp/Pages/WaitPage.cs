/*
 * Starts adding a device through the bound view model the first time the page appears, and ends it
 * when the done button is clicked; the back button can't leave the page.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;
using ThermostatApp.Models;
using Plugin.Connectivity;
using Plugin.Settings;
using Xamarin.Forms.Xaml;


namespace ThermostatApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitPage : BasePage
    {

        /// <summary>
        /// Recast from the binding context on each access, so it is null unless a WaitViewModel was
        /// assigned first.
        /// </summary>
        public WaitViewModel VM => BindingContext as WaitViewModel;

        public WaitPage()
        {
            InitializeComponent();
        }

        public override bool HasTopLeftButton => false;

        private void btnDone_Clicked(object sender, EventArgs e)
        {
            VM.DoneAddingDevice();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (FirstTimeLoad)
            {
                VM.StartAddingDevice();
                // Clearing the flag keeps later appearances from starting a second add.
                FirstTimeLoad = false;
            }

        }

        protected override bool OnBackButtonPressed()
        {
            //ignore the hardware back button on Android's phones
            return true;
        }
    }
}
