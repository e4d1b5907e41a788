namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Describes the test environment in terms of whether certain profiling features are enabled.
    /// </summary>
    public static class TestEnvironment
    {
        // Caches the PerformanceCountersEnabled boolean value.
        private static bool? _performanceCountersEnabledCache = null;

        /// <summary>
        /// Determines whether or not performance counters are enabled.
        /// </summary>
        public static bool PerformanceCountersEnabled
        {
            get
            {
                // The first read fixes the cache to false; only the internal setter can turn this
                // on.
                if (!_performanceCountersEnabledCache.HasValue)
                    _performanceCountersEnabledCache = false;

                return _performanceCountersEnabledCache.Value;
            }

            internal set
            {
                _performanceCountersEnabledCache = value;
            }
        }

        // Caches the FrameRatePerfCountersEnabled boolean value.
        private static bool? _frameRatePerformanceCountersEnabledCache = null;

        /// <summary>
        /// Determines whether or not frame rate performance counters are enabled.
        /// </summary>
        public static bool FrameRatePerformanceCountersEnabled
        {
            get
            {
                // With no setter, this always returns false.
                if (!_frameRatePerformanceCountersEnabledCache.HasValue)
                    _frameRatePerformanceCountersEnabledCache = false;

                return _frameRatePerformanceCountersEnabledCache.Value;
            }
        }

        private static bool? _memoryProfilingEnabledCache = null;

        /// <summary>
        /// Determines whether or not memory profiling is enabled.
        /// </summary>
        public static bool MemoryProfilingEnabled
        {
            get
            {
                // With no setter, this always returns false, so the memory sampling branches in
                // TestLogExtensions never run.
                if (!_memoryProfilingEnabledCache.HasValue)
                    _memoryProfilingEnabledCache = false;
                return _memoryProfilingEnabledCache.Value;
            }
        }
    }
}
