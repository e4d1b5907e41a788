using System.Collections.Generic;

namespace NationalInstruments.Core.TestUtilities
{
    using NationalInstruments.Core.Logging;
    using NationalInstruments.Core.Logging.Appenders;

    /// <summary>
    /// The start of the test log, the counterpart of <see cref="EndTestLog"/>.
    /// </summary>
    public partial class AsyncTest
    {
        private void StartTestLog()
        {
            _finalRecordedFailures = new List<string>();
            _failingLoggingEvents = new List<LoggingEventArgs>();
            _whiteListedLoggingEvents = new List<LoggingEventArgs>();

            // A fresh global log, so no handler of an earlier test receives this test's events.
            Log.Reset(false);
            Log.Global.AssertionFailed += AddFailingLoggingEvent;
            Log.Global.ErrorReported += AddFailingLoggingEvent;

            TestLog = Log.Global.AddChildLog("Test");
            TestContextAppender = new StringAppender { Formatter = WriteDataBlocksOnlyFilter };
            TestLog.LineAppended += TestContextAppender.LineAppended;

            // CleanTestLog ends what starts here.
            if (TestEnvironment.PerformanceCountersEnabled)
            {
                PerformanceCounters.Initialize();
                _trackPerformanceCounters = TestLog.MeasurePerformanceCounters(true, "Overall");
            }

            if (TestEnvironment.MemoryProfilingEnabled)
            {
                MemoryProfiler.Initialize();
            }
        }
    }
}
