/*
 * XmlSerializer mapping for a ws_scan root element that holds repeated rec elements. Each rec is
 * read into an object whose eight child elements are all kept as strings, including the
 * numeric-looking ones.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ThermostatApp.Models
{
    [XmlRoot("ws_scan")]
    public class ws_scan
    {
        /// <summary>
        /// Because XmlElement is used on the list, each rec sits directly under the root with no
        /// wrapping element.
        /// </summary>
        [XmlElement("rec")]
        public List<rec> RecItems { get; set; }
    }

    public class rec
    {
        /// <summary>
        /// A child element absent from a rec leaves its property null; no numeric parsing is done
        /// here.
        /// </summary>
        [XmlElement("ssid")]
        public string ssid { get; set; }

        [XmlElement("bssid")]
        public string bssid { get; set; }

        [XmlElement("rssi")]
        public string rssi { get; set; }

        [XmlElement("rate")]
        public string rate { get; set; }

        [XmlElement("type")]
        public string type { get; set; }

        [XmlElement("sec")]
        public string sec { get; set; }

        [XmlElement("band")]
        public string band { get; set; }

        [XmlElement("chnl")]
        public string chnl { get; set; }
    }
}
