/*
 * Chooses layout values per platform once, when the class is first used: each static readonly
 * field calls Device.OnPlatform with an iOS, an Android and a Windows Phone value and keeps only
 * the one for the platform the app runs on. The fields cannot change afterwards.
 */
using Xamarin.Forms;


namespace ThermostatApp
{
    public static class PlatformDependentValue
    {

        /// <summary>
        /// Thickness arguments run left, top, right, bottom, so on iOS the header gets 10 units of
        /// right padding and nothing elsewhere, while Thickness(0) is zero on all four sides.
        /// </summary>
        public static readonly Thickness HeaderPadding = Device.OnPlatform(
            iOS : new Thickness(0, 0, 10, 0), 
            Android : new Thickness(0), 
            WinPhone : new Thickness(0)
            );

        public static readonly Thickness PageFooterPadding = Device.OnPlatform(
            iOS: new Thickness(10, 0, 0, 5), 
            Android: new Thickness(0, 0, 0, 5), 
            WinPhone: new Thickness(0)
            );

        public static readonly double ButtonSpacing = Device.OnPlatform(iOS: 20,Android: 0,WinPhone: 0);

        public static readonly double CheckBoxWidth = Device.OnPlatform(iOS: 20, Android: 55, WinPhone: 27);

        public static readonly Thickness CheckBoxTitlePadding = Device.OnPlatform(
            iOS:new Thickness(23,0,0,0),
            Android: new Thickness(30, 0, 0, 0),
            WinPhone: new Thickness(27, 0, 0, 0)
            );

        /// <summary>
        /// Android and Windows Phone use a top of -10, which pulls the content up into the space
        /// above it instead of adding padding.
        /// </summary>
        public static readonly Thickness RememberMePadding = Device.OnPlatform(
           iOS: new Thickness(0, 10, 0, 0),
           Android: new Thickness(0, -10, 0, 0),
           WinPhone: new Thickness(0, -10, 0, 0)
           );

        public static readonly double LoginPageFooterSpacing = Device.OnPlatform(iOS: 8, Android: 0, WinPhone: 0);

        public static readonly Thickness Home_OKPadding = Device.OnPlatform(
           iOS: new Thickness(8, 0, 0, 0),
           Android: new Thickness(0, 0, -25, 0),
           WinPhone: new Thickness(0, 0, 0, 0)
           );

        public static readonly Thickness Home_CancelPadding = Device.OnPlatform(
            iOS: new Thickness(0, 0, 0, 0),
            Android: new Thickness(0, 0, -18, 0),
            WinPhone: new Thickness(0, 0, 0, 0)
            );

        public static readonly double Home_SetPointWidth = Device.OnPlatform(iOS: 95, Android: 85, WinPhone: 85);

        public static readonly double ScheduleDetail_SetpointWidth = Device.OnPlatform(iOS: 50, Android: 60, WinPhone: 50);
    }
}
