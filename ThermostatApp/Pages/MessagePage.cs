/*
 * Shows a page with a "NEXT" button at the top right; its tap handler pushes a Step1 page that
 * reuses this page's binding context.
 */
using Xamarin.Forms;
using Json = Newtonsoft.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ThermostatApp.Pages
{
    public partial class MessagePage : BasePage
    {
        public MessagePage()
        {
            InitializeComponent();
            this.InitLoadingControl();
        }

        public override bool HasTopRightButton
        {
            get
            {
                return true;
            }
        }

        public override string TopRightButtonText
        {
            get
            {
                return "NEXT";
            }
        }

        public override void OnSecondRightTopButtonTapped()
        {
            // Step1 gets this page's BindingContext, so both pages share one data object; the push
            // is not awaited.
            Navigation.PushAsync(new Step1 { BindingContext = BindingContext });
        }
    }
}
