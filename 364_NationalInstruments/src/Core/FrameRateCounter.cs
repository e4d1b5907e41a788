using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.WpfPerformance.EventTrace;

namespace NationalInstruments.Core
{
    /// <summary>
    /// FrameRateCounters are used to compute the frame-rate for an application using the UI.  
    /// </summary>
    /// <remarks>
    /// The general usage model for a FrameRateCounter is to establish frame boundaries and to
    /// pass those boundaries to a FrameRateCounter.  To do so, call StartFrameRateCounter when
    /// a frame starts and then StopFrameRateCounter when the frame ends.  This will cause the frame-rate
    /// that counter to have accumulated.  When frame rate accumulation is no longer needed, use
    /// the StopFrameRateCounter method to do that.  The main counter methods are Start and Stop.  Clients
    /// should call StartFrameRateCounter/StopFrameRateCounter around the invocation of the call-backs.
    /// 
    /// Although this counter is designed to be multi-threaded friendly, in practice it is never expected to be
    /// used that way and the caller should *always* manage all it's uses in the UI thread.
    /// </remarks>
    public class FrameRateCounter
    {
        /// <summary>
        /// Ring size for the per-frame timestamps and counter snapshots. At 60 frames a second this
        /// holds about 20 seconds before Wrapped is set.
        /// </summary>
        private const Int32 NumFrameTimestamps = 1200;
        /// <summary>
        /// Lazily created without a lock, which matches the rule that every use stays on the UI
        /// thread.
        /// </summary>
        private static FrameRateCounter _instance;

        private FrameCounterProvider _provider;

        private Boolean _isStarted;
        private int[] _rateBuckets;
        private Int64[] _frameTimestamps;
        private Int64 _firstFrameTime;     // These are in TICKS
        private Int64 _lastFrameTime;      // These are in TICKS
        private Int64 _startTime;
        private Int32 _totalFrames;        // Number of frames after the first
        /// <summary>
        /// Despite its name this is true once the first frame has been seen. That frame only sets
        /// the reference time and is not counted.
        /// </summary>
        private Boolean _firstFrame;       // We do not want to count the rate for the first frame since it may be a bit slow
        private Int32 _nextTimestampIndex; // Points to next entry in _frameTimestamps array
        private Boolean _enablePerformanceCounters;

        private Int64[] _counterJIT;
        private Int64[] _counterGen0;
        private Int64[] _counterGen1;
        private Int64[] _counterGen2;

        private Int64 _lastJITted;
        private Int64 _lastGen0;
        private Int64 _lastGen1;
        private Int64 _lastGen2;

        /// <summary>
        /// Gets an instance of the frame rate counter.
        /// </summary>
        public static FrameRateCounter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FrameRateCounter();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets if the frame rate counter checks which process an event came from.
        /// </summary>
        public Boolean CheckProcess
        {
            get;
            set;
        }

        /// <summary>
        /// Gets true if rate buckets have been kept so long that the contents are no longer meaningful.
        /// </summary>
        public Boolean Wrapped
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Gets the total number of frames counted.
        /// </summary>
        public Int32 TotalFrames
        {
            get
            {
                return _totalFrames;
            }
        }

        /// <summary>
        /// Gets the total time in milliseconds spent counting.
        /// </summary>
        public double TotalTime
        {
            get
            {
                return TicksToMilliseconds(_provider.Stopwatch.ElapsedTicks);
            }
        }

        /// <summary>
        /// Start the framerate counter.
        /// </summary>
        /// <param name="signalLowFrameRate">If true, signals when an unusually low frame rate is detected.</param>
        /// <returns>A Disposable object which will be used to stop the frame rate counter.</returns>
        public IDisposable StartFrameRateCounter(bool signalLowFrameRate)
        {
            // Start and stop must alternate; Reset runs before the stopwatch starts so that
            // timestamps begin from zero.
            Log.Assert(2733318406, !this._isStarted);
            this._isStarted = true;
            Reset();
            SignalLowFrameRate = signalLowFrameRate;
            _provider.Stopwatch.Start();
            _startTime = _provider.GetStartTime();
            return _provider.Start(this);
        }

