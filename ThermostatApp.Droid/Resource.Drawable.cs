/*
 * Gives the Android build an integer resource ID for its logo drawable.
 */
namespace ThermostatApp.Droid
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int ic_I3_WiFiStat_logo = 2130837504;
		}
	}
}
