using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Media;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NationalInstruments.Core.Logging;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// This class represents a simple FrameRateCounter, useful for debug tests and scenarios
    /// </summary>
    public class FrameRateCounter
    {
        #region Constructor

        /// <summary>
        /// Default constructor, creates a FrameRateCounter with the default provider. Currently, that is a
        /// CompositionTargetRenderFrameCounterProvider
        /// </summary>
        public FrameRateCounter()
        {
            // Reset touches _provider.Stopwatch, so the provider has to be assigned before Reset
            // runs.
            _provider = new CompositionTargetRenderFrameCounterProvider();
            Reset();
        }

        #endregion

        #region Nested types
        #region Abstract classes

        /// <summary>
        /// This is the abstract base class from which frame count provider classes are derived. They supply the
        /// provider-specific technique to count frames, to count the total time elapsed, and to count frames within
        /// time bins (e.g., 0-2, 3-6, 7-9, etc. fps)
        /// </summary>
        protected abstract class FrameCounterProvider
        {
            #region Constructor

            /// <summary>
            /// Constructor, creates a new FrameCounterProvider with a new Stopwatch.
            /// </summary>
            public FrameCounterProvider()
            {
                // Created here so the counter's Reset can reset the stopwatch before any Start.
                // FrameRateCounter starts and resets it, and the provider only reads ElapsedTicks.
                Stopwatch = new Stopwatch();
            }

            #endregion

            #region Public

            /// <summary>
            /// Gets this FrameCounterProvider's Stopwatch.
            /// </summary>
            public Stopwatch Stopwatch
            {
                get;
                private set;
            }

            /// <summary>
            /// Returns the start time (does not necessarily need to be 0)
            /// </summary>
            /// <returns></returns>
            public abstract long GetStartTime();

            /// <summary>
            /// Starts the given frame counter
            /// </summary>
            /// <param name="counter">Frame counter to start</param>
            /// <returns>Lock to hold while frame counting. When lock is disposed, counting stops.</returns>
            public abstract IDisposable Start(FrameRateCounter counter);

            /// <summary>
            /// Stops the frame counter
            /// </summary>
            public abstract void Stop();

            /// <summary>
            /// Stops the frame counter from the lock. Used internally by the frame rate counter system
            /// </summary>
            public abstract void StopFromLock();

            #endregion

            #region Protected

            /// <summary>
            /// Called when the FrameCounterProvider has stopped. Typically this is only required to be called if a
            /// lock has been obtained. This tells the FrameRateCounter to stop logging further throughput and timing
            /// information.
            /// </summary>
            /// <param name="counter">Frame counter that has stopped.</param>
            /// <param name="tickCount">Ticks that have elapsed from the stopwatch</param>
            protected void ProviderStopped(FrameRateCounter counter, long tickCount)
            {
                // Forwards to the counter's private callback, giving derived providers one route
                // to report a stop.
                counter.ProviderStopped(tickCount);
            }

            /// <summary>
            /// Called when the FrameCounterProvider has obtained a new frame to count. This tells the FrameRateCounter
            /// to log further information. This call is typically initiated from some rendering or frame on-screen
            /// notification system.
            /// </summary>
            /// <param name="counter"></param>
            /// <param name="tickCount"></param>
            protected void ProviderCountFrame(FrameRateCounter counter, long tickCount)
            {
                // Forwards each new frame's tick count to the counter, which records it in the
                // ring buffer and the rate buckets.
                counter.ProviderCountFrame(tickCount);
            }

            #endregion

            #region Nested types

            /// <summary>
            /// IDisposable implementation that is used to hold open the counting of frames. The provider implemenation
            /// uses the IDisposable pattern so that anything holding the lock, when the lock is released, the counting
            /// ends. 
            /// </summary>
            protected sealed class FrameCounterProviderLock : IDisposable
            {
                FrameCounterProvider _owner;

                public FrameCounterProviderLock(FrameCounterProvider owner)
                {
                    _owner = owner;
                }

                private void Dispose(bool disposing)
                {
                    // _owner is cleared after the first dispose, so StopFromLock runs at most once
                    // per lock, even if both the lock holder and the provider's Stop dispose it.
                    if (disposing && _owner != null)
                    {
                        _owner.StopFromLock();
                        _owner = null;
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }

            #endregion
        }
        #endregion
        #region Concrete classes

        /// <summary>
        /// This class represents a FrameCounterProvider that tracks the Silverlight CompositionTarget.Rendering
        /// event to track frames. This is a Silverlight-only based system that does not currently work in desktop wpf.
        /// </summary>
        class CompositionTargetRenderFrameCounterProvider : FrameCounterProvider, IDisposable
        {
            TimeSpan _lastRenderingTime = new TimeSpan();

            FrameCounterProviderLock _counterLock;

            FrameRateCounter _counter;

            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            public CompositionTargetRenderFrameCounterProvider()
                : base()
            {
            }

            #endregion

            #region Public

            /// <summary>
            /// Starts the given frame counter
            /// </summary>
            /// <param name="counter">Frame counter to start</param>
            /// <returns>Lock to hold while frame counting. When lock is disposed, counting stops.</returns>
            public override IDisposable Start(FrameRateCounter counter)
            {
                // Starting from a zero rendering time lets the first Rendering event of this run
                // be counted, instead of matching a value left from a previous run.
                _lastRenderingTime = new TimeSpan();
                _counter = counter;
                // Subscribed before the lock is handed out; the lock's dispose path is what
                // unsubscribes.
                CompositionTarget.Rendering += CompositionTarget_Rendering;
                _counterLock = new FrameCounterProviderLock(this);
                return _counterLock;
            }

            /// <summary>
            /// Stops the frame counter
            /// </summary>
            public override void Stop()
            {
                // Disposing the lock unsubscribes and reports the stop. Requires a prior Start:
                // before any Start and after Stop, _counterLock is null.
                _counterLock.Dispose();
                _counterLock = null;
            }

            /// <summary>
            /// Stops the frame counter from the lock. Used internally by the frame rate counter system
            /// </summary>
            public override void StopFromLock()
            {
                // Unsubscribe first so no frame can be counted after the stop is reported.
                CompositionTarget.Rendering -= CompositionTarget_Rendering;
                ProviderStopped(_counter, Stopwatch.ElapsedTicks);
            }

            #endregion
            #region Private

            /// <summary>
            /// This event handler is what we use to count frames in Silverlight
            /// </summary>
            void CompositionTarget_Rendering(object sender, EventArgs e)
            {
                RenderingEventArgs eventArgs = (RenderingEventArgs)e;
                // Rendering can be raised more than once for the same frame. An unchanged
                // RenderingTime means the same frame, so it is counted only once.
                if (eventArgs.RenderingTime != _lastRenderingTime)
                {
                    _lastRenderingTime = eventArgs.RenderingTime;
                    ProviderCountFrame(_counter, Stopwatch.ElapsedTicks);
                }
            }

            #endregion
            #region Destructor

            protected virtual void Dispose(bool disposing)
            {
                // Goes through the lock, so a lock that was already disposed does nothing here;
                // needs _counterLock from Start to still be set.
                _counterLock.Dispose();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public override long GetStartTime()
            {
                // Read right after Stopwatch.Start in StartFrameRateCounter, so this is near zero.
                // Per-frame log times are taken relative to it.
                return Stopwatch.ElapsedTicks;
            }

            #endregion
        }
        #endregion
        #endregion

        #region Member variables

        // The default num frame timestamps
        private const int NumFrameTimestamps = 1200;

        // Holds onto an instance of this class since there is only one in the entire frame.
        private static FrameRateCounter _instance;

        /// <summary>
        /// Must not be null: Reset and every start and stop go through it.
        /// </summary>
        protected FrameCounterProvider _provider;

        // Determines whether or not the frame counter has been started.
        private bool _isStarted;

        // Buckets for fast calculation of (e.g.) the number of frames rendered within 0-3 fps, 4-7 fps, etc.
        private int[] _rateBuckets;

        // Holds onto the frame timestamps for each frame. Used to generate logs of all frame times.
        private long[] _frameTimestamps;

        // The first frame corresponding to the frame rate counter
        private long _firstFrameTime;

        // The last frame corresponding to the frame rate counter
        private long _lastFrameTime;

        // The start time. Typically 0 for all providers.
        private long _startTime;

        // The total number of frames recorded by the frame rate counter. If Wrapped is set to true, then
        // this count only represents the total number of frames of the last iteration of the ring buffer of
        // timestamps used.
        private int _totalFrames;

        // Used to flag whether or not a frame has been rendered.
        private bool _firstFrame;

        // The next frame timestamp index. Used to wrap around to the beginning so that frame timestamps are
        // recorded in a ring buffer at NumFrameTimestamps frames.
        private int _nextTimestampIndex;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the FrameRateCounter Instance. Always use this instead of new FrameRateCounter()
        /// </summary>
        public static FrameRateCounter Instance
        {
            get
            {
                // Created on first access; every later caller shares this counter, its provider
                // and its buffers.
                if (_instance == null)
                {
                    _instance = new FrameRateCounter();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the buffer of recorded frame rates has wrapped
        /// </summary>
        public bool Wrapped
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the total number of frames that were rendered.
        /// </summary>
        public int TotalFrames
        {
            get
            {
                return _totalFrames;
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Called to start the frame rate counter
        /// </summary>
        /// <param name="signalLowFrameRate">Determines whether or not the frame rate counter should signal a low
        /// frame rate situation (one where the latency between frames is unacceptably large).</param>
        /// <returns>An IDisposable that's locked until the StopFrameRateCounter is called</returns>
        public IDisposable StartFrameRateCounter(bool signalLowFrameRate)
        {
            _isStarted = true;

            // Reset also resets the provider's stopwatch, so it has to come before Stopwatch.Start
            // or the timing would be zeroed again.
            Reset();

            SignalLowFrameRate = signalLowFrameRate;

            _provider.Stopwatch.Start();
            // Taken after the stopwatch starts so it shares the stopwatch's time base with every
            // frame timestamp.
            _startTime = _provider.GetStartTime();

            // Disposing this lock or calling StopFrameRateCounter both end counting; whichever
            // comes second finds the lock's owner already cleared.
            IDisposable retval = _provider.Start(this);

            return retval;
        }

        /// <summary>
        /// Called to stop the frame rate counter. The calculated framerate of actions performed between
        /// StartFrameRateCounter and StopFrameRateCounter
        /// </summary>
        /// <param name="context">Unit test context used for logging</param>
        /// <param name="logFrameRate">Determines whether or not to log the frame rates.</param>
        /// <param name="logExtensiveInformation">Flag to determine whether or not to log the extensive frame time log</param>
        /// <returns>Average frame rate between StartFrameRateCounter and StopFrameRateCounter</returns>
        public double StopFrameRateCounter (TestContext context, bool logFrameRate, bool logExtensiveInformation)
        {
            _isStarted = false;

            double retVal = 0;

            // Counting stops before the logs read the buffers. The stopwatch is stopped too, so
            // the duration logged below ends when counting stopped.
            _provider.Stop();
            _provider.Stopwatch.Stop();

            if (logFrameRate)
            {
                LogBasicRateInformation(context);
            }

            if (logExtensiveInformation)
            {
                LogFrames(context);
            }

            retVal = FrameRate;

            return retVal;
        }

        #endregion

        protected FrameRateCounter(FrameCounterProvider provider)
        {
            _provider = provider;
            Reset();
        }

        /// <summary>
        /// Resets the frame rate counter to its stopped state
        /// </summary>
        public void Reset()
        {
            // 13 buckets cover indexes 0 to 12: a rate clamped to 0..60 and divided by 5. So 60
            // fps and up lands in 12, and 37 fps lands in 7.
            _rateBuckets = new int[13];
            _frameTimestamps = new long[NumFrameTimestamps];
            _nextTimestampIndex = 0;
            Wrapped = false;
            _totalFrames = 0;
            // _firstFrameTime and _lastFrameTime keep their old values here. With _totalFrames at
            // 0, FrameRate returns 0 until the next first frame sets them again.
            _firstFrame = false;
            // Stopwatch.Reset also stops it; StartFrameRateCounter starts it again.
            _provider.Stopwatch.Reset();
        }

        /// <summary>
        /// Gets or sets whether or not to signal low frame rates if the latency between frames is unacceptable
        /// </summary>
        public bool SignalLowFrameRate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the FrameRate counter calculated between StartFrameRateCounter and StopFrameRateCounter
        /// </summary>
        public double FrameRate
        {
            get
            {
                // The first frame only sets the start of the span and is not counted. Example: 61
                // frames over 1000 ms count as 60 frames, giving 60 fps.
                return ToFrameRate(TicksToMilliseconds(_lastFrameTime - _firstFrameTime), _totalFrames);
            }
        }

        /// <summary>
        /// Given a number of frames, gets the average frame rate over the last numFrames frames.
        /// </summary>
        /// <param name="numFrames">Number of frames to get the average frame rate for</param>
        /// <returns>The average &apos;numFrames&apos; frame rate</returns>
        public double GetFrameRateForNumFrames(int numFrames)
        {
            // The span is always first to last counted frame, whatever numFrames is. Example:
            // numFrames 30 over a 1000 ms span gives 30.
            return ToFrameRate(TicksToMilliseconds(_lastFrameTime - _firstFrameTime), numFrames);
        }

        /// <summary>
        /// Logs the overall frame rate, (e.g.) the total number of frames that were expected to be rendered at 30fps
        /// as opposed to the total that actually were since the frame rate counter was started. This version
        /// simply logs the information directly to debug output rather than writing to a TestContext.
        /// </summary>
        public void LogBasicRateInformation()
        {
            LogBasicRateInformation(null);
        }

        /// <summary>
        /// Example: 50,000 ticks at a Frequency of 10,000,000 is 5 ms.
        /// </summary>
        private double TicksToMilliseconds(long ticks)
        {
            // Stopwatch.Frequency is in terms of a second - ms = n * 1000 / f 
            return (ticks * 1000.0) / Stopwatch.Frequency;
        }

        /// <summary>
        /// Logs the overall frame rate information, (e.g.) the total number of frames that were expected to be
        /// rendered at 30fps as opposed to the total that actually were since the frame rate counter was started.
        /// </summary>
        /// <param name="context">Unit test context to write the log information to</param>
        public void LogBasicRateInformation(TestContext context)
        {
            // This is stopwatch time since the start, not the first-to-last frame span used by
            // FrameRate.
            double totalTime = TicksToMilliseconds(_provider.Stopwatch.ElapsedTicks);

            UnitTestLogger.LogResult(context, "\nAverage FrameRate: " + FrameRate.ToString(CultureInfo.InvariantCulture) + " FPS\n");

            UnitTestLogger.LogResult(context, "Total FrameRate Log Duration: " + totalTime + "ms");
            UnitTestLogger.LogResult(context, "Total Frames: " + _totalFrames);
            // Example: 2000 ms would give 60 frames at 30 fps.
            UnitTestLogger.LogResult(context, "Frames at 30fps would have been: " + ((totalTime * 30) / 1000.0));
            
            // With fewer than two recorded timestamps the loop below never runs, and min is logged
            // as double.MaxValue.
            double min = double.MaxValue;
            double max = 0;
            double longestLowFrameRateInterval = 0;
            int currentLowSequenceLength = 0;
            int longestLowSequenceLength = 0;
            long lowSequenceStartTime = 0;
            
            // Starts at 1 because each interval needs the previous timestamp. Only slots below
            // _nextTimestampIndex are read, so after the buffer wraps this covers just the frames
            // since the last wrap.
            for (int i = 1; i < _nextTimestampIndex; i++)
            {
                double interval = TicksToMilliseconds(_frameTimestamps[i] - _frameTimestamps[i - 1]);
                min = Math.Min(interval, min);
                max = Math.Max(interval, max);

                // Below 30 fps means an interval longer than about 33.3 ms. A slow run starts at
                // the timestamp before its first slow interval.
                if (ToFrameRate(interval) < 30.0)
                {
                    currentLowSequenceLength++;
                    if (currentLowSequenceLength == 1)
                    {
                        lowSequenceStartTime = _frameTimestamps[i - 1];
                    }
                }
                else if (currentLowSequenceLength >= 1)
                {
                    // The run's last slow interval ended at timestamp i - 1, so the run is
                    // measured up to there.
                    longestLowFrameRateInterval = Math.Max(longestLowFrameRateInterval,
                        TicksToMilliseconds(_frameTimestamps[i - 1] - lowSequenceStartTime));
                    longestLowSequenceLength = Math.Max(longestLowSequenceLength, currentLowSequenceLength);
                    currentLowSequenceLength = 0;
                }
            }

            // Closes a slow run that is still open when the recorded frames end.
            if (currentLowSequenceLength >= 1)
            {
                longestLowFrameRateInterval = Math.Max(longestLowFrameRateInterval, 
                    TicksToMilliseconds(_frameTimestamps[_nextTimestampIndex - 1] - lowSequenceStartTime));
                longestLowSequenceLength = Math.Max(longestLowSequenceLength, currentLowSequenceLength);
            }


            UnitTestLogger.LogResult(context, "");
            UnitTestLogger.LogResult(context, "Longest interval under 30: " + longestLowFrameRateInterval.ToString(CultureInfo.InvariantCulture) +
                " ms, in " + longestLowSequenceLength.ToString(CultureInfo.InvariantCulture) + " Frames");
            UnitTestLogger.LogResult(context, "Min Frame Time: " + min.ToString(CultureInfo.InvariantCulture) + " ms");
            UnitTestLogger.LogResult(context, "Max Frame Time: " + max.ToString(CultureInfo.InvariantCulture) + " ms");
            UnitTestLogger.LogResult(context, "");
            // Each bucket is labeled by its lower bound in 5 fps steps: bucket 0 is 0 FPS, and
            // bucket 12 is 60 FPS and also holds everything faster.
            int i2 = 0;
            foreach (int fps in _rateBuckets)
            {
                UnitTestLogger.LogResult(context, "Total Frames at " + i2.ToString(CultureInfo.InvariantCulture) + " FPS: " + fps.ToString(CultureInfo.InvariantCulture));
                i2 += 5;
            }
        }

        /// <summary>
        /// Logs the frame rate counter information. (e.g.) the total frame information. Directly logs the
        /// results using debug output rather than to a given TestContext
        /// </summary>
        public void LogFrames()
        {
            LogFrames(null);
        }

        /// <summary>
        /// Logs the frame rate counter information, (e.g.) the total frame information. Writes the results
        /// out to the give TestContext.
        /// </summary>
        /// <param name="context">Test context to write the log information to</param>
        public void LogFrames(TestContext context)
        {
            UnitTestLogger.LogResult(context, "\nBEGIN PER FRAME TIMES\n");

            // After a wrap this is the count since the last wrap, not the total.
            UnitTestLogger.LogResult(context, "FrameRate for last " + _nextTimestampIndex.ToString(CultureInfo.InvariantCulture) + " Frames");

            for (int i = 0; i < _nextTimestampIndex; i++)
            {
                // Times are offset from _startTime, so the first entry shows how long the first
                // render took after starting.
                double frameTime = TicksToMilliseconds(_frameTimestamps[i] - _startTime);
                UnitTestLogger.LogResult(context, "Frame " + i.ToString(CultureInfo.InvariantCulture) + " Time: " + frameTime.ToString(CultureInfo.InvariantCulture) + " ms");
            }

            UnitTestLogger.LogResult(context, "\nEND PER FRAME TIMES");
        }

        #region Private

        private double ToFrameRate(double ms)
        {
            return ToFrameRate(ms, 1);
        }

        /// <summary>
        /// No frames gives 0. Example: 1 frame in 20 ms is 50 fps.
        /// </summary>
        private double ToFrameRate(double ms, int numFrames)
        {
            if (numFrames == 0)
            {
                return 0;
            }
            double retval;

            // For fast rendering...
            if (ms != 0)
            {
                retval = (numFrames * 1000.0) / (ms);
            }
            else
            {
                // Two timestamps in the same tick would divide by zero; they are reported as 60
                // fps, which falls in the top bucket.
                retval = 60;
            }

            return retval;
        }

        #region Callbacks

        /// <summary>
        /// This call backs to a frame counter provider given a tick count to count a frame
        /// </summary>
        /// <param name="tickCount">Number of ticks that have elapsed since frame rate counting started</param>
        private void ProviderCountFrame(long tickCount)
        {
            // This method is called each time a frame is rendered. It records the number of ticks as
            // reported by the Stopwatch class. These values are converted to milliseconds and are used
            // to determine report frame rate at the points that the client requests it.

            _frameTimestamps[_nextTimestampIndex++] = tickCount;

            // At 1200 entries the index returns to 0 and the next frame overwrites the oldest.
            // Wrapped stays true until Reset.
            if (_nextTimestampIndex == NumFrameTimestamps)
            {
                _nextTimestampIndex = 0;
                Wrapped = true;
            }

            // The first frame only sets the baseline and is left out of _totalFrames and the
            // buckets, so N frames give N - 1 intervals.
            if (!_firstFrame)
            {
                // We don't count the first frame during our frame rate counting, so we ignore it here.
                _firstFrame = true;
                _firstFrameTime = tickCount;
                _lastFrameTime = tickCount;
            }
            else
            {
                _totalFrames++;

                // Bin up the frame rate in 5 fps intervals. The 0 bucket represents 0-4fps, 1 bucket represents
                // 5-9fps, etc.
                int bucket = (int)ToFrameRate(TicksToMilliseconds(tickCount - _lastFrameTime));

                // Clamp the buckets at a min and max value. Anything above 60 fps is all counted in the last bucket.
                if (bucket > 60)
                {
                    // Example: a 16.7 ms frame is 59.88 fps, truncated to 59, which is bucket 11.
                    // A 10 ms frame is 100 fps, clamped to 60, which is bucket 12.
                    bucket = 60;
                }

                // Keeps the array index in range for a rate below zero.
                if (bucket < 0)
                {
                    bucket = 0;
                }

                bucket /= 5;

                // Buckets 0 to 2 cover rates under 15 fps.
                if (SignalLowFrameRate && bucket < 3)
                {
                    // Signal low frame rates if they are detected. We signal anything under 15 frames per second.
                    try
                    {
                        // Thrown and caught at once, so counting carries on and nothing reaches
                        // the caller. It shows only to a debugger that breaks on thrown
                        // exceptions.
                        throw new InvalidOperationException("Frame Rate too slow: " + ToFrameRate(TicksToMilliseconds(tickCount - _lastFrameTime)).ToString(CultureInfo.InvariantCulture));
                    }
                    catch (InvalidOperationException) // Drill down to create stack trace.
                    { }
                }

                _rateBuckets[bucket]++;

                // Advanced after bucketing: it is the origin of the next interval and the end of
                // the span FrameRate uses.
                _lastFrameTime = tickCount;
            }
        }

        /// <summary>
        /// This is called from the frame counter provider when we stop counting
        /// </summary>
        /// <param name="tickCount"></param>
        private void ProviderStopped(long tickCount)
        {
        }
        #endregion
        #endregion
    }
}