        /// <summary>
        /// Stops the frame rate counter and logs the results.
        /// </summary>
        /// <param name="log">The log to write out the results. If this is null, NationalInstruments.Core.CoreEventLog.Default is used.</param>
        /// <param name="logFrameRate">If true, log the basic frame rate.</param>
        /// <param name="logExtensiveInformation">If true, log extra information about the frame rate like all timestamps.</param>
        /// <returns></returns>
        public FrameRateData StopFrameRateCounter(CoreEventLog log, bool logFrameRate, bool logExtensiveInformation)
        {
            Log.Assert(3402786438, this._isStarted);
            this._isStarted = false;
            _provider.Stop();
            _provider.Stopwatch.Stop();
            FrameRateData data = ComputeFrameData();
            if (logFrameRate)
                LogBasicRateInformation(log);
            if (logExtensiveInformation)
                LogFrames(log);
            return data;
        }

        /// <summary>
        /// Create a FrameRateCounter.
        /// </summary>
        /// <param name="provider">Specifies the provider used to count frames.</param>
        protected FrameRateCounter(FrameCounterProvider provider)
        {
            _provider = provider;
            Reset();
        }

        /// <summary>
        /// Reset the FrameRateCounter for additional logging
        /// </summary>
        public void Reset()
        {
            // Thirteen buckets, because rates are clamped to 0..60 and divided by 5, which gives
            // indexes 0..12.
            _rateBuckets = new int[13];
            _frameTimestamps = new Int64[NumFrameTimestamps];
            _nextTimestampIndex = 0;
            this.Wrapped = false;
            _totalFrames = 0;
            _firstFrame = false;
            _provider.Stopwatch.Reset();
        }

        /// <summary>
        /// Gets or sets if the counter should signal when slow frame rates are detected.
        /// </summary>
        public Boolean SignalLowFrameRate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the average frame rate of frames counted.
        /// </summary>
        public Double FrameRate
        {
            get
            {
                // Average over the frames after the first. For example, 59 counted frames spanning
                // 1000 ms give 59 fps.
                return ToFrameRate( TicksToMilliseconds(_lastFrameTime - _firstFrameTime), _totalFrames);
            }
        }

        /// <summary>
        /// Log the basic rate information to the default CoreEventLog.
        /// </summary>
        public void LogBasicRateInformation()
        {
            LogBasicRateInformation((CoreEventLog)null);
        }
        
        /// <summary>
        /// Convert time to milliseconds
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        private double TicksToMilliseconds(long ticks)
        {
            // Converts Stopwatch ticks to milliseconds. At a frequency of 10,000,000, 166,667
            // ticks come to about 16.7 ms.
            return ticks * 1000d / Stopwatch.Frequency;
        }

        /// <summary>
        /// Log the basic rate information to a CoreEventLog.
        /// </summary>
        /// <param name="log">The CoreEventLog to log to.  Pass null to use the default logger.</param>
        public void LogBasicRateInformation(CoreEventLog log)
        {
            ComputeFrameData();
        }

