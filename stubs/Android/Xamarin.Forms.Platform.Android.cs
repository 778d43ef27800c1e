// Stand-in of Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init puts a
// headless platform in place, and FormsApplicationActivity shows the app's pages the way the
// renderers would: pages it shows are platform-enabled and get Appearing/Disappearing, alerts and
// action sheets stay open until the user picks a button, and everything runs on the one UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = new Platform.Android.PlatformServices();
			Device.Info = new Platform.Android.ScreenInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResources>();
			Platform.Android.Platform.Init();
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity
	{
		Application application;
		bool paused;

		public void LoadApplication(Application application)
		{
			this.application = application;
			Application.SetCurrentApplication(application);
		}

		protected internal override void OnStart() => application.SendStart();

		protected internal override void OnPause()
		{
			paused = true;
			application.SendSleep();
		}

		protected internal override void OnResume()
		{
			if (paused)
				application.SendResume();
			paused = false;
		}

		public override void OnBackPressed()
		{
			// An open side menu closes first, as the drawer does.
			if (application.MainPage is FlyoutPage flyout && flyout.IsPresented)
				flyout.IsPresented = false;
			else if (!application.MainPage.SendBackButtonPressed())
				base.OnBackPressed();
		}
	}

	/// <summary>What the renderers keep: the pages on screen and the open dialogs.</summary>
	public static class Platform
	{
		static readonly object subscriber = new object();
		static List<Page> shown = new List<Page>();

		/// <summary>The open alerts (AlertArguments) and action sheets (ActionSheetArguments), the last one on top.</summary>
		public static List<object> Dialogs { get; } = new List<object>();

		internal static void Init()
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
			MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) => Open(args));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) => Open(args));
			Dialogs.Clear();
			Looper.AfterEach = Refresh;
		}

		static void Open(object dialog) => Looper.MainLooper.Post(() => Dialogs.Add(dialog));

		/// <summary>Enables every page of the app's tree, and sends Disappearing and Appearing to the pages that left or came on screen.</summary>
		static void Refresh()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var now = new List<Page>();
				var main = Application.Current?.MainPage;
				if (main != null)
					Show(main, now);
				if (now.SequenceEqual(shown))
					return;
				var gone = shown.Except(now).ToList();
				var come = now.Except(shown).ToList();
				shown = now;
				gone.ForEach(p => p.SendDisappearing());
				come.ForEach(p => p.SendAppearing());
			}
		}

		static void Show(Page page, List<Page> onScreen)
		{
			page.IsPlatformEnabled = true;
			switch (page)
			{
				case FlyoutPage flyout:
					flyout.Flyout.IsPlatformEnabled = true;
					if (flyout.IsPresented)
						Show(flyout.Flyout, onScreen);
					Show(flyout.Detail, onScreen);
					break;
				case NavigationPage navigation:
					foreach (var p in navigation.Pages)
						p.IsPlatformEnabled = true;
					Show(navigation.CurrentPage, onScreen);
					break;
				default:
					onScreen.Add(page);
					break;
			}
		}
	}

	class PlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

		/// <summary>
		/// Always Light in this stub; the real platform follows the phone's theme setting.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

		public Ticker CreateTicker() => new LooperTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		/// <summary>
		/// Hashing throws NotSupportedException in this stub, whereas the real platform returns the
		/// hash.
		/// </summary>
		public string GetHash(string input) => throw new NotSupportedException();

		public string GetMD5Hash(string input) => throw new NotSupportedException();

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
			=> size == NamedSize.Micro ? 10 : size == NamedSize.Small ? 14 : size == NamedSize.Large ? 22 : 18;

		public Color GetNamedColor(string name) => Color.Default;

		/// <summary>
		/// Stream download and isolated storage also throw here, unlike the real platform, which
		/// provides both.
		/// </summary>
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

		/// <summary>
		/// Only prints the address; the real platform opens it in another app.
		/// </summary>
		public void OpenUriAction(Uri uri) => Launcher.Print("OPEN " + uri);

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Looper.MainLooper.PostDelayed(() =>
			{
				if (callback())
					StartTimer(interval, callback);
			}, interval);
		}

		public void QuitApplication() => Launcher.Print("(the app quit)");

		/// <summary>
		/// Every view measures 0 by 0 here, unlike the real platform, which measures the native
		/// view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
	}

	class LooperTicker : Ticker
	{
		bool enabled;

		protected override void EnableTimer()
		{
			enabled = true;
			Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
			{
				if (enabled)
					SendSignals();
				return enabled;
			});
		}

		protected override void DisableTimer() => enabled = false;
	}

	class ScreenInfo : DeviceInfo
	{
		/// <summary>
		/// Fixed sizes in this stub; the real DeviceInfo reads the phone's display.
		/// </summary>
		public override Size PixelScreenSize => new Size(1080, 1920);

		public override Size ScaledScreenSize => new Size(360, 640);

		public override double ScalingFactor => 3;
	}

	class SystemResources : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}
}
