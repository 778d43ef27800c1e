/*
 * Lets the user edit one detail item of a device and save it through a DeviceDetailsViewModel set
 * as the BindingContext. LoadItemControl reads the view model's CurrentSeelectedDetail and builds
 * an editor that matches the item's EditUiInfo type: a Switch, an On/Off picker, a numeric text
 * field or a range picker. It then places that editor in one of the two detail grids.
 * btnApply_Clicked reads the same editor back into one integer, validates it and saves it. The
 * page closes only after a save reports success or no save is needed. LoadItemControl must run
 * before Apply, because Apply relies on CurrentDetailItem and CurrentControl.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.ViewModels;
using ThermostatApp.Models;
using ThermostatApp.Controls;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;

namespace ThermostatApp.Pages
{
    public partial class ChangeDetailItemPage : BasePage
    {
        #region Properties
        /// <summary>
        /// The item being edited, taken from the view model's CurrentSeelectedDetail;
        /// btnApply_Clicked dereferences it, so it must be loaded first.
        /// </summary>
        private DetailFormatted CurrentDetailItem { get; set; }
        /// <summary>
        /// Editor built by LoadItemControl; its concrete type matches the EditUiInfo type, and
        /// btnApply_Clicked casts it back by the same type test.
        /// </summary>
        private View CurrentControl{ get; set; }
        /// <summary>
        /// Expose the page's detail grids and bottom button layouts to outside code; which grid
        /// holds the editor depends on ShouldDisplayDefaultNewValue.
        /// </summary>
        public View DetailLayout1
        {
            get
            {
                return this.gridDetail;
            }
        }
        public View DetailLayout2
        {
            get
            {
                return this.gridDetail2;
            }
        }
        public View BottomLayout1
        {
            get
            {
                return this.bottomButtonsLayout1;
            }
        }
        public View BottomLayout2
        {
            get
            {
                return this.bottomButtonsLayout2;
            }
        }
        #endregion

        #region Constructor
        public ChangeDetailItemPage()
        {
            InitializeComponent();
            ContentPageEx.InitLoadingControl(this, null);
        }    
        #endregion

        #region Base Page implementation
        /// <summary>
        /// All three header buttons are switched off, so Apply and Cancel are the only ways to
        /// leave.
        /// </summary>
        public override bool HasTopLeftButton
        {
            get
            {
                return false;
            }
        }

        public override bool HasTopLeftArrow
        {
            get
            {
                return false;
            }
        }

        public override bool HasTopRightButton
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returning true marks the hardware back press as handled, so it does not pop the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Turns the editor state into one int, newValue; canUpdate stays false on any validation
        /// failure, so nothing is saved and the page stays open after the alert.
        /// </summary>
        protected async void btnApply_Clicked(object sender, System.EventArgs e)
        {
            bool canUpdate = false;
            var viewModel = this.BindingContext as DeviceDetailsViewModel;
            int newValue = 0;

            // A Switch that is on maps to 1 and off maps to 0.
            if (this.CurrentDetailItem.EditUiInfo is UISwitchInfo)
            {
                if ((this.CurrentControl as Switch).IsToggled)
                {
                    newValue = 1;
                }
                else
                {
                    newValue = 0;
                }

                canUpdate = true;
                
            }
            else if(this.CurrentDetailItem.EditUiInfo is UIOnOffInfo)
            {
                // Index 0 is "On", the first item added in LoadItemControl, so it gives 1; "Off"
                // or no selection (-1) gives 0.
                if ((this.CurrentControl as Picker).SelectedIndex == 0)
                {
                    newValue = 1;
                }
                else
                {
                    newValue = 0;
                }

                canUpdate = true;
            } 
            else if (this.CurrentDetailItem.EditUiInfo is UINumericEntryInfo)
            {
                CTextField textEntry = this.CurrentControl as CTextField;
                UINumericEntryInfo entryInfo = this.CurrentDetailItem.EditUiInfo as UINumericEntryInfo;

                if (!string.IsNullOrEmpty(textEntry.Text))
                {
                    // Only whole integers parse; "21.5" or "abc" fail and show the integer alert.
                    if(int.TryParse(textEntry.Text, out newValue))
                    {
                        if (entryInfo.HasRange)
                        {
                            // Both bounds are inclusive: with Min 5 and Max 30, both 5 and 30
                            // pass, while 31 shows the range alert.
                            if (newValue >= entryInfo.MinValRange
                                && newValue <= entryInfo.MaxValRange)
                            {
                                canUpdate = true;
                            }
                            else
                            {
                                await this.DisplayAlert("Incorrect value", string.Format("Please enter an integer value that is between {0} and {1} range.",
                                                                                        entryInfo.MinValRange, entryInfo.MaxValRange), "Close");
                            }
                        }
                        else
                        {
                            canUpdate = true;
                        }
                    }
                    else
                    {
                        await this.DisplayAlert("Incorrect value", "Please enter an integer value.", "Close");
                    }
                }
                else
                {
                    await this.DisplayAlert("Error", "Please set new value.", "Close");
                }
            }
            else if (this.CurrentDetailItem.EditUiInfo is UIRangeInfo)
            {
                Picker pickerControl = this.CurrentControl as Picker;
                UIRangeInfo rangeInfo = this.CurrentDetailItem.EditUiInfo as UIRangeInfo;

                // -1 means nothing is picked; otherwise the index selects the RangeList entry at
                // the same position, because the picker items were added in RangeList order.
                if (pickerControl.SelectedIndex >= 0)
                {
                    newValue = rangeInfo.RangeList[pickerControl.SelectedIndex];
                    canUpdate = true;
                }
                else
                {
                    await this.DisplayAlert("Error", "Please set new value.", "Close");
                }
            }

            if (canUpdate)
            {
                // Computed before the Away check, but used only by the non-Away branches.
                var updateModel = this.CurrentDetailItem.FormattedUpdateValue(newValue);

                // The "Away" item skips the update model and passes the raw value to
                // SaveAwayChanges.
                if (this.CurrentDetailItem.ID == "Away")
                {
                   bool saved = await viewModel.SaveAwayChanges(newValue);
                    
                    if(saved)
                    {
                        await Navigation.PopAsync();
                    }
                }
                else if (updateModel != null)
                {
                    // If the save returns false, the page stays open so the user can retry or
                    // cancel.
                    bool saved = await viewModel.SaveItemDetailChanges(updateModel, true);

                    if (saved)
                    {
                        await Navigation.PopAsync();
                    }
                }
                else
                {
                    // With no update model there is nothing to save, so the page just closes.
                    await Navigation.PopAsync();
                }
            }
        }

        protected void btnCancel_Clicked(object sender, System.EventArgs e)
        {
            // PopAsync is not awaited, so the handler returns before navigation finishes.
            Navigation.PopAsync();
        }
        
        /// <summary>
        /// Needs a DeviceDetailsViewModel as BindingContext with CurrentSeelectedDetail set. Each
        /// call adds a new view to a grid without removing earlier ones.
        /// </summary>
        public void LoadItemControl()
        {
            View newView = null;
            DeviceDetailsViewModel viewModel = this.BindingContext as DeviceDetailsViewModel;
            this.CurrentDetailItem = viewModel.CurrentSeelectedDetail;

            if (this.CurrentDetailItem.EditUiInfo is UISwitchInfo)
            {
                var switchUi = this.CurrentDetailItem.EditUiInfo as UISwitchInfo;
                Switch switchControl = new Switch();
                switchControl.HorizontalOptions = LayoutOptions.End;
                // DefaultNewValue must be a boxed bool here, or the cast throws.
                switchControl.IsToggled = (bool)switchUi.DefaultNewValue;
                
                this.CurrentControl = switchControl;
                newView = this.CurrentControl;

            }
            else if (this.CurrentDetailItem.EditUiInfo is UIOnOffInfo)
            {
                var onoffUi = this.CurrentDetailItem.EditUiInfo as UIOnOffInfo;
                CPicker pickerControl = new CPicker();

                pickerControl.Items.Add("On");
                pickerControl.Items.Add("Off");

                // Preselects by matching the default's text against "On" or "Off"; any other text
                // gives -1, leaving nothing selected.
                int itemIndex = pickerControl.Items.IndexOf(onoffUi.DefaultNewValue.ToString());
                pickerControl.SelectedIndex = itemIndex;
                pickerControl.HeightRequest = 35;


                this.CurrentControl = pickerControl;
                newView = this.CurrentControl;
            }
            else if(this.CurrentDetailItem.EditUiInfo is UIRangeInfo || this.CurrentDetailItem.EditUiInfo is UINumericEntryInfo)
            {
                if (this.CurrentDetailItem.EditUiInfo is UINumericEntryInfo)
                {
                    CTextField textEntry = new CTextField();
                    textEntry.Keyboard = Keyboard.Numeric;

                    // A null default leaves the field empty, so Apply then shows "Please set new
                    // value." unless the user types a value.
                    if (this.CurrentDetailItem.EditUiInfo.DefaultNewValue != null)
                    {
                        textEntry.Text = this.CurrentDetailItem.EditUiInfo.DefaultNewValue.ToString();
                    }

                    this.CurrentControl = textEntry;
                }
                else
                {
                    var rangeUi = this.CurrentDetailItem.EditUiInfo as UIRangeInfo;
                    CPicker pickerControl = new CPicker();

                    foreach (var item in rangeUi.RangeList)
                    {
                        pickerControl.Items.Add(item.ToString());
                    }

                    // Matches by text, so a default not found among the RangeList strings gives -1
                    // and no preselection.
                    int itemIndex = pickerControl.Items.IndexOf(this.CurrentDetailItem.EditUiInfo.DefaultNewValue.ToString());
                    pickerControl.SelectedIndex = itemIndex;

                    this.CurrentControl = pickerControl;
                }

                // Sizing shared by the text field and the range picker; the switch and on/off
                // branches set their own.
                this.CurrentControl.HorizontalOptions = LayoutOptions.FillAndExpand;

                this.CurrentControl.HeightRequest = 35;

				// When there is an Ending, the editor fills a star column and the Ending sits in
				// parentheses in an auto-width column, e.g. "min" shows as "(min)".
				if (!string.IsNullOrEmpty(this.CurrentDetailItem.Ending))
				{
					var cellStack = new Grid
					{
						Padding = new Thickness(0, 0, 10, 0)
					};
					cellStack.ColumnDefinitions = new ColumnDefinitionCollection {
																	 new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
																	 new ColumnDefinition {Width = GridLength.Auto},
																 };

					var lblEnding = new Label { Text = string.Format("({0})", CurrentDetailItem.Ending), FontSize = 13, VerticalOptions = LayoutOptions.Center };

					Grid.SetColumn(CurrentControl, 0);
					Grid.SetColumn(lblEnding, 1);

					cellStack.Children.Add(CurrentControl);
					cellStack.Children.Add(lblEnding);

					newView = cellStack;

				}
				else
				{
					newView = this.CurrentControl;
				}

                

            }

            // Column 1 applies in either grid; row 2 is set only when the editor goes into
            // gridDetail.
            Grid.SetColumn(newView, 1);
            if (viewModel.ShouldDisplayDefaultNewValue)
            {
                Grid.SetRow(newView, 2);
                gridDetail.Children.Add(newView);
            }
            else
            {
                this.gridDetail2.Children.Add(newView);
            }

            this.SetDescriptionText();
        }

        /// <summary>
        /// Reloads CurrentDetailItem from the view model and sets the description and header only
        /// for the four known IDs. Any other ID returns early, leaving lblDescription and
        /// HeaderTitle unchanged.
        /// </summary>
        private void SetDescriptionText()
        {
            var viewModel = this.BindingContext as DeviceDetailsViewModel;
            this.CurrentDetailItem = viewModel.CurrentSeelectedDetail;

            string descriptionText = string.Empty;
            switch (this.CurrentDetailItem.ID)
            {
                case "Lock":
                    descriptionText = "Disable local control";
                    break;
                case "Reset Alarm":
                    descriptionText = "Reset alarm condition";
                    break;
                case "Run on Schedule":
                    descriptionText = "Follow the 7-day schedule";
                    break;
                case "Away":
                    descriptionText = "Run vacation mode";
                    break;
                default:
                    return;
            }
            lblDescription.Text = descriptionText;
            this.HeaderTitle = this.CurrentDetailItem.ID;
        }
        #endregion
    }
}
