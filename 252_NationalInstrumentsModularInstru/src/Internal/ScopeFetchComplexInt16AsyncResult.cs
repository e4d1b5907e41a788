/*
 * Fetches ComplexInt16 waveforms for one channel on a thread-pool thread and hands them back
 * through End. The constructor queues WorkItem only after storing the timeout, sample count and
 * collection. The work item keeps the session's returned collection and waveform info, or the
 * exception it raised, then signals completion; End blocks until then, rethrows any stored
 * exception, and otherwise returns the collection with its info.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal sealed class ScopeFetchComplexInt16AsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private long _numberOfSamples;
        private ComplexWaveformCollection<ComplexInt16> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchComplexInt16AsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexInt16> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState)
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
                // ChannelString selects the channel through Session.Channels when the work runs;
                // the sample count is passed on with no check here.
                _waveforms = Session.Channels[ChannelString].Measurement.FetchComplexInt16(_timeout, _numberOfSamples, _waveforms, out _waveformInfo);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
            }

            AsyncOpDone();
        }

        public ComplexWaveformCollection<ComplexInt16> End(out ScopeWaveformInfo[] waveformInfo)
        {
            Wait();
            ThrowAsyncException();
            waveformInfo = _waveformInfo;
            return _waveforms;
        }
    }
}
