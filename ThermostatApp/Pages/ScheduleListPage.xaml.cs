/*
 * Binds the page to a new ScheduleViewModel and passes each schedule chosen in the list to its
 * GoToScheduleDetails after clearing the list's selection.
 */
using ThermostatApp.ViewModels;
using Xamarin.Forms;

namespace ThermostatApp.Pages
{
    public partial class ScheduleListPage : BasePage
    {
        #region Properties
        ScheduleViewModel VM { get; set; }
        #endregion

        public ScheduleListPage()
        {
            InitializeComponent();
            VM = new ScheduleViewModel();
            BindingContext = VM;
            lv.ItemSelected += Lv_ItemSelected;
        }

        private void Lv_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises ItemSelected again with a null item, and this
            // check ignores that second call so the same row can be chosen again.
            if (e.SelectedItem != null)
            {
                ScheduleType selectedSchedule = e.SelectedItem as ScheduleType;
                //Deselect Item
                lv.SelectedItem = null;
                VM.GoToScheduleDetails(selectedSchedule);
            }
        }

        void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
        }
    }
}