        /// <summary>
        /// Compute aggregate frame data.
        /// </summary>
        /// <returns>The aggregate frame data.</returns>
        public FrameRateData ComputeFrameData()
        {
            int underThirty = 0;
            long start30 = 0;
            FrameRateData data = new FrameRateData();
            // Starts at the largest value so the first interval sets the minimum; with fewer than
            // two timestamps it stays at double.MaxValue.
            data.MinFrameTime = double.MaxValue;
            data.TotalFrames = this.TotalFrames;
            data.TotalTime = this.TotalTime;
            
            // Scans adjacent timestamp pairs, which are only in order while no wrap has happened;
            // after a wrap, index 0 holds newer data than the rest.
            for (int i = 1; i < _nextTimestampIndex; i++)
            {
                var frameTime = TicksToMilliseconds(_frameTimestamps[i] - _frameTimestamps[i - 1]);
                data.MinFrameTime = Math.Min(frameTime, data.MinFrameTime);
                data.MaxFrameTime = Math.Max(frameTime, data.MaxFrameTime);

                // A frame slower than 30 fps is one longer than about 33.3 ms. A run of such
                // frames is measured from the timestamp before the first slow frame to the end of
                // the last slow frame.
                if(ToFrameRate(frameTime) < 30)
                {
                    underThirty++;
                    if(underThirty == 1)
                    {
                        start30 = _frameTimestamps[i-1]; // the time it started under 30
                    }
                }
                else if(underThirty >= 1) // The frame rate is back over 30... and we were under 30 previously.
                {
                    data.LongestIntervalUnder30 = Math.Max(data.LongestIntervalUnder30, TicksToMilliseconds(_frameTimestamps[i-1] - start30));
                    data.LongestIntervalUnder30Count = Math.Max(data.LongestIntervalUnder30Count, underThirty);
                    underThirty = 0;
                }
            }
            // Closes a slow run that lasts until the final timestamp.
            if(underThirty >= 1) // still under 30 at the end of time
            {                
                data.LongestIntervalUnder30 = Math.Max(data.LongestIntervalUnder30, TicksToMilliseconds(_frameTimestamps[_nextTimestampIndex - 1] - start30));
                data.LongestIntervalUnder30Count = Math.Max(data.LongestIntervalUnder30Count, underThirty);
            }

            return data;
        }

        /// <summary>
        /// Log frame information to the default CoreEventLog.
        /// </summary>
        public void LogFrames()
        {
            LogFrames((CoreEventLog)null);
        }

        /// <summary>
        /// Log frame information.
        /// </summary>
        /// <param name="log">The CoreEventLog to log to.  Pass null to use the default logger.</param>
        public void LogFrames(CoreEventLog log)
        {
            for (Int32 i = 0; i < _nextTimestampIndex; i++)
            {
                LogPerformanceCounters(log, i);
            }
        }

        /// <summary>
        /// Convert a time to frames per second.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private Double ToFrameRate(Double time)
        {
            return ToFrameRate(time, 1);
        }

        /// <summary>
        /// Convert an amount of time and number of frames to frames per seconds.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="frames"></param>
        /// <returns></returns>
        public static Double ToFrameRate(Double time, Int32 frames)
        {
            // Zero frames gives a rate of 0, and zero elapsed time is reported as 60 so that equal
            // timestamps never divide by zero.
            if (frames == 0)
            {
                return 0; //zero frames per some amount of time is a frame rate of zero
            }
            Double frameRate;
            if (time != 0)
            {
                frameRate = (Double)frames * 1000 / time;
            }
            else
            {
                frameRate = 60;// say the frame rate is 60 if 0 time has elapsed - hopefully 0 means too little time elapsed to time.
            }
            return frameRate;
        }


        private void ProviderCountFrame(Int64 tickCount)
        {
            // The timestamp is stored first and the index wraps at the end of the array, so
            // CountNextFrame, which ran just before, wrote its snapshot to this same slot.
            _frameTimestamps[_nextTimestampIndex++] = tickCount;
            if (_nextTimestampIndex == NumFrameTimestamps)
            {
                _nextTimestampIndex = 0;
                Wrapped = true;
            }

            if (!_firstFrame)
            {
                _firstFrame = true;
                _firstFrameTime = tickCount;
                _lastFrameTime = tickCount;
            }
            else
            {
                _totalFrames++;

                // Example: a 50 ms gap is 20 fps, which falls in bucket 4; a 10 ms gap is 100 fps,
                // which is clamped to 60 and falls in bucket 12.
                int rate = (int)ToFrameRate(TicksToMilliseconds(tickCount - _lastFrameTime));      // Compute this time's rate

                if (rate > 60)                             // Normal is 60FPS - clamp rates higher than this
                    rate = 60;
                if (rate < 0)
                    rate = 0;                               //  SHOULD NEVER GET HERE
                rate /= 5;

                // This is where we do the asserts for slow frame rates
                if (SignalLowFrameRate && rate < 3)          // Slower than 15FPS
                {
                    try
                    {
                        throw new InvalidOperationException("Frame Rate too slow: " + ToFrameRate(TicksToMilliseconds(tickCount - _lastFrameTime)).ToString(CultureInfo.InvariantCulture));
                    }
                    // These checks should not cause the app to crash.
                    catch (InvalidOperationException)
                    {
                    }
                }

                _rateBuckets[rate]++;                       // Account for this time's rate observations

                _lastFrameTime = tickCount;
            }
        }

