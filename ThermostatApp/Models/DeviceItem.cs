/*
 * Holds one thermostat's state as received, mostly raw integer codes plus a few string fields, and
 * turns it into display text, images and a color for data binding. Two getters parse the string
 * fields on their first read only: System_ModeFormatted fills System_Mode from MD, and
 * RoomTemperatureFormatted fills Temperature_Scale and RoomTempVal from CF and RMT. The other
 * temperature getters depend on the second of these having run. After raw fields change,
 * RefreshAllFormattedProperties tells bindings to read the values again. Static helpers turn mode
 * names back into integer codes.
 */
using System.Collections.Generic;
using ThermostatApp.Utils;
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace ThermostatApp.Models
{
    public class DeviceItem : ObservableObject
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public string Description { get; set; }
        public string ZipCode { get; set; }
        public int Owned { get; set; }
        public int Online { get; set; }
        public int TLM { get; set; }
        [JsonProperty(PropertyName ="unique_key")]
        public string UniqueKey {get;set;}
        [JsonProperty(PropertyName ="model_name")]
        public string ModelID {get;set;}
        public string MD { get; set; }
        public string CF { get; set; }
        public string RMT { get; set; }
        public int System_Mode { get; set; }
        public int Temperature_Scale { get; set; }
        public int RoomTempVal { get; set; }
        public int Outdoor_Temperature { get; set; }
        public int Heat_Setpoint { get; set; }
        public int Cool_Setpoint { get; set; }
        public int Fan_Mode { get; set; }
        public int Fan_Speed_Mode { get; set; }
        public int Humidity_Setpoint { get; set; }
        public int Schedule_Mode { get; set; }
        public int Away_Mode { get; set; }
        public int Lock_Mode { get; set; }
        public int Maximum_Heat_Setpoint { get; set; }
        public int Minimum_Heat_Setpoint { get; set; }
        public int Maximum_Cool_Setpoint { get; set; }
        public int Minimum_Cool_Setpoint { get; set; }
        public int Deadband { get; set; }
        public int Remote_Temperature_1 { get; set; }
        public int Remote_Temperature_2 { get; set; }
        public int Room_Humidity { get; set; }
        public int Filter_Life { get; set; }
        public int Filter_Hours { get; set; }
        public int OutputStatus { get; set; }
        public int Run_Time { get; set; }
        public int Alarm_State { get; set; }
        public int Schedule_Period { get; set; }
        public int Overide_Mode { get; set; }
        public int Humidity_Model { get; set; }
        public int Oem_Model { get; set; }//DK Model:1 or DK Model with supporting multiple speeds:2
        public int Outdoor_Humidity { get; set; }
        public int Weather_Condition { get; set; }
        public WeatherData WeatherData { get; set; }
        /// <summary>
        /// Not read from or written to JSON; every instance starts with seven day entries, Monday
        /// first and Sunday last.
        /// </summary>
        [JsonIgnore]
        public List<DayModel> ScheduleList { get; set; } = new List<DayModel> { new Monday(), new Tuesday(), new Wednesday(), new Thursday(), new Friday(), new Saturday(), new Sunday() };
        public List<VacationSchedule> VacationScheduleList { get; set; }
        public ImageSource Icon
        {
            get
            {
                // Any positive Online value counts as online; zero or a negative value shows the
                // negative icon.
                if (Online > 0) { return ImageSource.FromFile("tlm_positive.png"); } else return ImageSource.FromFile("tlm_negative.png");
            }
        }

        public ImageSource WeatherConditionFormatted
        {
            get
            {
                {                    
                    // The file name is the weather icon name with an underscore prefix; with no
                    // WeatherData the binding gets null rather than an image.
                    if (WeatherData != null) { return ImageSource.FromFile("_" + WeatherData.IconName); } else return null;                
                }
            }
        }

        public string WeatherTemperatureFormatted
        {
            get 
            {
                {
                    // Shows the weather temperature as given, with no scale conversion, followed
                    // by the degree sign; the text is empty when there is no WeatherData.
                    if(WeatherData != null) { return (WeatherData.Temperature).ToString() + FormattedUnit; } else return string.Empty;
                }
            }
        }

        /// <summary>
        /// Set false on the first read of System_ModeFormatted, after which MD is never parsed
        /// again for this instance.
        /// </summary>
        bool bInitialLoad_Mode = true;
        public string System_ModeFormatted
        {
            get
            {
                {
                    // The flag is cleared before parsing, so a failed parse is not retried. A
                    // value assigned to System_Mode before this first read, for example from JSON,
                    // is replaced by the parsed MD.
                    if(bInitialLoad_Mode){
                        bInitialLoad_Mode = false;
                        try
                        {
                            System_Mode = Convert.ToInt16(MD);
                        }
                        catch
                        {
                            // Non-numeric or out-of-range MD text lands here; 255 matches none of
                            // the cases below, so the text becomes "--".
                            System_Mode = 255;//unknown invalid mode
                        }
                    }
                }
                // System_ModeColor reads System_Mode without this parsing, so its color follows MD
                // only once this getter has run.
                switch (System_Mode)
                {
                    case (int)ModeType.Off:
                        return "Off";
                    case (int)ModeType.Heat:
                        return "Heat";
                    case (int)ModeType.Cool:
                        return "Cool";
                    case (int)ModeType.Auto:
                        return "Auto";
                    default:
                        return "--";
                }
            }
        }

        public string Fan_ModeFormatted
        {
            get
            {
                string mode = "--";
                // Only On and Hourly are named; every other code, including unknown ones, reads
                // Auto.
                switch (Fan_Mode)
                {
                    case (int)FanModeType.On:
                        mode = "On";
                        break;
                    case (int)FanModeType.Hourly:
                        mode = "Hourly";
                        break;
                    default:
                        mode = "Auto";
                        break;
                }
                // Example: Fan_Mode On on a multi-speed DK model with Fan_Speed_Mode 1 gives "On
                // (Low)", with two spaces. Other models never get the suffix.
                if(Is_DK_Multiple_Speeds() && Fan_Speed_Mode > 0)
                {
                    mode += "  (Low)";
                }
                return mode;
            }
        }

        /// <summary>
        /// The getter treats any positive Fan_Speed_Mode as true; the setter writes Low for true
        /// and High for false and raises no change notification.
        /// </summary>
        public bool FanSpeedModeFormatted
        {
            get
            {
                return Fan_Speed_Mode > 0;
            }
            set
            {
                if (value)
                {
                    Fan_Speed_Mode = (int)FanSpeedModeType.Low;
                }
                else
                {
                    Fan_Speed_Mode = (int)FanSpeedModeType.High;
                }
            }
        }

        public bool CanChangeFanSpeedMode
        {
            get
            {
                return Is_DK_Multiple_Speeds();
            }
        }

        /// <summary>
        /// True for both DK variants, while Is_DK_Multiple_Speeds and CanChangeFanSpeedMode accept
        /// only the multi-speed one.
        /// </summary>
        public bool Is_DK_Model()
        {
            return Oem_Model == (int) OemModelType.Device_DK || Oem_Model == (int)OemModelType.Device_DK_MultiSpeed;
        }

        public bool Is_DK_Multiple_Speeds()
        {
            return Oem_Model == (int)OemModelType.Device_DK_MultiSpeed;
        }

        public string Schedule_ModeFormatted
        {
            get {
                // Away mode overrides the schedule: any positive Away_Mode shows "N/A" padded with
                // trailing spaces, whatever Schedule_Mode holds.
                if (Away_Mode > 0)
                {
                    return "N/A      ";
                }
                switch (Schedule_Mode)
                {
                    // FollowSchedule and TemporarilyHold both read Yes, AlwaysHold reads No, and
                    // unlisted codes read "--".
                    case (int)ScheduleModeType.FollowSchedule:
                        return "Yes";
                    case (int)ScheduleModeType.AlwaysHold:
                        return "No";
                    case (int)ScheduleModeType.TemporarilyHold:
                        return "Yes";
                    default:
                        return "--";
                }
            }
        }

        public string Vacation_ModeFormatted
        {
            get {
                // Driven by Away_Mode alone; any positive value reads Yes.
                if (Away_Mode > 0)
                {
                    return "Yes";
                }
                else return "No";
            }
        }

        public string Lock_ModeFormatted
        {
            get
            {
                if (Lock_Mode > 0)
                {
                    return "Locked";
                }
                else return "Unlocked";
            }
        }

        public string Alarm_ModeFormatted
        {
            get
            {
                if (Alarm_State > 0)
                    return "Alarm Detected";
                else return "Normal";
            }
        }

        /// <summary>
        /// Set false on the first read of RoomTemperatureFormatted, after which CF and RMT are not
        /// parsed again.
        /// </summary>
        bool bInitialLoad_RoomTemp = true;
        public string RoomTemperatureFormatted
        {
            get {
                {
                    // Until this runs, Temperature_Scale keeps whatever value it held before, so
                    // remote sensor, setpoint and IsCelsiusTemp values read earlier may use a
                    // different scale.
                    if(bInitialLoad_RoomTemp){
                        bInitialLoad_RoomTemp = false;
                        try
                        {
                            Temperature_Scale = Convert.ToInt16(CF);
                            RoomTempVal = Convert.ToInt16(RMT);
                        }
                        catch
                        {
                            // A failure in either conversion resets both fields, so a valid CF
                            // with a bad RMT still leaves the scale at 0; 255 then makes the
                            // getter show "--".
                            Temperature_Scale = 0;
                            RoomTempVal = 255; //"---".//invalid
                        }
                    }
                }
                // 255 and 128 are both shown as "--" instead of being converted.
                if(RoomTempVal == 255 || RoomTempVal == 128)return "--";
                return  (ItemValueCalculation.GetTemperature(Temperature_Scale, RoomTempVal, true)).ToString() + FormattedUnit;
            }
        }

        public string RemoteSensor1TemperatureFormatted
        {
            get {
                // Each of these three readings shows "Not Connected"; any other value is converted
                // with the current Temperature_Scale.
                if (Remote_Temperature_1 == 65535 || Remote_Temperature_1 == 32768 || Remote_Temperature_1 == 524287) return "Not Connected";
                return  (ItemValueCalculation.GetTemperature(Temperature_Scale, Remote_Temperature_1, false)).ToString() + FormattedUnit; 
            }
        }

        public string RemoteSensor2TemperatureFormatted
        {
            get {
                // Same readings and the same scale dependence as sensor 1.
                if (Remote_Temperature_2 == 65535 || Remote_Temperature_2 == 32768 || Remote_Temperature_2 == 524287) return "Not Connected";
                return (ItemValueCalculation.GetTemperature(Temperature_Scale, Remote_Temperature_2, false)).ToString() + FormattedUnit;
            }
        }

        public string HumidityFormatted
        {
            get
            {
                {
                    // Any value up to 100 shows as a percentage, negatives included; only values
                    // above 100 read "(Invalid)".
                    if (Room_Humidity <= 100)
                    {                        
                        return Room_Humidity.ToString() + "%";                        
                    }
                    else return "(Invalid)";
                }
            }
        }

        public bool IsHumidityModel()
        {
            return Humidity_Model == (int) HumidityModelType.HumidityModel49;
        }

        public string Humidity_SetpointFormatted
        {
            get { return "Set to " + Humidity_Setpoint.ToString() + "%"; }
        }

        public string FilterFormatted
        {
            get
            {
                {
                    // Example: Filter_Hours 120 and Filter_Life 40 give "120 Hours (40%)".
                    return Filter_Hours.ToString() + " Hours (" + Filter_Life.ToString() + "%)";                     
                }
            }
        }

        public string OutputFormatted
        {
            get
            {
                string output = "";
                // Each set bit appends a space and its terminal name in this fixed order, so the
                // text starts with a space: with the Y1 and G bits both set it reads " Y1 G".
                if ((OutputStatus & (int)OutputType.Y1) > 0) output += " Y1";
                if ((OutputStatus & (int)OutputType.Y2) > 0) output += " Y2";
                if ((OutputStatus & (int)OutputType.W1IB) > 0) output += " W1IB";
                if ((OutputStatus & (int)OutputType.W2) > 0) output += " W2";
                if ((OutputStatus & (int)OutputType.AUX) > 0) output += " AUX";
                if ((OutputStatus & (int)OutputType.G) > 0) output += " G";

                // When no listed bit is set, including OutputStatus 0, the text reads "No output".
                if (output.Length == 0)
                    output = "No output";
                return output;
            }
        }

        public string RunTimeFormatted
        {
            get
            {
                return Run_Time.ToString() + " Hours";
            }
        }        

        public string OutdoorTemperatureFormatted
        {
            get
            {
                {
                    // Shown as received with no scale conversion, unlike room and setpoint
                    // temperatures.
                    return Outdoor_Temperature.ToString() + FormattedUnit;
                }
            }
        }

        public string FormattedUnit
        {
            get
            {
                // Always just the degree sign, with no C or F, whatever Temperature_Scale says.
                return "°";
            }
        }

        public bool IsCelsiusTemp{
            get{
                return Temperature_Scale > 0; //1: Celsius, others: Fahrenheit type
            }
        }

        public Color System_ModeColor
        {
            get {
                // Uses System_Mode as currently held; unknown codes such as 255 share black with
                // Off.
                switch (System_Mode)
                {
                    case (int)ModeType.Off:
                        return Color.Black;
                    case (int)ModeType.Heat:
                        return Color.Red;
                    case (int)ModeType.Cool:
                        return Color.Aqua;
                    case (int)ModeType.Auto:
                        return Color.Green;
                    default:
                        return Color.Black;
                }
            }
        }

        public string HeatSetpointFormatted
        {
            get {
                // Setpoints are converted through ItemValueCalculation with the current
                // Temperature_Scale, then given a literal degree sign.
                return  ItemValueCalculation.GetTemperature(Temperature_Scale, Heat_Setpoint, true).ToString() + "°"; 
            }
        }

        public string CoolSetpointFormatted
        {
            get
            {
                return ItemValueCalculation.GetTemperature(Temperature_Scale, Cool_Setpoint, true).ToString() + "°"; 
            }
        }

        /// <summary>
        /// Raises a change notification for each listed formatted property so that bound views read
        /// them again; call it after updating raw fields. It does not reset the first-read flags,
        /// so new MD, CF or RMT text is not parsed again. Alarm_ModeFormatted, OutputFormatted,
        /// Icon, FanSpeedModeFormatted, CanChangeFanSpeedMode and IsCelsiusTemp are not in the
        /// list.
        /// </summary>
        public void RefreshAllFormattedProperties()
        {
            this.RaisePropertyChanged(m => WeatherConditionFormatted);
            this.RaisePropertyChanged(m => System_ModeFormatted);
            this.RaisePropertyChanged(m => Fan_ModeFormatted);
            this.RaisePropertyChanged(m => Schedule_ModeFormatted);
            this.RaisePropertyChanged(m => Vacation_ModeFormatted);
            this.RaisePropertyChanged(m => Lock_ModeFormatted);
            this.RaisePropertyChanged(m => RoomTemperatureFormatted);
            this.RaisePropertyChanged(m => RemoteSensor1TemperatureFormatted);
            this.RaisePropertyChanged(m => RemoteSensor2TemperatureFormatted);
            this.RaisePropertyChanged(m => HumidityFormatted);
            this.RaisePropertyChanged(m => Humidity_SetpointFormatted);
            this.RaisePropertyChanged(m => FilterFormatted);
            this.RaisePropertyChanged(m => RunTimeFormatted);
            this.RaisePropertyChanged(m => OutdoorTemperatureFormatted);
            this.RaisePropertyChanged(m => FormattedUnit);
            this.RaisePropertyChanged(m => System_ModeColor);
            this.RaisePropertyChanged(m => HeatSetpointFormatted);
            this.RaisePropertyChanged(m => CoolSetpointFormatted);
            this.RaisePropertyChanged(m => WeatherTemperatureFormatted);
        }

        /// <summary>
        /// Compares against the upper-cased literals OFF, HEAT and COOL, so matching is exact and
        /// needs upper-case input. Any other string, including null or "Heat", falls to Auto.
        /// </summary>
        public static int SystemModeFromString(string modeName)
        {
            var mode = (int)ModeType.Off;
            if (modeName == "Off".ToUpper()) {
                mode = (int)ModeType.Off;
            } 
            else if (modeName == "Heat".ToUpper())
            {
                mode = (int)ModeType.Heat;
            }
            else if (modeName == "Cool".ToUpper())
            {
                mode = (int)ModeType.Cool;
            }
            else
            {
                mode = (int)ModeType.Auto;
            }
            return mode;
        }

        /// <summary>
        /// Exact, case-sensitive match on Auto, On or Hourly; any other string, including null,
        /// gives Auto, the same as the initial value.
        /// </summary>
        public static int FanModeFromString(string modeName)
        {
            var mode = (int)FanModeType.Auto;
            if(modeName == "Auto")
            {
                mode = (int)FanModeType.Auto;
            }
            else if(modeName == "On")
            {
                mode = (int)FanModeType.On;
            }
            else if(modeName == "Hourly")
            {
                mode = (int)FanModeType.Hourly;
            }
            return mode;
        }
    }
}
