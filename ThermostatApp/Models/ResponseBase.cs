namespace ThermostatApp.Models
{
    /// <summary>
    /// What every server answer carries: whether the call succeeded and, on failure, why.
    /// </summary>
    public class ResponseBase
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public class UserData : ResponseBase
    {
        public string Token { get; set; }
        public string UserName { get; set; }
        /// <summary>Kept in the secure storage when remembered, never with the rest in the settings.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Password { get; set; }
    }

    public class ListDevice : ResponseBase
    {
        public System.Collections.Generic.List<DeviceItem> thermostats { get; set; }
    }
}
