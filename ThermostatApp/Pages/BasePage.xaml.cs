/*
 * A base content page that draws its own header bar from virtual properties that subclasses
 * override, and shows each page's body inside an inner container. The constructor reads those
 * properties once, after InitializeComponent, to show or hide the back area, the right-hand images
 * and text, and the next button. It also hides the platform navigation bar. Tap handlers wired
 * from XAML forward to virtual methods, and the left one pops the navigation stack by default. Two
 * bindable properties copy their new values into the content container and the title label
 * whenever they change.
 */
using System;

using Xamarin.Forms;

namespace ThermostatApp.Pages
{
	public partial class BasePage : ContentPage
	{
        protected bool FirstTimeLoad = true;

        public static readonly BindableProperty ContentLayoutProperty = BindableProperty.Create(propertyName: "ContentLayout",
                                                                               returnType: typeof(View),
                                                                               declaringType: typeof(BasePage),
                                                                               defaultValue: default(View),
                                                                               defaultBindingMode: BindingMode.OneWay,
                                                                               propertyChanged: OnContentChanged);

        public View ContentLayout
        {
            get { return GetValue(ContentLayoutProperty) as View; }
            set { SetValue(ContentLayoutProperty, value); }
        }

        /// <summary>
        /// Runs on every change of ContentLayout and replaces whatever cvContent held. A value that
        /// is not a View becomes null, which empties the container.
        /// </summary>
        private static void OnContentChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (BasePage)bindable;

            if (control != null)
            {
                control.cvContent.Content = newvalue as View;
            }
        }

        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(propertyName: "HeaderTitle",
                                                                                              returnType: typeof(string),
                                                                                              declaringType: typeof(BasePage),
                                                                                              defaultValue: string.Empty,
                                                                                              defaultBindingMode: BindingMode.OneWay,
                                                                                              propertyChanged: OnHeaderTextChanged);

        public string HeaderTitle
        {
            get { return GetValue(HeaderTitleProperty).ToString(); }
            set { SetValue(HeaderTitleProperty, value); }
        }

        private static void OnHeaderTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (BasePage)bindable;

            if (control != null)
            {
                // A null title is turned into an empty string, so the label always receives text.
                control.lblTitle.Text = newvalue != null ? newvalue.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// These header defaults are read only in the constructor, so an override must return a
        /// fixed answer. Because they run before the subclass constructor body, they cannot rely on
        /// fields that constructor sets.
        /// </summary>
        public virtual bool HasHeader
		{
			get{
				return true;
			}
		}

		public virtual bool HasTopLeftButton
		{
			get{
				return true;
			}
		}

		public virtual bool HasTopRightButton
		{
			get{
				return true;
			}
		}

		public virtual bool HasTopLeftArrow
		{
			get{
				return true;
			}
		}

		public virtual string TopLeftButtonText
		{
			get{
                return "Back";
			}
		}

		public virtual string TopRightButtonText
		{
			get{
				return string.Empty;
			}
		}

		public virtual string TopRightImageName
		{
			get{
				return string.Empty;
			}
		}
        public virtual string TopLeftImageName
        {
            get
            {
                return string.Empty;
            }
        }

		public virtual string TopRightSecondImageName
		{
			get{
				return string.Empty;
			}
		}

		public virtual bool HasNextButton
		{
			get{
				return false;
			}
		}

		/// <summary>
		/// Exposes the header views so code outside the constructor can change them after the page
		/// is built.
		/// </summary>
		public View TopLeftLayout
		{
			get{
				return backLayout;
			}
		}

		public View TopRightLayout
		{
			get{
				return btnRight;
			}
		}

		public View TitleLayout
		{
			get{
				return titleLayout;
			}
		}

		public BasePage()
		{
			InitializeComponent();

			if (HasHeader)
			{
				headerLayout.IsVisible = true;
				if (HasTopLeftButton)
				{
					lblBackTitle.Text = TopLeftButtonText;
					backLayout.IsVisible = true;
					backLayout.Padding = new Thickness(4, 0, 4, 0);

                    if (!string.IsNullOrEmpty(TopLeftImageName))
                    {
                        imgLeft.Source = ImageSource.FromFile(TopLeftImageName);
                    }
				}

				// This check runs even when HasTopLeftButton is false, so the arrow is hidden
				// whenever HasTopLeftArrow is false.
				if (!HasTopLeftArrow)
				{
					imgArrow.IsVisible = false;
                    backLayout.Padding = new Thickness(10, 0, 4, 0);
				}

				if (HasTopRightButton)
				{
					btnRight.IsVisible = true;

					if (!string.IsNullOrEmpty(TopRightImageName))
					{
						imgRight.Source = ImageSource.FromFile(TopRightImageName);
						img1Layout.IsVisible = true;
					}

					if (!string.IsNullOrEmpty(TopRightSecondImageName))
					{
						imgRight2.Source = ImageSource.FromFile(TopRightSecondImageName);
						img2Layout.IsVisible = true;
					}

					// Right-hand text also reveals img2Layout, the same container the second image
					// uses.
					if (!string.IsNullOrEmpty(TopRightButtonText))
					{
						lblRightTitle.Text = TopRightButtonText;
						img2Layout.IsVisible = true;
					}
				}

				nextLayout.IsVisible = HasNextButton;

				// When the header has no left button, no arrow and no right button, the title gets
				// an even inset of 10 on every side.
				if (!HasTopLeftButton && !HasTopLeftArrow && !HasTopRightButton)
				{
					titleLayout.Padding = new Thickness(10);
				}
			}

            // The header is drawn by this page, so the NavigationPage bar is turned off to avoid
            // showing two bars.
            NavigationPage.SetHasNavigationBar(this, false);

            // Only iOS gets the 16-unit top padding; other platforms keep zero.
            if (Device.OS == TargetPlatform.iOS)
                Padding = new Thickness(0, 16, 0, 0);
		}

        public void btnLeftButton_Clicked(object sender, EventArgs e)
		{
            OnLeftTopButtonTapped();
		}

		public void btnRightButton_Clicked(object sender, EventArgs e)
		{
            OnRightTopButtonTapped();
		}

		public void btnRightButton2_Clicked(object sender, EventArgs e)
		{
			OnSecondRightTopButtonTapped();
		}

        /// <summary>
        /// The default action pops the current page. The returned task is not awaited, so this
        /// method returns before the pop finishes.
        /// </summary>
        public virtual void OnLeftTopButtonTapped()
		{
			Navigation.PopAsync();
		}

		public virtual void OnRightTopButtonTapped()
		{
		}

		public virtual void OnSecondRightTopButtonTapped()
		{
		}

		public virtual void OnNextButtonTapped()
		{
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On iOS this runs every time the page appears and sets the bar text color on whatever
            // page is currently the application's main page.
            if (Device.OS == TargetPlatform.iOS)
                Application.Current.MainPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
        }



		public void btnNextButton_Clicked(object sender, EventArgs e)
		{
			OnNextButtonTapped();
		}
	}
}
