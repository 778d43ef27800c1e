/*
 * Screen for adding or editing a vacation schedule entry: the constructor flag decides whether the
 * remove control shows and is later passed to the view model's save, while the left button pops
 * the page without saving.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ThermostatApp.ViewModels;

namespace ThermostatApp.Pages
{
    public partial class EditVacationSchedulePage : BasePage
    {
        public bool IsEdit { get; set; }

        /// <summary>
        /// isEdit defaults to false, so a parameterless call opens the page in add mode with
        /// chbRemove hidden.
        /// </summary>
        public EditVacationSchedulePage(bool isEdit = false)
        {
            InitializeComponent();

            IsEdit = isEdit;

            if (isEdit)
            {
                chbRemove.IsVisible = true;
            }
            else
            {
                chbRemove.IsVisible = false;
            }
        }

        public override bool HasTopLeftArrow
        {
            get { return false; }
        }
        public override bool HasTopLeftButton
        {
            get { return true; }
        }
        public override bool HasTopRightButton
        {
            get { return true; }
        }
        public override string TopLeftButtonText
        {
            get { return "CANCEL"; }
        }
        public override string TopRightButtonText
        {
            get { return "DONE"; }
        }

        public override void OnLeftTopButtonTapped()
        {
            this.Navigation.PopAsync();
        }

        /// <summary>
        /// Casts BindingContext to VacationScheduleViewModel, so any other context type throws
        /// InvalidCastException here.
        /// </summary>
        public override void OnSecondRightTopButtonTapped()
        {
            ((VacationScheduleViewModel)this.BindingContext).SaveItem(IsEdit);
        }

        void btnRemove_Clicked(object sender, EventArgs e)
        {
            ((VacationScheduleViewModel)this.BindingContext).RemoveItem();
        }
    }
}
