/*
 * Describes one wireless network entry exchanged as JSON; ApiOption and SecType are left out of
 * the JSON.
 */
using System;
using Newtonsoft.Json;
namespace ThermostatApp.Models
{
    public class ConnectModel
    {
        public string Index { get; set; }
        public string SSID { get; set; }
        public string Security { get; set; }
        public string Code { get; set; }
        public string Chnl { get; set; }
        public string BSSID { get; set; }

		[JsonIgnore]
		public int ApiOption { get; set; } = 1;
		/// <summary>
		/// Under ApiOption 2 only "0" is Open and anything else is Secured; otherwise codes "0" to
		/// "3" get names and others read Unknown. Writes are ignored.
		/// </summary>
		[JsonIgnore]
		public string SecType
		{
			get
			{
				if (ApiOption == 2)
				{
					if (Security == "0") { return "Open"; }
					return "Secured";
				}
				if (Security == "0") { return "Open"; }
				if (Security == "1") { return "WEP"; }
				if (Security == "2") { return "WPA"; }
				if (Security == "3") { return "WPA2"; }
				return "Unknown";
			}
			set { }
		}
    }
}