        private void ProviderStopped(Int64 tickCount)
        {
        }

        /// <summary>
        /// Constructs a FrameRateCounter object
        /// </summary>
        public FrameRateCounter()
        {
            const string PerformanceCountersEnabledEnvironmentVariable = "ENABLE_FRAME_RATE_PERFORMANCE_COUNTERS";
            // Counters are on whenever the variable exists, whatever its value; the arrays are
            // only allocated in that case.
            if (Environment.GetEnvironmentVariable(PerformanceCountersEnabledEnvironmentVariable) != null)
            {
                _enablePerformanceCounters = true;
            }

            if (_enablePerformanceCounters)
            {
                _counterJIT = new Int64[NumFrameTimestamps];
                _counterGen0 = new Int64[NumFrameTimestamps];
                _counterGen1 = new Int64[NumFrameTimestamps];
                _counterGen2 = new Int64[NumFrameTimestamps];
            }

            // The ETW provider is not used here; frames come from CompositionTarget.Rendering.
            _provider = new CompositionTargetRenderFrameCounterProvider();
            Reset();
        }

        /// <summary>
        /// Records the performance counters for the next frame.
        /// </summary>
        private void CountNextFrame()
        {
            if (_enablePerformanceCounters)
            {
                PerformanceCounterSnapshot snapshot =
                    PerformanceCounters.TakeSnapshot(false, false);

                _counterJIT[_nextTimestampIndex] = snapshot.BytesJitted;
                _counterGen0[_nextTimestampIndex] = snapshot.Generation0Collections;
                _counterGen1[_nextTimestampIndex] = snapshot.Generation1Collections;
                _counterGen2[_nextTimestampIndex] = snapshot.Generation2Collections;
            }
        }

        /// <summary>
        /// Outputs the performance counter information from a counting the next frame.
        /// </summary>
        /// <param name="log">The log to which the performance counter information will be output.</param>
        /// <param name="index">The index into the performance counter arrays of the currently counted frame.</param>
        private void LogPerformanceCounters(CoreEventLog log, int index)
        {
            if (!_enablePerformanceCounters)
                return;

            _lastJITted = _counterJIT[index];
            _lastGen0 = _counterGen0[index];
            _lastGen1 = _counterGen1[index];
            _lastGen2 = _counterGen2[index];
        }

        #region Nested Classes
        /// <summary>
        /// Base class for all data providers.  Data providers abstract the operation of sampling method used to compute frame boundaries.
        /// </summary>
        /// <remarks>
        /// This class is the base class for all data providers.  Data providers provide FrameRateCounters with the frame boundaries.
        /// This abstraction allows for different sampling methods to be used.  Please see the derived classes to see what sampling
        /// options are available.
        /// </remarks>
        protected abstract class FrameCounterProvider
        {
            /// <summary>
            /// Called to start data providers.
            /// </summary>
            /// <param name="counter"></param>
            /// <returns></returns>
            public abstract IDisposable Start(FrameRateCounter counter);
            /// <summary>
            /// Called to stop a data provider
            /// </summary>
            public abstract void Stop();
            /// <summary>
            /// Called to stop a data provider from the lock defind in that data provider.
            /// </summary>
            public abstract void StopFromLock();
            /// <summary>
            /// Called to get the start time of the observation.  This is needed by some data providers.
            /// </summary>
            /// <returns></returns>
            public abstract long GetStartTime();

