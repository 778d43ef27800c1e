// The device: points the app at a server on this machine, starts the head's main activity on the
// Android stand-in, and takes the user's commands; after each one it waits until the app settles and
// shows the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using PushSharp.Client;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace ThermostatApp.Phone
{
	public class Device
	{
		public const string DefaultServer = "http://127.0.0.1:5080";

		static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(700);
		static readonly TimeSpan Cap = TimeSpan.FromSeconds(15);

		readonly List<string> output = new List<string>();
		readonly Action<string> print;
		ScreenText shown;

		Device(Action<string> print)
		{
			this.print = print;
		}

		/// <summary>The screen as text after the last command.</summary>
		public string Screen => shown.Text;

		/// <summary>What the phone showed outside the app's screen: notifications, opened addresses, crashes.</summary>
		public string[] Output
		{
			get { lock (output) return output.ToArray(); }
		}

		/// <summary>Points the app at the server, starts its main activity and waits for the first screen.</summary>
		public static Device Launch(string server = DefaultServer, Action<string> print = null)
		{
			server = server.TrimEnd('/');
			Constants.BaseUrl = Repoint(Constants.BaseUrl, server);
			Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE = Repoint(Constants.ADD_DEVICE_CONNECT_ITEMS_RESOURCE, server);
			Constants.ADD_DEVICE_CONNECT_CODE_RESOURCE = Repoint(Constants.ADD_DEVICE_CONNECT_CODE_RESOURCE, server);
			Constants.INVENTEK_SCAN_URL = Repoint(Constants.INVENTEK_SCAN_URL, server);
			Utils.WeatherUtil.API_HOST = Repoint(Utils.WeatherUtil.API_HOST, server);

			var device = new Device(print);
			Launcher.Print = device.Print;
			HttpWatch.Start();
			Launcher.Start(Assembly.Load("ThermostatApp.Droid"));
			device.shown = device.Settle();
			return device;
		}

		/// <summary>The address with its scheme and host replaced by the server's, its path kept.</summary>
		static string Repoint(string url, string server) => server + url.Substring(new Uri(url).GetLeftPart(UriPartial.Authority).Length);

		void Print(string line)
		{
			lock (output)
				output.Add(line);
			print?.Invoke(line);
		}

		/// <summary>Carries out one command and returns the screen once the app has settled.</summary>
		public string Run(string command)
		{
			var parts = command.Trim().Split(new[] { ' ' }, 3);
			var verb = parts[0];
			var rest = command.Trim().Substring(verb.Length).Trim();
			switch (verb)
			{
				case "tap":
					Looper.MainLooper.Invoke(() => Target(parts, false).Tap());
					break;
				case "type":
					Looper.MainLooper.Invoke(() => Target(parts, true).Type(parts.Length > 2 ? parts[2] : ""));
					break;
				case "set":
					Looper.MainLooper.Invoke(() => Target(parts, true).Set(parts.Length > 2 ? parts[2] : ""));
					break;
				case "back":
					Launcher.Back();
					break;
				case "menu":
					Looper.MainLooper.Invoke(() =>
					{
						var flyout = (FlyoutPage)Xamarin.Forms.Application.Current.MainPage;
						flyout.IsPresented = !flyout.IsPresented;
					});
					break;
				case "scan":
					var scanner = Looper.MainLooper.Invoke(() => ScreenText.Showing().OfType<ZXingScannerPage>().FirstOrDefault())
						?? throw new ArgumentException("no scanner page is showing");
					Launcher.RunInBackground(() => scanner.RaiseScanResult(new ZXing.Result(rest)));
					break;
				case "push":
					var message = JsonSerializer.Serialize(new Dictionary<string, string> { ["alert"] = rest });
					Launcher.Activity.SendBroadcast(new Intent(PushClient.MessageAction).PutExtra("aps", message));
					break;
				case "sleep":
					Launcher.Sleep();
					break;
				case "resume":
					Launcher.Resume();
					break;
				case "show":
					break;
				default:
					throw new ArgumentException("unknown command: " + command);
			}
			shown = Settle();
			return Screen;
		}

		ScreenText.Target Target(string[] parts, bool withValue)
		{
			if (parts.Length < (withValue ? 3 : 2) || !int.TryParse(parts[1], out var number) || number < 1 || number > shown.Targets.Count)
				throw new ArgumentException("no such number on the screen: " + string.Join(" ", parts));
			var target = shown.Targets[number - 1];
			if (Platform.Dialogs.Count > 0 && !target.InDialog)
				throw new ArgumentException("an alert is open: pick one of its buttons");
			if (target.Disabled)
				throw new ArgumentException("that is disabled");
			return target;
		}

		/// <summary>Waits until the UI thread and the system are idle, no HTTP request is out, and the screen has stayed the same for a while.</summary>
		ScreenText Settle()
		{
			var clock = Stopwatch.StartNew();
			ScreenText last = null;
			var since = TimeSpan.Zero;
			while (clock.Elapsed < Cap)
			{
				if (Launcher.IsIdle && HttpWatch.Outstanding == 0)
				{
					var now = Looper.MainLooper.Invoke(ScreenText.Render);
					if (last != null && now.Text == last.Text)
					{
						if (clock.Elapsed - since >= Quiet)
							return now;
					}
					else
					{
						last = now;
						since = clock.Elapsed;
					}
				}
				else
					last = null;
				Thread.Sleep(50);
			}
			return Looper.MainLooper.Invoke(ScreenText.Render);
		}

		/// <summary>Counts the HTTP requests under way, from the events of .NET's HTTP handler.</summary>
		sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
		{
			static int outstanding;
			static IDisposable subscription;

			public static int Outstanding => Volatile.Read(ref outstanding);

			public static void Start() => subscription = subscription ?? DiagnosticListener.AllListeners.Subscribe(new HttpWatch());

			public void OnNext(DiagnosticListener listener)
			{
				if (listener.Name == "HttpHandlerDiagnosticListener")
					listener.Subscribe(this);
			}

			public void OnNext(KeyValuePair<string, object> e)
			{
				if (e.Key == "System.Net.Http.HttpRequestOut.Start")
					Interlocked.Increment(ref outstanding);
				else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
					Interlocked.Decrement(ref outstanding);
			}

			public void OnCompleted() { }

			public void OnError(Exception error) { }
		}
	}
}
