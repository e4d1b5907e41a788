/*
 * Checks four separate behaviors. An empty timing differs from one carrying a time stamp, complex
 * parsing follows the signs of the supplied number format, updating a list at a not-found index
 * appends, and a logger that throws does not keep messages from the others.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Logging;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    public class TimingComplexTextAndLoggerTests
    {
        /// <summary>
        /// Always throws from its log method, to show that delivery to the other registered logger
        /// survives a failing one.
        /// </summary>
        private sealed class ThrowingLogger : NILoggerBase
        {
            protected override void LogCore(NILogMessage message)
            {
                throw new InvalidOperationException("logger failed");
            }
        }

        /// <summary>
        /// Records each delivered message under a lock, because the test polls the list while
        /// delivery may run on another thread.
        /// </summary>
        private sealed class RecordingLogger : NILoggerBase
        {
            public readonly List<NILogMessage> Messages = new List<NILogMessage>();

            protected override void LogCore(NILogMessage message)
            {
                lock (Messages)
                {
                    Messages.Add(message);
                }
            }
        }

        [Fact]
        public void ATimingWithATimeStampIsNotEqualToTheEmptyTiming()
        {
            // Even a time stamp equal to the earliest date makes a timing differ from Empty, in
            // both the standard and the precision form.
            Assert.NotEqual(WaveformTiming.Empty, WaveformTiming.CreateWithNoInterval(DateTime.MinValue));
            Assert.NotEqual(PrecisionWaveformTiming.Empty, PrecisionWaveformTiming.CreateWithNoInterval(PrecisionDateTime.MinValue));
        }

        [Fact]
        public void ComplexTextIsSplitAtTheSignsOfTheGivenNumberFormat()
        {
            var format = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
            // The negative sign becomes U+2212, so parsing must split at that character instead of
            // at the ASCII hyphen.
            format.NegativeSign = "\u2212";

            Assert.Equal(new ComplexDouble(1.5, -0.25), ComplexDouble.Parse("1.5 \u2212 0.25i", format));
        }

        [Fact]
        public void UpdatingAnItemAtANotFoundIndexAppendsIt()
        {
            var list = new List<string> { "a", "b" };

            // -1 is the usual result of a search that finds nothing; here the item goes to the end
            // of the list.
            EnumerableExtensions.UpdateItem(list, -1, "c");

            Assert.Equal(new[] { "a", "b", "c" }, list);
        }

        [Fact]
        public void ALoggerThatThrowsDoesNotStopDeliveryToTheOthers()
        {
            var logger = new RecordingLogger();
            // Both loggers take Error-level messages; the throwing one is registered first.
            using (NILoggerBase.Register(new ThrowingLogger(), NILogMessageLevel.Error))
            using (NILoggerBase.Register(logger, NILogMessageLevel.Error))
            {
                NILog.Message(NILogMessageLevel.Error, "Delivery", "first");
                NILog.Message(NILogMessageLevel.Error, "Delivery", "second");

                // Polls for up to five seconds until both messages arrive, reading the count under
                // the list lock.
                var deadline = DateTime.UtcNow.AddSeconds(5);
                while (DateTime.UtcNow < deadline && CountMessages(logger) < 2)
                {
                    System.Threading.Thread.Sleep(10);
                }

                // Both messages arrive, so a failure while delivering the first did not block the
                // second.
                Assert.Equal(2, CountMessages(logger));
            }
        }

        private static int CountMessages(RecordingLogger logger)
        {
            lock (logger.Messages)
            {
                return logger.Messages.Count(m => m.Category == "Delivery");
            }
        }
    }
}
