/*
 * Handles the GCM push lifecycle through PushSharp's service base. On registration it stores the
 * token in settings. If a different non-empty token was stored before, it polls every 20 seconds
 * until a user is signed in and the new token has been posted to the server. Messages carrying an
 * "aps" JSON payload are parsed into AlertMessage, shown as a system notification, saved through
 * AlertUtil, and used to flag the notification settings item for the UI. Unregistration and errors
 * are logged, and recoverable errors also defer to the base handling.
 */
using System;
using Android.OS;
using Android.Util;
using Newtonsoft.Json;
using PushSharp.Client;
using Android.Content;
using Android.Content.PM;
using ThermostatApp.Models;
using ThermostatApp.ViewModels;

using Android.App;


namespace ThermostatApp.Droid.PushNotification
{
    [Service]
    public class PushHandlerService : PushHandlerServiceBase
    {
        /// <summary>
        /// Set only after the server post completes; the polling timer in OnRegistered stops once
        /// this is true, and each registration resets it.
        /// </summary>
        bool IsDeviceTokenUpdated = false;
        public PushHandlerService() : base(PushHandlerBroadcastReceiver.SENDER_IDS) { }

        protected override void OnRegistered(Context context, string registrationId)
        {
            Log.Verbose("PushSharp-GCM", "GCM Registered: " + registrationId);

            // The previous token is read before it is overwritten so the check below can detect a
            // change; empty means nothing was stored, and then no server update is scheduled.
            var oldToken = Plugin.Settings.CrossSettings.Current.GetValueOrDefault<string>(Constants.PUSH_DEVICE_TOKEN_KEY, string.Empty);
            IsDeviceTokenUpdated = false;
            Plugin.Settings.CrossSettings.Current.AddOrUpdateValue(Constants.PUSH_DEVICE_TOKEN_KEY, registrationId);
            //If devicetoken is change then update at server also
            if (!string.IsNullOrEmpty(oldToken) && oldToken != registrationId)
            {
                // While no user is signed in the tick skips the post and keeps the timer running.
                Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(20), () =>
                {
                    if (VMLocator.CurrentUser != null)
                    {
                        PostUpdatedToken(registrationId);
                    }
                    // Returning true repeats the timer. PostUpdatedToken is not awaited, so the
                    // flag is usually still false right after a post starts, and ticking stops on
                    // the first tick after a post has completed.
                    return !IsDeviceTokenUpdated;
                });
            }
        }
         
        /// <summary>
        /// Posts action setDeviceToken with the user's session token, the new device token and the
        /// OS name through BaseViewModel.PostData. If PostData throws, the completion flag is never
        /// set.
        /// </summary>
        async void PostUpdatedToken(string newDeviceToken)
        {
            await new BaseViewModel().PostData<ResponseBase>("", new
            {
                action = "setDeviceToken",
                token = VMLocator.CurrentUser.Token,
                newdevicetoken = newDeviceToken,
                OSType = (Xamarin.Forms.Device.OS == Xamarin.Forms.TargetPlatform.Android) ? "Android" : "iOS"
            }, false, false, true, true, true, Constants.REQUEST_TIMEOUT);
            IsDeviceTokenUpdated = true;
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            Log.Verbose("PushSharp-GCM", "GCM Unregistered: " + registrationId);
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            Log.Info("PushSharp-GCM", "GCM Message Received!");
            var extras = intent.Extras;

            // Messages with no extras are ignored.
            if (intent != null && extras != null && !extras.IsEmpty)
            {
                // Only payloads with an "aps" key are handled; its value is read as a JSON string.
                if( intent != null && intent.Extras!=null && extras.KeySet().Contains("aps")){

                    // A payload without an alert field deserializes with a null alert and is
                    // skipped below.
                    AlertMessage msgObj = Newtonsoft.Json.JsonConvert.DeserializeObject<AlertMessage>(extras.Get("aps").ToString());

                    if (msgObj != null)
                    {
                        var okmsg = msgObj.alert;
                        if (!string.IsNullOrEmpty(okmsg))
                        {
                            string appName = GetAppLable(context);
                            // The ticker is the text up to the first period: "Filter due. Replace
                            // soon" gives "Filter due", and with no period the whole message is
                            // used.
                            int indexOfDot = okmsg.IndexOf('.');
                            CreateNotification(appName, indexOfDot >= 0 ? okmsg.Substring(0, indexOfDot) : okmsg, okmsg);
                            Utils.AlertUtil.SaveAlertMessage(okmsg);
                            // Runs on the main thread because it changes view-model state from
                            // this service. First throws if no system item has the NOTIFICATION
                            // id.
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => System.Linq.Enumerable.First(VMLocator.DeviceListVM.SystemItems,
                                s => s.ID == (int)settingsId.NOTIFICATION).ShouldUseOtherColor = true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the package manager's app label, falling back to the fixed name when the package
        /// lookup fails.
        /// </summary>
        public string GetAppLable(Context context) {
            
            var pm = context.PackageManager;
            ApplicationInfo ai = null;
            try
            {
                 ai = pm.GetApplicationInfo (context.ApplicationInfo.PackageName, 0);
            } catch (PackageManager.NameNotFoundException) 
            {
                
            }
            if (ai == null)
                return "I3 Wi-Fi Thermostat";
            else
                return pm.GetApplicationLabel (ai);
        }


        protected override bool OnRecoverableError(Context context, string errorId)
        {
            Log.Warn("PushSharp-GCM", "Recoverable Error: " + errorId);
            // Logs the error, then returns the base class's decision.
            return base.OnRecoverableError(context, errorId);
        }

        protected override void OnError(Context context, string errorId)
        {
            Log.Error("PushSharp-GCM", "GCM Error: " + errorId);
        }

        private void CreateNotification(string title, string ticker, string desc)
        {
            //Create notification

            var intent = new Intent(this, typeof(MainActivity));
            // Request code 0 and flags 0 make every notification reuse the same PendingIntent,
            // which opens MainActivity.
            const int pendingIntentId = 0;

            var pendingIntent =
                PendingIntent.GetActivity(this, pendingIntentId, intent, 0);

            //Get the notification manager
            var notificationManager = this.GetSystemService(Android.Content.Context.NotificationService) as NotificationManager;
            //Instantiate the builder
            var notification = new Android.Support.V4.App.NotificationCompat.Builder(this)
            .SetContentIntent(pendingIntent)
            .SetSmallIcon(Resource.Drawable.ic_I3_WiFiStat_logo)
            .SetTicker(ticker)
            .SetSound(Android.Provider.Settings.System.DefaultNotificationUri)
            .SetAutoCancel(false)
            .SetContentTitle(title)
            .SetContentText(desc)
            .Build();

            //Show the notification
            const int notificationId = 1;
            // A constant ID of 1 makes each new alert replace the previous notification instead of
            // stacking.
            notificationManager.Notify(notificationId, notification);
        }
        
    }

    /// <summary>
    /// Shape of the "aps" JSON: only alert is read, and Newtonsoft ignores any other fields by
    /// default.
    /// </summary>
    public class AlertMessage
    {
        public string alert { get; set; }
    }
}