            /// <summary>
            /// Gets the stopwatch that the frame counter will use to establish timestamps
            /// </summary>
            public Stopwatch Stopwatch
            {
                get;
                private set;
            }

            /// <summary>
            /// Base consturctor for FrameCounterProviders.
            /// </summary>
            protected FrameCounterProvider()
            {
                Stopwatch = new Stopwatch();
            }

            /// <summary>
            /// Derived classes must indicate when they are stopped
            /// </summary>
            /// <param name="counter"></param>
            /// <param name="tickCount"></param>
            protected void ProviderStopped(FrameRateCounter counter, Int64 tickCount)
            {
                counter.ProviderStopped(tickCount);
            }

            /// <summary>
            /// DEerived classes must call this method to count a frame.
            /// </summary>
            /// <param name="counter"></param>
            /// <param name="tickCount"></param>
            protected void ProviderCountFrame(FrameRateCounter counter, long tickCount)
            {
                counter.ProviderCountFrame(tickCount);
            }

            /// <summary>
            /// Class serving as a lock for the data provider.  This way a data provider need not have a client to exit itself.
            /// </summary>
            protected sealed class FrameCounterProviderLock : IDisposable
            {
                private FrameCounterProvider _owner;

                /// <summary>
                /// Sets the owner of this lock.
                /// </summary>
                /// <param name="owner"></param>
                public FrameCounterProviderLock(FrameCounterProvider owner)
                {
                    _owner = owner;
                }

                private void Dispose(bool disposing)
                {
                    if (disposing && (_owner != null))
                    {
                        _owner.StopFromLock();
                        _owner = null;
                    }
                }

                #region IDisposable Members

                /// <summary>
                /// Called to stop the data provider
                /// </summary>
                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }

                #endregion
            }
        }

        private class ETWFrameRateCounterProvider : FrameCounterProvider, IDisposable
        {
            public ETWFrameRateCounterProvider(FrameRateCounter frameRateCounter)
            {
                _frameRateCounter = frameRateCounter;
                _traceSession = TraceController.WpfController;
                _traceSession.ProcessTraceMode =
                    PROCESS_TRACE_MODE.PROCESS_TRACE_MODE_EVENT_RECORD | PROCESS_TRACE_MODE.PROCESS_TRACE_MODE_REAL_TIME;
                _traceSession.EnableFlags = (EVENT_TRACE_FLAG)int.MaxValue;
                _traceSession.EnableLevel = TRACE_LEVEL.TRACE_LEVEL_VERBOSE;
                // ETW callbacks come in on the trace thread and are marshalled to the dispatcher
                // captured in StartTrace before they touch the counter.
                _fpsEventConsumer = new EventCounterConsumer(new Microsoft.WpfPerformance.EventTrace.TraceConsumer(this._traceSession),
                    new EventCounterConsumer.EventReceivedCallback(this.EventReceivedCallback));
            }

            private void CountFrameOnProvider(long tickCount)
            {
                if (_counter != null)
                {
                    _frameRateCounter.CountNextFrame();
                    ProviderCountFrame(_counter, ConvertSystemTicksToStopwatchTicks(tickCount));
                }
            }

            /// <summary>
            /// Called when an event is recieved from the ETCounters.
            /// </summary>
            /// <param name="id">The ID of the event received.</param>
            /// <param name="tickCount">The timestamp of this event</param>
            private void EventReceivedCallback(Int32 id, Int64 tickCount)
            {
                if (id == 11061) //constantWClientUceNotifyPresent
                {
                    // Send priority keeps frame counting ahead of other queued UI work, so
                    // timestamps stay close to when the events arrived.
                    _mainThreadDispatcher.BeginInvoke(DispatcherPriority.Send,
                        new Action(() => CountFrameOnProvider(tickCount)));
                }
            }

