using NationalInstruments.Core.Logging;
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Contains helper methods for logging unit test specific logging information such as measurement and checkpoint information.
    /// </summary>
    public static class TestLogExtensions
    {
        /// <summary>
        /// When running a performance scenario in VSClient, pressing Alt-8 will bring up the performance profiler window. This window can also be opened 
        /// by clicking on Tools-Performance Tools-Performance Profiler. This window also has a checkpoint button, but you can add programmatic checkpoints
        /// by passing the following checkpoint id to VSClientSendMessage PInvokes, for example:
        ///     [DllImport("user32.dll", SetLastError=true)]
        ///     static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        ///     SendMessage(((IntPtr)0x00030E64 /* AfxVSPerfAppWndHandle value could change over time */), Header.CallProfilerActionWindowsMessageID, TestLogExtensions.VisualStudioProfilerCheckpointMarkId, 1);
        /// </summary>
        public static readonly int VisualStudioProfilerCheckpointMarkId = 1337;

        /// <summary>
        /// Creates a specific log message to mark the beginning or end of a checkpoint. This log message will appear in the 
        /// resultant performance profiling trace file.
        /// </summary>
        /// <param name="log">The log to write the checkpoint to.</param>
        /// <param name="name">Name of the region.</param>
        /// <param name="nameArgs">String.Format args for name.</param>
        public static void LogCheckpoint(this ILog log, string name, params object[] nameArgs)
        {
            // Throws for a null log.
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Formatting is skipped when the log is not writing lines.
            if (log.WriteLineEnabled)
            {
                // name becomes part of the format string, so braces in it are placeholders filled
                // from nameArgs. Example: "Load {0}" with 3 gives "Checkpoint: Load 3".
                var checkpointName = String.Format(CultureInfo.InvariantCulture, "Checkpoint: " + name, nameArgs);
                log.WriteLine(checkpointName);
            }
        }

        /// <summary>
        /// Begins tracking memory and performance counter metrics and returns an IDisposable that when disposed stops the tracking and
        /// writes the resultant measurements out to the given log.
        /// </summary>
        /// <param name="log">The log to write the measurements to.</param>
        /// <param name="performGarbageCollection">Determines whether the garbage collector is called before and after the region. This can help normalize the region for startup.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="regionNameArgs">String.Format args for regionName.</param>
        /// <returns>IDisposable to stop tracking metrics when disposed.</returns>
        public static IDisposable MeasurePerformanceCountersAndSampleMemoryUsage(this ILog log, bool performGarbageCollection, string regionName, params object[] regionNameArgs)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // If either feature is on, both measurements are started; each checks its own flag and
            // returns DisabledInstance when its feature is off.
            if (log.WriteLineEnabled && (TestEnvironment.PerformanceCountersEnabled || TestEnvironment.MemoryProfilingEnabled))
            {
                // Memory sampling starts first and stops last, so the performance counter region
                // lies inside the sampled region.
                IDisposable sampleMemory = SampleMemoryUsage(log, regionName, regionNameArgs);
                IDisposable trackPerformanceCounters = MeasurePerformanceCounters(log, performGarbageCollection, regionName, regionNameArgs);

                return new DisposeAction(() =>
                {
                    trackPerformanceCounters.Dispose();
                    sampleMemory.Dispose();
                });
            }

            // Returned whenever nothing is measured.
            return DisposeAction.DisabledInstance;
        }

        /// <summary>
        /// Begins tracking performance counters and returns an IDisposable that when disposed stops the tracking and
        /// writes the resultant measurements out to the given log.
        /// </summary>
        /// <param name="log">The log to write the measurements to.</param>
        /// <param name="performGarbageCollection">Determines whether the garbage collector is called before and after the region. This can help normalize the region for startup.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="regionNameArgs">String.Format args for regionName.</param>
        /// <returns>IDisposable to stop tracking metrics when disposed.</returns>
        public static IDisposable MeasurePerformanceCounters(this ILog log, bool performGarbageCollection, string regionName, params object[] regionNameArgs)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            if (log.WriteLineEnabled && TestEnvironment.PerformanceCountersEnabled)
            {
                // regionName is a format string, so braces in it must match regionNameArgs.
                var formattedRegionName = String.Format(CultureInfo.InvariantCulture, regionName, regionNameArgs);

                // The start snapshot takes its time before reading memory; the final one reads
                // memory first.
                var start = PerformanceCounters.TakeSnapshot(performGarbageCollection, false);

                return new DisposeAction(() =>
                {
                    var final = PerformanceCounters.TakeSnapshot(performGarbageCollection, true);
                    // "Overall" gets no suffix; a region named "Load" gives names such as
                    // "StartJIT[Load]".
                    var spacer = formattedRegionName == "Overall" ? string.Empty : "[" + formattedRegionName + "]";

                    log.WriteMeasurement("StartJIT" + spacer, start.BytesJitted, "bytes");
                    log.WriteMeasurement("FinalJIT" + spacer, final.BytesJitted, "bytes");
                    log.WriteMeasurement("StartGC0" + spacer, start.Generation0Collections);
                    log.WriteMeasurement("FinalGC0" + spacer, final.Generation0Collections);
                    log.WriteMeasurement("StartGC1" + spacer, start.Generation1Collections);
                    log.WriteMeasurement("FinalGC1" + spacer, final.Generation1Collections);
                    log.WriteMeasurement("StartGC2" + spacer, start.Generation2Collections);
                    log.WriteMeasurement("FinalGC2" + spacer, final.Generation2Collections);
                    log.WriteMeasurement("StartInducedGC" + spacer, start.InducedCollections);
                    log.WriteMeasurement("FinalInducedGC" + spacer, final.InducedCollections);
                });
            }

            return DisposeAction.DisabledInstance;
        }

        /// <summary>
        /// Begins sampling the memory usage and returns an IDisposable that when disposed stops the sampling tracking and
        /// writes the resultant measurements out to the given log.
        /// </summary>
        /// <param name="log">The log to write the measurements to.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="regionNameArgs">String.Format args for regionName.</param>
        /// <returns>IDisposable to stop sampling when disposed.</returns>
        public static IDisposable SampleMemoryUsage(this ILog log, string regionName, params object[] regionNameArgs)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            if (log.WriteLineEnabled && TestEnvironment.MemoryProfilingEnabled)
            {
                var formattedRegionName = String.Format(CultureInfo.InvariantCulture, regionName, regionNameArgs);

                // Always forces a collection before the first sample, whatever
                // performGarbageCollection the caller passed to the combined method.
                var startIndex = MemoryProfiler.StartSampling(true);

                return new DisposeAction(() =>
                {
                    // Example: a region from index 10 to 15 covers 5 samples, and Delta is
                    // Samples[14] minus Samples[10].
                    var endIndex = MemoryProfiler.StopSampling(true);
                    // The "+0;-0" format always shows a sign: 2048 becomes "+2048", -512 becomes
                    // "-512", and zero becomes "+0". Trend lists every sample's byte count in
                    // order.
                    log.WriteLine("{0} | Samples: {1}, Delta: {2:+0;-0}, Trend: {3}",
                        formattedRegionName,
                        endIndex - startIndex,
                        MemoryProfiler.Samples[endIndex - 1].MemoryAllocated - MemoryProfiler.Samples[startIndex].MemoryAllocated,
                        String.Join(" ", MemoryProfiler.Samples.Skip(startIndex).Take(endIndex - startIndex).Select((sample) => sample.MemoryAllocated))
                    );
                });
            }

            return DisposeAction.DisabledInstance;
        }
    }
}
