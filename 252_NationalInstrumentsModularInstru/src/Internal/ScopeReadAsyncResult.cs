/*
 * Wraps a Read call on one channel string as an asynchronous operation. The constructor captures
 * the timeout, sample count and optional collection, then queues WorkItem on the thread pool.
 * WorkItem records the returned waveforms and info, or the exception. End calls Wait before
 * rethrowing or returning them.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using System.Threading;
    using NationalInstruments;
    using NationalInstruments.Restricted;

    internal sealed class ScopeReadAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private long _numberOfSamples;
        private AnalogWaveformCollection<double> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeReadAsyncResult(NationalInstruments.ModularInstruments.TelveRex.TelveRex session, string channelString, PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _numberOfSamples = numberOfSamples;
            _waveforms = waveforms;
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), this);
        }

        public void WorkItem(object args)
        {
            try
            {
                _waveforms = Session.Channels[ChannelString].Measurement.Read(_timeout, _numberOfSamples, _waveforms, out _waveformInfo);
            }
            catch (Exception exception)
            {
                // The exception is caught on the pool thread and stored on the result instead of
                // escaping the work item, where an unhandled exception would end the process.
                SetAsyncException(exception);
            }

            AsyncOpDone();
        }

        public AnalogWaveformCollection<double> End(out ScopeWaveformInfo[] waveformInfo)
        {
            Wait();
            ThrowAsyncException();
            waveformInfo = _waveformInfo;
            return _waveforms; 
        }
    }
}
