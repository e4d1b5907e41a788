using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;
using Thread = System.Threading.Thread;
using Microsoft.Silverlight.Testing;
using Microsoft.Silverlight.Testing.Harness;
using System.Net.Sockets;
using System.Windows.Threading;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Core.TestUtilities
{
    using NationalInstruments.Core.Logging;
    using NationalInstruments.Core.Logging.Appenders;

    /// <summary>
    /// Provides a base class for tests that need to be able to pause in the middle of the test. This can help when simulating asynchronous
    /// or user input without resorting to the sleep function.
    /// </summary>
    public partial class AsyncTest : SilverlightTest
    {
        private readonly List<WeakReference> _weakReferences = new List<WeakReference>();

        public AsyncTest()
        {
            PlatformDirectory.DisableDirectorySupport = true;
        }

        /// <summary>
        /// Returns the test log for the test that is currently being executed.
        /// </summary>
        public ILog TestLog { get; private set; }

        /// <summary>
        /// Returns the string appender that records messages appended to the test log.
        /// </summary>
        public StringAppender TestContextAppender { get; private set; }

        /// <summary>
        /// Returns the set of all recorded failures at the end of the test.
        /// </summary>
        public ReadOnlyCollection<string> FinalRecordedFailures
        {
            get
            {
                return (_finalRecordedFailures ?? _reportedFinalRecordedFailures).AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the set of all failing LoggingEvents. This can be filtered by a
        /// ExpectWriteLines appender to remove any whitelisted events.
        /// </summary>
        public ReadOnlyCollection<LoggingEventArgs> FailingLoggingEvents
        {
            get
            {
                lock (_failingLoggingEvents)
                {
                    return _failingLoggingEvents.AsReadOnly();
                }
                
            }
        }

        /// <summary>
        /// Returns the set of failing LoggingEvents that have been whitelisted and are excluded from the final set of recorded failures.
        /// </summary>
        public ReadOnlyCollection<LoggingEventArgs> WhiteListedLoggingEvents
        {
            get
            {
                lock (_whiteListedLoggingEvents)
                {
                    return _whiteListedLoggingEvents.AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to fail the test with a Result string instead of an Assert failure.
        /// By default, any failures in the log at the end of the test will generate an Assert failure. However,
        /// some tests are complex with deliberate expected failures and using ExpectWriteLines remains awkward.
        /// This property allows tests to be failed with just a a Result string being returned so it will be displayed
        /// in the test table and allow subsequent Asserts to verify that the expected failures occurred.
        /// </summary>
        public bool RedirectFinalRecordedFailuresToResult { get; set; }

        private List<string> _finalRecordedFailures;
        private List<string> _reportedFinalRecordedFailures;
        private List<LoggingEventArgs> _failingLoggingEvents;
        private List<LoggingEventArgs> _whiteListedLoggingEvents;

        public IDisposable ExpectWriteLines(ILog log, Func<LineAppendedEventArgs, bool> filter, int expectedMatches, string failureMessage)
        {
            if (expectedMatches < 0)
            { 
                throw new ArgumentOutOfRangeException("expectedMatches");
            }

            // The appender stays attached until the returned object is disposed, and its count is
            // checked against the expected number only at that point.
            return log.UseAppender(new ExpectWriteLinesAppender(filter, expectedMatches, failureMessage, _finalRecordedFailures, _whiteListedLoggingEvents));
        }

        public IDisposable ExpectOneOrMoreWriteLines(ILog log, Func<LineAppendedEventArgs, bool> filter, string failureMessage)
        {
            // Passing -1 tells the appender to require at least one match instead of an exact
            // count.
            return log.UseAppender(new ExpectWriteLinesAppender(filter, -1, failureMessage, _finalRecordedFailures, _whiteListedLoggingEvents));
        }

        private void EndTestLog()
        {
            // This must run first because the leak check inside it writes to TestLog, which is
            // cleared only afterwards.
            var logWasNotNull = CleanTestLog();

            if (logWasNotNull)
            {
                var testLog = TestContextAppender.ToString();

                // Out of browser the log goes to a file and, when the application exposes a
                // nonzero Port property, also over a socket; in browser it goes to the test
                // context.
                if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                {
                    MyDocumentsLogger.WriteLog(testLog);

                    var portProperty = Application.Current.GetType().GetProperty("Port");
                    if (portProperty != null)
                    {
                        int port = (int) portProperty.GetValue(Application.Current, null);
                        if (port != 0)
                        {
                            SocketLogger.SendLog(port, testLog);
                        }
                    }
                }
                else
                {
                    TestContext.WriteLine(testLog);
                }
            }

            // A null list means failures were already reported for this test, so a second call
            // does nothing.
            if (_finalRecordedFailures != null)
            {
                // Error events matched by an ExpectWriteLines filter are removed here, so only
                // unexpected errors become failures.
                var remainingErrorEvents = _failingLoggingEvents.Except(_whiteListedLoggingEvents).Select(entry => "Error  ->  " + entry);
                _finalRecordedFailures.AddRange(remainingErrorEvents);

                if (_finalRecordedFailures.Any())
                {
                    var joinedFailureMessages = String.Join(Environment.NewLine, _finalRecordedFailures);
                    var joinedFailureMessagesWithPrefix = string.Format("Failures were recorded during this test:{0}{1}", Environment.NewLine, joinedFailureMessages);

                    // With redirection on, the test does not fail by assert and the message is
                    // returned as the Result so later checks can inspect it.
                    if (RedirectFinalRecordedFailuresToResult)
                    {
                        Result = joinedFailureMessagesWithPrefix;
                    }
                    else
                    {
                        Assert.Fail(joinedFailureMessagesWithPrefix);
                    }
                }



                // Clearing the list marks the failures as reported and keeps a repeated
                // TestComplete from asserting twice.
                _reportedFinalRecordedFailures = _finalRecordedFailures;
                _finalRecordedFailures = null;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Scope="sender", Justification="It's really not used.")]
        private void AddFailingLoggingEvent(object sender, LoggingEventArgs e)
        {
            // Events may arrive from other threads, so the list is locked both here and in the
            // property getter.
            lock (_failingLoggingEvents)
            {
                _failingLoggingEvents.Add(e);
            }
        }

        private bool CleanTestLog()
        {
            if (_trackPerformanceCounters != null)
            {
                _trackPerformanceCounters.Dispose();
                _trackPerformanceCounters = null;
            }
            
            if (TestEnvironment.PerformanceCountersEnabled)
            {
                PerformanceCounters.Cleanup();
            }

            if (TestEnvironment.MemoryProfilingEnabled)
            {
                MemoryProfiler.Cleanup();
            }

            if (ReportLeaks)
            {
                CheckForMemoryLeaks();
            }

            // Weak references are dropped after the leak check so objects tracked by one test are
            // not checked again by the next.
            _weakReferences.Clear();

            var logWasNotNull = false;

            if (TestLog != null)
            {
                logWasNotNull = true;
                TestLog = null;
            }

            return logWasNotNull;
        }

        #region Leak Detection

        private IDisposable _trackPerformanceCounters;
        
        // Assigned at runtime
        public TestContext TestContext { get; set; }

        [Microsoft.VisualStudio.TestTools.UnitTesting.TestInitialize()]
        public void MyTestInitialize()
        {
            OnTestInitialize();
        }

        protected virtual void OnTestInitialize()
        {
            // Clearing the startup action lets BeginTest's check of a single call per test pass
            // again for each new test.
            this.StartupAction = null;
        }

        [Microsoft.VisualStudio.TestTools.UnitTesting.TestCleanup()]
        public void MyTestCleanup()
        {   
            OnTestCleanup();
        }

        protected virtual void OnTestCleanup()
        {
        }

        public override void TestComplete()
        {
            // The log is ended before the collection so leak checks and failure reporting see the
            // test state.
            EndTestLog();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            base.TestComplete();
        }

        public void RecordAssert(bool condition, string message)
        {
            // TestLog must be set, so these record methods only work between StartTestLog and the
            // end of the test.
            TestLog.Assert(condition, message);
        }

        public void RecordFailure(string message)
        {
            TestLog.AssertFail(message);
        }

        public void RecordException(Exception exception, string message)
        {
            // A null exception is ignored and nothing is logged.
            if (exception != null)
            {
                TestLog.ReportError(exception, message);
            }
        }


        public bool ReportLeaks { get; set; }

        /// <summary>
        /// Turning on this flag adds delay after performing a leak check to allow for debugging the leak
        /// using SOS or debugging dll's.  Do not check in any tests with this flag on.
        /// </summary>
        public bool DebugLeaks { get; set; }

        public void AddLeakCheck(object reference)
        {
            _weakReferences.Add(new WeakReference(reference));
        }

        public void AddLeakChecks(IEnumerable references)
        {
            foreach (var reference in references)
            {
                this.AddLeakCheck(reference);
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect", Justification="This is a diagnostic method")]
        private void CheckForMemoryLeaks()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // An object still alive after a full collection and finalization is reported as
            // leaked.
            var leakedReferences = _weakReferences.Where(reference => reference.IsAlive).ToList();

            if (leakedReferences.Any())
            {
                if (DebugLeaks)
                {
                    // If we delay here then people can attach a debugger and step
                    // through the GCHandleDebugger to see what's holding onto
                    // the object.
                    Thread.Sleep(TimeSpan.FromSeconds(30));
                }

                // Target may have been collected after the IsAlive check, in which case
                // a placeholder is written instead of calling GetDebugString.
                var leakedReferencesString = string.Join(Environment.NewLine, leakedReferences.Select(obj =>
                {
                    var target = obj.Target;
                    return target != null ? this.GetDebugString(target) : "(collected)";
                }));
                var errorMessage = string.Format("Leaked {0} objects:{1}{2}", leakedReferences.Count(), Environment.NewLine, leakedReferencesString);
                TestLog.ReportError(errorMessage);
            }
        }

        protected virtual string GetDebugString(object value) => value.ToString();

        #endregion

        #region Async Helpers

        protected WorkItem StartupAction { get;  private set; }
        public object Result { get; set; }

        public virtual void EnqueueEnumerable(Func<IEnumerable<int>> seriesOfSteps)
        {
            this.EnqueueWorkItem(new EnumerableWorkItem(seriesOfSteps));
        }


        public virtual void TestReadyToStart()
        {
            this.EnqueueWorkItem(this.StartupAction);
        }


        protected void InitializeCallback()
        {
            Console.WriteLine("[Test: "+TestContext.TestName+"] ");

            this.StartTestLog();            
        }

        public void BeginTest(Action startupAction)
        {
            BeginTest(new Microsoft.Silverlight.Testing.Harness.CallbackWorkItem(startupAction));
        }


        public void BeginTest(WorkItem startupAction)
        {
            // A second BeginTest in the same test fails here because StartupAction is already set.
            Assert.IsNull(StartupAction, "BeginTest must only be called once per test.");

            // Queue order matters: the log starts first, then the startup action is queued once
            // the test is ready.
            this.EnqueueCallback(this.InitializeCallback);

            this.StartupAction = startupAction;

            this.EnqueueCallback(TestReadyToStart);

            if (DebugLeaks)
            {
                // We use this flag when performing leaks, if we we don't wait its too easy to run
                // into a situation where the test harness has fired off a bunch of async operations
                // and that we'll detect leaks that don't actually exist because they still have references
                // on the stack

                // When performing a leak test, you also want to use a release build so that the
                // variables are cleared off of the stack sooner (release builds null out variable
                // references when they go out of scope, debug doesn't)
                this.Run();
            }
            else
            {
                UITestStartHelper.StartTest(this, this.Run);
            }
        }

        protected virtual void Run()
        {
            TestBase.SetupTestEnvironment();
        }


        public IEnumerable<int> Yield(TimeSpan yieldTime)
        {
            // The loop always yields at least once, even for a zero or negative time.
            var start = DateTime.UtcNow;

            TimeSpan delta;

            do
            {
                yield return 1;
                var current = DateTime.UtcNow;
                delta = current.Subtract(start);
            }
            while (delta.CompareTo(yieldTime) < 0);
        }
        /// <summary>
        /// Milliseconds become a TimeSpan, for example 1500 gives 1.5 seconds.
        /// </summary>
        public IEnumerable<int> Yield(int msToYield)
        {
            foreach(var value in this.Yield(new TimeSpan(0,0,0,0,msToYield)))
            {
                yield return 1;
            }
        }

        public IEnumerable<int> YieldUntil(Func<bool> waitTillTrue, string failureMessage)
        {
            foreach(var value in YieldUntil(waitTillTrue, DefaultYieldTimeMs, failureMessage))
            {
                yield return 1;
            }
        }

        /// <summary>
        /// Yield until a Func&lt;bool&gt; returns true
        /// </summary>
        /// <param name="waitTillTrue">The Func to call every so often</param>
        /// <param name="msToYield">Allotted time for task to complete</param>
        /// <param name="failureMessage">The message to display if this task times out</param>
        /// <returns></returns>
        public IEnumerable<int> YieldUntil(Func<bool> waitTillTrue, int msToYield, string failureMessage)
        {
            // Example: with msToYield 5000 the condition is polled about every step until five
            // seconds pass, then the test fails.
            var start = DateTime.UtcNow;
            var timeout = start.Add(new TimeSpan(0, 0, 0, 0, msToYield));

            DateTime current;
            do
            {
                // The condition is checked before each yield, so one that is already true ends the
                // wait without yielding.
                if (waitTillTrue())
                {
                    yield break;
                }
                else
                {
                    yield return 1;
                    current = DateTime.UtcNow;
                }
            }
            while (current.CompareTo(timeout) < 0);

            Assert.Fail(failureMessage);
        }

        #endregion

        /// <summary>
        /// Default wait for YieldUntil when no time is given, five seconds.
        /// </summary>
        const int DefaultYieldTimeMs = 5000;

        #region Filters

        static string WriteDataBlocksOnlyFilter(LoggingEventArgs e)
        {
            // Measurement lines are wrapped in BEGIN DATA and END DATA markers with the prefix
            // removed; other messages pass through whole.
            return e.Message.StartsWith(LogExtensions.MeasurementLinePrefix) ?
                string.Format("BEGIN DATA{0}    {1}{0}END DATA",
                    Environment.NewLine,
                    e.Message.Substring(LogExtensions.MeasurementLinePrefix.Length)) :
                e.FullMessage;
        }

        static string FullMessageFilter(LoggingEventArgs e)
        {
            return e.FullMessage;
        }

        static string FullStackTraceFilter(LoggingEventArgs e)
        {
            return e.FullMessage;
        }

        #endregion
    }
}
