/*
 * Xamarin.Forms buttons that start with a transparent background and a font size of 14; the two
 * subclasses only preset a text color and a PressedColor in their constructors. When MakeSquare is
 * true, measuring skips the base layout and requests a square sized by the smaller constraint.
 */
using System;
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class TransparentButton : Button
    {
        public TransparentButton()
        {
            BackgroundColor = Color.Transparent;
            FontSize = 14;
        }

        /// <summary>
        /// Each subclass constructor runs after this one, so its PressedColor replaces this black
        /// default.
        /// </summary>
        public Color PressedColor { get; set; } = Color.Black;
        
        public bool MakeSquare { get; set; }
        public bool SetCustomFont { get; set; } = true;

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            if (MakeSquare)
            {
                // With a constraint 300 wide and 40 high the request is 40 by 40; if both
                // constraints are infinite, the request is infinite as well.
                var min = Math.Min(heightConstraint, widthConstraint);
                return new SizeRequest(new Size(min, min));
            }
            else
            {
                return base.OnMeasure(widthConstraint, heightConstraint);
            }
        }
    }

    public class NormalButton : TransparentButton
    {
        public NormalButton()
        {
            TextColor = Color.FromHex("FF325997");
            PressedColor = Color.FromHex("#FF6D9DEA");
        }
    }
    public class GrayButton : TransparentButton
    {
        public GrayButton()
        {
            TextColor = Color.FromHex("FF929292");
            PressedColor = Color.FromHex("#FF303030");
        }
    }
}
