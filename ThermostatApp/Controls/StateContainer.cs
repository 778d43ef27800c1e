/*
 * Two bindable views. StateContainer replaces its Content with the view of the first
 * StateCondition whose Is value matches State, and the StateCondition entries come from XAML as
 * its content. LoadingControl is a dimmed overlay with a spinner, and its visibility follows an
 * IsBusy property on the binding context.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    /// <summary>
    /// Shows the content of the condition whose Is matches State.
    /// </summary>
    [ContentProperty("Conditions")]
    public class StateContainer : ContentView
    {
        /// <summary>
        /// The callback reruns ShowState on each State change; editing Conditions alone never
        /// triggers it.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create("State", typeof(object),
            typeof(StateContainer), null, propertyChanged: (bindable, oldValue, newValue) => ((StateContainer)bindable).ShowState());

        public object State
        {
            get { return GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public List<StateCondition> Conditions { get; } = new List<StateCondition>();

        void ShowState()
        {
            foreach (var condition in Conditions)
            {
                // Both sides are compared as lower-case strings, so an enum value Cool matches
                // Is="cool". A null Is matches only a null State, because both sides then become
                // null.
                if (condition.Is?.ToString().ToLowerInvariant() == State?.ToString().ToLowerInvariant())
                {
                    Content = condition.Content;
                    return;
                }
            }
            // When nothing matches, the content is cleared instead of keeping the previous view.
            Content = null;
        }
    }

    [ContentProperty("Content")]
    public class StateCondition
    {
        public object Is { get; set; }
        public View Content { get; set; }
    }

    /// <summary>
    /// The busy overlay: shown over the page while the view model's IsBusy is true.
    /// </summary>
    public class LoadingControl : ContentView
    {
        public LoadingControl()
        {
            IsVisible = false;
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.3);
            Content = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            // FallbackValue keeps the overlay hidden when the binding context has no IsBusy
            // property.
            SetBinding(IsVisibleProperty, new Binding("IsBusy") { FallbackValue = false });
        }
    }
}
