/*
 * Launcher activity that initializes Xamarin.Forms, loads the shared App, then registers the
 * device for push messages using the receiver's sender IDs.
 */
using Android.App;
using Android.OS;
using PushSharp.Client;
using ThermostatApp.Droid.PushNotification;

namespace ThermostatApp.Droid
{
	[Activity(Label = "I3 Wi-Fi Thermostat", MainLauncher = true)]
	public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			global::Xamarin.Forms.Forms.Init(this, bundle);
			LoadApplication(new App());

			PushClient.Register(this, PushHandlerBroadcastReceiver.SENDER_IDS);
		}
	}
}
