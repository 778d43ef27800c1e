/*
 * Wraps one Image in a ContentView and turns taps on it into a Clicked event, so any image file
 * name can be used as a button.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    /// <summary>
    /// An image that is tapped like a button.
    /// </summary>
    public class ImgButton : ContentView
    {
        readonly Image image = new Image();

        public ImgButton()
        {
            Content = image;
            var tap = new TapGestureRecognizer();
            // Handlers receive the ImgButton as sender, not the gesture recognizer.
            tap.Tapped += (sender, e) => Clicked?.Invoke(this, EventArgs.Empty);
            GestureRecognizers.Add(tap);
        }

        public event EventHandler Clicked;

        string normalImg;
        public string NormalImg
        {
            get { return normalImg; }
            // Setting the name also replaces the shown image at once; the string converts to an
            // image source implicitly.
            set { normalImg = value; image.Source = value; }
        }

        public string PressedImg { get; set; }
    }
}
