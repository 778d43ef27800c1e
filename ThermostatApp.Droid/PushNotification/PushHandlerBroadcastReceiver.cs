/*
 * Broadcast receiver for PushSharp's message and registration actions, handing them to
 * PushHandlerService through its generic base; SENDER_IDS is shared with MainActivity and the
 * service.
 */
using Android.App;
using Android.Content;
using PushSharp.Client;

namespace ThermostatApp.Droid.PushNotification
{
    [BroadcastReceiver]
    [IntentFilter(new string[] { PushClient.MessageAction })]
    [IntentFilter(new string[] { PushClient.RegistrationAction })]
    public class PushHandlerBroadcastReceiver : PushHandlerBroadcastReceiverBase<PushHandlerService>
    {
        public static string[] SENDER_IDS = new string[] { Constants.GoogleApiConsoleSenderID };
    }
}
