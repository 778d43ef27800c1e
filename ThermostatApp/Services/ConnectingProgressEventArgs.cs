/*
 * Event arguments that carry an SSID string and a ConnectionProgressType value together to event
 * handlers.
 */
using System;
using Xamarin.Forms;
using Newtonsoft.Json;
using ThermostatApp.Utils;
using ThermostatApp.ViewModels;
using ThermostatApp.Utility;

namespace ThermostatApp.Services
{
    public class ConnectingProgressEventArgs : EventArgs
    {
        public string CurrentSSID { get; set; }

        public ConnectionProgressType Progress { get; set; }
    }
}
