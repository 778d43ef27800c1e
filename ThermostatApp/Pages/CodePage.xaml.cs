/*
 * Code-behind page whose button hands onward navigation to its bound AddDeviceViewModel.
 */
using System;
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class CodePage : BasePage
    {
        public CodePage()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// BindingContext must already be an AddDeviceViewModel, or the as-cast yields null and
        /// this call throws.
        /// </summary>
        void btnNext_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as AddDeviceViewModel).GoToWaitPage();
        }
    }
}
