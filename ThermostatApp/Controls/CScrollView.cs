/*
 * A ScrollView subclass whose empty constructor adds no behavior to the base.
 */
using Xamarin.Forms;

namespace ThermostatApp.Controls
{
    public class CScrollView : ScrollView
    {
        public CScrollView()
        {
        }
    }
}
