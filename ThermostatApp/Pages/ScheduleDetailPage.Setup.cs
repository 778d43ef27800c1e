using ThermostatApp.Controls;
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class ScheduleDetailPage : BasePage
    {
        ScheduleViewModel VM { get; set; }

        /// <summary>
        /// The day arrows show only for individual days. The setpoint pickers are filled before the
        /// view model is bound, so that their indexes find their items.
        /// </summary>
        public ScheduleDetailPage(bool isIndividualDays, ScheduleViewModel vm)
        {
            VM = vm;
            InitializeComponent();

            imgLeft.IsVisible = isIndividualDays;
            imgRight.IsVisible = isIndividualDays;
            imgLeft.Clicked += (sender, e) => VM.PreviousDay();
            imgRight.Clicked += (sender, e) => VM.NextDay();

            foreach (var picker in new[] { pickerWakeHeat, pickerWakeCool, pickerLeaveHeat, pickerLeaveCool,
                pickerReturnHeat, pickerReturnCool, pickerSleepHeat, pickerSleepCool })
            {
                foreach (var setpoint in ScheduleViewModel.SetpointList)
                {
                    picker.Items.Add(setpoint.ToString());
                }
            }

            BindingContext = VM;
        }

        public override string TopRightButtonText { get { return "DONE"; } }

        public override void OnSecondRightTopButtonTapped()
        {
            VM.SaveSchedule();
        }
    }
}
