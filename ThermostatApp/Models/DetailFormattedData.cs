/*
 * Describes one row of a detail or settings list and the editor info attached to it. The value
 * text is not stored: FormattedValue and FormattedValue2 call the Display delegates on every read,
 * so the row tracks whatever state the delegates capture. ItemValueType picks the delegate and the
 * wording, IsCustom blanks the text, and ID picks the icon file.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;

namespace ThermostatApp.Models
{
    public class DetailFormatted
    {
        public DetailFormatted()
        {
        }
        public string ID {get; set;}
        public string GroupName { get; set; }
        public string Name { get; set; }
        public string Ending { get; set; }
        public Func<int> DisplayValueInt { get; set; }
        public Func<bool> DisplayValueBool { get; set; }
        public Func<string> DisplayValueStr { get; set; }
        public Func<string> DisplayValueStr2 { get; set; }
        public bool IsEditable { get; set; }
        public ValueType ItemValueType { get; set; }
        public UIInfoBase EditUiInfo { get; set; }
        public Func<int, Object> FormattedUpdateValue { get; set; }
        /// <summary>
        /// Any value above zero counts as custom; zero or a negative value lets normal formatting
        /// run.
        /// </summary>
        public int IsCustom {get; set;}
        public string FormattedValue
        {
            get
            {
                // Checked first, so a custom row shows empty text whatever its value type.
                if(IsCustom > 0)
                {
                    return string.Empty;
                }
                // Example: DisplayValueInt returning 72 with Ending "%" gives "72 %". The space is
                // always inserted, so a null or empty Ending leaves a trailing space.
                if (ItemValueType == ValueType.Int)
                {
                    return $"{DisplayValueInt().ToString()} {Ending}";
                }
                else if (ItemValueType == ValueType.String)
                {
                    // The Int, String and OnOff branches call their delegate with no null check,
                    // so it must be set for those types; only Boolean tolerates a missing delegate
                    // and then shows empty text.
                    return DisplayValueStr();
                }
                else if (ItemValueType == ValueType.Boolean)
                {
                    if (DisplayValueBool != null)
                    {
                        if (DisplayValueBool()) { return "Enabled"; } else { return "Disabled"; }
                    }
                    else return string.Empty;
                }
                else if (ItemValueType == ValueType.OnOff)
                {
                    // OnOff reads the same bool delegate as Boolean but words it On/Off rather
                    // than Enabled/Disabled.
                    if (DisplayValueBool()) { return "On"; }
                    else { return "Off"; }
                }
                return string.Empty;
            }
        }
        
        public string FormattedValue2
        {
            get
            {
                // There is no type switch here: the second delegate is always called, so it must
                // be set before this is read.
                return DisplayValueStr2();
            }
        }

        public ImageSource Icon
        {
            get{ return ImageSource.FromFile(GetIconFileName()); }
        }

        public string GetIconFileName()
        {
            // Matching is exact and case-sensitive on ID; the key for applying settings to all
            // thermostats ends in a space, so an ID without that space falls to the default.
            switch (ID)
            {
                case "Filter Life":
                                        return "item1.png";
                case "Compressor Run Time":
                                        return "item2.png";
                case "Remote Sensor 1":
                                        return "item3.png";
                case "Remote Sensor 2":
                                        return "item4.png";
                case "Item5":
                                        return "item5.png";
                case "Thermostat last online":
                                        return "item6.png";
                case "Item7":
                                        return "item7.png";
                case "Item8":
                                        return "item8.png";
                case "Item9":
                                        return "item9.png";
                case "Item10":
                                        return "item10.png";                                                                                                                            
                case "Item11":
                                        return "item11.png";                    
                case "Reset Alarm":
                                        return "item12.png";                    
                case "Weekly Schedule":
                                        return "item13.png";
                case "Item14":
                                        return "item14.png";                    
                case "Item15":
                                        return "item15.png";                    
                case "Vacation Dates":
                                        return "item16.png";                    
                case "Item17":
                                        return "item17.png";
                case "Run on Schedule":
                                        return "item18.png";                    
                case "Item19":
                                        return "item19.png";                    
                case "Item20":
                                        return "item20.png";                    
                case "System Mode":
                                        return "item21.png";                    
                case "Fan Mode":
                                        return "item22.png";
                case "Humidity":
                                        return "item23.png";                    
                case "Item24":
                                        return "item24.png";                    
                case "Item25":
                                        return "item25.png";                    
                case "Away":
                                        return "item26.png";                    
                case "Item27":
                                        return "item27.png";                    
                case "Item28":
                                        return "item28.png";                    
                case "Lock":
                                        return "item29.png";
                case "Apply Settings to All Thermostats ":
                                        return "item5.png";
                case "Thermostat Profile":
                                        return "sett_deviceProfile.png";
                case "Share Thermostat Control":
                                        return "sett_shareDevice.png";
                case "Set Alerts":
                                        return "sett_alerts.png";
                case "Remove Thermostat from Account":
                                        return "sett_removeDevice.png";

                // Unknown or null IDs get item25.png, the same file as the Item25 key.
                default:
                                        return "item25.png";
            }         
        }
    }

        /// <summary>
        /// Base for the editor descriptions held in EditUiInfo; DefaultNewValue is untyped, so
        /// readers must cast it to what the editor expects.
        /// </summary>
        public class UIInfoBase
    {
        public object DefaultNewValue { get; set; }
    }

    /// <summary>
    /// Takes its bounds and RangeList from UIRangeInfo and adds nothing; the switch and on-off
    /// classes below add nothing either, so only their type tells them apart.
    /// </summary>
    public class UINumericEntryInfo : UIRangeInfo
    {

    }
        
    public class UISwitchInfo : UIInfoBase
    {

    }
    public class UIOnOffInfo : UIInfoBase
    {

    }

    public class UIRangeInfo : UIInfoBase
    {
        public int MinValRange { get; set; }
        public int MaxValRange { get; set; }
        /// <summary>
        /// Both bounds zero, the default, means no range; a range whose bounds are both zero or
        /// negative also reads as none.
        /// </summary>
        public bool HasRange { get { return MinValRange > 0 || MaxValRange > 0; } }

        public List<int> RangeList
        {
            // Lists every integer from MinValRange to MaxValRange inclusive and is rebuilt on each
            // read: bounds 60 and 65 give a count of 65 - 60 + 1 = 6, so 60 through 65. Equal
            // bounds give one item and Max one below Min gives an empty list. Any lower Max makes
            // the count negative, which Enumerable.Range rejects with ArgumentOutOfRangeException.
            get { return Enumerable.Range(this.MinValRange, this.MaxValRange - this.MinValRange + 1).ToList(); }
        }
    }
}
