/*
 * Fetches current weather for a US or Canadian postal code from OpenWeatherMap and reduces it to a
 * WeatherData with a whole-number temperature and an icon. The code is first rewritten into the
 * service's zip-and-country form. The request then goes through the inherited GetList, and the
 * response classes hold the fields read from the reply. Callers reach it through the shared
 * Instance, and an unsupported code or an unsuccessful reply gives null.
 */
using System;
using System.Threading.Tasks;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Utils
{
    public class WeatherResponse : Models.ResponseBase
    {
        public System.Collections.Generic.List<WeatherItem> weather { get; set; }
        public WeatherMainItem main { get; set; }
        public int cod { get; set; }
    }
    public class WeatherItem
    {
        public int id { get; set; }
        public string icon { get; set; }

    }

    public class WeatherMainItem
    {
        public double temp { get; set; }
    }

    public class WeatherData
    {
        public string WetherIconUrl { get; set; }
        public string IconName { get; set; }
        public int Temperature { get; set; }
        /// <summary>
        /// Set to true only on the WeatherData built from a successful reply, since every other
        /// path here returns null instead.
        /// </summary>
        public bool HasData { get; set; }
    }

    public class WeatherUtil :BaseViewModel
    {
        public static string API_KEY = "YOUR_OPENWEATHERMAP_API_KEY";
        public static string API_HOST = "http://api.openweathermap.org";
        /// <summary>
        /// Created on first read of Instance and reused by every later caller.
        /// </summary>
        static WeatherUtil instance;
        public static WeatherUtil Instance
        {
            get
            {
                if (instance == null)
                    instance = new WeatherUtil();
                return instance;
            }
        }

        public async Task<WeatherData> GetWeatherCondition(string zipCode, bool isCelsius)
        {
            // zipCode must not be null. Digits first, with 5–10 characters, gives "12345-6789" →
            // "12345,US". A letter first, with 3–7 characters, gives "K1A 0B1" → "K1A,CA".
            // Anything else returns null.
            zipCode = zipCode.Trim();
            if (zipCode.Length >= 5 && zipCode.Length <= 10 &&char.IsDigit(zipCode[0]))
            {
                zipCode = zipCode.Substring(0, 5) +",US";
            }
            else if (zipCode.Length >= 3 && zipCode.Length <=7 && char.IsLetter(zipCode[0]))
            {
                zipCode = zipCode.Substring(0, 3)+",CA";
            }
            else return null;
            // OpenWeatherMap returns Celsius for metric and Fahrenheit for imperial.
            var unit = isCelsius ? "metric" : "imperial";
            var url = $"{API_HOST}/data/2.5/weather?appid={API_KEY}&zip={zipCode}&units={unit}";
            var response = await GetList<WeatherResponse>(url, false, false, false, true, true, false, 5);
            // The inherited Success flag and the service's own cod of 200 must both hold. If
            // either fails, or the weather list is empty, the method falls through to return null.
            if(response.Success && response.cod == 200)
            {
                if(response.weather != null && response.weather.Count > 0)
                {
                    // The icon code feeds both the image URL and IconName, where every "n" becomes
                    // "d", so "10n" gives "10d" and night icons share the day icon's name.
                    var weather = response.weather[0];
                    var temp = response.main.temp;

                    // The temperature is truncated, so 21.8 gives 21. Only the first weather entry
                    // is used.
                    return new WeatherData { 
                        Temperature = (int)temp, 
                        WetherIconUrl = $"http://openweathermap.org/img/w/{weather.icon}.png",
                        IconName = weather.icon.Replace("n","d"),
                        HasData = true
                    };
                }
            }
            return null;
        }
    }
}
