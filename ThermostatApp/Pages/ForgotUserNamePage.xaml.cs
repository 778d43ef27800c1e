/*
 * Page code-behind that builds its XAML layout, sets up the base page's loading control, and hands
 * each send-button click to the bound RestoreViewModel's username reset.
 */
using System;
using Xamarin.Forms;

using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class ForgotUserNamePage : BasePage
	{
        public ForgotUserNamePage()
        {
            this.InitializeComponent();
            this.InitLoadingControl();
        }

        private void btnSend_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as RestoreViewModel).ResetUsername();
        }
	}
}