            /// <summary>
            /// Delegate class used to invoke methods with no arguments asynchronously.
            /// </summary>                        
            private delegate void NoArgDelegate();

            #region EventCounterConsumer Nested Class

            private class EventCounterConsumer
            {
                public delegate void EventReceivedCallback(Int32 id, Int64 tickCount);

                public static readonly short EventconstantWClientUceNotifyPresent = 11061;

                private EventReceivedCallback _callback;

                /// <summary>
                /// Constructs EventCounterConsumer.
                /// </summary>
                /// <param name="session">The WPF stack's trace session.</param>
                /// <param name="callback">The callback to invoke when an event is found.</param>
                public EventCounterConsumer(TraceConsumer session, EventReceivedCallback callback)
                {
                    TraceSession = session;
                    _callback = callback;
                }

                /// <summary>
                /// Reads events from the session.
                /// </summary>
                internal void ReadEvents()
                {
                    // Keep this instance to prevent it from being garbage collected by the unmanaged
                    // ETW native code
                    EventRecordCallback eventRecordCallback = new EventRecordCallback(this.EtwEventRecordCallback);
                    TraceSession.LogFile.EventRecordCallback = eventRecordCallback;
                    try
                    {
                        ErrorCode errCode = TraceSession.OpenTrace();
                        if (errCode == ERROR.ERROR_SUCCESS)
                        {
                            errCode = TraceSession.ProcessTrace();
                            if (errCode != ERROR.ERROR_SUCCESS)
                                errCode.OutputErrorMessage("ProcessTrace");
                        }
                        else
                        {
                            errCode.OutputErrorMessage("OpenTrace");
                        }
                    }
                    finally
                    {
                        // Keeps the delegate alive until ProcessTrace returns, because native code
                        // holds only an unmanaged pointer to it.
                        GC.KeepAlive(eventRecordCallback);
                    }
                }

                /// <summary>
                /// Called for each ETW event in the session.
                /// </summary>
                /// <param name="record">The ETW event information.</param>
                private void EtwEventRecordCallback(ref EVENT_RECORD record)
                {
                    if (CheckProcess)
                    {
                        Process currentProcess = Process.GetCurrentProcess();
                        var currentProcessId = currentProcess.Id;
                        if (currentProcessId != record.Header.ProcessId)
                            return;                 // Events from other processes do not matter to us.
                    }

                    int id = record.Header.EventDescriptor.Id;

                    if (_callback != null)
                        _callback(id, record.Header.TimeStamp);
                }

                /// <summary>
                /// Gets the trace session.
                /// </summary>
                internal Microsoft.WpfPerformance.EventTrace.TraceConsumer TraceSession
                {
                    get;
                    set;
                }
                /// <summary>
                /// Gets or sets if the counter checks what process the call came from.
                /// </summary>
                public bool CheckProcess
                {
                    get;
                    set;
                }
            }

            #endregion

            /// <summary>
            /// Thread method of the EventTrace system.
            /// </summary>
            private void RunTrace()
            {
                // If the session is already running, it is stopped and started once more; reading
                // events happens only after both start and enable succeed.
                ErrorCode errCode = _traceSession.StartTrace();
                if (errCode != ERROR.ERROR_SUCCESS)
                {
                    _traceSession.StopTrace();
                    errCode = _traceSession.StartTrace();
                }
                if (errCode == ERROR.ERROR_SUCCESS)
                {
                    errCode = _traceSession.EnableTrace();
                    if (errCode == ERROR.ERROR_SUCCESS)
                        _fpsEventConsumer.ReadEvents();
                }
            }

