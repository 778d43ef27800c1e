/*
 * Flat holder for one thermostat's state, with a block of integer status fields followed by the
 * weekly schedule as one integer per day, period and item. Every member is a plain auto-property
 * with no conversion or validation, and no attribute renames any of them, so each property name is
 * the key a name-based serializer maps. The schedule uses 7 days × 4 periods × 4 items = 112
 * properties.
 */
namespace ThermostatApp.Models
{
    /// <summary>
    /// The thermostat's state fields as the server sends them: status first, then the weekly schedule as
    /// &lt;Day&gt;&lt;Period&gt;&lt;Item&gt; (days M T W TH F SA SU; periods Wake, Leave, Return, Sleep; items Hour,
    /// Minute, Heat and Cool setpoint).
    /// </summary>
    public class DeviceState
    {
        /// <summary>
        /// Status values stay raw ints with no enum typing or range check; any field left unset
        /// stays 0.
        /// </summary>
        public int MD { get; set; }
        public int CF { get; set; }
        public int RMT { get; set; }
        public int HST { get; set; }
        public int CST { get; set; }
        public int FAN { get; set; }
        public int HUST { get; set; }
        public int SCH { get; set; }
        public int VACST { get; set; }
        public int LKD { get; set; }
        public int MXH { get; set; }
        public int MNH { get; set; }
        public int DB { get; set; }
        public int GEN14 { get; set; }
        public int GEN15 { get; set; }
        public int GEN16 { get; set; }
        public int GEN17 { get; set; }
        public int RMH { get; set; }
        public int F100H { get; set; }
        public int F1H { get; set; }
        public int FLT { get; set; }
        public int OUTST { get; set; }
        public int GEN0 { get; set; }
        public int GEN9 { get; set; }
        public int GEN10 { get; set; }
        public int GEN11 { get; set; }
        public int MODEL5 { get; set; }
        public int MODEL10 { get; set; }

        /// <summary>
        /// Monday's Wake period: MWH is the hour, MWM the minute, MWHT the heat setpoint and MWC
        /// the cool setpoint.
        /// </summary>
        public int MWH { get; set; } public int MWM { get; set; } public int MWHT { get; set; } public int MWC { get; set; }
        public int MLH { get; set; } public int MLM { get; set; } public int MLHT { get; set; } public int MLC { get; set; }
        public int MRH { get; set; } public int MRM { get; set; } public int MRHT { get; set; } public int MRC { get; set; }
        /// <summary>
        /// The suffix tells hour from heat: MSH is Monday Sleep hour, while MSHT is Monday Sleep
        /// heat setpoint.
        /// </summary>
        public int MSH { get; set; } public int MSM { get; set; } public int MSHT { get; set; } public int MSC { get; set; }
        /// <summary>
        /// T alone means Tuesday and TH means Thursday, so TWH is the Tuesday Wake hour and THWH is
        /// the Thursday Wake hour.
        /// </summary>
        public int TWH { get; set; } public int TWM { get; set; } public int TWHT { get; set; } public int TWC { get; set; }
        public int TLH { get; set; } public int TLM { get; set; } public int TLHT { get; set; } public int TLC { get; set; }
        public int TRH { get; set; } public int TRM { get; set; } public int TRHT { get; set; } public int TRC { get; set; }
        public int TSH { get; set; } public int TSM { get; set; } public int TSHT { get; set; } public int TSC { get; set; }
        public int WWH { get; set; } public int WWM { get; set; } public int WWHT { get; set; } public int WWC { get; set; }
        public int WLH { get; set; } public int WLM { get; set; } public int WLHT { get; set; } public int WLC { get; set; }
        public int WRH { get; set; } public int WRM { get; set; } public int WRHT { get; set; } public int WRC { get; set; }
        public int WSH { get; set; } public int WSM { get; set; } public int WSHT { get; set; } public int WSC { get; set; }
        /// <summary>
        /// When parsing a Thursday key, read the two-letter day first: THWHT splits as TH, W and
        /// HT, which gives the Thursday Wake heat setpoint.
        /// </summary>
        public int THWH { get; set; } public int THWM { get; set; } public int THWHT { get; set; } public int THWC { get; set; }
        public int THLH { get; set; } public int THLM { get; set; } public int THLHT { get; set; } public int THLC { get; set; }
        public int THRH { get; set; } public int THRM { get; set; } public int THRHT { get; set; } public int THRC { get; set; }
        public int THSH { get; set; } public int THSM { get; set; } public int THSHT { get; set; } public int THSC { get; set; }
        /// <summary>
        /// F is Friday. FLT in the status block ends in none of the four item suffixes, so it is
        /// not a Friday Leave field; Friday Leave uses FLH, FLM, FLHT and FLC.
        /// </summary>
        public int FWH { get; set; } public int FWM { get; set; } public int FWHT { get; set; } public int FWC { get; set; }
        public int FLH { get; set; } public int FLM { get; set; } public int FLHT { get; set; } public int FLC { get; set; }
        public int FRH { get; set; } public int FRM { get; set; } public int FRHT { get; set; } public int FRC { get; set; }
        public int FSH { get; set; } public int FSM { get; set; } public int FSHT { get; set; } public int FSC { get; set; }
        /// <summary>
        /// SA is Saturday and SU is Sunday; the two letters keep them apart from the single S of
        /// the Sleep period. For example, SASHT is the Saturday Sleep heat setpoint.
        /// </summary>
        public int SAWH { get; set; } public int SAWM { get; set; } public int SAWHT { get; set; } public int SAWC { get; set; }
        public int SALH { get; set; } public int SALM { get; set; } public int SALHT { get; set; } public int SALC { get; set; }
        public int SARH { get; set; } public int SARM { get; set; } public int SARHT { get; set; } public int SARC { get; set; }
        public int SASH { get; set; } public int SASM { get; set; } public int SASHT { get; set; } public int SASC { get; set; }
        /// <summary>
        /// SUSC splits as SU, S and C, which gives the Sunday Sleep cool setpoint and the last
        /// schedule field.
        /// </summary>
        public int SUWH { get; set; } public int SUWM { get; set; } public int SUWHT { get; set; } public int SUWC { get; set; }
        public int SULH { get; set; } public int SULM { get; set; } public int SULHT { get; set; } public int SULC { get; set; }
        public int SURH { get; set; } public int SURM { get; set; } public int SURHT { get; set; } public int SURC { get; set; }
        public int SUSH { get; set; } public int SUSM { get; set; } public int SUSHT { get; set; } public int SUSC { get; set; }
    }
}
