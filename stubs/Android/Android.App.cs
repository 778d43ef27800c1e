// Stand-in of Mono.Android's Android.App: activities, services, notifications and the launcher that
// starts the activity marked MainLauncher (the package and label come from its [Activity], as
// Xamarin.Android builds the manifest from it).
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	public class Activity : Context
	{
		protected internal virtual void OnCreate(Bundle savedInstanceState) { }
		protected internal virtual void OnStart() { }
		protected internal virtual void OnResume() { }
		protected internal virtual void OnPause() { }

		public virtual void OnBackPressed() => Finish();

		public void Finish() => Launcher.Print("(the app closed)");
	}

	public class Service : Context
	{
	}

	public enum PendingIntentFlags
	{
	}

	public sealed class PendingIntent
	{
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
			=> new PendingIntent();
	}

	public class Notification
	{
		internal string Title, Text;
	}

	public class NotificationManager
	{
		public void Notify(int id, Notification notification)
			=> Launcher.Print("NOTIFICATION " + notification.Title + ": " + notification.Text);
	}

	/// <summary>The phone's home screen: installs one app and runs its main activity's life cycle on the UI thread.</summary>
	public static class Launcher
	{
		static int working;

		/// <summary>Where the phone shows what happens outside the app's screen (notifications, opened addresses).</summary>
		public static Action<string> Print = Console.WriteLine;

		public static Assembly Package { get; private set; }
		public static string PackageName { get; private set; }
		public static string Label { get; private set; }
		public static Activity Activity { get; private set; }

		/// <summary>No UI work queued or running and no service or system work under way.</summary>
		public static bool IsIdle => Looper.MainLooper.IsIdle && Volatile.Read(ref working) == 0;

		public static void Start(Assembly package)
		{
			var type = package.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Package = package;
			PackageName = type.Namespace.ToLowerInvariant();
			Label = type.GetCustomAttribute<ActivityAttribute>().Label;
			Looper.MainLooper.NewProcess();
			Looper.MainLooper.Invoke(() =>
			{
				Activity = (Activity)Activator.CreateInstance(type);
				Activity.OnCreate(null);
				Activity.OnStart();
				Activity.OnResume();
			});
		}

		public static void Sleep() => Looper.MainLooper.Invoke(() => Activity.OnPause());

		public static void Resume() => Looper.MainLooper.Invoke(() => Activity.OnResume());

		public static void Back() => Looper.MainLooper.Invoke(() => Activity.OnBackPressed());

		/// <summary>Runs system work (a service's intent, the push server's answer, the camera) off the UI thread.</summary>
		public static void RunInBackground(Action work)
		{
			Interlocked.Increment(ref working);
			Task.Run(() =>
			{
				try { work(); }
				catch (Exception e) { Print("CRASH " + e); }
				finally { Interlocked.Decrement(ref working); }
			});
		}
	}
}
