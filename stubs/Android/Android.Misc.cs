// Stand-in of the smaller Mono.Android parts the head calls: Android.Util.Log, Android.Net.Uri,
// Android.Provider.Settings.System, Android.Runtime.ResourceIdManager, and Android.Support.V4's
// NotificationCompat.Builder.
using Android.App;
using Android.Content;

namespace Android.Util
{
	public static class Log
	{
		public static void Verbose(string tag, string msg) => Write("V", tag, msg);
		public static void Info(string tag, string msg) => Write("I", tag, msg);
		public static void Warn(string tag, string msg) => Write("W", tag, msg);
		public static void Error(string tag, string msg) => Write("E", tag, msg);

		/// <summary>
		/// Unlike Android's Log, which writes to logcat, this stub prints "level/tag: message" to
		/// standard error.
		/// </summary>
		static void Write(string level, string tag, string msg) => global::System.Console.Error.WriteLine(level + "/" + tag + ": " + msg);
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;

		Uri(string text) { this.text = text; }

		public static Uri Parse(string uriString) => new Uri(uriString);

		public override string ToString() => text;
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public static class System
		{
			public static Android.Net.Uri DefaultNotificationUri { get; } = Android.Net.Uri.Parse("content://settings/system/notification_sound");
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		/// <summary>Would copy the resource ids of referenced Android libraries into the app's Resource class: there are none here.</summary>
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android.Support.V4.App
{
	public static class NotificationCompat
	{
		public class Builder
		{
			readonly Notification notification = new Notification();

			public Builder(Context context) { }

			/// <summary>
			/// These setters ignore their argument and return the builder, unlike
			/// NotificationCompat.Builder, which applies them. Build keeps only the title and text.
			/// </summary>
			public Builder SetContentIntent(PendingIntent intent) => this;
			public Builder SetSmallIcon(int icon) => this;
			public Builder SetTicker(string tickerText) => this;
			public Builder SetSound(Android.Net.Uri sound) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;

			public Builder SetContentTitle(string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				notification.Text = text;
				return this;
			}

			public Notification Build() => notification;
		}
	}
}
