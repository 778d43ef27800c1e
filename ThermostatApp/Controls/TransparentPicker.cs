/*
 * A Picker with a plain double FontSize property, which stays at 0 unless set.
 */
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class TransparentPicker : Picker
    {
        public double FontSize { get; set; }
    }
}
