/*
 * Base class for one weekday's schedule. Subclasses such as Monday and Friday store the sixteen
 * raw hour, minute and setpoint values under day-prefixed JSON keys, and this class adds display
 * conversion and copying on top of them. Each Formatted property converts between a stored value
 * and the selected device's temperature scale through ItemValueCalculation. Each one is excluded
 * from JSON, so only raw values are serialized. Clone and CopyValues let an editor change a copy
 * and then write it back.
 */
using Newtonsoft.Json;
using ThermostatApp.Utils;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Models
{
    /// <summary>
    /// One day of the weekly schedule: four periods, each with a start time and its setpoints as the
    /// thermostat keeps them (half degrees on the Celsius scale).
    /// </summary>
    public abstract class DayModel
    {
        public abstract string Title { get; }
        public abstract int Wake_Hour { get; set; }
        public abstract int Wake_Minute { get; set; }
        public abstract int Wake_Heat_Setpoint { get; set; }
        public abstract int Wake_Cool_Setpoint { get; set; }
        public abstract int Leave_Hour { get; set; }
        public abstract int Leave_Minute { get; set; }
        public abstract int Leave_Heat_Setpoint { get; set; }
        public abstract int Leave_Cool_Setpoint { get; set; }
        public abstract int Return_Hour { get; set; }
        public abstract int Return_Minute { get; set; }
        public abstract int Return_Heat_Setpoint { get; set; }
        public abstract int Return_Cool_Setpoint { get; set; }
        public abstract int Sleep_Hour { get; set; }
        public abstract int Sleep_Minute { get; set; }
        public abstract int Sleep_Heat_Setpoint { get; set; }
        public abstract int Sleep_Cool_Setpoint { get; set; }

        /// <summary>
        /// The scale is read again on every conversion, so the Formatted values follow whichever
        /// device is selected at that moment. It requires DeviceListVM to have a selected device.
        /// </summary>
        static int Scale => VMLocator.DeviceListVM.SelectedDevice.Temperature_Scale;

        /// <summary>
        /// JsonIgnore keeps the converted number out of the serialized day, so the JSON holds only
        /// the stored setpoint.
        /// </summary>
        [JsonIgnore]
        public double Wake_Heat_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Wake_Heat_Setpoint); }
            // The setter converts back to the stored form, so a UI control bound here writes
            // straight into Wake_Heat_Setpoint through the subclass override.
            set { Wake_Heat_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Wake_Cool_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Wake_Cool_Setpoint); }
            set { Wake_Cool_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Leave_Heat_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Leave_Heat_Setpoint); }
            set { Leave_Heat_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Leave_Cool_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Leave_Cool_Setpoint); }
            set { Leave_Cool_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Return_Heat_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Return_Heat_Setpoint); }
            set { Return_Heat_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Return_Cool_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Return_Cool_Setpoint); }
            set { Return_Cool_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Sleep_Heat_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Sleep_Heat_Setpoint); }
            set { Sleep_Heat_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        [JsonIgnore]
        public double Sleep_Cool_SetpointFormatted
        {
            get { return ItemValueCalculation.GetSetPoint(Scale, Sleep_Cool_Setpoint); }
            set { Sleep_Cool_Setpoint = ItemValueCalculation.FromSetpoint(Scale, value); }
        }

        /// <summary>
        /// The copy keeps its runtime subclass, so a cloned Monday still serializes under Monday_
        /// keys and keeps Monday as its Title.
        /// </summary>
        public DayModel Clone()
        {
            return (DayModel)MemberwiseClone();
        }

        /// <summary>
        /// Copies all sixteen stored values through the abstract properties, so it works across day
        /// classes; for example, it can apply Monday's schedule to a Friday. Title is not copied
        /// because each class fixes it.
        /// </summary>
        public void CopyValues(DayModel other)
        {
            Wake_Hour = other.Wake_Hour;
            Wake_Minute = other.Wake_Minute;
            Wake_Heat_Setpoint = other.Wake_Heat_Setpoint;
            Wake_Cool_Setpoint = other.Wake_Cool_Setpoint;
            Leave_Hour = other.Leave_Hour;
            Leave_Minute = other.Leave_Minute;
            Leave_Heat_Setpoint = other.Leave_Heat_Setpoint;
            Leave_Cool_Setpoint = other.Leave_Cool_Setpoint;
            Return_Hour = other.Return_Hour;
            Return_Minute = other.Return_Minute;
            Return_Heat_Setpoint = other.Return_Heat_Setpoint;
            Return_Cool_Setpoint = other.Return_Cool_Setpoint;
            Sleep_Hour = other.Sleep_Hour;
            Sleep_Minute = other.Sleep_Minute;
            Sleep_Heat_Setpoint = other.Sleep_Heat_Setpoint;
            Sleep_Cool_Setpoint = other.Sleep_Cool_Setpoint;
        }
    }
}
