using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Allows related measurement operations.
    /// </summary>
    public sealed class DCPowerMeasurement : DCPowerSubObject, ISupportSynchronizationContext, IDisposable
    {
        /// <summary>
        /// Private key objects, one per event, under which the callback manager keeps each event's
        /// handler list.
        /// </summary>
        private static readonly object measureCompletedEventKey = new object();
        private static readonly object fetchCompletedEventKey = new object();

        private DCPowerMeasurementConfiguration _configuration;
        private CallbackManager _callbackManager;

        private bool _isDisposed;

        private bool _synchroniseCallback;

        internal DCPowerMeasurement(ZalvaRen session) : base(session)
        {
            // The configuration object shares this session and holds no state of its own.
            _configuration = new DCPowerMeasurementConfiguration(session);
            _callbackManager = new CallbackManager();
            // New instances post completion callbacks back to the caller's context unless this is
            // changed.
            _synchroniseCallback = true;
        }

        /// <summary>
        /// Gets an object for setting and getting all session-level measurement configuration properties.
        /// </summary>
        /// <value>An object for setting and getting all session-level measurement configuration properties.</value>
        public DCPowerMeasurementConfiguration Configuration
        {
            get
            {
                return _configuration;
            }
        }

        /// <summary>
        /// Gets the number of samples remaining to be fetched.
        /// </summary>
        /// <value>Value from 0-2147483647.</value>
        public int FetchBacklog
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Held under the session lock so the count is read consistently with other
                    // driver calls.
                    return Session.Properties.GetInt32(DCPowerPropertyId.FetchBacklog, String.Empty);
                }
            }
        }

        /// <summary>
        /// Performs a single measurement on the specified channels.
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.</param>
        /// <returns>Returns the measurement results.</returns>
        /// <exclude />
        public DCPowerMeasureResult Measure(string channelString)
        {
            // Checked before the lock is taken, so a null channel string fails without touching
            // the driver.
            DCPowerParameterCheck.ValidateChannelStringIsNotNull(channelString);

            using (Session.Utility.Lock())
            {
                return Session.Impl.MeasureMultiple(channelString);
            }
        }

        /// <summary>
        /// Begins an asynchronous Measure operation. 
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.
        /// Include channel-based properties as channel strings to configure the channel. Refer to the <a href="645c08c3-d69d-42b7-acfe-fa31967c90f1">related topics</a> and
        /// .NET documentation for further details, examples, and code excerpts.
        /// </param>
        /// <param name="result">This parameter returns the measurement results.</param>
        /// <param name="callback">A System.AsyncCallback instance.</param>
        /// <param name="asyncState">asyncState</param>
        /// <returns>An IAsyncResult representing the operation.</returns>
        public IAsyncResult BeginMeasure(string channelString, DCPowerMeasureResult result, AsyncCallback callback, object asyncState)
        {
            // Passes the value of _synchroniseCallback, which the constructor sets to true and
            // which the SynchronizeCallbacks property sets along with the callback manager.
            return new DCPowerMeasureAsyncResult(Session, channelString, result, _synchroniseCallback, callback, asyncState);
        }

        /// <summary>
        /// Ends an asynchronous Measure operation.
        /// </summary>
        /// <param name="result">The IAsyncResult instance returned from BeginMeasure.</param>
        /// <returns>The measurement values acquired in BeginMeasure.</returns>
        /// <exclude />
        public DCPowerMeasureResult EndMeasure(IAsyncResult result)
        {
            DCPowerMeasureAsyncResult measureResult = result as DCPowerMeasureAsyncResult;
            // Checking the type rather than testing measureResult for null also rejects a null
            // argument with the same exception.
            if (!(result is DCPowerMeasureAsyncResult))
            {
                throw DCPowerExceptionBuilder.InvalidIAsyncResult(DCPowerResourceString.InvalidIAsyncResult);
            }
            
            // Blocks until the operation finishes and rethrows any error it raised.
            return measureResult.End();
        }

        /// <summary>
        /// Fetches previously acquired measurements.
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.</param>
        /// <param name="timeout">The time to wait for all samples to finish being acquired in seconds. The NI-DCPower default is -1. Refer to the
        /// <a href="1e549050-939f-4e64-be95-8b449637915e">Timeouts</a> topic for more details.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch into the result array. Pass -1 to fetch all available points.</param>
        /// <returns>Returns the measurement results.</returns>
        /// <exclude />
        public DCPowerFetchResult Fetch(string channelString, PrecisionTimeSpan timeout, int pointsToFetch)
        {
            DCPowerParameterCheck.ValidateChannelStringIsNotNull(channelString);

            using (Session.Utility.Lock())
            {
                // A negative timeout or a pointsToFetch of -1 is passed through unchanged; the
                // driver gives them their meaning.
                return Session.Impl.FetchMultiple(channelString, timeout.TotalSeconds, pointsToFetch);
            }
        }

        /// <summary>
        /// Begins an asynchronous Fetch operation. 
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.</param>
        /// <param name="timeout">The time to wait for all samples to finish being acquired in seconds. The NI-DCPower default is -1. Refer to the
        /// <a href="1e549050-939f-4e64-be95-8b449637915e">Timeouts</a> topic for more details.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch into the result array. Pass -1 to fetch all available points.</param>
        /// <param name="result">This parameter returns an object containing the fetch operation results.</param>
        /// <param name="callback">A System.AsyncCallback instance.</param>
        /// <param name="asyncState">asyncState</param>
        /// <returns>An IAsyncResult representing the operation.</returns>
        public IAsyncResult BeginFetch(string channelString, PrecisionTimeSpan timeout, int pointsToFetch, DCPowerFetchResult result, AsyncCallback callback, object asyncState)
        {
            // As in BeginMeasure, the synchronization setting is fixed at the moment of the call.
            return new DCPowerFetchAsyncResult(Session, channelString, timeout, pointsToFetch, result, _synchroniseCallback, callback, asyncState);
        }

        /// <summary>
        /// Ends an asynchronous Fetch operation.
        /// </summary>
        /// <param name="result">The IAsyncResult instance returned from BeginFetch.</param>
        /// <returns>The measurement values acquired in BeginFetch.</returns>
        /// <exclude />
        public DCPowerFetchResult EndFetch(IAsyncResult result)
        {
            DCPowerFetchAsyncResult fetchResult = result as DCPowerFetchAsyncResult;
            if (!(result is DCPowerFetchAsyncResult))
            {
                throw DCPowerExceptionBuilder.InvalidIAsyncResult(DCPowerResourceString.InvalidIAsyncResult);
            }
            
            return fetchResult.End();
        }

        /// <summary>Occurs when measure operation is completed.</summary>
        public event EventHandler<DCPowerMeasurementEventArgs<DCPowerMeasureResult>> MeasureCompleted
        {
            add
            {
                // Handlers change under the session's synchronization object, the same lock that
                // guards SynchronizeCallbacks, so they never change while the callback flag is
                // being read or written.
                lock (Session.DCPowerSynchronizationObject)
                {
                    _callbackManager.AddEventHandler(measureCompletedEventKey, value);
                }
            }

            remove
            {
                lock (Session.DCPowerSynchronizationObject)
                {
                    _callbackManager.RemoveEventHandler(measureCompletedEventKey, value);
                }
            }
        }

        /// <summary>Occurs when fetch operation is completed.</summary>
        public event EventHandler<DCPowerMeasurementEventArgs<DCPowerFetchResult>> FetchCompleted
        {
            add
            {
                lock (Session.DCPowerSynchronizationObject)
                {
                    _callbackManager.AddEventHandler(fetchCompletedEventKey, value);
                }
            }

            remove
            {
                lock (Session.DCPowerSynchronizationObject)
                {
                    _callbackManager.RemoveEventHandler(fetchCompletedEventKey, value);
                }
            }
        }

        /// <summary>
        /// Returns whether the output is in the specified state.
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.</param>
        /// <param name="outputState">Specifies the output state to query</param>
        /// <returns>Returns true if the channels are currently in that state.</returns>
        public bool QueryState(string channelString, DCPowerMeasurementOutputState outputState)
        {
            DCPowerParameterCheck.ValidateChannelStringIsNotNull(channelString);

            using (Session.Utility.Lock())
            {
                // The enum is passed to the driver as its integer value, so its member values must
                // match the driver's state codes.
                return Session.Impl.QueryOutputState(channelString, (int)outputState);
            }
        }

        /// <summary>
        /// Returns whether the channels are in compliance.
        /// </summary>
        /// <param name="channelString">A string containing a single channel name to measure. Channel names must come from the set of names returned by the Outputs property.
        /// Include channel-based properties as channel strings to configure the channel. Refer to the <a href="645c08c3-d69d-42b7-acfe-fa31967c90f1">related topics</a> and
        /// .NET documentation for further details, examples, and code excerpts.
        /// </param>
        /// <returns>Returns true if the channels are in compliance.</returns>
        public bool QueryInCompliance(string channelString)
        {
            DCPowerParameterCheck.ValidateChannelStringIsNotNull(channelString);

            using (Session.Utility.Lock())
            {
                return Session.Impl.QueryInCompliance(channelString);
            }
        }

        /// <summary>
        /// Returns or specifies whether to synchronize callbacks. 
        /// </summary>
        /// <remarks>
        /// The default value for the .NET API is true. If true the measurement callbacks will be synchronized on the
        /// thread that current SynchronizationContext is set to. In ASP.NET or .NET 4.0 and higher, the current
        /// SynchronizationContext is implicitly set for the events to be fired on the thread the user registered on. In
        /// WinForms, it is set in the Application.Run method. In WPF object must be instantiated on the UI thread for
        /// the synchronization context to be set correctly.
        /// </remarks>
        /// <returns>Returns true if NI-DCPower should synchronize callbacks.</returns>
        public bool SynchronizeCallbacks
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Goes through the callback manager, not the _synchroniseCallback field that
                // BeginMeasure and BeginFetch pass on.
                lock (Session.DCPowerSynchronizationObject)
                {
                    return _callbackManager.SynchronizeCallbacks;
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                lock (Session.DCPowerSynchronizationObject)
                {
                    _callbackManager.SynchronizeCallbacks = value;
                    _synchroniseCallback = value;
                }
            }
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="IDispose.Dispose"]/node()' />
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Standard dispose pattern; the flag makes repeated calls harmless.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // Only the callback manager is released; the session belongs to its caller.
                    _callbackManager.Dispose();
                }

                _isDisposed = true;
            }
        }
    }
}
