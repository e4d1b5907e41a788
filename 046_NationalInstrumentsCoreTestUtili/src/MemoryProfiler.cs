/*
 * Records a series of managed heap sizes on a dispatcher timer so callers can bracket a region.
 * StartSampling returns the index of the first sample it takes, and StopSampling returns the count
 * after its last one, so the region's samples lie between those two indices in the shared Samples
 * array. Nested regions share one timer through a counter. Initialize must run first, because
 * every sampling call locks the timer object.
 */
using System;
using System.Windows.Threading;

namespace NationalInstruments.Core.TestUtilities
{
    internal static class MemoryProfiler
    {
        static DispatcherTimer _timer;

        static readonly TimeSpan _sampleInterval = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// 360 seconds / 0.01 seconds = 36000 slots, which is six minutes of samples at one every
        /// 10 ms.
        /// </summary>
        static readonly int _maximumSamples = (int)(TimeSpan.FromMinutes(6).TotalSeconds / _sampleInterval.TotalSeconds);

        internal static MemoryTrendSample[] Samples;

        static int _numSamples = 0;

        static int _samplingInstances = 0;

        internal static void Initialize()
        {
            // The array is kept across Initialize calls and only the count is reset, so old
            // samples are overwritten from index 0.
            if (Samples == null)
                Samples = new MemoryTrendSample[_maximumSamples];

            _numSamples = 0;
            _samplingInstances = 0;

            _timer = new DispatcherTimer();
            _timer.Interval = _sampleInterval;
            _timer.Tick += (s, e) => SampleMemory();
        }

        internal static void Cleanup()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        static void SampleMemory()
        {
            lock (_timer)
            {
                // Once every slot is full, new samples are dropped silently, so the start and stop
                // indices stop advancing.
                if (_numSamples >= _maximumSamples)
                    return;

                Samples[_numSamples] = new MemoryTrendSample();
                Samples[_numSamples].Time = DateTime.UtcNow;
                // Passing true forces a collection before the read, so each sample measures live
                // memory, at the cost of a full GC on every tick.
                Samples[_numSamples].MemoryAllocated = GC.GetTotalMemory(true);
                _numSamples++;
            }
        }

        internal static int StartSampling(bool performGarbageCollection)
        {
            lock (_timer)
            {
                if (performGarbageCollection)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                int startIndex = _numSamples;
                SampleMemory();
                _samplingInstances++;

                // Only the first open region starts the timer; nested regions reuse it.
                if (_samplingInstances == 1)
                    _timer.Start();

                return startIndex;
            }
        }

        internal static int StopSampling(bool performGarbageCollection)
        {
            lock (_timer)
            {
                _samplingInstances--;

                // The timer stops only when the last open region ends, and a final sample is still
                // taken after that.
                if (_samplingInstances == 0)
                    _timer.Stop();

                if (performGarbageCollection)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                SampleMemory();

                return _numSamples;
            }
        }
    }
}
