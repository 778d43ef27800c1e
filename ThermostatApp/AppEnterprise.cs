namespace ThermostatApp
{
    /// <summary>
    /// The brand this build is made for. Constants reads these in its own constants, so each is a
    /// compile-time constant.
    /// </summary>
    public static class AppEnterprise
    {
        public enum AppType { I3, DORRITOR }

        public const AppType appBrand = AppType.I3;

        public const string appName = "I3 Wi-Fi Thermostat";

        public const string SSIDPrefix = "I3";

        public const string LABEL_ABOUT3A = "App Version: 24\r\n" +
            "Copyright @ LORBEFEN Controls Corp. 2017\r\nPowered by LORBEFEN's thermostat-cloud.example\r\n\r\n\r\n" +
            "Weather information is provided by OpenWeatherMap.org";
    }
}
