/*
 * Code-behind for the alert message page; its constructor only builds the XAML-defined layout.
 */
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using ThermostatApp.Models;
using ThermostatApp.Utils;

namespace ThermostatApp.Pages
{
    public partial class AlertMessagePage : BasePage
    {
        public AlertMessagePage()
        {
            InitializeComponent();
        }   
    }
}
