using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas
{
    /// <summary>
    /// Class to obtain the performance counter in ticks
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PerformanceTimer
    {
        private long _start;
        private long _end;
        private long _min;
        private long _max;
        private long _count;
        private long _sum;
        /// <summary>
        /// Counter ticks per second. It is read once because the value is fixed while the system
        /// runs.
        /// </summary>
        private readonly long _frequency;

        /// <summary>
        /// Default constructor - initialize the members
        /// </summary>
        public PerformanceTimer()
        {
            _start = 0;
            _end = 0;
            _min = 0;
            _max = 0;
            _count = 0;
            _sum = 0;

            // The Win32 call returns zero on failure. That failure is only logged here, not
            // thrown.
            var status = NativeMethods.QueryPerformanceFrequency(ref _frequency);
            Log.Assert(2237849135, status != 0, "QueryPerformanceFrequency failed");
        }
        
        /// <summary>
        /// Start counting
        /// </summary>
        public void Start()
        {
            _start = QueryCounter();
            // Setting the end to the start makes Duration 0 until Stop is called.
            _end = _start;
        }

        /// <summary>
        /// Stop counting
        /// </summary>
        public void Stop()
        {
            _end = QueryCounter();
        }

        /// <summary>
        /// Get the amount between the start and stop
        /// </summary>
        /// <returns></returns>
        public long Duration
        {
            get
            {
                // The result is in whole milliseconds. Multiplying before dividing keeps
                // precision: 2,500,000 ticks at 10,000,000 per second gives 250.
                return (((_end - _start) * 1000) / _frequency);
            }
        }

        /// <summary>
        /// Call the NativeMethods
        /// </summary>
        /// <returns></returns>
        public static long QueryCounter()
        {
            long time = 0;
            var status = NativeMethods.QueryPerformanceCounter(ref time);
            // The Win32 call returns zero on failure. The logged failure still returns 0.
            Log.Assert(643905500, status != 0, "QueryPerformanceCounter failed");
            return time;
        }

        /// <summary>
        /// Add a value to the calculated times
        /// </summary>
        /// <param name="time"></param>
        public void Count(long time)
        {
            // With no samples yet, the first value taken becomes the minimum.
            if (_count == 0)
                _min = time;

            if (time < _min)
                _min = time;

            if (time > _max)
                _max = time;

            _sum += time;
            _count++;
        }

        /// <summary>
        /// Get the minimum
        /// </summary>
        /// <returns></returns>
        public long Minimum()
        {
            return _min;
        }

        /// <summary>
        /// Get the maximum
        /// </summary>
        /// <returns></returns>
        public long Max()
        {
            return _max;
        }

        /// <summary>
        /// Get the Median
        /// </summary>
        /// <returns></returns>
        public double Median()
        {
            // This is the midpoint of the range, for example min 10 and max 30 give 20.
            return _min + ((_max - _min) / 2.0);
        }

        /// <summary>
        /// Get the error
        /// </summary>
        /// <returns></returns>
        public double PercentError()
        {
            // Half the range as a percentage of the minimum, for example min 10 and max 30 give
            // 100.
            return (((_max - _min) / 2.0) * 100.0) / (double)_min;
        }

        /// <summary>
        /// Get the average
        /// </summary>
        /// <returns></returns>
        public long Average()
        {
            // With no samples, 0 is returned instead of dividing by zero.
            if (_count == 0)
                return 0;

            // Integer division truncates, for example a sum of 7 over 2 samples gives 3.
            return (_sum / _count);
        }

        /// <summary>
        /// Reset the timer and clear the statistics
        /// </summary>
        public void Clear()
        {
            // Clears the endpoints and statistics. The frequency is kept.
            _start = _end = _min = _max = _sum = _count = 0;
        }

        #region Native Methods
        internal static class NativeMethods
        {
            /// <summary>
            /// SetLastError lets a failure code be read with Marshal.GetLastWin32Error after a zero
            /// return.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "QueryPerformanceCounter", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
            public static extern int QueryPerformanceCounter(ref long time);

            [DllImport("KERNEL32.DLL", EntryPoint = "QueryPerformanceFrequency", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
            public static extern int QueryPerformanceFrequency(ref long freq);
        }
        #endregion
    }
}
