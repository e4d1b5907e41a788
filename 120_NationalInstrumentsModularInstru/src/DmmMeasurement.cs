namespace NationalInstruments.ModularInstruments.SelbeDor
{
    using System;
    using System.Security;
    using System.Threading;

    using NationalInstruments;
    using NationalInstruments.ModularInstruments.SelbeDor.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Supports single-point and multipoint measurements.
    /// </summary>
    [SecuritySafeCritical]
    public sealed class DmmMeasurement : DmmSubObject, Ivi.Dmm.IIviDmmMeasurement, ISupportSynchronizationContext, System.IDisposable
    {
        #region Constants

        /// <summary>
        /// -1 is passed to the driver as the timeout whenever a caller supplies
        /// PrecisionTimeSpan.MaxValue instead of a finite wait.
        /// </summary>
        private const int AutoTimeoutValue = -1;

        #endregion

        #region Fields

        /// <summary>
        /// Each completion event has its own key object, so handlers for one kind of completion
        /// never receive another kind's results.
        /// </summary>
        private static readonly object ReadEventKey = new object();
        private static readonly object FetchMultiPointEventKey = new object();
        private static readonly object ReadMultiPointEventKey = new object();

        private bool _disposed;
        /// <summary>
        /// Reached through the CallbackManager property, which throws once the manager is disposed;
        /// the async paths check the field directly to avoid that throw.
        /// </summary>
        private CallbackManager _callbackManager;
        #endregion

        #region Constructors

        internal DmmMeasurement(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmMeasurement(SelbeDor session, string channelName)
            : base(session, channelName)
        {
            // Created in the constructor so event registration works right away; Dispose later
            // releases it.
            CallbackManager = new CallbackManager();
        }

        #endregion

        #region Events

        #region AsyncReadCompleted

        /// <summary>
        /// ReadCompleted event handler, called from ReadAsync.
        /// </summary>
        public event EventHandler<DmmMeasurementEventArgs<double>> ReadCompleted
        {
            // Add and remove take the session's DmmLock, the same lock that guards raising, so a
            // handler is never changed while an event fires.
            add { lock (Session.DmmLock) { CallbackManager.AddEventHandler(ReadEventKey, value); } }
            remove { lock (Session.DmmLock) { CallbackManager.RemoveEventHandler(ReadEventKey, value); } }
        }

        #endregion

        #region AsyncFetchMultiPointCompleted

        /// <summary>
        /// FetchMultiPointCompleted event handler, called from FetchMultiPointAsync.
        /// </summary>
        public event EventHandler<DmmMeasurementEventArgs<double[]>> FetchMultiPointCompleted
        {
            add { lock (Session.DmmLock) { CallbackManager.AddEventHandler(FetchMultiPointEventKey, value); } }
            remove { lock (Session.DmmLock) { CallbackManager.RemoveEventHandler(FetchMultiPointEventKey, value); } }
        }
          
        #endregion

        #region AsyncReadMultiPointCompleted

        /// <summary>
        /// ReadMultiPointCompleted event handler, called from ReadMultiPointAsync.
        /// </summary>
        public event EventHandler<DmmMeasurementEventArgs<double[]>> ReadMultiPointCompleted
        {
            add { lock (Session.DmmLock) { CallbackManager.AddEventHandler(ReadMultiPointEventKey, value); } }
            remove { lock (Session.DmmLock) { CallbackManager.RemoveEventHandler(ReadMultiPointEventKey, value); } }
        }
        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether callbacks will synchronize with the <see cref="Session.SynchronizationContext"/>
        /// </summary>
        public bool SynchronizeCallbacks
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // This reads the flag under DmmLock so it does not race the worker threads that
                // raise events.
                lock (Session.DmmLock)
                {
                    return CallbackManager.SynchronizeCallbacks;
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                lock (Session.DmmLock)
                {
                    CallbackManager.SynchronizeCallbacks = value;
                }
            }
        }

        #endregion

        #region Internal Properties

        internal CallbackManager CallbackManager
        {
            get
            {
                // After disposal every access through this property throws ObjectDisposed,
                // including event add and remove and SynchronizeCallbacks.
                if (_callbackManager.IsDisposed)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(Session);
                }

                return _callbackManager;
            }

            set
            {
                _callbackManager = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initiates a measurement.
        /// </summary>
        public void Initiate()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.Initiate();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Sends a software trigger to the specified DMM if you configured the SELBEDOR_ATTR_TRIGGER_SOURCE Attribute as SELBEDOR_VAL_SOFTWARE_TRIG.
        /// </summary>
        public void SendSoftwareTrigger()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.SendSoftwareTrigger();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Returns the status of an initiated acquisition. It also returns the number of measurements remaining for an initiated 
        /// acquisition, including measurements acquired prior to reducing the SELBEDOR_ATTR_NUMBER_OF_ACQUISITIONS_BACKLOG.
        /// </summary>
        /// <param name="acquisitionBacklog">
        /// <para>This parameter returns the number of measurements remaining for an initiated acquisition.
        /// If the return value of this function is SELBEDOR_VAL_ACQ_COMPLETE, the number of acquisitions backlog is zero.</para></param>
        /// <returns>
        /// <para type="description">Returns the status of the acquisition.</para>
        /// </returns>
        public DmmAcquisitionStatus ReadStatus(out int acquisitionBacklog)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The driver's int status is cast to DmmAcquisitionStatus, so the enum values must
                // match the driver's status codes.
                return (DmmAcquisitionStatus)Session.Impl.ReadStatus(out acquisitionBacklog);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated measurement and returns the measurement value.
        /// Use this function to retrieve measurements from the DMM.
        /// Before calling the Fetch method, you must call the Initiate method.
        /// </summary>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double Fetch()
        {
            return Fetch(PrecisionTimeSpan.MaxValue);
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated measurement and returns the measurement value.
        /// Use this function to retrieve measurements from the DMM.
        /// Before calling the Fetch method, you must call the Initiate method.
        /// </summary>
        /// <param name="maximumTime">
        /// <para>Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</para></param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double Fetch(PrecisionTimeSpan maximumTime)
        {
            DmmDriverLock driverLock = null;
            try
            {
                double returnValue;
                driverLock = Session.DriverUtility.Lock();
                // PrecisionTimeSpan.MaxValue maps to AutoTimeoutValue; any other span is sent as
                // whole milliseconds.
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    returnValue = Session.Impl.Fetch(AutoTimeoutValue);
                }
                else
                {
                    // The cast truncates toward zero, so 1.9 ms becomes 1 ms; a span above
                    // int.MaxValue milliseconds does not fit in an int.
                    returnValue = Session.Impl.Fetch((int)maximumTime.TotalMilliseconds);
                }

                return returnValue;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the measurement value. 
        /// Before calling the FetchMultiPoint method, you must call the Initiate method 
        /// to place the DMM in a state where it can begin acquiring measurements.
        /// </summary>
        /// <param name="pointsToFetch">
        /// <para>Specifies the number of measurements to fetch.</para></param>
        /// <returns><para>Returns the measurement values read from the DMM.</para></returns>
        public double[] FetchMultiPoint(int pointsToFetch)
        {
            return FetchMultiPoint(PrecisionTimeSpan.MaxValue, pointsToFetch);
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the measurement value.
        /// <para>Before calling the FetchMultiPoint method, you must call the Initiate method 
        /// to place the DMM in a state where it can begin acquiring measurements.</para>
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// /// <para>This function uses the value of the following properties to determine the number of points to fetch: 
        /// <see cref="DmmTrigger.MultiPointTriggerCount"/>,
        /// <see cref="DmmMultiPoint.SampleCount"/>.</para>
        /// <returns>Returns the measurement value read from the DMM.</returns>
        public double[] FetchMultiPoint(PrecisionTimeSpan maximumTime)
        {
            // The count is the product of the two MultiPoint properties; for example 3 triggers
            // times 4 samples fetches 12 points.
            int pointsToFetch;

            // pointsToFetch = Property - TriggerCount * Property - SampleCount
            pointsToFetch = Session.Trigger.MultiPoint.TriggerCount * Session.Trigger.MultiPoint.SampleCount;

            return FetchMultiPoint(maximumTime, pointsToFetch);
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the measurement value.
        /// Before calling the FetchMultiPoint method, you must call the Initiate method 
        /// to place the DMM in a state where it can begin acquiring measurements.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <returns>Returns the measurement values read from the DMM.</returns>
        public double[] FetchMultiPoint(PrecisionTimeSpan maximumTime, int pointsToFetch)
        {
            DmmDriverLock driverLock = null;

            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The count is checked after the lock is taken, so a rejected call still releases
                // the lock in the finally block.
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                // The buffer is sized to the request; the driver reports how many of those slots
                // it actually filled.
                double[] reading = new double[pointsToFetch];
                int actualNumberOfPoints;

                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    actualNumberOfPoints = Session.Impl.FetchMultiPoint(AutoTimeoutValue, pointsToFetch, reading);
                }
                else
                {
                    actualNumberOfPoints = Session.Impl.FetchMultiPoint((int)maximumTime.TotalMilliseconds, pointsToFetch, reading);
                }

                // A short fetch trims the array so its Length equals the number of points
                // returned; for example 10 requested and 7 returned gives Length 7.
                if (pointsToFetch != actualNumberOfPoints)
                {
                    Array.Resize(ref reading, actualNumberOfPoints);
                }

                return reading;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the measurement value.
        /// </summary>
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings.</para>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <para>This function uses the value of the following properties to determine the number of points to fetch: 
        /// <see cref="DmmTrigger.MultiPointTriggerCount"/>,
        /// <see cref="DmmMultiPoint.SampleCount"/>.</para>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="actualNumberOfPoints">
        /// <para>Returns the actual number of measurements contained in the measurement array returned by this method.</para></param>
        /// <param name="reading">
        /// <para>
        /// The driver writes the measurements to the first element of this array and returns a reference to the same array as the input
        /// if it is large enough to contain pointsToFetch readings; otherwise, it resizes the array.
        /// </para>
        /// </param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double[] MemoryOptimizedFetchMultiPoint(PrecisionTimeSpan maximumTime, int pointsToFetch, out int actualNumberOfPoints, ref double[] reading)
        {
            DmmDriverLock driverLock = null;
            
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                // Null is rejected before the size check, because reading.Length would otherwise
                // fail there.
                DmmParameterCheck.ValidateNotNull(reading, "reading");
                // The buffer only grows; a larger caller array is reused as is, so its Length can
                // exceed actualNumberOfPoints.
                if (reading.Length < pointsToFetch)
                {
                    Array.Resize(ref reading, pointsToFetch);
                }

                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    actualNumberOfPoints = Session.Impl.FetchMultiPoint(AutoTimeoutValue, pointsToFetch, reading);
                }
                else
                {
                    actualNumberOfPoints = Session.Impl.FetchMultiPoint((int)maximumTime.TotalMilliseconds, pointsToFetch, reading);
                }

                // The array is not trimmed, so callers must use actualNumberOfPoints and not
                // reading.Length; slots past that count keep earlier contents.
                return reading;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the measurement value.
        /// </summary>
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings.</para>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="actualNumberOfPoints">
        /// <para>Returns the actual number of measurements contained in the measurement array returned by this method.</para></param>
        /// <param name="reading">
        /// <para>
        /// The driver writes the measurements to the first element of this array and returns a reference to the same array as the input
        /// if it is large enough to contain pointsToFetch readings; otherwise, it resizes the array.
        /// </para>
        /// </param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double[] MemoryOptimizedFetchMultiPoint(int pointsToFetch, out int actualNumberOfPoints, ref double[] reading)
        {
            return MemoryOptimizedFetchMultiPoint(PrecisionTimeSpan.MaxValue, pointsToFetch, out actualNumberOfPoints, ref reading);
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the 
        /// measurement value. Before calling this method, 
        /// you must call the Initiate method to place the DMM in a state where it can begin acquiring measurements. 
        /// Calling the Initiate method does not cause the DMM to leave the Idle State. Currently, 
        /// this method returns immediately instead of returning NI_ERROR_MAX_TIME_EXCEEDED. In a 
        /// future release, you should expect the method to timeout and return NI_ERROR_MAX_TIME_EXCEEDED. 
        /// You can use the Fetch(TimeSpan) method to avoid this behavior in a 
        /// future release.
        /// </summary>
        /// <param name="pointsToFetch">
        /// <para>Specifies the number of measurements to fetch.</para></param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncFetchMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void FetchMultiPointAsync(int pointsToFetch, object userState)
        {
            FetchMultiPointAsync(PrecisionTimeSpan.MaxValue, pointsToFetch, userState);
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the 
        /// measurement value. Before calling this method, 
        /// you must call the Initiate method to place the DMM in a state where it can begin acquiring measurements. 
        /// Calling the Initiate method does not cause the DMM to leave the Idle State. Currently, 
        /// this method returns immediately instead of returning NI_ERROR_MAX_TIME_EXCEEDED. In a 
        /// future release, you should expect the method to timeout and return NI_ERROR_MAX_TIME_EXCEEDED. 
        /// You can use the Fetch(TimeSpan) method to avoid this behavior in a 
        /// future release.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncFetchMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void FetchMultiPointAsync(PrecisionTimeSpan maximumTime, object userState)
        {
            // The point count comes from the trigger and sample counts, as in FetchMultiPoint.
            int pointsToFetch;

            // pointsToFetch = Property - TriggerCount * Property - SampleCount
            pointsToFetch = Session.Trigger.MultiPoint.TriggerCount * Session.Trigger.MultiPoint.SampleCount;

            FetchMultiPointAsync(maximumTime, pointsToFetch, userState);
        }
        
        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the 
        /// measurement value. Before calling this method, 
        /// you must call the Initiate method to place the DMM in a state where it can begin acquiring measurements. 
        /// Calling the Initiate method does not cause the DMM to leave the Idle State. Currently, 
        /// this method returns immediately instead of returning NI_ERROR_MAX_TIME_EXCEEDED. In a 
        /// future release, you should expect the method to timeout and return NI_ERROR_MAX_TIME_EXCEEDED. 
        /// You can use the Fetch(TimeSpan) method to avoid this behavior in a 
        /// future release.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">
        /// <para>Specifies the number of measurements to fetch.</para></param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncFetchMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void FetchMultiPointAsync(PrecisionTimeSpan maximumTime, int pointsToFetch, object userState)
        {
            // Validation runs on the caller's thread so a bad count throws right away instead of
            // reaching the handler as an error.
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    Exception error = null;
                    // It starts as an empty array so the event args can always read result.Length,
                    // even when the fetch throws.
                    double[] result = new double[0];

                    try
                    {
                        // Cannot use reference parameters in anonymous methods
                        // Call the synchronous method to do the actual work
                        result = FetchMultiPoint(maximumTime, pointsToFetch);
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including timeouts, goes to the handler through the event
                        // args rather than being rethrown on the pool thread.
                        error = ex;
                    }
                    finally
                    {
                        // The args are built in finally, so the event fires once per call whether
                        // the fetch succeeded or failed.
                        DmmMeasurementEventArgs<double[]> args = new DmmMeasurementEventArgs<double[]>(error, false, userState, result, result.Length);

                        // Disposal is checked under DmmLock on the field itself, so a completion
                        // that comes after Dispose is dropped instead of throwing.
                        lock (Session.DmmLock)
                        {
                            if (!_callbackManager.IsDisposed)
                            {
                                CallbackManager.RaiseGenericEventAsync(FetchMultiPointEventKey, this, args);
                            }
                        }
                    }
                });
        }
        
        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the 
        /// measurement value. Before calling this method, 
        /// you must call the Initiate method to place the DMM in a state where it can begin acquiring measurements. 
        /// Calling the Initiate method does not cause the DMM to leave the Idle State. Currently, 
        /// this method returns immediately instead of returning NI_ERROR_MAX_TIME_EXCEEDED. In a 
        /// future release, you should expect the method to timeout and return NI_ERROR_MAX_TIME_EXCEEDED. 
        /// You can use the Fetch(TimeSpan) method to avoid this behavior in a 
        /// future release.
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings and will return the array as part
        /// of the DmmMeasurementEventArgs.</para>
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="reading">
        /// <para>
        /// On completion, the reading parameter passed back in the DmmMeasurementEventArgs gets populated with the measured values.        
        /// </para></param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncFetchMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void MemoryOptimizedFetchMultiPointAsync(PrecisionTimeSpan maximumTime, int pointsToFetch, double[] reading, object userState)
        {
            // Both checks run on the caller's thread; once the work is queued, failures arrive
            // only through the event args.
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            DmmParameterCheck.ValidateNotNull(reading, "reading");
            
            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    Exception error = null;
                    // On failure the count stays 0, so handlers get readingSize 0 together with
                    // the caller's original array.
                    int readingSize = 0;

                    try
                    {
                        // Cannot use reference parameters in anonymous methods
                        // Call the synchronous method to do the actual work
                        reading = MemoryOptimizedFetchMultiPoint(maximumTime, pointsToFetch, out readingSize, ref reading);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        // The fetch results also go to FetchMultiPointEventKey, so handlers cannot
                        // tell from the event which fetch variant finished.
                        DmmMeasurementEventArgs<double[]> args = new DmmMeasurementEventArgs<double[]>(error, false, userState, reading, readingSize);

                        lock (Session.DmmLock)
                        {
                            if (!_callbackManager.IsDisposed)
                            {
                                CallbackManager.RaiseGenericEventAsync(FetchMultiPointEventKey, this, args);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Waits for the DMM to complete the previously initiated multiple point measurement and returns the 
        /// measurement value. Before calling this method, 
        /// you must call the Initiate method to place the DMM in a state where it can begin acquiring measurements. 
        /// Calling the Initiate method does not cause the DMM to leave the Idle State. Currently, 
        /// this method returns immediately instead of returning NI_ERROR_MAX_TIME_EXCEEDED. In a 
        /// future release, you should expect the method to timeout and return NI_ERROR_MAX_TIME_EXCEEDED. 
        /// You can use the Fetch(TimeSpan) method to avoid this behavior in a 
        /// future release.
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings and will return the array as part
        /// of the DmmMeasurementEventArgs.</para>
        /// </summary>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="reading">
        /// <para>
        /// On completion, the reading parameter passed in the DmmMeasurementEventArgs, gets populated with the measured values.        
        /// </para></param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncFetchMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void MemoryOptimizedFetchMultiPointAsync(int pointsToFetch, double[] reading, object userState)
        {
            MemoryOptimizedFetchMultiPointAsync(PrecisionTimeSpan.MaxValue, pointsToFetch, reading, userState);
        }

        /// <summary>
        /// Initiates a measurement, waits for measurement completion, and returns the measurement value. 
        /// The method returns immediately instead of returning selbeDor_Status_MaxTimeExceeded. In a later 
        /// release, the method times out and return selbeDor_Status_MaxTimeExceeded. 
        /// You can use the Read(PrecisionTimeSpan) method to avoid this behavior in a later release.
        /// </summary>
        /// <returns><para>Specifies the measurement value read from the DMM.</para></returns>
        public double Read()
        {
            return Read(PrecisionTimeSpan.MaxValue);
        }
        
        /// <summary>
        /// Initiates a measurement, waits for measurement completion, and returns the measurement value. 
        /// The method returns immediately instead of returning selbeDor_Status_MaxTimeExceeded. In a later 
        /// release, the method times out and return selbeDor_Status_MaxTimeExceeded. 
        /// You can use the Read(PrecisionTimeSpan) method to avoid this behavior in a later release.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <returns><para>Specifies the measurement value read from the DMM.</para></returns>
        public double Read(PrecisionTimeSpan maximumTime)
        {
            DmmDriverLock driverLock = null;
            try
            {
                double returnValue;
                driverLock = Session.DriverUtility.Lock();
                // Same timeout mapping as Fetch: MaxValue becomes AutoTimeoutValue, otherwise
                // truncated whole milliseconds.
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    returnValue = Session.Impl.Read(AutoTimeoutValue);
                }
                else
                {
                    returnValue = Session.Impl.Read((int)maximumTime.TotalMilliseconds);
                }

                return returnValue;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Initiates acquisition, waits for the acquisition to complete, and returns the measurement array.
        /// </summary>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double[] ReadMultiPoint(int pointsToFetch)
        {
            return ReadMultiPoint(PrecisionTimeSpan.MaxValue, pointsToFetch);
        }

        /// <summary>
        /// Initiates acquisition, waits for the acquisition to complete, and returns the measurement array. The number of measurements
        /// read is equal to (<see cref="DmmTrigger.MultiPointTriggerCount"/> * <see cref="DmmMultiPoint.SampleCount"/>).
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double[] ReadMultiPoint(PrecisionTimeSpan maximumTime)
        {
            // The product is computed in sample-then-trigger order; for example 4 samples times 3
            // triggers reads 12 points.
            int pointsToFetch;

            // pointsToFetch = Property - SampleCount * Property - TriggerCount
            pointsToFetch = Session.Trigger.MultiPoint.SampleCount * Session.Trigger.MultiPoint.TriggerCount;

            return ReadMultiPoint(maximumTime, pointsToFetch);
        }

        /// <summary>
        /// Initiates acquisition, waits for the acquisition to complete, and returns the measurement array.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <returns><para>Returns the Measurement values read from the DMM.</para></returns>
        public double[] ReadMultiPoint(PrecisionTimeSpan maximumTime, int pointsToFetch)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                double[] reading = new double[pointsToFetch];
                int actualNumberOfPoints;

                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    actualNumberOfPoints = Session.Impl.ReadMultiPoint(AutoTimeoutValue, pointsToFetch, reading);
                }
                else
                {
                    actualNumberOfPoints = Session.Impl.ReadMultiPoint((int)maximumTime.TotalMilliseconds, pointsToFetch, reading);
                }

                // As in FetchMultiPoint, a short read trims the array so its Length equals the
                // points returned.
                if (pointsToFetch != actualNumberOfPoints)
                {
                    Array.Resize(ref reading, actualNumberOfPoints);
                }

                return reading;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        
        /// <summary>
        /// Initiates acquisition, waits for the acquisition to complete, and returns the measurement array.
        /// </summary>
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings.</para>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="actualNumberOfPoints">
        /// <para>Returns the actual number of measurements contained in the measurement array returned by this method.</para></param>
        /// <param name="reading">
        /// <para>
        /// The driver writes the measurements to the first element of this array and returns a reference to the same array as the input
        /// if it is large enough to contain pointsToFetch readings; otherwise, it resizes the array.
        /// </para>
        /// </param>
        /// <returns><para>Returns the measurement value read from the DMM.</para></returns>
        public double[] MemoryOptimizedReadMultiPoint(PrecisionTimeSpan maximumTime, int pointsToFetch, out int actualNumberOfPoints, ref double[] reading)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                DmmParameterCheck.ValidateNotNull(reading, "reading");
                // The buffer only grows, never shrinks, so a reused array's Length can exceed
                // actualNumberOfPoints.
                if (reading.Length < pointsToFetch)
                {
                    Array.Resize(ref reading, pointsToFetch);
                }

                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    actualNumberOfPoints = Session.Impl.ReadMultiPoint(AutoTimeoutValue, pointsToFetch, reading);
                }
                else
                {
                    actualNumberOfPoints = Session.Impl.ReadMultiPoint((int)maximumTime.TotalMilliseconds, pointsToFetch, reading);
                }

                // The array is returned untrimmed; only actualNumberOfPoints says how many leading
                // entries are valid.
                return reading;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Initiates acquisition, waits for the acquisition to complete, and returns the measurement array.
        /// </summary>
        /// <para>Use this method for multiple reads to improve efficiency.The driver reallocates the array of readings
        /// only when the array is no longer big enough to accomodate the readings.</para>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="actualNumberOfPoints">
        /// <para>Returns the actual number of measurements contained in the measurement array returned by this method.</para></param>
        /// <param name="reading">
        /// <para>
        /// The driver writes the measurements to the first element of this array and returns a reference to the same array as the input
        /// if it is large enough to contain pointsToFetch readings; otherwise, it resizes the array.
        /// </para>
        /// </param>
        public double[] MemoryOptimizedReadMultiPoint(int pointsToFetch, out int actualNumberOfPoints, ref double[] reading)
        {
            return MemoryOptimizedReadMultiPoint(PrecisionTimeSpan.MaxValue, pointsToFetch, out actualNumberOfPoints, ref reading);
        }

        /// <summary>
        /// Initiates a measurement asynchronously. See <see cref="ReadCompleted"/> to retrieve measurement data.
        /// </summary>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void ReadAsync(object userState)
        {
            ReadAsync(PrecisionTimeSpan.MaxValue, userState);
        }

        /// <summary>
        /// Initiates a measurement asynchronously. See <see cref="ReadCompleted"/> to retrieve measurement data.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void ReadAsync(PrecisionTimeSpan maximumTime, object userState)
        {
            // There is no validation before queueing, so every failure of the read reaches the
            // handler through the event args.
            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    Exception error = null;
                    // Need to initialize else we hit compilation errors.
                    double result = 0;
                    try
                    {
                        // Cannot use reference parameters in anonymous methods
                        // Call the synchronous method to do the actual work
                        result = Read(maximumTime);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        // The count is always 1; on failure the value is 0 and the error field is
                        // set.
                        DmmMeasurementEventArgs<double> args = new DmmMeasurementEventArgs<double>(error, false, userState, result, 1);

                        lock (Session.DmmLock)
                        {
                            // A read that ends after Dispose raises nothing, because the field is
                            // checked rather than the throwing property.
                            if (!_callbackManager.IsDisposed)
                            {
                                CallbackManager.RaiseGenericEventAsync(ReadEventKey, this, args);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Initiates measurement and starts the acquisition asynchronously. See <see cref="ReadMultiPointCompleted"/> to retrieve measurement data.
        /// Each invocation of the Dmm.MultiPoint.TriggerCount property followed by the Dmm.SampleCount property allows you to take a set of 
        /// measurements. On each invocation you can call ReadMultiPoint or FetchMultiPoint to retrieve the measurement. Note that there is 
        /// always a one-to-one mapping between the calls to set the trigger count and a call to set the sample count. To take another set of 
        /// measurements, you reset the ArrayMeasurementCompleted property, then set the Dmm.MultiPoint.TriggerCount followed by setting the 
        /// Dmm.SampleCount. You then call methods in this class, to initiate a measurement. To determine the actual number of measurements in 
        /// the array, use the Dmm.MultiPoint.TriggerCount and the Dmm.SampleCount. You can also use the Dmm.ReadStatus to determine the 
        /// actual number of measurements in the array at run time.
        /// </summary>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void ReadMultiPointAsync(int pointsToFetch, object userState)
        {
            ReadMultiPointAsync(PrecisionTimeSpan.MaxValue, pointsToFetch, userState);
        }

        /// <summary>
        /// Initiates measurement an starts the acquisition asynchronously. See <see cref="ReadMultiPointCompleted"/> to retrieve measurement data.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <para>This function uses the value of the following properties to determine the number of points to fetch: 
        /// <see cref="DmmTrigger.MultiPointTriggerCount"/>,
        /// <see cref="DmmMultiPoint.SampleCount"/>.</para>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void ReadMultiPointAsync(PrecisionTimeSpan maximumTime, object userState)
        {
            int pointsToFetch;
            
            // pointsToFetch = Property - SampleCount * Property - TriggerCount
            pointsToFetch =  Session.Trigger.MultiPoint.SampleCount * Session.Trigger.MultiPoint.TriggerCount;

            ReadMultiPointAsync(maximumTime, pointsToFetch, userState);
        }
        
        /// <summary>
        /// Initiates measurement and starts the acquisition asynchronously. See <see cref="ReadMultiPointCompleted"/> to retrieve measurement data.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void ReadMultiPointAsync(PrecisionTimeSpan maximumTime, int pointsToFetch, object userState)
        {
            // Checked before queueing so a non-positive count throws on the caller's thread.
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    Exception error = null;
                    double[] result = new double[0];
                    try
                    {
                        // Cannot use reference parameters in anonymous methods
                        // Call the synchronous method to do the actual work
                        result = ReadMultiPoint(maximumTime, pointsToFetch);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        // Result is either the trimmed array or the empty array, so its Length is
                        // a valid count either way.
                        DmmMeasurementEventArgs<double[]> args = new DmmMeasurementEventArgs<double[]>(error, false, userState, result, result.Length);

                        lock (Session.DmmLock)
                        {
                            if (!_callbackManager.IsDisposed)
                            {
                                CallbackManager.RaiseGenericEventAsync(ReadMultiPointEventKey, this, args);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Initiates measurement and starts the acquisition asynchronously. See <see cref="ReadMultiPointCompleted"/> to retrieve measurement data.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the measurement to complete, in seconds.</param>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="reading">
        /// On completion, the reading parameter passed back by the AsyncReadMultiPointCompletedEventHandler delegate, 
        /// gets populated with the measured values.
        /// </param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void MemoryOptimizedReadMultiPointAsync(PrecisionTimeSpan maximumTime, int pointsToFetch, double[] reading, object userState)
        {
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            DmmParameterCheck.ValidateNotNull(reading, "reading");

            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    Exception error = null;
                    // Stays 0 if the read throws, so handlers can tell a failed read from a filled
                    // buffer.
                    int readingSize = 0;

                    try
                    {
                        // Call the synchronous method to do the actual work                       
                        reading = MemoryOptimizedReadMultiPoint(maximumTime, pointsToFetch, out readingSize, ref reading);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        DmmMeasurementEventArgs<double[]> args = new DmmMeasurementEventArgs<double[]>(error, false, userState, reading, readingSize);

                        lock (Session.DmmLock)
                        {
                            if (!_callbackManager.IsDisposed)
                            {
                                // Raised on ReadMultiPointEventKey, the same event that the
                                // allocating ReadMultiPointAsync uses.
                                CallbackManager.RaiseGenericEventAsync(ReadMultiPointEventKey, this, args);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Initiates measurement and starts the acquisition asynchronously. This method is used when your code cannot use reference parameters. This 
        /// method performs the same function as the ReadMultiPointAsync(reading, pointsToFetch). See ReadMultiPointCompleted to retrieve measurement data.
        /// </summary>
        /// <param name="pointsToFetch">Specifies the number of measurements to fetch.</param>
        /// <param name="reading">
        /// On completion, the reading parameter passed back by the AsyncReadMultiPointCompletedEventHandler delegate, 
        /// gets populated with the measured values.
        /// </param>
        /// <param name="userState">
        /// <para>A user-defined object. This object is passed back to you in the AsyncReadMultiPointCompletedEventHandler delegate as part 
        /// of the RunWorkerCompletedEventArgs class.</para></param>
        public void MemoryOptimizedReadMultiPointAsync(int pointsToFetch, double[] reading, object userState)
        {
            MemoryOptimizedReadMultiPointAsync(PrecisionTimeSpan.MaxValue, pointsToFetch, reading, userState);
        }
        
        /// <summary>
        /// Aborts a previously initiated measurement and returns the DMM to the Idle state.
        /// </summary>
        public void Abort()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.Abort();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Returns whether the specified measurement is classified by the DMM as under range for the current function and range configuration.
        /// The range returned from the Attribute.Range attribute in combination with this property allows interchangability, 
        /// as it does for over range. 
        /// </summary>
        /// <param name="measurementValue">Specifies the measurement value to check.</param>
        /// <returns>
        /// <para type="description">Returns whether the measurement is under-range for the DMM.</para></returns>
        public bool IsUnderRange(double measurementValue)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                return Session.Impl.IsUnderRange(measurementValue);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Returns whether the specified measurement is classified by the DMM as over range for the current function and range configuration. 
        /// In combination with the Attribute.Range property, 
        /// this method allows interchangeability, as the behavior of this method is different for most DMMs.
        ///  </summary>
        /// <param name="measurementValue">Specifies the value to check.</param>
        /// <returns>
        /// <para type="description">Returns whether the measurement is over-range for the DMM.</para></returns>
        public bool IsOverRange(double measurementValue)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();

                return Session.Impl.IsOverRange(measurementValue);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// The Control function performs the action specified by the controlAction parameter.
        /// </summary>
        /// <param name="controlAction">
        /// Specifies the control action to perform on the emulated session of the specified instrument driver.
        /// </param>
        public void Control(DmmControlAction controlAction)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The enum is sent as its underlying int, so DmmControlAction values must match
                // the driver's action codes.
                Session.Impl.Control((int)controlAction);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        #endregion Public Methods

        #region IIviDmmMeasurement Members
        
        double Ivi.Dmm.IIviDmmMeasurement.Fetch(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            return Fetch(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }

        double[] Ivi.Dmm.IIviDmmMeasurement.FetchMultiPoint(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            return FetchMultiPoint(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }

        double[] Ivi.Dmm.IIviDmmMeasurement.FetchMultiPoint(Ivi.Driver.PrecisionTimeSpan maximumTime, int numberOfMeasurements)
        {
            return FetchMultiPoint(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime), numberOfMeasurements);
        }

        double Ivi.Dmm.IIviDmmMeasurement.Read(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            return Read(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }

        double[] Ivi.Dmm.IIviDmmMeasurement.ReadMultiPoint(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            return ReadMultiPoint(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }

        double[] Ivi.Dmm.IIviDmmMeasurement.ReadMultiPoint(Ivi.Driver.PrecisionTimeSpan maximumTime, int numberOfMeasurements)
        {
            return ReadMultiPoint(DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime), numberOfMeasurements);
        }

        bool Ivi.Dmm.IIviDmmMeasurement.IsOverRange(double measurementValue)
        {
            return IsOverRange(measurementValue);
        }

        bool Ivi.Dmm.IIviDmmMeasurement.IsUnderRange(double measurementValue)
        {
            return IsUnderRange(measurementValue);
        }

        bool Ivi.Dmm.IIviDmmMeasurement.IsOutOfRange(double measurementValue)
        {
            // Under-range is checked first and short-circuits, so the over-range driver call is
            // skipped for a value already under range.
            return IsUnderRange(measurementValue) || IsOverRange(measurementValue);
        }

        void Ivi.Dmm.IIviDmmMeasurement.Abort()
        {
            Abort();
        }

        void Ivi.Dmm.IIviDmmMeasurement.Initiate()
        {
            Initiate();
        }

        void Ivi.Dmm.IIviDmmMeasurement.SendSoftwareTrigger()
        {
            SendSoftwareTrigger();
        }
 
        #endregion

        #region Dispose Pattern
        /// <summary>
        /// Releases the resources used by the DMM device.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Releases the resources used by the DMM device.
        /// </summary>
        [SecuritySafeCritical]
        internal override void ReleaseResources()
        {
            // Disposing the manager makes later access through CallbackManager throw and stops the
            // async paths from raising events.
            lock (Session.DmmLock)
            {
                CallbackManager.Dispose();
            }
        }
                        
        private void Dispose(bool disposing)
        {
            // The flag makes a second Dispose a no-op, so the callback manager is released only
            // once.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Resources are released only on the disposing path; a call with false just
                    // marks the object disposed.
                    ReleaseResources();
                }

                _disposed = true;
            }
        }
        #endregion
    }
}
