/*
 * Variant of the detail-change page that hides the bottom layouts in favour of a top bar, where
 * CANCEL pops the page and a top-right tap reuses the apply handler.
 */
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public class ChangeDetailItemWithTopBar : ChangeDetailItemPage
    {

        public ChangeDetailItemWithTopBar()
        {
            if (DetailLayout1 != null) BottomLayout1.IsVisible = false;
            if (DetailLayout2 != null) BottomLayout2.IsVisible = false;
        }

        public override bool HasTopLeftButton => true;

        public override bool HasTopLeftArrow => false;

        public override bool HasTopRightButton => true;

        public override string TopLeftButtonText => "CANCEL";

        public override string TopRightButtonText => "DONE";

        public override void OnLeftTopButtonTapped()
        {
            // Leaves the page without calling the apply handler.
            Navigation.PopAsync();
        }

        public override void OnSecondRightTopButtonTapped()
        {
            // The apply handler gets null sender and arguments here, so it must not rely on them.
            btnApply_Clicked(null, null);
        }
    }
}
