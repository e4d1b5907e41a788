using System;
using System.Timers;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines a timer object which can setup and control a timerous event, which is generated
    /// when it is running after the elapsed time.
    /// </summary>
    internal interface ITimer : IDisposable
    {
        /// <summary>
        /// Begins executing the timer.
        /// </summary>
        void Start();

        /// <summary>
        /// Repeatedly fires the timer when true.
        /// </summary>
        bool AutoReset { get; set; }

        /// <summary>
        /// Invoked when the time elapses.
        /// </summary>
        event EventHandler<ElapsedEventArgs> Elapsed;

        /// <summary>Stops the timer.</summary>
        void Stop();
    }
}
