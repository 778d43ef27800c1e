/*
 * Holds one vacation as two DateTime values and splits each into a date part and a time-of-day
 * part for separate pickers. Each part setter rebuilds the whole value from the new part and the
 * other, unchanged part, so editing the date keeps the time and the reverse. Members marked
 * JsonIgnore stay out of the serialized form, and only IsNameValid raises PropertyChanged.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace ThermostatApp.Models
{
    /// <summary>
    /// One vacation: its name and its start and end, kept as the server sends them ("name", "start",
    /// "end") and edited as separate dates and times of day.
    /// </summary>
    public class VacationSchedule : ObservableObject
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "start")]
        public DateTime Start { get; set; } = DateTime.Today;
        [JsonProperty(PropertyName = "end")]
        public DateTime End { get; set; } = DateTime.Today;

        bool isNameValid = true;
        [JsonIgnore]
        public bool IsNameValid
        {
            get { return isNameValid; }
            set { isNameValid = value; RaisePropertyChanged(v => IsNameValid); }
        }

        [JsonIgnore]
        public bool Remove { get; set; }

        [JsonIgnore]
        public DateTime StartDate
        {
            get { return Start.Date; }
            // Example: Start at 8:30 and a picked value of the 12th at 14:00 gives the 12th at
            // 8:30, because .Date drops the picked time.
            set { Start = value.Date + Start.TimeOfDay; }
        }
        [JsonIgnore]
        public TimeSpan StartTime
        {
            get { return Start.TimeOfDay; }
            set { Start = Start.Date + value; }
        }
        [JsonIgnore]
        public DateTime EndDate
        {
            get { return End.Date; }
            set { End = value.Date + End.TimeOfDay; }
        }
        [JsonIgnore]
        public TimeSpan EndTime
        {
            get { return End.TimeOfDay; }
            set { End = End.Date + value; }
        }

        [JsonIgnore]
        public DateTime StartDateTime => Start;
        [JsonIgnore]
        public string DateInterval => $"{Start:MM/dd/yyyy h:mm tt} - {End:MM/dd/yyyy h:mm tt}";
        [JsonIgnore]
        public Color System_ModeColor => Color.FromHex("#FF929292");
    }
}
