/*
 * Runs a channel's scalar-measurement fetch on a thread-pool thread and returns the resulting
 * double array through End. WorkItem is queued at the end of the constructor, once the timeout and
 * measurement type are stored. It stores the array or the exception and then signals, and End
 * waits, rethrows any failure, and returns the array.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal sealed class ScopeFetchScalarMeasurementAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private ScopeScalarMeasurementType _scalarMeasurementType;
        private double[] _scalarMeasurement;

        internal ScopeFetchScalarMeasurementAsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, bool synchronizeCallback, AsyncCallback callback, object asyncState)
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
                _scalarMeasurement = Session.Channels[ChannelString].Measurement.FetchScalarMeasurement(_timeout, _scalarMeasurementType);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
            }

            AsyncOpDone();
        }

        public double[] End()
        {
            Wait();
            ThrowAsyncException();
            // Stays null when the fetch failed, but ThrowAsyncException has already thrown in that
            // case.
            return _scalarMeasurement;
        }
    }
}
