/*
 * Json.NET shapes for a device detail response: an envelope holding the unique key and one
 * DetailItem. The DetailItem's snake_case JSON names map to Pascal-case properties, and its date
 * strings are parsed on demand.
 */
using System;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace ThermostatApp.Models
{
    public class DeviceDetail : ResponseBase 
    {
        [JsonProperty(PropertyName = "unique_key")]
        public string UniqueKey { get; set; }
        public DetailItem Detail { get; set; }
    }

    public class DetailItem
    {
        public string GroupName { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ZipCode { get; set; }
        [JsonProperty(PropertyName = "unique_key")]
        public string UniqueKey { get; set; }
        [JsonProperty(PropertyName = "model_id")]
        public string ModelID { get; set; }
        [JsonProperty(PropertyName = "user_id")]
        public string UserID { get; set; }
        [JsonProperty(PropertyName = "last_online")]
        public string LastOnline { get; set; }
        [JsonProperty(PropertyName = "last_update")]
        public string LastUpdate { get; set; }
        [JsonProperty(PropertyName = "server_time")]
        public DateTime ServerTime { get; set; }        
        /// <summary>
        /// Parsed with DateTime.Parse on every read, using the current culture. Null or empty text
        /// gives DateTime.MinValue, and text that does not parse throws FormatException.
        /// </summary>
        public DateTime LastOnlineFormatted
        {
            get
            {
                if (!string.IsNullOrEmpty(LastOnline))
                {
                    return DateTime.Parse(LastOnline);
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Same rule as LastOnlineFormatted, applied to LastUpdate.
        /// </summary>
        public DateTime LastUpdateFormatted
        {
            get
            {
                if (!string.IsNullOrEmpty(LastUpdate))
                {
                    return DateTime.Parse(LastUpdate);
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Starts as a fresh DeviceState, so a response that carries no state still leaves an
        /// object to read.
        /// </summary>
        public DeviceState CurrentState { get; set; } = new DeviceState();
    }
}