            /// <summary>
            /// Starts a thread responsible for collecting and parsing ETW event information.
            /// </summary>
            private void StartTrace()
            {
                Log.Assert(1885011723, !_started, "should not be started.");

                _started = true;
                _mainThreadDispatcher = Dispatcher.CurrentDispatcher;

                NoArgDelegate resetEventDelegate = new NoArgDelegate(RunTrace);
                // Delegate BeginInvoke runs RunTrace on a thread-pool thread, since ProcessTrace
                // blocks until the session stops.
                resetEventDelegate.BeginInvoke(null, null);
            }

            /// <summary>
            /// Stops the thread responsible for collecting ETW event information.
            /// </summary>
            private void StopTrace()
            {
                Log.Assert(1546065924, _started, "should be started.");

                _traceSession.StopTrace();

                _started = false;
            }

            /// <summary>
            /// Gets the time that the observation started.
            /// </summary>
            /// <returns></returns>
            public override long GetStartTime()
            {
                long fileTime = DateTime.UtcNow.ToFileTimeUtc(); // timestamp when we started counting
                return ConvertSystemTicksToStopwatchTicks(fileTime);
            }

            private static long ConvertSystemTicksToStopwatchTicks(long systemTicks)
            {
                // FILETIME counts 100 ns units, so for example with a 10 MHz stopwatch the
                // multiplier is 1.0.
                double fileTimeFrequency = Stopwatch.Frequency / 10000000.0; // 100 nanosecond ticks -> seconds multiplier
                return (long)(fileTimeFrequency * systemTicks);
            }

            /// <summary>
            /// Starts the ETW counter.
            /// </summary>
            /// <param name="counter"></param>
            /// <returns>An object that will stop this counter.</returns>
            public override IDisposable Start(FrameRateCounter counter)
            {
                _fpsEventConsumer.CheckProcess = counter.CheckProcess;
                _counter = counter;
                StartTrace();

                _counterLock = new FrameCounterProviderLock(this);
                return _counterLock;
            }

            /// <summary>
            /// Stops the ETW counter.
            /// </summary>
            public override void Stop()
            {
                long fileTime = DateTime.UtcNow.ToFileTimeUtc(); // timestamp when we stopped counting
                ProviderStopped(_counter, ConvertSystemTicksToStopwatchTicks(fileTime));
                StopTrace();

                _counter = null;
                _counterLock = null;
            }

            /// <summary>
            /// Used by defer provider clients.
            /// </summary>
            public override void StopFromLock()
            {
                if (_counter != null)
                    Stop();
            }

            #region IDisposable pattern

            /// <summary>
            /// Disposes the counter.
            /// </summary>
            /// <param name="disposing">If true to disposes stop the ETW counter; false to avoid stopping counter because of GC Finalize</param>
            protected virtual void Dispose(bool disposing)
            {
                _counterLock.Dispose();
            }

            /// <summary>
            /// Disposes of the Counter.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            private FrameCounterProviderLock _counterLock;
            private bool _started;
            private Dispatcher _mainThreadDispatcher;
            private FrameRateCounter _counter;
            private FrameRateCounter _frameRateCounter;
            private TraceController _traceSession;
            private EventCounterConsumer _fpsEventConsumer;
        }

        /// <summary>
        /// Counts frames using the CompositionTarget.Rendering event.
        /// It's an alternative to using the ETW system to get frame rates.
        /// </summary>      
        private class CompositionTargetRenderFrameCounterProvider : FrameCounterProvider, IDisposable
        {
            private TimeSpan _lastRenderingTime = new TimeSpan();
            private FrameCounterProviderLock _counterLock;
            private FrameRateCounter _counter;

            /// <summary>
            /// Starts the counting of frame rates using the CompositionTarget.Rendering event.
            /// </summary>
            public override IDisposable Start(FrameRateCounter counter)
            {
                // Reset so that the first Rendering event always counts.
                this._lastRenderingTime = new TimeSpan(0);
                Log.Assert(1942133909, this._counterLock == null);
                this._counter = counter;
                CompositionTarget.Rendering += this.CompositionTarget_Rendering;
                this._counterLock = new FrameCounterProviderLock(this);
                return this._counterLock;
            }

