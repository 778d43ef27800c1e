/*
 * Enumerations for thermostat modes, fan settings, schedule holds, model codes and wired outputs.
 * Each has explicit numeric values, so it can be cast to and from stored integers.
 */
namespace ThermostatApp.Models
{
    public enum ValueType { Int, String, Boolean, OnOff }

    public enum ModeType { Off = 0, Cool = 1, Heat = 2, Auto = 3 }

    public enum FanModeType { Auto = 0, On = 1, Hourly = 2 }

    public enum FanSpeedModeType { High = 0, Low = 1 }

    public enum OemModelType { Device_DK = 1, Device_DK_MultiSpeed = 2 }

    public enum ScheduleModeType { FollowSchedule = 0, AlwaysHold = 1, TemporarilyHold = 2 }

    public enum HumidityModelType { HumidityModel49 = 49 }

    /// <summary>
    /// Each value is a single bit, so outputs combine with bitwise OR; for example, Y1 | G gives
    /// 0x21.
    /// </summary>
    public enum OutputType { Y1 = 0x01, Y2 = 0x02, W1IB = 0x04, W2 = 0x08, AUX = 0x10, G = 0x20 }

    public enum ThermostatMode { OFF = 0, COOL = 1, HEAT = 2, AUTO = 3 }

    public enum ThermostatFanMode { AUTO = 0, ON = 1 }

    public enum ScheduleMode { WAKE = 0, LEAVE = 1, RETURN = 2 }

    public enum TransactionType { Vacation = 1 }

    public class DeviceHistoryData
    {
    }
}
