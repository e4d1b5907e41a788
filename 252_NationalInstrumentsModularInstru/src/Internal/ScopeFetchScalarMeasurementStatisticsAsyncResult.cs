/*
 * Runs a channel's scalar-measurement statistics fetch on a thread-pool thread, for the
 * measurement type and timeout given to the constructor. Queuing is the constructor's last step,
 * after both fields are set. WorkItem keeps the statistics array or the exception and then signals
 * completion, while End blocks for that signal, rethrows a stored failure, and otherwise returns
 * the array.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal sealed class ScopeFetchScalarMeasurementStatisticsAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private ScopeScalarMeasurementType _scalarMeasurementType;
        private ScopeScalarMeasurementStatistics[] _scalarMeasurementStatistics;

        internal ScopeFetchScalarMeasurementStatisticsAsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _scalarMeasurementType = scalarMeasurementType;

            ThreadPool.QueueUserWorkItem(WorkItem, this);
        }

        public void WorkItem(object args)
        {
            try
            {
                // Every exception is caught here so it does not escape onto the thread-pool
                // thread; the caller receives it from End instead.
                _scalarMeasurementStatistics = Session.Channels[ChannelString].Measurement.FetchScalarMeasurementStatistics(_timeout, _scalarMeasurementType);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
            }

            AsyncOpDone();
        }

        public ScopeScalarMeasurementStatistics[] End()
        {
            Wait();
            ThrowAsyncException();
            return _scalarMeasurementStatistics;
        }
    }
}
