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
        /// The method calls itself after each Tick, repeating every IntervalMilSecond until Stop,
        /// called from outside or from a Tick handler, cancels it. That cancellation, or any
        /// exception from a Tick handler, is swallowed and ends the loop.
        /// </summary>
        public async void Start()
        {
            try{
                IsStarted = true;
                cancelToken = new CancellationTokenSource();
                var token = cancelToken.Token;
                await System.Threading.Tasks.Task.Delay(IntervalMilSecond, token);
                if (Tick != null)
                {
                    Tick(this, EventArgs.Empty);
                }
                if (!token.IsCancellationRequested)
                {
                    this.Start();
                }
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
