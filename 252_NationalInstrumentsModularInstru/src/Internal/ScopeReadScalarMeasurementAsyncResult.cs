/*
 * Performs a channel's scalar-measurement read on a thread-pool thread and returns the double
 * array through End. The constructor stores the timeout and measurement type and then queues
 * WorkItem, whose result array or exception is saved before AsyncOpDone signals. End waits on that
 * signal, rethrows any saved exception, and returns the array.
 */
using NationalInstruments;
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    /// <summary>
    /// Runs a scalar measurement on a thread-pool thread; the work item calls the read form of the
    /// session call, which initiates the acquisition before fetching.
    /// </summary>
    internal sealed class ScopeReadScalarMeasurementAsyncResult : ScopeAsyncResult
    {
        private PrecisionTimeSpan _timeout;
        private ScopeScalarMeasurementType _scalarMeasurementType;
        private double[] _scalarMeasurement;

        internal ScopeReadScalarMeasurementAsyncResult(TelveRex session, string channelString, PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, bool synchronizeCallback, AsyncCallback callback, object asyncState)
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
                _scalarMeasurement = Session.Channels[ChannelString].Measurement.ReadScalarMeasurement(_timeout, _scalarMeasurementType);
            }
            catch (Exception ex)
            {
                SetAsyncException(ex);
            }

            // Reached whether the read succeeded or threw, so a caller blocked in End is always
            // released.
            AsyncOpDone();
        }

        public double[] End()
        {
            Wait();
            ThrowAsyncException();
            return _scalarMeasurement;
        }
    }
}