            /// <summary>
            /// Stops the counter.
            /// </summary>
            public override void Stop()
            {
                // Disposing the lock calls StopFromLock, which unsubscribes; the lock then drops
                // its owner, so a second dispose does nothing.
                this._counterLock.Dispose();
                this._counterLock = null;
            }

            public override void StopFromLock()
            {
                CompositionTarget.Rendering -= this.CompositionTarget_Rendering;
                ProviderStopped(_counter, Stopwatch.ElapsedTicks);
            }

            private void CompositionTarget_Rendering(object sender, EventArgs e)
            {
                RenderingEventArgs renderArgs = (RenderingEventArgs)e;
                // Rendering can fire more than once for the same frame; only a new RenderingTime
                // counts as a frame.
                if (renderArgs.RenderingTime != _lastRenderingTime)
                {
                    _lastRenderingTime = renderArgs.RenderingTime;
                    _counter.CountNextFrame();
                    ProviderCountFrame(_counter, Stopwatch.ElapsedTicks);
                }
            }

            #region IDisposable Pattern

            /// <summary>
            /// Disposes the frame rate counter.
            /// </summary>
            /// <param name="disposing">If true to dispose of the composition target. If false it is assumed the garbage collector will
            /// clean up the composition target.</param>
            protected virtual void Dispose(bool disposing)
            {
                this._counterLock.Dispose();
            }

            /// <summary>
            /// Called to dispose of this object.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            /// <summary>
            /// Since we are doing on-demand, the time can just be the current time
            /// </summary>
            /// <returns></returns>
            public override long GetStartTime()
            {
                return Stopwatch.ElapsedTicks;
            }
        }

        #endregion
    }

    /// <summary>
    /// Stores frame rate data.
    /// </summary>
    public class FrameRateData
    {
        /// <summary>
        /// Gets or sets a string describing what frame rates these numbers are taken from.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the framerate.
        /// </summary>
        public double FrameRate
        {
            get
            {
                // Derived from the totals, so after CombineData it reflects all the merged frames
                // and time.
                return FrameRateCounter.ToFrameRate(TotalTime, TotalFrames);
            }
        }

        /// <summary>
        /// Gets or sets the maximum time between frames in milliseconds.
        /// </summary>
        public double MaxFrameTime { get; set; }

        /// <summary>
        /// Gets or sets the longest interval under thirty frames a second.
        /// </summary>
        public double LongestIntervalUnder30 { get; set; }

        /// <summary>
        /// Gets or sets the number of frames in the longest interval under 30.
        /// </summary>
        public int LongestIntervalUnder30Count { get; set; }

        /// <summary>
        /// Gets or sets the minimum time between frames in milliseconds.
        /// </summary>
        public double MinFrameTime { get; set; }

        /// <summary>
        /// Gets or sets the total time spent counting frames in milliseconds.
        /// </summary>
        public double TotalTime { get; set; }

        /// <summary>
        /// Gets or sets the total number of frames counted.
        /// </summary>
        public int TotalFrames { get; set; }

        /// <summary>
        /// Combines/merges frame rate data.
        /// </summary>
        /// <param name="other">The FrameRateData to merge with.</param>
        public void CombineData(FrameRateData other)
        {
            TotalFrames += other.TotalFrames;
            TotalTime += other.TotalTime;
            LongestIntervalUnder30 = Math.Max(LongestIntervalUnder30, other.LongestIntervalUnder30);
            LongestIntervalUnder30Count = Math.Max(LongestIntervalUnder30Count, other.LongestIntervalUnder30Count);
            MaxFrameTime = Math.Max(MaxFrameTime, other.MaxFrameTime);
            // Merging keeps the extremes, so an empty run whose minimum was left at
            // double.MaxValue does not affect the result.
            MinFrameTime = Math.Min(MinFrameTime, other.MinFrameTime);
        }
    }
}
