using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    /// <summary>
    /// An entry that a view model can mark invalid (shown in red).
    /// </summary>
    public class CTextField : Entry
    {
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create("IsValid", typeof(bool), typeof(CTextField), true);

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public bool Capitalization { get; set; } = true;
    }

    public class CTimePicker : TimePicker
    {
    }

    public class TransparentTimePicker : TimePicker
    {
    }
}
