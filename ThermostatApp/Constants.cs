/*
 * Holds the app's fixed values in one place: the cloud API base address and the local device
 * addresses, the action names sent to the server, page labels and messages, and the integer codes
 * for mode, fan, schedule and day period. Every member is static, so callers read Constants.X with
 * no instance. Most members are const and fixed at compile time, including several built from
 * AppEnterprise constants, so brand-dependent values are chosen when the app is built, not at run
 * time. A few string members are plain static fields and can be reassigned while the app runs.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Net.Http;

namespace ThermostatApp
{
    /// <summary>
    /// Has only static and const members, so an instance would hold nothing; every value is read
    /// through the type name, as in Constants.BaseUrl.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Declared static rather than const, like the push keys and the local device addresses
        /// below, so code can reassign it while the app runs and every later read sees the new
        /// value, whereas const members are copied into their callers when those are compiled.
        /// </summary>
        public static string BaseUrl = "https://www.thermocloud.example/lorbefen/api/call";

        public static string PUSH_DEVICE_TOKEN_KEY = "PushDeviceToken";
        public static string GoogleApiConsoleSenderID = "YOUR_GCM_SENDER_ID";
        public static string PUSH_NOTIFICATION_DATA_KEY = "_pushData";

        /// <summary>
        /// Being const, a test such as if (PUSH_NOTIFICATION_ENABLED) is settled by the compiler:
        /// the other branch becomes unreachable, and changing the value takes effect only after a
        /// rebuild.
        /// </summary>
        public const bool PUSH_NOTIFICATION_ENABLED = true;

        //This is to simply Push Notification test. If true, notification would be out of app's control.
        public const bool PUSH_NOTIFICATION_MESSAGE_PAGE = false;

        /// <summary>
        /// The Android and iOS identifiers differ only in the case of one letter, so an ordinal
        /// comparison treats them as two different strings.
        /// </summary>
        public const string I3_APP_ID_ANDRIOD = "com.icmcontrols.i3";
        public const string I3_APP_ID_IOS = "com.icmcontrols.I3";
        public const string DORRITOR_APP_ID = "com.icmcontrols.i3.dorritor";

        /// <summary>
        /// Kept as text, not a number; compared as strings, "100" sorts before "24", so parse it
        /// before ordering versions.
        /// </summary>
        public const string APP_VERSION = "24";

        /// <summary>
        /// Resolved at compile time, which the compiler allows only because AppEnterprise.appBrand
        /// is itself a constant. The I3 brand gets I3_APP_ID_ANDRIOD rather than I3_APP_ID_IOS, and
        /// any other brand value gets DORRITOR_APP_ID.
        /// </summary>
        public const string APP_ID = (AppEnterprise.appBrand == AppEnterprise.AppType.I3)? I3_APP_ID_ANDRIOD: DORRITOR_APP_ID;

        /// <summary>
        /// The same two addresses are written again in LEGAL_AGR_URL_I3 and LEGAL_AGR_URL_DORRITOR
        /// below, so an address change has to be made in both places.
        /// </summary>
        public const string LEGAL_AGR_URL = (AppEnterprise.appBrand == AppEnterprise.AppType.I3) ? "https://www.thermocloud.example/user/index.php/termsofuse" : 
           "https://dorritor.thermocloud.example/user/index.php/termsofuse-dorritor";

        /// <summary>
        /// Unlike LEGAL_AGR_URL, which holds only the built brand's address, both of these are
        /// present in every build, so code can choose either one at run time.
        /// </summary>
        public const string LEGAL_AGR_URL_I3 = "https://www.thermocloud.example/user/index.php/termsofuse";
        public const string LEGAL_AGR_URL_DORRITOR = "https://dorritor.thermocloud.example/user/index.php/termsofuse-dorritor";

        public const string USER_COOKIE_KEY = "USER_KEY";

        public const int REQUEST_TIMEOUT = 10;


        public const string USER_LOGIN_RESOURCE = "";
        public const string USER_SIGNUP_RESOURCE = "";
        public const string USER_PROFILE_RESOURCE = "";
        public const string USER_CHANGE_PASSWORD_RESOURCE = "";
        public const string USER_CHANGE_EMAIL_RESOURCE = "";
        public const string USER_FORGOT_USERNAME_RESOURCE = "";
        public const string USER_RESET_PASSWORD_REQUEST_RESOURCE = "";
        public const string USER_SET_NEW_PASSWORD_RESOURCE = "";

        public const string DEVICE_LIST_RESOURCE = "";
        public const string DEVICE_DETAILS_RESOURCE = "";
        public const string DEVICE_CHANGE_PROFILE_RESOURCE = "";
        public const string DEVICE_APPLY_CHANGES_RESOURCE = "";
        public const string DEVICE_REMOVE_RESOURCE = "";
        /// <summary>
        /// These device addresses use plain HTTP to fixed private-network hosts instead of BaseUrl,
        /// so they answer only while the phone is on that local network; the scan address sits in a
        /// different subnet from the two above.
        /// </summary>
        public static string ADD_DEVICE_CONNECT_ITEMS_RESOURCE = "http://192.168.1.1/availablenetworks.json";
        public static string ADD_DEVICE_CONNECT_CODE_RESOURCE = "http://192.168.1.1";

        public static string INVENTEK_SCAN_URL = "http://192.168.10.1/ws?SCAN";

        public const string ADD_DEVICE_ADD1_RESOURCE = "";
        public const string ADD_DEVICE_ADD2_RESOURCE = "";
        public const string HISTORY_DATA_RESOURCE = "";
        public const string DEVICE_SHARE_RESOURCE = "";
        public const string DEVICE_GET_ALERT_RESOURCE = "";
        public const string DEVICE_SET_ALERT_RESOURCE = "";
        public const string DEVICE_ADD_SHARED_USER_RESOURCE = "";
        public const string DEVICE_SCHEDULE_CHANGES_RESOURCE = "";

        /// <summary>
        /// ACTION_CONNECT_ITEMS is all lower case while ACTION_CONNECT_CODE starts with a capital,
        /// so any code matching these by exact text must keep that spelling.
        /// </summary>
        public const string ACTION_CONNECT_ITEMS = "items";
        public const string ACTION_CONNECT_CODE = "Add";

        /// <summary>
        /// ACTION_DEVICE_PROFILE and ACTION_ADD_DEVICE2 hold the same text, so a request built with
        /// either one sends the same action.
        /// </summary>
        public const string ACTION_DEVICE_PROFILE = "thermostatSetProfile";
        public const string ACTION_DEVICE_DETAILS = "thermostatGetDetail";
        public const string ACTION_DEVICE_REMOVE = "removeThermostat";
        public const string ACTION_DEVICE_CHANGE_DETAIL = "thermostatSetFields";
        public const string ACTION_DEVICE_CHANGE_SCHEDULE = "thermostatSetSchedule";
        public const string ACTION_DEVICE_CHANGE_SETPOINT = "thermostatSetModeData";
        public const string ACTION_DEVICE_LIST = "getThermostats";

        public const string ACTION_LOGIN = "login";
        public const string ACTION_FORGOT_USERNAME = "accountForgetUserName";
        /// <summary>
        /// ACTION_NEW_PASSWORD and ACTION_RESET_PASSWORD carry the same action text, so a request
        /// cannot be told apart by this value alone.
        /// </summary>
        public const string ACTION_NEW_PASSWORD = "accountResetPassword";
        public const string ACTION_RESET_PASSWORD = "accountResetPassword";

        public const string ACTION_GET_SHARE = "thermostatGetShareWith";
        /// <summary>
        /// Most get and set pairs differ only in Get versus Set, but the alert pair also differs in
        /// the final s (thermostatGetAlerts against thermostatSetAlert), so neither can be built
        /// from the other by swapping that word.
        /// </summary>
        public const string ACTION_GET_ALERTS = "thermostatGetAlerts";
        public const string ACTION_SET_ALERTS = "thermostatSetAlert";
        public const string ACTION_ADD_SHARED_USER = "thermostatSetShareWith";

        public const string ACTION_SIGNUP = "createUser";
        public const string ACTION_SAVE_PROFILE = "account";
        public const string ACTION_SAVE_PASSWORD = "accountChangePassword";
        public const string ACTION_SAVE_EMAIL = "accountChangeEmail";

        public const string ACTION_ADD_DEVICE1 = "addThermostat";
        public const string ACTION_ADD_DEVICE2 = "thermostatSetProfile";
        public const string ACTION_GET_VACATION_SCHEDULE = "thermostatGetVacationSchedule";
        public const string ACTION_SET_VACATION_SCHEDULE = "thermostatSetVacationSchedule";


        public const string ACTION_SET_DEVICE_TOKEN = "setDeviceToken";
        public const string ACTION_SET_BLOCK = "thermostatSetBlock";


        public const string ACTION_GET_ALERT_METHOD = "thermostatGetAlertMethod";
        public const string ACTION_SET_ALERT_METHOD = "thermostatSetAlertMethod";

        public const string PARAMETER_DEVICE_LIST_SPECIAL_HOLDER = "special parameter holder";
        /// <summary>
        /// A JSON array of three strings kept as finished text, with its quotes escaped for C#; a
        /// JSON parser such as Newtonsoft.Json reads it back as a three-element string array only
        /// while it stays valid JSON.
        /// </summary>
        public const string PARAMETER_DEVICE_LIST_ADDITIONAL_FIELDS = "[\"MD\",\"CF\",\"RMT\"]";
        public const string SERVER_TOKEN_ERROR_WORDS_1 = "token";
        public const string SERVER_TOKEN_ERROR_WORDS_2 = "user";
        public const string PLEASE_LOGOUT = "Please log out first then login again.";

        public const string API_ADMIN_TOKEN_VALUE = "YOUR_ADMIN_TOKEN";
        public const string COPY_DEVICE_SETTINGS_TO_RESOURCE = "58583791120000d017c8af09";

        public const int SEARCHING_SSID_TIME_OUT = 180;

        #region Device Detail page - Item Label text

        /// <summary>
        /// Group headings on the device detail page; the DEVICE_DETAIL item names that follow are
        /// the row labels under them.
        /// </summary>
        public const string DEVICE_DETAIL_GROUP_STATUS = "Operation Status";
        public const string DEVICE_DETAIL_GROUP_ALARM = "Alarm";
        public const string DEVICE_DETAIL_GROUP_SETTINGS = "System Settings";
        public const string DEVICE_DETAIL_GROUP_LOCK = "Lock / Unlock";
        public const string DEVICE_DETAIL_GROUP_SCHEDULE = "Schedule";
        public const string DEVICE_DETAIL_GROUP_DEVICE_SETTINGS = "Device Settings";

        public const string DEVICE_DETAIL_FILTER = "Filter Life";
        public const string DEVICE_DETAIL_RUNTIME = "Compressor Run Time";
        public const string DEVICE_DETAIL_REMOTE_SENSOR_1 = "Remote Sensor 1";
        public const string DEVICE_DETAIL_REMOTE_SENSOR_2 = "Remote Sensor 2";
        /// <summary>
        /// The item constants keep a numbered order: named entries take the place of a missing
        /// number, so DEVICE_DETAIL_SCH_MODE, sitting between ITEM17 and ITEM19, is item 18.
        /// </summary>
        public const string DEVICE_DETAIL_ITEM5 = "Item5";
        public const string DEVICE_DETAIL_ITEM6 = "Thermostat last online";
        public const string DEVICE_DETAIL_ITEM7 = "Item7";
        public const string DEVICE_DETAIL_ITEM8 = "Item8";
        public const string DEVICE_DETAIL_ITEM9 = "Item9";
        public const string DEVICE_DETAIL_ITEM10 = "Item10";
        public const string DEVICE_DETAIL_ITEM11 = "Item11";


        public const string DEVICE_DETAIL_ALARM_RESET = "Reset Alarm";

        public const string DEVICE_DETAIL_SCHEDULE = "Weekly Schedule";
        public const string DEVICE_DETAIL_ITEM14 = "Item14";
        public const string DEVICE_DETAIL_ITEM15 = "Item15";

        public const string DEVICE_DETAIL_VACATIONS = "Vacation Dates";
        public const string DEVICE_DETAIL_ITEM17 = "Item17";

        public const string DEVICE_DETAIL_SCH_MODE = "Run on Schedule";
        public const string DEVICE_DETAIL_ITEM19 = "Item19";
        public const string DEVICE_DETAIL_ITEM20 = "Item20";

        public const string DEVICE_DETAIL_MODE = "System Mode";
        public const string DEVICE_DETAIL_FAN = "Fan Mode";
        public const string DEVICE_DETAIL_HUMIDITY = "Humidity";
        public const string DEVICE_DETAIL_ITEM24 = "Item24";
        public const string DEVICE_DETAIL_ITEM25 = "Item25";

        public const string DEVICE_DETAIL_VACATION_ENABLED = "Away";
        public const string DEVICE_DETAIL_ITEM27 = "Item27";
        public const string DEVICE_DETAIL_ITEM28 = "Item28";

        public const string DEVICE_DETAIL_LOCK_ENABLED = "Lock";

        /// <summary>
        /// Its text ends in a space, so it equals only strings that keep that trailing space; a
        /// trimmed copy will not match.
        /// </summary>
        public const string DEVICE_SETTING_1 = "Apply Settings to All Thermostats ";
        public const string DEVICE_SETTING_2 = "Thermostat Profile";
        public const string DEVICE_SETTING_3 = "Share Thermostat Control";
        public const string DEVICE_SETTING_4 = "Set Alerts";
        public const string DEVICE_SETTING_5 = "Remove Thermostat from Account";


        /// <summary>
        /// Unit texts with no leading space; the temperature one is only the degree sign, with no C
        /// or F, and ENDING_TIME is the word Min rather than a symbol.
        /// </summary>
        public const string ENDING_TEMPERATURE = "°";
        public const string ENDING_PRESSURE = "PSI";
        public const string ENDING_VOLTAGE = "V";
        public const string ENDING_CURRENT = "A";
        public const string ENDING_PERCENTAGE = "%";
        public const string ENDING_TIME = "Min";
        public const string ENDING_S = "S";


        /// <summary>
        /// Display words for yes/no, enabled/disabled and on/off values; On and Off are also reused
        /// as mode, fan and schedule texts below, so a text alone does not tell which setting it
        /// came from.
        /// </summary>
        public const string ITEM_VALUE_YES = "Yes";
        public const string ITEM_VALUE_NO = "No";

        public const string ITEM_VALUE_ENABLED = "Enabled";
        public const string ITEM_VALUE_DISABLED = "Disabled";

        public const string ITEM_VALUE_ON = "On";
        public const string ITEM_VALUE_OFF = "Off";

        public const string ITEM_VALUE_NORMAL = "Normal";
        public const string ITEM_VALUE_LOW = "Low";
        public const string ITEM_VALUE_VERYLOW = "Very Low";

        public const string ITEM_VALUE_ERROR = "Error";


        /// <summary>
        /// Mode codes run 0 to 3 in the order off, cool, heat, auto, while the TEXT_MODE names
        /// below are listed off, heat, cool, auto, so map codes to text by name and not by
        /// position: code 1 is TEXT_MODE_COOL, not the second text listed.
        /// </summary>
        public const int CONSTANT_DB_VALUE_MODE_OFF = 0;//db value for mode "off"
        public const int CONSTANT_DB_VALUE_MODE_COOL = 1;//db value for mode "cool"
        public const int CONSTANT_DB_VALUE_MODE_HEAT = 2;//db value for mode "heat"
        public const int CONSTANT_DB_VALUE_MODE_AUTO = 3;//db value for mode "auto"

        public const string TEXT_MODE_OFF = "Off";
        public const string TEXT_MODE_HEAT = "Heat";
        public const string TEXT_MODE_COOL = "Cool";
        public const string TEXT_MODE_AUTO = "Auto";

        /// <summary>
        /// Here the TEXT_FAN names follow the same order as the codes, and TEXT_FAN_AUTO has the
        /// same text as TEXT_MODE_AUTO, so the word Auto alone does not say whether fan or mode is
        /// meant.
        /// </summary>
        public const int CONSTANT_DB_VALUE_FAN_AUTO = 0;//db value for fan "auto"
        public const int CONSTANT_DB_VALUE_FAN_ON = 1;//db value for fan "on"
        public const int CONSTANT_DB_VALUE_FAN_HOURLY = 2;//db value for fan "hourly"

        public const string TEXT_FAN_AUTO = "Auto";
        public const string TEXT_FAN_ON = "On";
        public const string TEXT_FAN_HOURLY = "Hourly";


        /// <summary>
        /// On is 0 and Off is 1, the reverse of a true/false reading, so a stored 0 means the
        /// schedule runs; 2 selects vacation and falls outside any two-way on/off test.
        /// </summary>
        public const int CONSTANT_DB_VALUE_SCHEDULE_ON = 0;//db value for "enableSchedule" item. Use schedule option is "On"
        public const int CONSTANT_DB_VALUE_SCHEDULE_OFF = 1;//db value for "enableSchedule" item. Use schedule option is "Off"
        public const int CONSTANT_DB_VALUE_SCHEDULE_VACATION = 2;//db value for "enableSchedule" item. Use schedule option is "Vacation"

        public const string TEXT_SCHEDULE_ON = "On";
        public const string TEXT_SCHEDULE_OFF = "Off";
        public const string TEXT_SCHEDULE_VACATION = "Vacation";

        /// <summary>
        /// A day is split into four periods numbered 0 to 3 in the order wake, leave, return,
        /// sleep; for example the return period is 2, and any value above 3 matches none of them.
        /// </summary>
        public const int CONSTANT_DB_VALUE_PERIOD_WAKE = 0;//db value for "dayPeriod", "dayOfWeek" item. Wake period setting
        public const int CONSTANT_DB_VALUE_PERIOD_LEAVE = 1;//db value for "dayPeriod", "dayOfWeek" item. Leave period setting
        public const int CONSTANT_DB_VALUE_PERIOD_RETURN = 2;//db value for "dayPeriod", "dayOfWeek" item. Return period setting
        public const int CONSTANT_DB_VALUE_PERIOD_SLEEP = 3;//db value for "dayPeriod", "dayOfWeek" item. Sleep period setting

        public const int CONSTANT_DB_VALUE_OEM_DK = 1;
        public const int CONSTANT_DB_VALUE_OEM_DK_MULTI_SPEEDS = 2;
        public const int CONSTANT_DB_VALUE_H_MODEL = 49;

        #endregion


        #region Device Detail Modify(Change Value) page's - Label text


        /// <summary>
        /// Each LABEL_CHANGE_DETAILn is the help line for the nth device detail item above: 12 is
        /// the alarm reset, 18 the schedule mode, 26 the away setting and 29 the lock, and these
        /// four are the only ones with their own text.
        /// </summary>
        public const string LABEL_CHANGE_DETAIL1 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL2 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL3 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL4 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL5 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL6 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL7 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL8 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL9 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL10 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL11 = "Help text to be added here...";

        public const string LABEL_CHANGE_DETAIL12 = "Reset alarm condition";


        public const string LABEL_CHANGE_DETAIL13 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL14 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL15 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL16 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL17 = "Help text to be added here...";


        public const string LABEL_CHANGE_DETAIL18 = "Follow the 7-day schedule";
        public const string LABEL_CHANGE_DETAIL19 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL20 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL21 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL22 = "Help text to be added here...";

        public const string LABEL_CHANGE_DETAIL23 = "Help text to be added here...";

        public const string LABEL_CHANGE_DETAIL24 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL25 = "Help text to be added here...";

        public const string LABEL_CHANGE_DETAIL26 = "Run vacation mode";
        public const string LABEL_CHANGE_DETAIL27 = "Help text to be added here...";
        public const string LABEL_CHANGE_DETAIL28 = "Help text to be added here...";

        public const string LABEL_CHANGE_DETAIL29 = "Disable local control";


        #endregion


        #region Change Email, Password pages' label text

        public const string LABEL_CHANGE_EMAIL = "Help text to be added here...";
        public const string LABEL_CHANGE_PASSWORD = "Help text to be added here...";


        #endregion


        #region RESET PASSWORD REQUEST pages' label text

        public const string LABEL_RESET_PASSWORD_REQUEST = "Help text to be added here...";
        public const string LABEL_RESET_PASSWORD_REQUEST2 = "Help text to be added here...";

        #endregion


        #region About Page label text

        public const string LABEL_ABOUT = "About and Help";
        /// <summary>
        /// Both come from AppEnterprise constants, so the app name and the SSID prefix are fixed
        /// per brand at compile time and cannot be changed while the app runs.
        /// </summary>
        public const string LABEL_APP_NAME = AppEnterprise.appName;

        public const string SSID_START = AppEnterprise.SSIDPrefix;

        /// <summary>
        /// MSG_NO_INTERNET_MESSAGE and MSG_INTERNET_ISSUE cover different cases: the first says no
        /// network is present, the second that the server could not be reached over a connection.
        /// </summary>
        public const string MSG_NO_INTERNET_MESSAGE = "Not connected to the internet. Please check your network settings.";

        public const string MSG_UNHANDLED_ERROR = "Error occurred. Please try again later. If problem persists, please contact us.";

        public const string MSG_INTERNET_ISSUE = "Failed to communicate with the server. Please check your internet connection and try again.";

        /// <summary>
        /// The two network-switch messages give opposite advice: the first asks for its option to
        /// be enabled, the second for its option to be disabled.
        /// </summary>
        public const string MSG_ENABLE_SMARTSWITCH =
            "You may need to ensure that Smart Network Switch option is enabled on the phone.";

        public const string MSG_ENABLE_AUTOSWITCH =
            "You may need to ensure that Auto Network Switch option is disabled on the phone.";

        public const string MSG_ENABLE_GPS = "Please enable Location service on your device in order to continue.";

        public const string MSG_FIELD_REQUIRED = "Please complete all the fields in red to continue.";

        public const string MSG_SET_VALUE = "Please set new value.";

        public const string MSG_ENTER_CODE = "Please enter the code.";

        public const string MSG_OLD_INFO1 = "Information is not current. Device has been offline.";

        public const string MSG_OLD_INFO2 = "Cannot apply your change. Device has been offline.";

        public const string MSG_SIGNOUT = "Are you sure you want to log out?";

        public const string MSG_PASSWORD_ERROR = "Password must be at least 6 characters long.";

        public const string MSG_PASSWORD_ERROR2 = "Confirm Password and Password must match.";

        /// <summary>
        /// MSG_EMAIL_ERROR names the Email field and MSG_EMAIL_ERROR2 the New Email field, so pick
        /// the one that matches the field label on the page.
        /// </summary>
        public const string MSG_EMAIL_ERROR = "Confirm Email and Email must match.";

        public const string MSG_EMAIL_ERROR2 = "Confirm Email and New Email must be equal.";

        public const string MSG_REMOVE_QUESTION = "Are you sure want to remove this Device?";

        public const string MSG_NO_HOSTORY = "This device doesn't yet have any history data.";

        /// <summary>
        /// A composite format string with two slots, the lower bound first:
        /// string.Format(MSG_INCORRECT_RANGE, 45, 90) gives "Please enter an integer value that is
        /// between 45 and 90 range."
        /// </summary>
        public const string MSG_INCORRECT_RANGE = "Please enter an integer value that is between {0} and {1} range.";

        public const string MSG_INCORRECT_INTEGER = "Please enter an integer value.";

        public const string MSG_EMAIL_INVALID = "Email format is incorrect";


        /// <summary>
        /// Uses \r\n for every line break and numbers the add-a-thermostat steps (1) to (4); steps
        /// 1 and 4 send the user to menu entries by their quoted names, so renaming those menu
        /// items leaves this text out of date.
        /// </summary>
        public const string LABEL_ABOUT1 = "Key features of the thermostat app:\r\n" +
                                        "\r\n" +
                                        "* Control thermostat from anywhere.\r\n" +
                                        "* Set and receive alerts for things such as failed to cool or heat.\r\n" +
                                        "* Visual confirmation of connection status.\r\n" +
                                        "* Unlock/lock thermostat remotely.\r\n" +
                                        "* Apply settings to all thermostats within account.\r\n" +
                                        "* Add/edit vacation and schedule times.\r\n"+

                                        "\r\nTo add a thermostat to your account:\r\n" +
                                        "\r\n(1) From the menu; select \"Add thermostat to account\"" +
                                        "\r\n(2) Fill in all of the parameters\r\n" +
                                        "(3) Select add.\r\n" +
                                        "(4) From the menu; select \"Connect thermostat to router.\" Follow instructions on" +
                                        " the following screens." +
                                        "\r\n\r\n";


        /// <summary>
        /// Written as question-and-answer pairs separated by blank lines; answers quote screen and
        /// setting names such as "My thermostats" and "Run on Schedule", and the latter equals
        /// DEVICE_DETAIL_SCH_MODE, so a rename there leaves this text out of step.
        /// </summary>
        public const string LABEL_ABOUT2A = "Frequently questioned answers:" +
                                           "\r\n\r\n" +
                                           "Q. How do I remove a thermostat from my account?" +
                                           "\r\n\r\n" +
                                           "A. Go to \"My thermostats\", choose thermostat to be removed, go to settings" +
                                           " (upper right corner), and select remove thermostat from account." +
                                           "\r\n\r\n" +
                                           "Q. How do I connect the thermostat to the internet?" +
                                           "\r\n\r\n" +
                                           "A. Go to \"Connect thermostat to router\" follow instructions on the following" +
                                           " screens." +
                                           "\r\n\r\n" +
                                           "Q. How do I enable/disable the programmed schedule?" +
                                           "\r\n\r\n" +
                                           "A. Select thermostat from \"My thermostats\", settings (upper right corner)," +
                                           " \"Run on Schedule\", turn schedule on or off and select \"done\"." +
                                           "\r\n\r\n" +
                                           "Q. Is the Fan supposed to be in Auto, On, or Hourly mode?" +        
                                           "\r\n\r\n" +
                                           "A. If you want the Fan to come on only when there is a call for heating or cooling, " +
                                           "use Auto Mode. For continuous fan operation use the ON mode. Please refer to the" +
                                           " manual for Hourly Fan options." +
                                           "\r\n\r\n" +
                                           "Q. What is a thermostat's SSID#?\r\n\r\n" +
                                           "A. It is the Identification number which is printed on a" +
                                           " label affixed to the thermostat and appears on the Mobile device in the list of available " +
                                           "networks when the thermostat is being provisioned to a Router." +
                                           " This ID Identifies the thermostat being connected." +
                                           "\r\n\r\n" +
                                           "Q. What is the Thermostat ID?\r\n" +
                                           "\r\n" +
                                           "A. The thermostat ID is printed on a label affixed to the thermostat. This identifies the " +
                                           "thermostat and is used to add the thermostat to an account." + "\r\n";



        /// <summary>
        /// Continues the question list from LABEL_ABOUT2A; 2A ends with one \r\n and this part ends
        /// with two.
        /// </summary>
        public const string LABEL_ABOUT2B = "Q. What if I forget my password?\r\n" +
                                         "\r\n" +
                                         "A. You can change your password from the account profile in the App." +
                                         "\r\n\r\n" +
                                         "Q. What if my e-mail changes?" +
                                         "\r\n\r\n" +
                                         "A. You can change your e-mail from the account profile in the App." +
                                         "\r\n\r\n" +
                                         "Q. Can more than one person access my thermostats?" +
                                         "\r\n\r\n" +
                                         "A. You can authorize other users to share the control of the thermostats on the App." +
                                         "\r\n\r\n";

        /// <summary>
        /// Taken whole from AppEnterprise.LABEL_ABOUT3A, so the last about text changes with the
        /// brand at compile time.
        /// </summary>
        public const string LABEL_ABOUT3 =
               AppEnterprise.LABEL_ABOUT3A
               ;
        #endregion

        
        /// <summary>
        /// Titles that accompany the message texts above; each is a short heading, such as
        /// MSG_TITLE_INCORRECT_VALUE alongside MSG_INCORRECT_RANGE.
        /// </summary>
        public const string MSG_TITLE_ADDDEVICE = "Add Device";
        public const string MSG_TITLE_INVALIDFIELDS = "Invalid Fields";
        public const string MSG_TITLE_INVALID_PASSWORD = "Invalid Password";
        public const string MSG_TITLE_INVALID_EMAIL = "Invalid Email";
        public const string MSG_TITLE_ERROR = "Error";
        public const string MSG_TITLE_INCORRECT_VALUE = "Incorrect value";
        public const string MSG_TITLE_CONFIRM = "Confirm Action";
        public const string MSG_TITLE_CHART_DATA = "Confirm Action";

       
    }
}
