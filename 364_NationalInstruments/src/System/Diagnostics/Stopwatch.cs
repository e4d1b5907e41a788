namespace System.Diagnostics
{
    /// <summary>
    /// Mock implementation.
    /// </summary>
    public sealed class Stopwatch
    {
        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static long Frequency = 10000000; // i.e., might as well be 100-nanosecond ticks for mock/tests

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static bool IsHighResolution = false;

        private long _beginTicks;
        private TimeSpan _elapsedNonRunning = new TimeSpan();

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public bool IsRunning
        {
            // Running is marked by a nonzero start tick, and zero means stopped; UtcNow ticks are
            // never zero in practice.
            get { return _beginTicks > 0; }
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public TimeSpan Elapsed
        {
            get
            {
                if (IsRunning)
                {
                    // Elapsed time is measured from the wall clock, so a change to the system
                    // clock while running changes the result.
                    return _elapsedNonRunning + new TimeSpan(DateTime.UtcNow.Ticks - _beginTicks);
                }
                else
                {
                    return _elapsedNonRunning;
                }
            }
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public long ElapsedMilliseconds
        {
            get { return (long)Elapsed.TotalMilliseconds; }
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public long ElapsedTicks
        {
            get { return Elapsed.Ticks; }
        }
        
        /// <summary>
        /// Mock implementation.
        /// </summary>
        public void Reset()
        {
            _elapsedNonRunning = new TimeSpan();
            _beginTicks = 0;
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public void Start()
        {
            // Start sets the begin tick only when stopped; calling it on a running stopwatch has no
            // effect, and time gathered before the last Stop is kept.
            if (!IsRunning)
            {
                _beginTicks = DateTime.UtcNow.Ticks;
            }
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public void Stop()
        {
            // Stop adds the running span into the stored total, so a Start after Stop resumes
            // accumulating rather than beginning at zero.
            _elapsedNonRunning = Elapsed;
            _beginTicks = 0;
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public void Restart()
        {
            Reset();
            Start();
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static Stopwatch StartNew()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            return stopwatch;
        }
    }
}
