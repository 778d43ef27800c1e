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
                // Comparing first keeps the property-changed callback, which assigns the same
                // value back, from recursing and from raising the event twice.
                if (Checked != value)
                {
                    SetValue(CheckedProperty, value);
                    if (CheckedChanged != null)
                    {
                        CheckedChanged(this, new CheckedChangedEventArgs(value));
                    }
                }
            }
        }
        
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked", typeof(bool),
            typeof(Checkbox), default(bool), BindingMode.TwoWay, null, OnCheckedPropertyChanged);

        /// <summary>
        /// Runs after the stored value has changed, so the assignment below finds it equal and
        /// stops.
        /// </summary>
        private static void OnCheckedPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((Checkbox)bindable).Checked = (bool)newvalue;
        }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public bool IsChecked { get; private set; }

        public CheckedChangedEventArgs(bool chkd)
        {
            IsChecked = chkd;
        }
    }
}
