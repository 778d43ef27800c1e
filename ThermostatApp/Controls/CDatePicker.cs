/*
 * A DatePicker with an added plain FontSize property that defaults to 14.
 */
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class CDatePicker : DatePicker
    {
        public int FontSize { get; set; } = 14;
    }
}
