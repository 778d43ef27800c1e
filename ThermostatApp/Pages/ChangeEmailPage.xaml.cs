/*
 * Page code that builds its XAML, sets up a loading control, and passes Save clicks to the bound
 * view model.
 */
using System;

using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class ChangeEmailPage : BasePage
    {
        public ChangeEmailPage()
        {
            InitializeComponent();
            ContentPageEx.InitLoadingControl(this, null);
        }

        /// <summary>
        /// BindingContext must be a ChangeEmailPasswordViewModel; otherwise the as-cast yields null
        /// and the call throws NullReferenceException.
        /// </summary>
        void btnSave_Clicked(object sender, EventArgs e)
        {
            (BindingContext as ViewModels.ChangeEmailPasswordViewModel).SaveNewEmail();
        }
    }
}
