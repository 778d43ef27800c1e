/*
 * Code-behind page: loads its XAML, sets up a loading control, and on submit calls
 * SetNewPasswordRequest on the bound RestoreViewModel.
 */
using System;
using ThermostatApp.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermostatApp.Pages
{
    public partial class ResetPasswordCodePage : BasePage
    {
        public ResetPasswordCodePage()
        {
            InitializeComponent();

            ContentPageEx.InitLoadingControl(this, null);
        }
        /// <summary>
        /// The BindingContext must be a RestoreViewModel; otherwise the as-cast yields null and
        /// this call throws.
        /// </summary>
        void btnSubmit_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as RestoreViewModel).SetNewPasswordRequest();
        }
    }
}
