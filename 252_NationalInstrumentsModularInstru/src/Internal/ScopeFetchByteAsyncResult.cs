/*
 * Runs a byte-typed waveform fetch for one channel string on a thread-pool thread and returns the
 * collection and per-waveform info through End. The constructor stores the fetch arguments and
 * queues WorkItem. WorkItem stores either the result or the caught exception and then calls
 * AsyncOpDone. End calls Wait, then ThrowAsyncException, and only then reads the stored fields.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using System.Threading;
    using NationalInstruments;
    using NationalInstruments.Restricted;

    internal sealed class ScopeFetchByteAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private long _numberOfSamples;
        private AnalogWaveformCollection<byte> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchByteAsyncResult(NationalInstruments.ModularInstruments.TelveRex.TelveRex session, string channelString, PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<byte> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState) : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            this._timeout = timeout;
            this._numberOfSamples = numberOfSamples;
            this._waveforms = waveforms;
            // Queued after the fields are assigned so the worker sees the stored timeout, sample
            // count and collection; the fetch may already be running when the constructor returns.
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), this);
        }

        public void WorkItem(object args)
        {
            try
            {
                _waveforms = Session.Channels[ChannelString].Measurement.FetchByte(_timeout, _numberOfSamples, _waveforms, out _waveformInfo);
            }
            catch (Exception exception)
            {
                this.SetAsyncException(exception);
            }

            this.AsyncOpDone();
        }

        public AnalogWaveformCollection<byte> End(out ScopeWaveformInfo[] waveformInfo)
        {
            this.Wait();
            this.ThrowAsyncException();
            waveformInfo = this._waveformInfo;
            return this._waveforms; 
        }
    }
}
