using System;
using System.Threading;

namespace ThermostatApp.Utility
{
    public class AdvancedTimer
    {
        public Boolean IsStarted { get; set; }
        public int IntervalMilSecond { get;set; }

        public CancellationTokenSource cancelToken;
        public event EventHandler Tick;

        /// <summary>
        /// The method calls itself after each Tick, repeating every IntervalMilSecond until Stop
        /// cancels the delay. That cancellation, or any exception from a Tick handler, is swallowed
        /// and ends the loop.
        /// </summary>
        public async void Start()
        {
            try{
                IsStarted = true;
                cancelToken = new CancellationTokenSource();
                await System.Threading.Tasks.Task.Delay(IntervalMilSecond, cancelToken.Token);
                if (Tick != null)
                {
                    Tick(this, EventArgs.Empty);
                }
                this.Start();
            }
            catch(Exception){}

        }

        public void Stop()
        {
              IsStarted = false;
             cancelToken?.Cancel();
        }
    }
}
