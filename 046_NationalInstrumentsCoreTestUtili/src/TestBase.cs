/*
 * Base for MSTest classes that puts shared platform settings into test mode and turns logged
 * assertions and errors into test failures. Each test starts the global log before the derived
 * OnTestInitialize and ends it after OnTestCleanup, so failures reported during derived setup and
 * teardown are caught too. The failure handler records what it saw, so cleanup can still fail a
 * test whose assertion exception was swallowed by the code under test.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NationalInstruments.Core.Restricted;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Core.TestUtilities
{
    using NationalInstruments.Core.Logging;

    /// <summary>
    /// Base class for unit tests
    /// </summary>
    [TestClass]
    public class TestBase
    {
        protected internal bool TestForceFailure = false;
        LoggingEventArgs _failure = null;

        public TestBase()
        {
            // It is set here so that a derived constructor, which runs afterwards, can turn it off
            // before StartTestLog reads it.
            LoggedAssertsAndErrorsFail = true;
            // Runs on every construction, so in-memory preferences are cleared for each test class
            // instance.
            SetupTestEnvironment();
        }

        /// <summary>
        /// Gets or sets the test context
        /// </summary>
        public TestContext TestContext { get; set; }

        internal static void SetupTestEnvironment()
        {
            PlatformDirectory.DisableDirectorySupport = true;
            NIMessageBox.Mode = NIMessageBoxModes.Assert;
            UIPosition.AssertOnFallingBackToMousePosition = true;
            DebugSupport.FailTestIfInternalErrorReported = true;
            PlatformClipboard.InternalOnly = true;
            X3PreferencesHelper.InMemoryOnly = true;
            X3PreferencesHelper.ClearInMemoryPreferences();
        }
        
        [TestInitialize]
        public void MyTestInitialize()
        {
            StartTestLog();
            OnTestInitialize();
        }

        [TestCleanup]
        public void MyTestCleanup()
        {
            OnTestCleanup();
            EndTestLog();
        }

        protected virtual void OnTestInitialize()
        {
        }

        protected virtual void OnTestCleanup()
        {
        }

        /// <summary>
        /// Gets or sets whether the log should automatically fail test cases
        /// </summary>
        public bool LoggedAssertsAndErrorsFail { get; set; }

        /// <summary>
        /// Gets the log instance for the test
        /// </summary>
        public ILog TestLog { get; private set; }

        void StartTestLog()
        {
            _failure = null;

            Log.Reset(false);
            Log.Global.LineAppended += TraceWrite;
            // The flag is read only here, so changing it during a test has no effect until the
            // next test starts.
            if (LoggedAssertsAndErrorsFail)
            {
                Log.Global.AssertionFailed += FailTest;
                Log.Global.ErrorReported += FailTest;
            }
            TestLog = Log.Global.AddChildLog("Test");
            TestLog.LineAppended += TestContextWrite;
        }

        void EndTestLog()
        {
            if (TestContext.CurrentTestOutcome == UnitTestOutcome.Passed && _failure != null)
            {
                if (TestForceFailure)
                {
                    TestContext.WriteLine("Force fail worked!");
                    return;
                }

                // Reached when FailTest threw but the test still passed, which means the code
                // under test caught the AssertFailedException.
                Assert.Fail("The test reported a failure but the AssertFailedException was unexpectedly caught. Latest Failure: " + _failure);
            }
            // Also reached when the test failed for another reason or nothing was logged, so a
            // test that expected a forced failure fails here.
            if (TestForceFailure)
            {
                Assert.Fail("Did not force fail the test as expected.");
            }
        }

        void FailTest(object source, LoggingEventArgs e)
        {
            _failure = e;
            // The failure is recorded before throwing, so EndTestLog can tell a swallowed failure
            // apart from no failure at all.
            Assert.Fail(e.FullMessage);
        }

        internal static void TraceWrite(object source, LoggingEventArgs e)
        {
        }

        void TestContextWrite(object source, LoggingEventArgs e)
        {
            TestContext.WriteLine(e.ToString());
        }
    }
}
