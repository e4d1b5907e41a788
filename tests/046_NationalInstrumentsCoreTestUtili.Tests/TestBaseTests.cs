/*
 * Checks the TestBase and HostTest base classes by calling their initialize and cleanup methods by
 * hand with a recording context. After initialize, test log lines reach the context, and reported
 * errors and failed core asserts throw MSTest's AssertFailedException. Cleanup fails a passing
 * test whose failure the code under test caught. Forced failure inverts this: cleanup passes only
 * when a failure was recorded. The host test composes its imports from its own catalog, and
 * cleanup clears the host.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NationalInstruments.Composition;
using Xunit;
using Assert = Xunit.Assert;
using CoreLog = NationalInstruments.Core.Log;
using TestLog = NationalInstruments.Core.Logging.Log;

// The test bases reset the process-wide logs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Core.TestUtilities.Tests
{
    public class TestBaseTests
    {
        /// <summary>
        /// Exposes the protected TestForceFailure flag as a write-only property.
        /// </summary>
        private class SampleTest : TestBase
        {
            public bool ForceFailure
            {
                set { TestForceFailure = value; }
            }
        }

        /// <summary>
        /// The context is set before MyTestInitialize, as a test runner would set it, so
        /// initialization can use it.
        /// </summary>
        private static SampleTest StartTest(RecordingTestContext context)
        {
            var test = new SampleTest { TestContext = context };
            test.MyTestInitialize();
            return test;
        }

        [Fact]
        public void ReportedErrorFailsTheTestAndTestLogLinesReachTheContext()
        {
            var context = new RecordingTestContext();
            var test = StartTest(context);

            test.TestLog.WriteLine("step one");
            Assert.Contains("step one", context.Text);

            // ReportError on the global test log throws, and the given message appears in the
            // failure.
            var failure = Assert.Throws<AssertFailedException>(() => TestLog.ReportError(new InvalidOperationException("bad"), "the load failed"));
            Assert.Contains("the load failed", failure.Message);
        }

        [Fact]
        public void FailedCoreAssertFailsTheTest()
        {
            StartTest(new RecordingTestContext());

            // A false condition throws with its message. The true one below returns without
            // throwing.
            var failure = Assert.Throws<AssertFailedException>(() => CoreLog.Assert(1u, false, "the core assert"));
            Assert.Contains("the core assert", failure.Message);
            CoreLog.Assert(1u, true, "a passing assert");
        }

        [Fact]
        public void FailureCaughtByTheCodeUnderTestStillFailsAtCleanup()
        {
            // Passed makes the context look like a test whose body passed, so cleanup itself must
            // detect the swallowed error.
            var context = new RecordingTestContext { Outcome = UnitTestOutcome.Passed };
            var test = StartTest(context);
            try
            {
                // The error is reported and its exception caught here, as code under test might
                // do.
                TestLog.ReportError(null, "swallowed");
            }
            catch (AssertFailedException)
            {
            }

            var failure = Assert.Throws<AssertFailedException>(() => test.MyTestCleanup());
            Assert.Contains("unexpectedly caught", failure.Message);
        }

        [Fact]
        public void ForcedFailurePassesOnlyWhenAFailureWasRecorded()
        {
            var context = new RecordingTestContext { Outcome = UnitTestOutcome.Passed };
            var test = StartTest(context);
            // The forced flag is set after initialize has run.
            test.ForceFailure = true;
            Assert.Throws<AssertFailedException>(() => TestLog.ReportError(null, "expected"));
            // With a failure recorded, cleanup passes and writes its confirmation line.
            test.MyTestCleanup();
            Assert.Contains("Force fail worked!", context.Lines);

            // The same context is started again. No failure is reported this time, so cleanup
            // throws.
            test = StartTest(context);
            test.ForceFailure = true;
            var failure = Assert.Throws<AssertFailedException>(() => test.MyTestCleanup());
            Assert.Contains("Did not force fail", failure.Message);
        }

        public interface IGreeting
        {
            string Text { get; }
        }

        [Export(typeof(IGreeting))]
        public class Greeting : IGreeting
        {
            public string Text => "hello";
        }

        /// <summary>
        /// Supplies its own host from a catalog of the composition host type and Greeting, which
        /// satisfies the Greeting import.
        /// </summary>
        private class SampleHostTest : HostTest
        {
            [Import]
            public IGreeting Greeting { get; set; }

            protected override ICompositionHost CreateCompositionHost()
            {
                return CompositionHost.InitializeWithCatalog(new TypeCatalog(typeof(CompositionHost), typeof(Greeting)));
            }
        }

        [Fact]
        public void HostTestImportsFromItsHostAndDisposesItAtCleanup()
        {
            var test = new SampleHostTest { TestContext = new RecordingTestContext() };
            test.MyTestInitialize();
            // The import is filled during initialize from the host the test supplied.
            Assert.Equal("hello", test.Greeting.Text);
            Assert.NotNull(test.Host);

            test.MyTestCleanup();
            // After cleanup the host is gone.
            Assert.Null(test.Host);
        }
    }
}
