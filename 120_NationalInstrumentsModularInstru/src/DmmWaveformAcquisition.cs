/*
 * Acquires waveforms from the DMM and exposes the waveform coupling, point count and rate as
 * driver attributes read and written on each access. Every driver call runs while the session's
 * driver lock is held, and each result is wrapped in an AnalogWaveform whose time increment is 1
 * divided by Rate. The memory-optimized variants refill a caller's waveform through its
 * IAnalogWaveformService2 instead of allocating one. The async variants run the matching blocking
 * method on a pool thread and raise a completion event through the callback manager. Subscribing,
 * raising and disposal all happen under Session.DmmLock.
 */
using System;
using System.Threading;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Acquires waveforms from the DMM, either blocking or on a thread pool
    /// thread that raises a completion event.
    /// </summary>
	[System.Security.SecuritySafeCritical]
	 public sealed class DmmWaveformAcquisition : DmmSubObject, ISupportSynchronizationContext, IDisposable
	{       
        /// <summary>
        /// Sent to the driver as the timeout whenever the caller passes PrecisionTimeSpan.MaxValue
        /// as maximumTime; any other span is converted to whole milliseconds instead.
        /// </summary>
        const int AutoTimeoutValue = -1;

        /// <summary>
        /// These keys only need a distinct identity. The callback manager files each event's
        /// handlers under one of them: the fetch key serves both fetch async methods, and the read
        /// key serves both read async methods.
        /// </summary>
        static readonly object FetchWaveformEventKey = new object();
        static readonly object ReadWaveformEventKey = new object();

        /// <summary>
        /// Set by Dispose(bool) so that a second Dispose call does not release resources again.
        /// </summary>
        bool _disposed;
        /// <summary>
        /// Holds the handlers for both completion events. Most code reaches it through the
        /// CallbackManager property, which throws once the manager is disposed; the async
        /// completion paths test IsDisposed on this field directly.
        /// </summary>
        NationalInstruments.Restricted.CallbackManager _callbackManager;

        /// <summary>
        /// Behaves like the two-argument constructor, with an empty channel name passed on every
        /// property get and set.
        /// </summary>
        internal DmmWaveformAcquisition(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmWaveformAcquisition(SelbeDor session, string channelName)
            : base(session, channelName)
        {
            // Created in the constructor, so the events, SynchronizeCallbacks and the async
            // methods find a manager until ReleaseResources disposes it.
            CallbackManager = new NationalInstruments.Restricted.CallbackManager();
        }

        /// <summary>
        /// Raised by FetchWaveformAsync and MemoryOptimizedFetchWaveformAsync when their work item
        /// finishes, whether it succeeded or failed.
        /// </summary>
        public event EventHandler<DmmMeasurementEventArgs<AnalogWaveform<double>>> FetchWaveformCompleted
        {
            add
            {
                // Async completions and ReleaseResources take this same lock, so adding a handler
                // cannot interleave with a raise or with disposal of the manager.
                lock (Session.DmmLock)
                {
                    CallbackManager.AddEventHandler(FetchWaveformEventKey, value);
                }
            }
            remove
            {
                lock (Session.DmmLock)
                {
                    CallbackManager.RemoveEventHandler(FetchWaveformEventKey, value);
                }
            }
        }

        /// <summary>
        /// Raised by ReadWaveformAsync and MemoryOptimizedReadWaveformAsync. The raise happens on a
        /// pool thread, so a handler added after the work item completes does not see that result.
        /// </summary>
        public event EventHandler<DmmMeasurementEventArgs<AnalogWaveform<double>>> ReadWaveformCompleted
        {
            add
            {
                lock (Session.DmmLock)
                {
                    CallbackManager.AddEventHandler(ReadWaveformEventKey, value);
                }
            }
            remove
            {
                lock (Session.DmmLock)
                {
                    CallbackManager.RemoveEventHandler(ReadWaveformEventKey, value);
                }
            }
        }

        /// <summary>
        /// The driver stores coupling as an int attribute of this channel. The getter casts it to
        /// DmmWaveformCoupling and the setter casts it back, with no range check here.
        /// </summary>
        public DmmWaveformCoupling Coupling
        {
            get
            {
                // Starts as null so the finally block unlocks only when Lock() has returned; if
                // Lock() throws, nothing is released. Every driver-facing member in this class
                // follows this pattern.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return (DmmWaveformCoupling)Session.Properties.Get<int>(ChannelName, DmmPropertyId.WaveformCoupling);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.WaveformCoupling, (int)value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Driver attribute for the waveform point count; each access goes to the driver and
        /// nothing is cached here.
        /// </summary>
        public int NumberOfPoints
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.WaveformPoints);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set<int>(ChannelName, DmmPropertyId.WaveformPoints, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Sample-rate attribute. The fetch and read methods use 1 / Rate as the waveform's time
        /// increment; for example, a rate of 1000 gives 0.001.
        /// </summary>
        public double Rate
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<double>(ChannelName, DmmPropertyId.WaveformRate);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set<double>(ChannelName, DmmPropertyId.WaveformRate, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Passes straight through to the callback manager's setting, so both accessors throw once
        /// the manager is disposed.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return CallbackManager.SynchronizeCallbacks;
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                CallbackManager.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Once the manager is disposed, the getter throws an ObjectDisposed exception built from
        /// the session. Any later subscribe, unsubscribe or SynchronizeCallbacks access therefore
        /// fails.
        /// </summary>
        internal NationalInstruments.Restricted.CallbackManager CallbackManager
        {
            get
            {
                if (_callbackManager.IsDisposed)
                {
                    throw ExceptionBuilderBase.ObjectDisposed(Session);
                }
                return _callbackManager;
            }
            set
            {
                _callbackManager = value;
            }
        }

        /// <summary>
        /// Allocates a new array of pointsToFetch doubles and lets the driver fill it. It then
        /// wraps only the count the driver reports into a new waveform.
        /// </summary>
        public AnalogWaveform<double> FetchWaveform(int pointsToFetch, PrecisionTimeSpan maximumTime)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Validated after the lock is taken, so an invalid count still passes through the
                // finally block and unlocks.
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                int totalPointsFetched;
                double[] buffer = new double[pointsToFetch];
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    totalPointsFetched = Session.Impl.FetchWaveform(AutoTimeoutValue, pointsToFetch, buffer);
                }
                else
                {
                    // Converts by truncating to whole milliseconds: a 2.5 s span becomes 2500, and
                    // 0.9 ms becomes 0.
                    totalPointsFetched = Session.Impl.FetchWaveform((int)maximumTime.TotalMilliseconds, pointsToFetch, buffer);
                }

                // Rate and MeasurementFunction are read after the driver call, so the waveform
                // carries the values current at that moment. The function's enum name is passed to
                // the helper as a string.
                double timeIncrement = 1d / Rate;
                DmmMeasurementFunction function = Session.MeasurementFunction;
                return DmmUtility.CreateWaveformContainingBuffer(buffer, totalPointsFetched, timeIncrement, function.ToString());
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
        /// Refills the given waveform instead of allocating a new one. It invalidates the old data,
        /// takes a buffer from the waveform's service, lets the driver write into it and notifies
        /// listeners. It returns the same instance it was given.
        /// </summary>
        public AnalogWaveform<double> MemoryOptimizedFetchWaveform(int pointsToFetch, PrecisionTimeSpan maximumTime, AnalogWaveform<double> reading)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                DmmParameterCheck.ValidateNotNull(reading, "reading");
                // Gets the waveform's buffer service; the buffer, the resizing and the change
                // notification below all go through it.
                IAnalogWaveformService2<double> service = ((IServiceProvider)reading).GetService(typeof(IAnalogWaveformService2<double>)) as IAnalogWaveformService2<double>;
                service.InvalidateData();
                int totalPointsFetched;
                // Requested at the full count before the driver call, so the driver has room for
                // every point it may return.
                ArraySegment<double> buffer = service.RequestBuffer(pointsToFetch);
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    Session.Impl.FetchWaveform(AutoTimeoutValue, pointsToFetch, buffer, out totalPointsFetched);
                }
                else
                {
                    Session.Impl.FetchWaveform((int)maximumTime.TotalMilliseconds, pointsToFetch, buffer, out totalPointsFetched);
                }
                // Requested again at the count actually fetched, for example 600 when 1000 were
                // asked for, so the waveform's size follows the driver's result.
                service.RequestBuffer(totalPointsFetched);
                DmmUtility.InsertWaveformInformation(reading, 1d / Rate, Session.MeasurementFunction.ToString());
                // Reports samples 0 through totalPointsFetched as changed in both data and timing,
                // since both were rewritten above.
                service.OnChanged(new WaveformChangedEventArgs<double>(reading, 0, totalPointsFetched, WaveformChangeType.Data | WaveformChangeType.Timing));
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
        /// Same flow as FetchWaveform but through the driver's read call; the returned waveform
        /// holds totalPointsRead samples.
        /// </summary>
        public AnalogWaveform<double> ReadWaveform(int pointsToFetch, PrecisionTimeSpan maximumTime)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                int totalPointsRead;
                double[] buffer = new double[pointsToFetch];
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    totalPointsRead = Session.Impl.ReadWaveform(AutoTimeoutValue, pointsToFetch, buffer);
                }
                else
                {
                    totalPointsRead = Session.Impl.ReadWaveform((int)maximumTime.TotalMilliseconds, pointsToFetch, buffer);
                }

                double timeIncrement = 1d / Rate;
                DmmMeasurementFunction function = Session.MeasurementFunction;
                return DmmUtility.CreateWaveformContainingBuffer(buffer, totalPointsRead, timeIncrement, function.ToString());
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
        /// Read counterpart of MemoryOptimizedFetchWaveform. Here the driver call returns the point
        /// count instead of filling an out parameter.
        /// </summary>
        public AnalogWaveform<double> MemoryOptimizedReadWaveform(int pointsToFetch, PrecisionTimeSpan maximumTime, AnalogWaveform<double> reading)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                DmmParameterCheck.ValidateNotNull(reading, "reading");
                IAnalogWaveformService2<double> service = ((IServiceProvider)reading).GetService(typeof(IAnalogWaveformService2<double>)) as IAnalogWaveformService2<double>;
                service.InvalidateData();
                int totalPointsRead;
                ArraySegment<double> buffer = service.RequestBuffer(pointsToFetch);
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    totalPointsRead = Session.Impl.ReadWaveform(AutoTimeoutValue, pointsToFetch, buffer);
                }
                else
                {
                    totalPointsRead = Session.Impl.ReadWaveform((int)maximumTime.TotalMilliseconds, pointsToFetch, buffer);
                }
                service.RequestBuffer(totalPointsRead);
                DmmUtility.InsertWaveformInformation(reading, 1d / Rate, Session.MeasurementFunction.ToString());
                // Like the fetch variant, this reports Data and Timing as the change type.
                service.OnChanged(new WaveformChangedEventArgs<double>(reading, 0, totalPointsRead, WaveformChangeType.Data | WaveformChangeType.Timing));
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
        /// Validates the count on the caller's thread, so a bad value throws synchronously.
        /// Everything else, including any exception from FetchWaveform, arrives through
        /// FetchWaveformCompleted.
        /// </summary>
        public void FetchWaveformAsync(int pointsToFetch, PrecisionTimeSpan maximumTime, object userState)
        {
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception error = null;
                // Starts as an empty waveform so that, on failure, the event still carries a
                // non-null reading and reports 0 points.
                AnalogWaveform<double> reading = new AnalogWaveform<double>(0);
                try
                {
                    reading = FetchWaveform(pointsToFetch, maximumTime);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // Built in the finally block so every outcome raises the event. canceled is
                    // always false, and the point count is the raw data length of whatever reading
                    // holds. If error is set, reading Reading from the args rethrows it through
                    // AsyncCompletedEventArgs.
                    DmmMeasurementEventArgs<AnalogWaveform<double>> args = new DmmMeasurementEventArgs<AnalogWaveform<double>>(error, false, userState, reading, reading.GetRawData().Length);
                    lock (Session.DmmLock)
                    {
                        // Tests the field rather than the property, so a completion after disposal
                        // is dropped instead of throwing on the pool thread. Holding the lock
                        // keeps disposal from landing between this test and the raise.
                        if (!_callbackManager.IsDisposed)
                        {
                            CallbackManager.RaiseGenericEventAsync(FetchWaveformEventKey, this, args);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Checks both arguments before queuing. The worker reuses the caller's waveform, so a
        /// failed call reports that same instance in whatever state the failed fill left it.
        /// </summary>
        public void MemoryOptimizedFetchWaveformAsync(int pointsToFetch, PrecisionTimeSpan maximumTime, AnalogWaveform<double> reading, object userState)
        {
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            DmmParameterCheck.ValidateNotNull(reading, "reading");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception error = null;
                try
                {
                    reading = MemoryOptimizedFetchWaveform(pointsToFetch, maximumTime, reading);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // Raised under the fetch key, so this variant's completion reaches the
                    // FetchWaveformCompleted handlers that FetchWaveformAsync also uses.
                    DmmMeasurementEventArgs<AnalogWaveform<double>> args = new DmmMeasurementEventArgs<AnalogWaveform<double>>(error, false, userState, reading, reading.GetRawData().Length);
                    lock (Session.DmmLock)
                    {
                        if (!_callbackManager.IsDisposed)
                        {
                            CallbackManager.RaiseGenericEventAsync(FetchWaveformEventKey, this, args);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Read counterpart of FetchWaveformAsync. It raises ReadWaveformCompleted with the same
        /// error capture and empty-waveform default.
        /// </summary>
        public void ReadWaveformAsync(int pointsToFetch, PrecisionTimeSpan maximumTime, object userState)
        {
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception error = null;
                AnalogWaveform<double> reading = new AnalogWaveform<double>(0);
                try
                {
                    reading = ReadWaveform(pointsToFetch, maximumTime);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    DmmMeasurementEventArgs<AnalogWaveform<double>> args = new DmmMeasurementEventArgs<AnalogWaveform<double>>(error, false, userState, reading, reading.GetRawData().Length);
                    lock (Session.DmmLock)
                    {
                        if (!_callbackManager.IsDisposed)
                        {
                            CallbackManager.RaiseGenericEventAsync(ReadWaveformEventKey, this, args);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Read counterpart of MemoryOptimizedFetchWaveformAsync; it raises ReadWaveformCompleted
        /// and reports the caller's waveform.
        /// </summary>
        public void MemoryOptimizedReadWaveformAsync(int pointsToFetch, PrecisionTimeSpan maximumTime, AnalogWaveform<double> reading, object userState)
        {
            DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
            DmmParameterCheck.ValidateNotNull(reading, "reading");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception error = null;
                try
                {
                    reading = MemoryOptimizedReadWaveform(pointsToFetch, maximumTime, reading);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    DmmMeasurementEventArgs<AnalogWaveform<double>> args = new DmmMeasurementEventArgs<AnalogWaveform<double>>(error, false, userState, reading, reading.GetRawData().Length);
                    lock (Session.DmmLock)
                    {
                        if (!_callbackManager.IsDisposed)
                        {
                            CallbackManager.RaiseGenericEventAsync(ReadWaveformEventKey, this, args);
                        }
                    }
                }
            });
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [System.Security.SecuritySafeCritical]
        internal override void ReleaseResources()
        {
            // Disposing under the session lock means no subscribe, unsubscribe or async raise is
            // in progress on this manager while it is torn down.
            lock (Session.DmmLock)
            {
                CallbackManager.Dispose();
            }
        }

        void Dispose(bool disposing)
        {
            // A repeated call finds _disposed set and does nothing. This matters because the
            // CallbackManager property would throw on the already disposed manager.
            if (!_disposed)
            {
                if (disposing)
                {
                    ReleaseResources();
                }
                _disposed = true;
            }
        }
	}
}
