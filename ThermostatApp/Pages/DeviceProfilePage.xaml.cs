/*
 * Page whose save button hands saving to the DeviceDetailsViewModel set as its binding context.
 */
namespace ThermostatApp.Pages
{
    public partial class DeviceProfilePage : BasePage
    {
        public DeviceProfilePage()
		{
			InitializeComponent();
			this.InitLoadingControl();
		}

		/// <summary>
		/// The binding context must be a DeviceDetailsViewModel, or the cast yields null and the
		/// call throws.
		/// </summary>
		void btnSave_Clicked(object sender, System.EventArgs e)
		{
			(BindingContext as ViewModels.DeviceDetailsViewModel).SaveDeviecProfile();
		}
    }
}
