/*
 * Runs a channel's array-measurement fetch on a thread-pool thread and hands the result back
 * through the ScopeAsyncResult protocol. The constructor stores its arguments and queues WorkItem
 * as its last step, so the fields are set before the worker can read them. WorkItem records the
 * returned waveforms and info, or the exception, then signals completion, and End blocks for that
 * signal before returning or rethrowing.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal sealed class ScopeFetchArrayMeasurementAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private ScopeArrayMeasurementType _arrayMeasurementType;
        private AnalogWaveformCollection<double> _waveforms;
        private ScopeWaveformInfo[] _waveformInfo;

        internal ScopeFetchArrayMeasurementAsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, ScopeArrayMeasurementType arrayMeasurementType, AnalogWaveformCollection<double> waveforms, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _arrayMeasurementType = arrayMeasurementType;
            _waveforms = waveforms;

            ThreadPool.QueueUserWorkItem(WorkItem, this);
        }

        public void WorkItem(object args)
        {
            try
            {
                // The collection passed in is handed to the session call and replaced by whatever
                // it returns.
                _waveforms = Session.Channels[ChannelString].Measurement.FetchArrayMeasurement(_timeout, _arrayMeasurementType, _waveforms, out _waveformInfo);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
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
