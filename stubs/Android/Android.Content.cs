// Stand-in of Mono.Android's Android.Content and Android.Content.PM: contexts, intents, broadcast
// receivers (found by their [BroadcastReceiver] and [IntentFilter], as the manifest lists them) and
// the package manager of the one installed app.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
	public abstract class Context
	{
		public const string NotificationService = "notification";

		public PackageManager PackageManager => new PackageManager();

		public ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = Launcher.PackageName };

		public object GetSystemService(string name) => name == NotificationService ? new NotificationManager() : null;

		/// <summary>Hands the intent to every receiver of the app whose filter names its action, on the UI thread.</summary>
		public void SendBroadcast(Intent intent)
		{
			var receivers = Launcher.Package.GetTypes().Where(t => t.GetCustomAttribute<BroadcastReceiverAttribute>() != null
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
			foreach (var type in receivers)
				Looper.MainLooper.Post(() => ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(this, intent));
		}
	}

	public class Intent
	{
		public Intent(string action) { Action = action; }

		/// <summary>An intent that opens one of the app's activities (the phone opens none from a notification).</summary>
		public Intent(Context packageContext, Type type) { }

		public string Action { get; }
		public Bundle Extras { get; private set; }

		public Intent PutExtra(string name, string value)
		{
			Extras = Extras ?? new Bundle();
			Extras.PutString(name, value);
			return this;
		}
	}

	public abstract class BroadcastReceiver
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
	}
}

namespace Android.Content.PM
{
	public enum PackageInfoFlags
	{
	}

	public class ApplicationInfo
	{
		public string PackageName { get; set; }
	}

	public class PackageManager
	{
		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}

		public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Launcher.PackageName)
				throw new NameNotFoundException(packageName);
			return new ApplicationInfo { PackageName = packageName };
		}

		public string GetApplicationLabel(ApplicationInfo info) => Launcher.Label;
	}
}
