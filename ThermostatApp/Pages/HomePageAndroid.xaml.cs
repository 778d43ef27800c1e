using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
	public partial class HomePageAndroid : BasePage
	{
		public HomeViewModel VM { get; set; }

		public HomePageAndroid ()
		{
			InitializeComponent();

			ContentPageEx.InitLoadingControl(this, null);

			VM = new HomeViewModel();
			this.BindingContext = VM;

			TitleLayout.HeightRequest = 48;

			// Init refresh timer
			((App)Application.Current).InitRefreshTimer();
		}

		void FixPullToRefreshForiOSPlatform()
		{
			if (Device.OS == TargetPlatform.iOS)
			{
				// Temporary fix using ScrollView (might block Pull to refresh behavior)
				View mainContent = pullToRefresh.Content;
				pullToRefresh.Content = null;
				ScrollView scroll = new ScrollView
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Content = mainContent
				};
				pullToRefresh.Content = scroll;
			}
		}

		public override string TopRightImageName
		{
			get { return "systemi.png"; }
		}

		public override bool HasTopLeftButton
		{
			get { return true; }
		}

		public override bool HasTopLeftArrow
		{
			get { return false; }
		}

		public override string TopLeftImageName
		{
			get { return "threelines.png"; }
		}

		public override string TopLeftButtonText
		{
			get { return string.Empty; }
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			if (this.FirstTimeLoad)
			{
				// load data from server only once (when this is the first time we navigate to this page);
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
			if (VM.IsSetpointChanging)
			{
				// while the user is in the middle of changing setpoint temperature disable the hardware back button
				return true;
			}

			return false;
		}

		public override void OnLeftTopButtonTapped()
		{
			// the top left button toggles the master menu
			MasterDetailPage masterDetailPage = Application.Current.MainPage as MasterDetailPage;
			masterDetailPage.IsPresented = !masterDetailPage.IsPresented;
		}

		public override void OnRightTopButtonTapped()
		{
			VM.GoToDeviceDetails();
		}

		void btnHeatIncrease_Click(object sender, EventArgs e)
		{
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

		void btnLink1_Clicked(object sender, EventArgs e)
		{
			VM.GoToLink1();
		}

		void btnLink2_Clicked(object sender, EventArgs e)
		{
			VM.GoToLink2();
		}

		void btnApply_Clicked(object sender, EventArgs e)
		{
			VM.ApplySetpointChanges();
		}

		void btnCancel_Clicked(object sender, EventArgs e)
		{
			VM.CancelSetpointchanges();
		}
	}
}
