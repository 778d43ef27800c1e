/*
 * Adds a ValueSelected event that callers raise through OnValueSelected; on Android, each
 * DateSelected raises it as well. Setting IgnoreSelectedDate to true suppresses the event.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class TransparentDatePicker2 : TransparentDatePicker
    {
        public TransparentDatePicker2()
        {
            if (Device.OS == TargetPlatform.Android)
            {
                DateSelected += TransparentDatePicker2_DateSelected;
            }
        }

        public event EventHandler<DateChangedEventArgs> ValueSelected;
        public bool IgnoreSelectedDate { get; set; }

        public void OnValueSelected()
        {
            if (ValueSelected != null && !IgnoreSelectedDate)
            {
                // The old date in the args is always DateTime.MinValue, and the new date is the
                // picker's current Date.
                ValueSelected.Invoke(this, new DateChangedEventArgs(DateTime.MinValue, Date));
            }
        }

        private void TransparentDatePicker2_DateSelected(object sender, DateChangedEventArgs e)
        {
            OnValueSelected();
        }
    }
}
