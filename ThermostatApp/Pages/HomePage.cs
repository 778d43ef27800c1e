/*
 * Home screen of the thermostat app: the constructor creates a HomeViewModel, makes it the binding
 * context and starts the app-wide refresh timer. The first appearance loads details through the
 * view model, and later appearances only refresh the UI. The top-bar buttons toggle the side menu
 * or open device details. The heat, cool, apply and cancel handlers pass straight to the view
 * model, and the back button is held back while a setpoint change is in progress.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ThermostatApp.ViewModels;
using ThermostatApp.Controls;

namespace ThermostatApp.Pages
{
    public partial class HomePage : BasePage
    {
        public HomePage()
        {
            InitializeComponent();

            this.InitLoadingControl();
            // VM is set before BindingContext so the XAML bindings resolve against this view
            // model.
            VM = new HomeViewModel();
            this.BindingContext = VM;
            TitleLayout.HeightRequest = 48;

            ((App)Application.Current).InitRefreshTimer();
        }

        #region "Properties"

        public HomeViewModel VM { get; set; }

        public override string TopRightImageName
        {
            get
            {
                return "systemi.png";
            }
        }

        public override bool HasTopLeftButton
        {
            get
            {
                return true;
            }
        }

        public override bool HasTopLeftArrow
        {
            get
            {
                return false;
            }
        }

        public override string TopLeftImageName
        {
            get
            {
                return "threelines.png";
            }
        }

        public override string TopLeftButtonText
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The full load runs once; returning to this page afterwards only calls RefreshUI.
            if (this.FirstTimeLoad)
            {
                this.FirstTimeLoad = false;
                VM.LoadDetails();
            }
            else
            {
                VM.RefreshUI();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the page cannot be left while
            // IsSetpointChanging is true.
            if (VM.IsSetpointChanging)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region "Events"

        public override void OnLeftTopButtonTapped()
        {
            // This requires MainPage to be a MasterDetailPage, and flipping IsPresented opens or
            // closes the menu.
            var mDetailPage = Application.Current.MainPage as MasterDetailPage;
            mDetailPage.IsPresented = !mDetailPage.IsPresented;
        }

        public override void OnRightTopButtonTapped()
        {
            VM.GoToDeviceDetails();
        }

        #endregion


        void btnHeatIncrease_Click(object sender, EventArgs e)
        {
            // Passing true raises the value and false lowers it, for both ChangeHeat and
            // ChangeCool.
            VM.ChangeHeat(true);
        }

        void btnHeatDeacresed_Click(object sender, EventArgs e)
        {
            VM.ChangeHeat(false);
        }

        void btnCoolIncrease_Click(object sender, EventArgs e)
        {
            VM.ChangeCool(true);
        }

        void btnCoolDeacresed_Click(object sender, EventArgs e)
        {
            VM.ChangeCool(false);
        }

        private void btnLink1_Clicked(object sender, EventArgs e)
        {
            VM.GoToLink1();
        }

        private void btnLink2_Clicked(object sender, EventArgs e)
        {
            VM.GoToLink2();
        }

        private void btnApply_Clicked(object sender, EventArgs e)
        {
            VM.ApplySetpointChanges();
        }

        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            VM.CancelSetpointchanges();
        }
    }
}
