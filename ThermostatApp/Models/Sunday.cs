/*
 * Holds Sunday's schedule as sixteen integers: an hour, a minute, a heat setpoint and a cool
 * setpoint for each of the wake, leave, return and sleep periods. Each value is kept in a private
 * field and exposed through an override of a DayModel property. Its JsonProperty attribute names
 * the JSON key with a "Sunday_" prefix, which Newtonsoft.Json uses for both reading and writing.
 * Getters and setters only pass values through, with no checks or derived values.
 */
using Newtonsoft.Json;

namespace ThermostatApp.Models
{
    /// <summary>
    /// Matches the other day models here member for member; only the key prefix and Title change.
    /// </summary>
    public class Sunday : DayModel
    {
        /// <summary>
        /// Starts at 0 and keeps that value after deserializing JSON that lacks
        /// "Sunday_Leave_Cool_Setpoint".
        /// </summary>
        int leave_Cool_Setpoint;

        /// <summary>
        /// When written out, this becomes "Sunday_Leave_Cool_Setpoint": value; a JSON key without
        /// the day prefix does not reach this property.
        /// </summary>
        [JsonProperty(PropertyName = "Sunday_Leave_Cool_Setpoint")]
        public override int Leave_Cool_Setpoint
        {
            get
            {
                return leave_Cool_Setpoint;
            }
            set
            {
                leave_Cool_Setpoint = value;
            }
        }

        /// <summary>
        /// Any integer is accepted, including negatives, and nothing ties it to the cool setpoint.
        /// </summary>
        int leave_Heat_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Leave_Heat_Setpoint")]
        public override int Leave_Heat_Setpoint
        {
            get
            {
                return leave_Heat_Setpoint;
            }
            set
            {
                leave_Heat_Setpoint = value;
            }
        }

        /// <summary>
        /// With Leave_Minute this gives the leave time, e.g. 8 and 0 read as 8:00. The hour is not
        /// limited to 0 to 23.
        /// </summary>
        int leave_Hour;

        [JsonProperty(PropertyName = "Sunday_Leave_Hour")]
        public override int Leave_Hour
        {
            get
            {
                return leave_Hour;
            }
            set
            {
                leave_Hour = value;
            }
        }

        int leave_Minute;

        [JsonProperty(PropertyName = "Sunday_Leave_Minute")]
        public override int Leave_Minute
        {
            get
            {
                return leave_Minute;
            }
            set
            {
                leave_Minute = value;
            }
        }

        /// <summary>
        /// Return values follow the leave pattern: two setpoints, then an hour and a minute.
        /// </summary>
        int return_Cool_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Return_Cool_Setpoint")]
        public override int Return_Cool_Setpoint
        {
            get
            {
                return return_Cool_Setpoint;
            }
            set
            {
                return_Cool_Setpoint = value;
            }
        }

        int return_Heat_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Return_Heat_Setpoint")]
        public override int Return_Heat_Setpoint
        {
            get
            {
                return return_Heat_Setpoint;
            }
            set
            {
                return_Heat_Setpoint = value;
            }
        }

        int return_Hour;

        [JsonProperty(PropertyName = "Sunday_Return_Hour")]
        public override int Return_Hour
        {
            get
            {
                return return_Hour;
            }
            set
            {
                return_Hour = value;
            }
        }

        int return_Minute;

        [JsonProperty(PropertyName = "Sunday_Return_Minute")]
        public override int Return_Minute
        {
            get
            {
                return return_Minute;
            }
            set
            {
                return_Minute = value;
            }
        }

        /// <summary>
        /// Title is fixed text with no JSON attribute or backing field, and it is the same for
        /// every Sunday instance.
        /// </summary>
        public override string Title => "Sunday";

        int sleep_Cool_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Sleep_Cool_Setpoint")]
        public override int Sleep_Cool_Setpoint
        {
            get
            {
                return sleep_Cool_Setpoint;
            }
            set
            {
                sleep_Cool_Setpoint = value;
            }
        }

        int sleep_Heat_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Sleep_Heat_Setpoint")]
        public override int Sleep_Heat_Setpoint
        {
            get
            {
                return sleep_Heat_Setpoint;
            }
            set
            {
                sleep_Heat_Setpoint = value;
            }
        }

        /// <summary>
        /// Sleep hour and minute form the sleep time; 23 and 45 read as 23:45.
        /// </summary>
        int sleep_Hour;

        [JsonProperty(PropertyName = "Sunday_Sleep_Hour")]
        public override int Sleep_Hour
        {
            get
            {
                return sleep_Hour;
            }
            set
            {
                sleep_Hour = value;
            }
        }

        int sleep_Minute;

        [JsonProperty(PropertyName = "Sunday_Sleep_Minute")]
        public override int Sleep_Minute
        {
            get
            {
                return sleep_Minute;
            }
            set
            {
                sleep_Minute = value;
            }
        }

        /// <summary>
        /// The wake cool setpoint is stored unchanged, like every other value in this class.
        /// </summary>
        int wake_Cool_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Wake_Cool_Setpoint")]
        public override int Wake_Cool_Setpoint
        {
            get
            {
                return wake_Cool_Setpoint;
            }
            set
            {
                wake_Cool_Setpoint = value;
            }
        }

        int wake_Heat_Setpoint;

        [JsonProperty(PropertyName = "Sunday_Wake_Heat_Setpoint")]
        public override int Wake_Heat_Setpoint
        {
            get
            {
                return wake_Heat_Setpoint;
            }
            set
            {
                wake_Heat_Setpoint = value;
            }
        }

        int wake_Hour;

        [JsonProperty(PropertyName = "Sunday_Wake_Hour")]
        public override int Wake_Hour
        {
            get
            {
                return wake_Hour;
            }
            set
            {
                wake_Hour = value;
            }
        }

        /// <summary>
        /// Wake_Minute is the final value. No check keeps it within 0 to 59, so 75 would be stored
        /// as 75.
        /// </summary>
        int wake_Minute;

        [JsonProperty(PropertyName = "Sunday_Wake_Minute")]
        public override int Wake_Minute
        {
            get
            {
                return wake_Minute;
            }
            set
            {
                wake_Minute = value;
            }
        }
    }
}
