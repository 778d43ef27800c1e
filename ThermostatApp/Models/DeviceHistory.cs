/*
 * Json.NET shape for a device's history over a number of days, plus a keyed observable collection
 * for grouped list display.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace ThermostatApp.Models
{
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            // Adds through the inner Items list, which fills the collection without raising change
            // events.
            foreach (var item in items)
                this.Items.Add(item);
        }
    }

    public class DeviceHistory : ResponseBase
    {
        [JsonProperty(PropertyName = "unique_key")]
        public string UniqueKey { get; set; }
        public int Days { get; set; }
        public List<DeviceHistoryData> HistoryData { get; set; }
    }
}
