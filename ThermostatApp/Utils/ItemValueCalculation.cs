/*
 * Converts raw temperature and setpoint values to display values and back, and builds anonymous
 * update objects keyed by item name. GetUpdateValue maps an item name and value to an object whose
 * property name matches the item. The Item15 case reads the DeviceState given to the constructor,
 * so that case needs the constructor that takes one. The static helpers halve raw values when
 * temp_scale is positive and turn raw bytes or words into signed numbers. Several other helpers
 * return their input unchanged.
 */
using ThermostatApp.Models;
namespace ThermostatApp.Utils
{
	public class ItemValueCalculation
    {
        private DeviceState dState;
        public ItemValueCalculation()
        {
        }

        public ItemValueCalculation(DeviceState rawDetails)
        {
            dState = rawDetails;

        }

        public int CalculateTemperatureValue(int adc)
        {
            return adc;
        }

        public int CalculateTemperatureADCValue(int FahrenheitVal)
        {
            return FahrenheitVal;
        }

        public object GetUpdateValue(string itemName, int value, int value2 = 0)
        {
            object result = null;
            switch (itemName)
            {
                case "Item14":
                    result = new { Item14 = value };
                    break;
                case "Item15":
                    // Only value 1 yields a payload, sent under Item14 as SARC plus one with 255
                    // wrapping to 0; any other value leaves the result null.
                    if (value == 1)
                    {
                        if (dState.SARC < 255)
                        {
                            result = new { Item14 = dState.SARC + 1 };
                        }
                        else
                        {
                            result = new { Item14 = 0 };
                        }
                    }
                    break;
                case "Item17":
                    result = new { Item17 = value };
                    break;
                case "Run on Schedule":
                    result = new { ScheduleEnable = value };
                    break;
                case "Item19":
                    // Values above 256 set the flag and drop 256, so 300 gives Item19 = 1 and
                    // value 44, while 200 gives Item19 = 0 and value 200.
                    if (value > 256)
                        result = new { Item19 = 1, value = value - 256 };
                    else
                        result = new { Item19 = 0, value = value };
                    break;
                case "Item20":
                    // Same split as Item19, under the Item20 flag.
                    if (value > 256)
                        result = new { Item20 = 1, value = value - 256 };
                    else
                        result = new { Item20 = 0, value = value };
                    break;
                case "System Mode":
                    result = new { SystemMode = value };
                    break;
                case "Fan Mode":
                    // Packs value2 above the low four bits, so value 2 with value2 3 gives 2 + 48
                    // = 50.
                    result = new { FanMode = value + (value2 << 4) };
                    break;
                case "Humidity":
                    result = new { HumidityMode = value };
                    break;
                case "Item24":
                    result = new { Item24 = value };
                    break;
                case "Item25":
                    result = new { Item25 = value };
                    break;
                case "Away":
                    result = new { AwayMode = value };
                    break;
                case "Item27":
                    result = new { Item27 = value };
                    break;
                case "Item28":
                    result = new { Item28 = value };
                    break;
                case "Lock":
                    result = new { LockMode = value };
                    break;
                case "Reset Alarm":
                    result = new { ResetAlarms = value };
                    break;
            }
            // Names that match no case return null.
            return result;
        }


        public bool IsEditable(string itemName)
        {
            return true;
        }

        public static double GetSetPoint(int temp_scale, double temp)
        {
            // A positive temp_scale halves the stored value, so 45 becomes 22.5; otherwise the
            // value passes through.
            if (temp_scale > 0)
            {
                return temp / 2.0;
            }

            else
            {
                return temp;
            }
        }

        public static int FromSetpoint(int temp_scale, double temp)
        {
            if (temp_scale > 0)
            {
                // Doubles the value and rounds half up for non-negative input, so 22.3 gives 44.6
                // + 0.5, truncated to 45. With temp_scale zero or below, the fraction is simply
                // truncated.
                return (int)((temp * 2.0) + 0.5);
            }
            else
            {
                return (int)temp;
            }
        }

        public static double GetTemperature(int temp_scale, int val, bool bRoomTemperature)
        {
            int v = val;

            // Room temperatures are read as signed 8-bit values, so raw 250 becomes -6; other
            // values are read as signed 16-bit, so 65530 becomes -6.
            if (bRoomTemperature)
            {
                if (v >= 128) v -= 256;
            }

            else
            {
                if (v >= 32768) v -= 65536;
            }

            if (temp_scale > 0)
            {
                // For example, -6 with a positive temp_scale gives -3.0.
                return v / 2.0;
            }

            else
            {
                return v;
            }

        }

        public static int GetDeadBand(int val)
        {
            return val;
        }

        public static int GetFilterLife(int val1, int val2)
        {
            return val1;
        }

        public static int GetRunTime(int val1, int val2)
        {
            return val1;
        }

        public static int GetOverrideMode()
        {
            return 0;
        }
    }

}
