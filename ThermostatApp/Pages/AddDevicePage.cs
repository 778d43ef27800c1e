/*
 * Connects the add-device page to an AddDeviceViewModel, passing the Next and Scan button clicks
 * to that view model's add and thermostat-ID scan methods.
 */
using System;
using ThermostatApp.Models;
using ThermostatApp.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class AddDevicePage : BasePage
    {


        public AddDevicePage()
        {

            InitializeComponent();
            this.InitLoadingControl();

            // Both click handlers cast BindingContext back to AddDeviceViewModel, so any other
            // binding context makes them throw a null reference.
            this.BindingContext = new AddDeviceViewModel();
        }

        void btnNext_Clicked(object sender, EventArgs e)
        {			
            (BindingContext as AddDeviceViewModel).TryAddDevice();
        }

        void btnScan_Clicked(object sender, EventArgs e)
        {
            (BindingContext as AddDeviceViewModel).ScanThermostatId();
        }
    }
}
