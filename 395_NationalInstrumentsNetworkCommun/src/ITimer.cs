/*
 * Declares a timer that reports each tick through OnTimerTickCallback, passing the timer itself
 * and a caller-supplied object. It can be started, stopped and given a new period in seconds.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    public delegate void OnTimerTickCallback(ITimer source, object userData);

    public interface ITimer : IDisposable
    {
        bool Running { get; }
        double PeriodInSeconds { get; }
        void Start();
        void Start(double period);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Stop", Justification = "This is the right name for this method.")]
        void Stop();
        void ChangePeriod(double periodSeconds);
    }
}
