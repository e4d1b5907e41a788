/*
 * Fetches complex double waveforms for a channel on a thread-pool thread, using the timeout and
 * sample count given to the constructor. Queuing happens only after every field is stored.
 * WorkItem saves the returned collection and waveform info, or the exception, before signaling,
 * and End waits for that signal, rethrows any stored failure, then returns both outputs.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal sealed class ScopeFetchComplexDoubleAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private long _numberOfSamples;
        private ComplexWaveformCollection<ComplexDouble> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchComplexDoubleAsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexDouble> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _numberOfSamples = numberOfSamples;
            _waveforms = waveforms;

            ThreadPool.QueueUserWorkItem(WorkItem, this);
        }

        public void WorkItem(object args)
        {
            try
            {
                _waveforms = Session.Channels[ChannelString].Measurement.FetchComplexDouble(_timeout, _numberOfSamples, _waveforms, out _waveformInfo);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
            }

            AsyncOpDone();
        }

        /// <summary>
        /// If the fetch failed, End throws before waveformInfo is assigned.
        /// </summary>
        public ComplexWaveformCollection<ComplexDouble> End(out ScopeWaveformInfo[] waveformInfo)
        {
            Wait();
            ThrowAsyncException();
            waveformInfo = _waveformInfo;
            return _waveforms;
        }
    }
}
