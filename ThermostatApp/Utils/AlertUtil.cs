/*
 * Keeps a per-user list of alert messages in app settings as JSON, under a key made of the stored
 * user's name plus a constant suffix. Each method first reads the "USER_KEY" entry to get that
 * name; when the entry is empty, saving and clearing do nothing and reading returns an empty list.
 * SaveAlertMessage reads the whole list, prepends the new message and rewrites it.
 * GetAlertMessages deserializes the list and ClearAlerts blanks it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Plugin.Settings;
using ThermostatApp.Models;

namespace ThermostatApp.Utils
{
    public class AlertUtil
	{
        public static void SaveAlertMessage(string message)
        {
            var userDataString = CrossSettings.Current.GetValueOrDefault("USER_KEY", string.Empty);
            if(!String.IsNullOrEmpty(userDataString))
            {
                var userData = JsonConvert.DeserializeObject<UserData>(userDataString);
                var alertArrayData = CrossSettings.Current.GetValueOrDefault(userData.UserName + Constants.PUSH_NOTIFICATION_DATA_KEY, string.Empty);
                var alertArray = new List<AlertData>();

                if (!string.IsNullOrEmpty(alertArrayData))
                {
                    alertArray = JsonConvert.DeserializeObject<List<AlertData>>(alertArrayData);
                }

                // Newest first: inserting at index 0 puts the message ahead of older ones, and
                // IsNew marks it.
                alertArray.Insert(0, new AlertData { IsNew = true, Message = message });

                alertArrayData = JsonConvert.SerializeObject(alertArray);
                CrossSettings.Current.AddOrUpdateValue(userData.UserName + Constants.PUSH_NOTIFICATION_DATA_KEY, alertArrayData);
            }
        }

        public static List<AlertData> GetAlertMessages()
        {
            var alertArray = new List<AlertData>();

            var userDataString = CrossSettings.Current.GetValueOrDefault("USER_KEY", string.Empty);
            if (!String.IsNullOrEmpty(userDataString))
            {
                var userData = JsonConvert.DeserializeObject<UserData>(userDataString);
                var alertArrayData = CrossSettings.Current.GetValueOrDefault(userData.UserName + Constants.PUSH_NOTIFICATION_DATA_KEY, string.Empty);
                if (!string.IsNullOrEmpty(alertArrayData))
                {
                    alertArray = JsonConvert.DeserializeObject<List<AlertData>>(alertArrayData);
                }
            }

            return alertArray;
        }

        public static void ClearAlerts()
        {
            var userDataString = CrossSettings.Current.GetValueOrDefault("USER_KEY", string.Empty);
            if (!String.IsNullOrEmpty(userDataString))
            {
                var userData = JsonConvert.DeserializeObject<UserData>(userDataString);
                // Stores an empty string rather than an empty JSON array; GetAlertMessages treats
                // that as no alerts.
                CrossSettings.Current.AddOrUpdateValue(userData.UserName + Constants.PUSH_NOTIFICATION_DATA_KEY, string.Empty);
            }
        }
    }
}
