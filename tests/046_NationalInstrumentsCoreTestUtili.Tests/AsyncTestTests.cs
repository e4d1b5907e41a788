/*
 * Exercises AsyncTest's logging expectations and EnumerableWorkItem outside the test harness.
 * SampleAsyncTest supplies a recording context and runs the initialization itself. An
 * ExpectWriteLines scope counts matching log lines until it is disposed. An equal count whitelists
 * the matched events, while a different count appends a failure message. A negative count is
 * refused when the scope is requested. An EnumerableWorkItem starts no step on its first
 * invocation and then advances one step per later invocation until the series ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace NationalInstruments.Core.TestUtilities.Tests
{
    public class AsyncTestTests
    {
        private class SampleAsyncTest : AsyncTest
        {
            public SampleAsyncTest()
            {
                TestContext = new RecordingTestContext();
                // The harness runs this first from BeginTest's queue.
                InitializeCallback();
            }
        }

        [Fact]
        public void ExpectWriteLinesRecordsAMismatchWhenItEnds()
        {
            var test = new SampleAsyncTest();

            using (test.ExpectWriteLines(test.TestLog, e => e.Message.StartsWith("tick"), 2, "two ticks"))
            {
                test.TestLog.WriteLine("tick 1");
                test.TestLog.WriteLine("tock");
                test.TestLog.WriteLine("tick 2");
            }
            Assert.Empty(test.FinalRecordedFailures);
            // Only the two "tick" lines matched and were whitelisted; "tock" did not match.
            Assert.Equal(2, test.WhiteListedLoggingEvents.Count);

            using (test.ExpectWriteLines(test.TestLog, e => e.Message == "tick", 0, "no ticks"))
            {
                test.TestLog.WriteLine("tick");
            }
            // An empty scope sees zero matches, which fails the at-least-one expectation.
            using (test.ExpectOneOrMoreWriteLines(test.TestLog, e => e.Message == "tock", "some tocks"))
            {
            }
            Assert.Equal(new[]
            {
                "ExpectWriteLines  ->  <1> events logged, expected <0>: no ticks",
                "ExpectWriteLines  ->  <0> events logged, expected at least one: some tocks",
            }, test.FinalRecordedFailures);

            // The negative count throws when the scope is requested, before any logging.
            Assert.Throws<ArgumentOutOfRangeException>(() => test.ExpectWriteLines(test.TestLog, e => true, -1, "negative"));
        }

        [Fact]
        public void EnumerableWorkItemRunsOneStepAfterEachPauseUntilTheSeriesEnds()
        {
            var steps = 0;
            IEnumerable<int> Series()
            {
                for (var i = 0; i < 3; i++)
                {
                    steps++;
                    yield return i;
                }
            }

            var workItem = new EnumerableWorkItem(Series);
            // The first invocation returns true without running a step.
            Assert.True(workItem.Invoke());
            Assert.Equal(0, steps);

            var invocations = 1;
            while (workItem.Invoke())
            {
                // Each call comes after YieldInterval has passed. The invocation bound of 100
                // turns a series that never ends into a failure instead of a hang.
                Thread.Sleep(EnumerableWorkItem.YieldInterval + TimeSpan.FromMilliseconds(2));
                Assert.True(++invocations < 100);
            }
            Assert.Equal(3, steps);
            Assert.True(workItem.IsComplete);
        }
    }
}
