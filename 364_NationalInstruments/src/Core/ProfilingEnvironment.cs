using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides profiling switches that are read from environment variables.
	/// </summary>
	public static class ProfilingEnvironment
	{
		/// <summary>
		/// null means the variable has not been read yet. Each variable is read once, so changes to
		/// the environment afterwards are ignored. Only presence matters: any value, including "0"
		/// or "false", enables the switch.
		/// </summary>
		private static bool? _performanceCountersEnabledCache;
		private static bool? _frameRatePerformanceCountersEnabledCache;
		private static bool? _memoryProfilingEnabledCache;

		/// <summary>
		/// Gets whether performance counters are enabled.
		/// </summary>
		public static bool PerformanceCountersEnabled
		{
			get
			{
				if (!_performanceCountersEnabledCache.HasValue)
				{
					_performanceCountersEnabledCache = Environment.GetEnvironmentVariable("ENABLE_PERFORMANCE_COUNTERS") != null;
				}
				return _performanceCountersEnabledCache.Value;
			}
			internal set
			{
				// Lets code in this assembly override the environment. A value set here is never
				// replaced by a later read.
				_performanceCountersEnabledCache = value;
			}
		}

		/// <summary>
		/// Gets whether frame rate performance counters are enabled.
		/// </summary>
		public static bool FrameRatePerformanceCountersEnabled
		{
			get
			{
				if (!_frameRatePerformanceCountersEnabledCache.HasValue)
				{
					_frameRatePerformanceCountersEnabledCache = Environment.GetEnvironmentVariable("ENABLE_FRAME_RATE_PERFORMANCE_COUNTERS") != null;
				}
				return _frameRatePerformanceCountersEnabledCache.Value;
			}
		}

		/// <summary>
		/// Gets whether memory profiling is enabled.
		/// </summary>
		public static bool MemoryProfilingEnabled
		{
			get
			{
				if (!_memoryProfilingEnabledCache.HasValue)
				{
					_memoryProfilingEnabledCache = Environment.GetEnvironmentVariable("ENABLE_MEMORY_PROFILING") != null;
				}
				return _memoryProfilingEnabledCache.Value;
			}
		}
	}
}
