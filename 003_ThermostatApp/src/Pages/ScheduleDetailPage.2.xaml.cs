using Plugin.Permissions.Abstractions;
using ThermostatApp.AppHelpers;
using ThermostatApp.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class ScheduleDetailPage : BasePage
    {
    }
}
