using Xamarin.Forms;
using System;

namespace Galberio.Forms.Controls
{
    public class Checkbox : View
    {
        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set
            {
                // The property-changed callback raises CheckedChanged, so a binding's change is seen too.
                if (Checked != value)
                {
                    SetValue(CheckedProperty, value);
                }
            }
        }
        
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked", typeof(bool),
            typeof(Checkbox), default(bool), BindingMode.TwoWay, null, OnCheckedPropertyChanged);

        /// <summary>
        /// Runs after the stored value has changed, whether the setter or a binding changed it.
        /// </summary>
        private static void OnCheckedPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var checkbox = (Checkbox)bindable;
            if (checkbox.CheckedChanged != null)
            {
                checkbox.CheckedChanged(checkbox, new CheckedChangedEventArgs((bool)newvalue));
            }
        }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public bool IsChecked { get; private set; }

        public CheckedChangedEventArgs(bool isChecked)
        {
            IsChecked = isChecked;
        }
    }
}
