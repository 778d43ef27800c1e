/*
 * A DatePicker with a bindable DateVal property that is two-way by default. Each change to DateVal
 * is copied into Date by turning the new value into text and parsing it again.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class TransparentDatePicker : DatePicker
    {
        public DateTime DateVal
        {
            get
            {
                return (DateTime)GetValue(DateValProperty);
            }
            set
            {
                SetValue(DateValProperty, value);
            }
        }

        /// <summary>
        /// DateTime.Now is read once, when the class's static fields are set up, so every instance
        /// shares that same default.
        /// </summary>
        public static readonly BindableProperty DateValProperty =
        BindableProperty.Create(
            propertyName: "DateVal",
            returnType: typeof(DateTime),
            declaringType: typeof(TransparentDatePicker),
            defaultValue: DateTime.Now,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnDateValPropertyChanged);
        private static void OnDateValPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var dp = (TransparentDatePicker)bindable;
            // ToString and DateTime.Parse both use the current culture, so the round trip returns
            // the same date. Changes flow only from DateVal into Date, not the other way.
            if (newvalue != null)
                dp.Date = DateTime.Parse(newvalue.ToString());
        }
    }
}
