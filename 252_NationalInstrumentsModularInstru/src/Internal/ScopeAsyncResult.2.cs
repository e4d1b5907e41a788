/*
 * Runs a channel waveform fetch on a thread-pool thread, with 16-bit or 32-bit samples, and hands
 * the result back through an End call. Each constructor stores the fetch arguments and queues
 * WorkItem at once, so the fetch starts as soon as the object exists. WorkItem fills the waveform
 * collection and the info array, records any exception, and then signals completion through the
 * base class. End calls Wait, rethrows any recorded exception, and only then reads the fields the
 * worker wrote.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using System.Threading;

    internal sealed class ScopeFetchInt16AsyncResult : ScopeAsyncResult
    {
        private NationalInstruments.PrecisionTimeSpan _timeout;
        private Int64 _numberOfSamples;
        private NationalInstruments.AnalogWaveformCollection<short> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchInt16AsyncResult(TelveRex session, string channelString, NationalInstruments.PrecisionTimeSpan timeout, Int64 numberOfSamples,
            NationalInstruments.AnalogWaveformCollection<short> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState) : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _numberOfSamples = numberOfSamples;
            _waveforms = waveforms;
            // The fields are assigned before queueing because the worker may read them before the
            // constructor returns.
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), this);
        }

        public void WorkItem(object args)
        {
            try
            {
                // The fetch's return value replaces the caller's collection, so End returns
                // whatever the fetch returned, which need not be the object passed in.
                _waveforms = this.Session.Channels[this.ChannelString].Measurement.FetchInt16(_timeout, _numberOfSamples,
                    _waveforms, out _waveformInfo);
            }
            catch (Exception e)
            {
                SetAsyncException(e);
            }

            // This runs after both success and failure, so a waiter is released even when the
            // fetch throws.
            AsyncOpDone();
        }

        public NationalInstruments.AnalogWaveformCollection<short> End(out ScopeWaveformInfo[] waveformInfo)
        {
            // Results are read only after Wait and the exception check. A failed fetch therefore
            // surfaces as an exception instead of returning the unfilled collection.
            Wait();
            ThrowAsyncException();
            waveformInfo = _waveformInfo;
            return _waveforms;
        }
    }

    internal sealed class ScopeFetchInt32AsyncResult : ScopeAsyncResult
    {
        private NationalInstruments.PrecisionTimeSpan _timeout;
        private Int64 _numberOfSamples;
        private NationalInstruments.AnalogWaveformCollection<Int32> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchInt32AsyncResult(TelveRex session, string channelString, NationalInstruments.PrecisionTimeSpan timeout, Int64 numberOfSamples,
            NationalInstruments.AnalogWaveformCollection<Int32> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState) : base(session, channelString, synchronizeCallback, callback, asyncState)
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
                // The flow matches the 16-bit variant, with FetchInt32 filling Int32 samples.
                _waveforms = this.Session.Channels[this.ChannelString].Measurement.FetchInt32(_timeout, _numberOfSamples,
                    _waveforms, out _waveformInfo);
            }
            catch (Exception e)
            {
                SetAsyncException(e);
            }
            AsyncOpDone();
        }

        public NationalInstruments.AnalogWaveformCollection<Int32> End(out ScopeWaveformInfo[] waveformInfo)
        {
            Wait();
            ThrowAsyncException();
            waveformInfo = _waveformInfo;
            return _waveforms;
        }
    }
}
