/*
 * Holds one alert's message text and whether it is new.
 */
namespace ThermostatApp.Models
{
    public class AlertData
    {
        public bool IsNew { get; set; }
        public string Message { get; set; }

		public AlertData()
		{
		}
    }
}
