/*
 * Runs Measure and Fetch on a thread-pool thread for the Begin/End pattern. Each constructor
 * stores its arguments and queues the work at once. The work item stores the result, or catches
 * the error, and then signals completion through AsyncOpDone. End blocks on Wait, rethrows any
 * stored error and returns the result.
 */
using System;
using System.Threading;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// A Measure begun by BeginMeasure: measures the channels on a pool thread; End waits for it and rethrows its
    /// error.
    /// </summary>
    internal sealed class DCPowerMeasureAsyncResult : DCPowerAsyncResult
    {
        private DCPowerMeasureResult _result;

        internal DCPowerMeasureAsyncResult(ZalvaRen session, string channelString, DCPowerMeasureResult result, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            // _result keeps the value passed in until the work item replaces it.
            _result = result;
            // The work is queued last, after every field is set, because the work item reads the
            // fields on another thread as soon as it starts.
            ThreadPool.QueueUserWorkItem(WorkItem);
        }

        private void WorkItem(object state)
        {
            try
            {
                _result = Session.Measurement.Measure(ChannelString);
            }
            catch (Exception exception)
            {
                SetAsyncException(exception);
            }

            // This runs after both success and failure, because the exception is caught above, so
            // a caller waiting in End is released either way.
            AsyncOpDone();
        }

        internal DCPowerMeasureResult End()
        {
            Wait();
            ThrowAsyncException();
            return _result;
        }
    }

    /// <summary>
    /// A Fetch begun by BeginFetch: fetches on a pool thread; End waits for it and rethrows its error.
    /// </summary>
    internal sealed class DCPowerFetchAsyncResult : DCPowerAsyncResult
    {
        private readonly PrecisionTimeSpan _timeout;
        private readonly int _pointsToFetch;
        private DCPowerFetchResult _result;

        internal DCPowerFetchAsyncResult(ZalvaRen session, string channelString, PrecisionTimeSpan timeout, int pointsToFetch, DCPowerFetchResult result, bool synchronizeCallback, AsyncCallback callback, object asyncState)
            : base(session, channelString, synchronizeCallback, callback, asyncState)
        {
            _timeout = timeout;
            _pointsToFetch = pointsToFetch;
            _result = result;
            ThreadPool.QueueUserWorkItem(WorkItem);
        }

        private void WorkItem(object state)
        {
            try
            {
                // _timeout and _pointsToFetch are kept from the constructor and passed to Fetch
                // unchanged.
                _result = Session.Measurement.Fetch(ChannelString, _timeout, _pointsToFetch);
            }
            catch (Exception exception)
            {
                SetAsyncException(exception);
            }

            AsyncOpDone();
        }

        internal DCPowerFetchResult End()
        {
            Wait();
            ThrowAsyncException();
            return _result;
        }
    }
}
