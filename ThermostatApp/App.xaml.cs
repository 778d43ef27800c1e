/*
 * Sets the master page at startup and keeps thermostat data fresh. Once InitRefreshTimer runs, a
 * five-minute timer reloads whatever the visible page shows: the device list or the home view
 * model's details. The timer pauses in the background and restarts on resume, and a resume after
 * five or more minutes away triggers an immediate reload.
 */
using System;
using Xamarin.Forms;
using ThermostatApp.Pages;
using ThermostatApp.Utility;
using ThermostatApp.ViewModels;

namespace ThermostatApp
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MasterPage();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            WentToBackground = DateTime.Now;

            if (IsRefreshTimerStarted)
            {
                timer.Stop();
            }
        }

        protected override void OnResume()
        {
            // Example: after seven minutes in the background, 7 ≥ 5, so data reloads at once.
            if ((DateTime.Now - WentToBackground).TotalMinutes >= 5)
            {
                RefreshThermostatData();
            }

            if (IsRefreshTimerStarted)
            {
                timer.Start();
            }
        }
        
        public void RefreshThermostatData()
        {
            // Expects the main page to be a master-detail page whose detail is a navigation page.
            var page = ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage);

            if (page.CurrentPage is DeviceListPage)
            {
                VMLocator.DeviceListVM.LoadDeviceList();
            }
            else if (page.CurrentPage is HomePage || page.CurrentPage is HomePageAndroid)
            {
                ((HomeViewModel)page.CurrentPage.BindingContext).LoadDetails();
            }
        }

        AdvancedTimer timer;
        /// <summary>
        /// Only InitRefreshTimer assigns the timer, so once created it stays started.
        /// </summary>
        bool IsRefreshTimerStarted { get { return timer != null; } }
        DateTime WentToBackground { get; set; } = DateTime.Now;

        public void InitRefreshTimer()
        {
            if (!IsRefreshTimerStarted)
            {
                timer = new AdvancedTimer();
                // 5 × 60 × 1000 = 300000 ms, five minutes.
                timer.IntervalMilSecond = 5*60*1000;
                timer.Tick += Timer_Tick;
                timer.Start();
            }
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            RefreshThermostatData();
        }
    }
}
