/*
 * Adapts System.Timers.Timer to ITimer. The interval is fixed in milliseconds at construction, and
 * each tick of the inner timer is raised again as Elapsed with this adapter as the sender.
 */
using System;
using System.Timers;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class DotNetTimer : ITimer, IDisposable
    {
        private Timer _timer;

        public DotNetTimer(uint timeoutMilliseconds)
        {
            _timer = new Timer(timeoutMilliseconds);
            _timer.Elapsed += OnTimerElapsed;
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Elapsed?.Invoke(this, e);
        }

        public bool AutoReset
        {
            // With AutoReset true, the System.Timers.Timer default, ticks repeat every interval;
            // with false, it fires once per Start.
            get { return _timer.AutoReset; }
            set { _timer.AutoReset = value; }
        }

        public event EventHandler<ElapsedEventArgs> Elapsed;

        public void Dispose()
        {
            // Unhooking before disposal stops the inner timer from calling back into this adapter
            // afterwards.
            _timer.Elapsed -= OnTimerElapsed;
            _timer.Dispose();
        }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
