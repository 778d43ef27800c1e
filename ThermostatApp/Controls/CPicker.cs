/*
 * A Picker that raises its own SelectedItemIndexChanged event. On iOS the event follows the picker
 * losing focus; on other platforms it follows each SelectedIndexChanged. SetDefaultIndex sets the
 * index and, on iOS only, raises the event at once, because on that platform it would otherwise
 * wait for an unfocus.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class CPicker : Picker
    {
        public CPicker()
        {
            if (Device.OS == TargetPlatform.iOS)
            {
                this.Unfocused += OnUnfocused;
            }
            else
            {
                SelectedIndexChanged += CPicker_SelectedIndexChanged;
            }
        }

        public event EventHandler SelectedItemIndexChanged;

        public int FontSize { get; set; } = 14;

        private void CPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(sender, e);
        }

        private void OnUnfocused(object sender, FocusEventArgs e)
        {
            // The event fires on every unfocus, even when the selection did not change, and it
            // always passes empty event args.
            OnSelectedIndexChanged(sender, EventArgs.Empty);
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedItemIndexChanged != null)
            {
                SelectedItemIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// On other platforms the event comes through SelectedIndexChanged, which fires only when
        /// the index actually changes, so setting the current index again raises nothing there.
        /// </summary>
        public void SetDefaultIndex(int index)
        {
            SelectedIndex = index;
            if(Device.OS == TargetPlatform.iOS)
            {
                OnSelectedIndexChanged(this, EventArgs.Empty);
            }
        }
    }
}
