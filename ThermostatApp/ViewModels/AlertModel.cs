/*
 * Wraps an alert setting read from JSON into a bindable list row. AlertModel turns its
 * AlertSetting's enabled flag and value into display text, layout flags and a text colour.
 * UpdateValue writes a picked string back into that setting and raises a change for Value so bound
 * views refresh. Alerts carries the list of settings along with email and mobile fields.
 */
using System;
using ThermostatApp.Models;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    public class AlertModel : ObservableObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string TypeName { get; set; }
        public int AlertItemType { get; set; }
        public AlertValueType ValueType { get; set; }
		public string Value
		{
			get
			{
                if(Setting == null)
                {
                    return string.Empty;
                }
                if(AlertItemType == ViewModels.AlertItemType.Group)
                {
                    return "";
                }
                // Items of type 1 or 2 read as Yes/No switches; any other type shows its value
                // when enabled and Disabled otherwise.
                if(AlertItemType == 1 || AlertItemType == 2)
                {
                    if(Setting.IsEnabled)
                    {
                        return "Yes";
                    }
                    return "No";
                }
                else
                {
                    if(Setting.IsEnabled)
                    {
                        if(ValueType == AlertValueType.Temperature)
                        {
                            // The unit comes from whichever device is currently selected in the
                            // device list, so this text follows that device's unit.
                            return Setting.Value + VMLocator.DeviceListVM.SelectedDevice.FormattedUnit;
                        } 
                        if (ValueType == AlertValueType.Time)
                        {
                            // Setting.Value must parse as an int here or int.Parse throws; "1"
                            // gives "1 Hour" and "3" gives "3 Hours".
                            return Setting.Value + (int.Parse(Setting.Value) > 1 ? " Hours" : " Hour");
                        }
                        if(TypeName != AlertSetting.CHANGE_FILTER)
                        {
                            return Setting.Value;
                        }
                        // Change-filter alerts show only on/off, never their stored value.
                        return "Enabled";
                        
                    }
                    return "Disabled";
                }
			}
		}

		/// <summary>
		/// OneLine and TwoLine are always opposites, so types 1 and 2 get single-line rows.
		/// </summary>
		public bool OneLine
		{
			get
			{
                if (AlertItemType == 1 || AlertItemType == 2)
                {
					return true;
                }
                return false;
			}
		}

		public bool TwoLine
		{
			get
			{
				if (AlertItemType == 1 || AlertItemType == 2)
				{
					return false;
				}
				return true;
			}
		}

        public Color TextColor
        {
			get
			{
				if (AlertItemType == 1 || AlertItemType == 2)
				{
					return Color.Black;
				}
				return Color.FromHex("FF4B4B4B");
			}
        }

		public void UpdateValue(string val)
		{
            // Only the exact strings "Disabled" or "No" turn the alert off; any other string
            // enables it.
            if(val == "Disabled" || val == "No")
            {
				Setting.Enabled = 0;
            }
            else
            {
                Setting.Enabled = 1;
                // Only type 3 items other than change-filter store the picked string as their
                // value.
                if(AlertItemType == 3 && TypeName != AlertSetting.CHANGE_FILTER)
                {
                    Setting.Value = val;
                }
            }
            this.RaisePropertyChanged(v => Value);
		}

        public void RefreshValue()
        {
			this.RaisePropertyChanged(v => Value);
        }

        /// <summary>
        /// Starts as an empty setting, so Value only returns an empty string if Setting is later
        /// set to null.
        /// </summary>
        public AlertSetting Setting { get; set; } = new AlertSetting();
    }

    
    public class Alerts : ResponseBase
    {
        public Alerts()
        {
        }

        public System.Collections.Generic.List<AlertSetting> alerts { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
    }

	public class AlertSetting
	{
		public const string CHANGE_FILTER = "CHANGE_FILTER";
		public const string FAIL_TO_COOL = "FAIL_TO_COOL";
		public const string FAIL_TO_HEAT = "FAIL_TO_HEAT";
		public const string HIGH_SET_POINT = "HIGH_SET_POINT";
		public const string HIGH_TEMP = "HIGH_TEMP";
		public const string LOW_SET_POINT = "LOW_SET_POINT";
		public const string LOW_TEMP = "LOW_TEMP";

        [JsonProperty("alert_type")]
        public string Type { get; set; }

        [JsonProperty("enabled")]
        public int Enabled { get; set; }

        /// <summary>
        /// The value is kept as the raw string from nValue, and the Value getter formats it for
        /// display.
        /// </summary>
        [JsonProperty("nValue")]
        public string Value { get; set; }

        /// <summary>
        /// IsEnabled is derived and left out of JSON; only Enabled equal to 1 counts as on.
        /// </summary>
        [JsonIgnore]
        public bool IsEnabled { get { return Enabled == 1; } }

        public int AlertItemType;
    }

}
