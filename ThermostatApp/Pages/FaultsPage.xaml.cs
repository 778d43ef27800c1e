/*
 * Page that writes text assigned to MsgTextCurrent straight into a label and ignores the second
 * top-right button.
 */
using ThermostatApp.Models;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class FaultsPage : BasePage
    {
        public FaultsPage()
        {
            InitializeComponent();
            this.InitLoadingControl();
        }

        public string MsgTextCurrent { set { lblTextCurrent.Text = value; } }

        /// <summary>
        /// Fixed false; it has no setter.
        /// </summary>
        public bool SeperatorVisible { get { return false; } }

        public override void OnSecondRightTopButtonTapped()
        {
        }

    }
}
