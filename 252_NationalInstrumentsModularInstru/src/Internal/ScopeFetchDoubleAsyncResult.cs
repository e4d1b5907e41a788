/*
 * Performs FetchDouble for one channel string off the caller's thread and returns its waveform
 * collection and info array through End. Any exception thrown by the fetch is caught and stored
 * rather than lost on the pool thread. End reports it through ThrowAsyncException after calling
 * Wait.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using System.Threading;
    using NationalInstruments;
    using NationalInstruments.Restricted;

    internal sealed class ScopeFetchDoubleAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private long _numberOfSamples;
        private AnalogWaveformCollection<double> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchDoubleAsyncResult(NationalInstruments.ModularInstruments.TelveRex.TelveRex session, string channelString, PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState)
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
                // The passed collection, which may be null, goes into the fetch, and the returned
                // one replaces the field, so End hands back whatever FetchDouble returned.
                _waveforms = Session.Channels[ChannelString].Measurement.FetchDouble(_timeout, _numberOfSamples, _waveforms, out _waveformInfo);
            }
            catch (Exception exception)
            {
                SetAsyncException(exception);
            }

            // Placed after the try/catch so completion is signalled whether the fetch succeeded or
            // threw.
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
