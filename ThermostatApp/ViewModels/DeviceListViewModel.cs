/*
 * Drives the app's side menu and thermostat list. DeviceListViewModel builds a fixed set of menu
 * entries, fetches the user's thermostats with a "getThermostats" request, sorts them by name, and
 * then either opens the home page directly when there is exactly one or announces the new list to
 * the view. Menu taps arrive through SystemItemCommand as an ID, close the menu, and pick a page
 * or action by settingsId. ModeItem and SettingItemModel are bindable items that raise change
 * notifications for the views.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using ThermostatApp.Models;
using ThermostatApp.Pages;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace ThermostatApp.ViewModels
{
	public class ModeItem: ObservableObject
	{
		public string Name {get;set;}
		private bool isSelected;
		public bool IsSelected{ 
			get 
			{
				return isSelected;
			} 
			set
			{
				isSelected = value;
				// Raises the notification on every assignment, even when the value does not
				// change.
				RaisePropertyChanged(m => IsSelected);
			}
		}
		public ModeItem()
		{
			
		}
	}
	public class DeviceListViewModel : BaseViewModel
	{
		public ObservableCollection<DeviceItem> DeviceList { get; set; }
		public DeviceItem SelectedDevice { get; set; }
		public DetailItem SelectedDeviceDetailsData { get; set; }
		public bool ShouldUpdateDeviceList { get; set;}
		private bool showPullToRefresh;
		public bool ShowPullToRefresh
		{
			get {
				return showPullToRefresh;
			}
			set {
				showPullToRefresh = value;
				RaisePropertyChanged(v => ShowPullToRefresh);
			}
		}
		public ObservableCollection<SettingItemModel> SystemItems { get; set; }

		public DeviceListViewModel()
		{
			// Entry order matters: LoadDeviceList removes index 0, which is the chooser entry only
			// while it stays first here.
			SystemItems = new ObservableCollection<SettingItemModel>
			{
				new SettingItemModel { ID = (int)settingsId.DEVICE_CHOOSER, Name = "My Thermostats" },
				new SettingItemModel { ID = (int)settingsId.NOTIFICATION, Name = "Alerts" },
				new SettingItemModel { ID = (int)settingsId.ADD_DEVICE, Name = "Add thermostat to account" },
				new SettingItemModel { ID = (int)settingsId.PROMO_CODE, Name = "Connect thermostat to router" },
				new SettingItemModel { ID = (int)settingsId.MY_PROFILE, Name = "My Profile" },
				new SettingItemModel { ID = (int)settingsId.ABOUT, Name = "About" },
				new SettingItemModel { ID = (int)settingsId.TERMS, Name = "Terms of Use" },
				new SettingItemModel { ID = (int)settingsId.LOG_OUT, Name = "Log Out" }
			};
		}

		public async void LoadDeviceList()
		{
			var response = await PostData<ListDevice>("", new
				{
					action = "getThermostats",
					parameter = "special parameter holder",
					token = VMLocator.CurrentUser.Token
				}, true, true, true, true, true, Constants.REQUEST_TIMEOUT);
			if (response.Success)
			{
				DeviceList = new ObservableCollection<DeviceItem>(response.thermostats.OrderBy(s => s.Name));
				// With exactly one thermostat, the chooser entry is dropped from the menu and the
				// app goes straight to that device; the list change is announced only in the other
				// branch, which includes an empty list.
				if (DeviceList.Count == 1)
				{
					// The Any check stops a later reload from removing whatever entry has moved
					// into index 0 once the chooser entry is gone.
					if (SystemItems.Any(s => s.ID == (int)settingsId.DEVICE_CHOOSER))
						SystemItems.RemoveAt(0);
					GoToDetails(DeviceList[0]);
				}
				else
				{
					RaisePropertyChanged(v => DeviceList);
				}	
			}
		}
		public void GoToDetails(DeviceItem item)
		{
			// Set before navigating, so the new home page is created after SelectedDevice already
			// points at the chosen item.
			SelectedDevice = item;
			var masterDetail = Application.Current.MainPage as MasterDetailPage;
			BasePage pageToPush = null;
			if (Device.OS == TargetPlatform.iOS)
			{
				pageToPush = new HomePage();
			}
			else
			{
				pageToPush = new HomePageAndroid();
			}
			// Replaces the whole detail stack with a new navigation root rather than pushing onto
			// the current one.
			masterDetail.Detail = new NavigationPage(pageToPush);
		}

		public async void SignOut()
		{
			var answer = await Page.DisplayAlert("Confirm action", "Are you sure you want to log out?",
				"Log Out", "Cancel");
			if (answer) {
				ShouldUpdateDeviceList = true;
				await Navigation.PushAsync (new LoginPage ());
				RemoveAllPrevs ();
			}
		}
		public void AddNewDevice()
		{
			Navigation.PushAsync(new AddDevicePage());
		}
		public ICommand SystemItemCommand {
			get {
				// A new Command is built on each read of the property.
				return new Command(s => OnSystemItemTapped(s));
			}
		}
		public async void OnSystemItemTapped(object parameter)
		{
			if (parameter != null)
			{
				(Application.Current.MainPage as MasterDetailPage).IsPresented = false;
				// Waits 300 ms after hiding the menu before acting on the tap.
				await Task.Delay(300);
				// The parameter's string form must parse as an int; otherwise int.Parse throws a
				// FormatException.
				var item = int.Parse(parameter.ToString());
				switch (item)
				{
				case (int)settingsId.NOTIFICATION:
					Navigation.PushAsync(new MyAlertsPage());
					break;
				case (int)settingsId.ADD_DEVICE:
					Navigation.PushAsync(new AddDevicePage());
					break;
				case (int)settingsId.PROMO_CODE:
					var vm = new AddDeviceViewModel(null);
					vm.GoToMessagePage(false);
					break;
				case (int)settingsId.MY_PROFILE:
					Navigation.PushAsync(new ProfilePage());
					break;
				case (int)settingsId.ABOUT:
					Navigation.PushAsync(new AboutPage());
					break;
				case (int)settingsId.TERMS:
					Device.OpenUri (new Uri("https://www.vendor.example/user/index.php/termsofuse"));
					break;
				case (int)settingsId.DEVICE_CHOOSER:
					// Reloads through the shared DeviceListVM from VMLocator. If the detail
					// already shows DeviceListPage, the method returns after starting the reload
					// and builds no new page.
					VMLocator.DeviceListVM.LoadDeviceList();
					var current = Application.Current.MainPage as MasterDetailPage;
					if ((current.Detail as NavigationPage).CurrentPage is DeviceListPage)
						return;
					current.Detail = new NavigationPage(new DeviceListPage());
					break;
				case (int)settingsId.LOG_OUT:
					SignOut();
					break;
				}
			}
		}
		public ICommand RefreshCommand
		{
			get{ return new Command(s => OnRefreshTapped(s)); }
		}
		public async void OnRefreshTapped(object parameter)
		{
			ShowPullToRefresh = true;
			// LoadDeviceList is async void and is not awaited, so the indicator is hidden after
			// 100 ms whether or not the request has finished.
			LoadDeviceList();
			await Task.Delay(100);
			ShowPullToRefresh = false;
		}
		public System.Collections.Generic.IEnumerable<double> FloatRange(double start, double end, double step)
		{
			// Each value is computed as start + i * step, so FloatRange(1, 2, 0.5) yields 1, 1.5
			// and 2, and a start greater than end yields nothing.
			for (int i = 0; start + i * step <= end; i++)
				yield return start + i * step;
		}
	}
	public enum settingsId
	{
		/// <summary>
		/// Numbering starts at 1, so the later members take 2 through 8; these values are the IDs
		/// the menu passes to OnSystemItemTapped.
		/// </summary>
		DEVICE_CHOOSER = 1,
		NOTIFICATION,
		ADD_DEVICE,
		PROMO_CODE,
		MY_PROFILE,
		ABOUT,
		TERMS,
		LOG_OUT
	}
	public class SettingItemModel: ObservableObject
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string Detail { get; set; }
		public bool HasDetail { get { return !string.IsNullOrEmpty(Detail); } }
		public ImageSource Icon { get; set; }
		bool shouldUseOtherColor;
		public bool ShouldUseOtherColor { get{ return shouldUseOtherColor; } 
			// The setter announces TextColor rather than itself, because TextColor is derived from
			// this flag.
			set { shouldUseOtherColor = value; RaisePropertyChanged(v => TextColor); } }
		public Color TextColor {
			get
			{
				if (ShouldUseOtherColor)
					return Color.FromHex("#FFE0218A");
				return Color.White;
			}
		}
	}
}
