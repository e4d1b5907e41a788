/*
 * Checks logger registration: a registered logger receives messages at or above its level, and
 * disposing the registration turns the level off. The test waits on an event that the recording
 * logger sets, because it does not assume delivery completes before Message returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Logging;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    public class LoggingTests
    {
        private sealed class RecordingLogger : NILoggerBase
        {
            public readonly List<NILogMessage> Messages = new List<NILogMessage>();
            public readonly AutoResetEvent Received = new AutoResetEvent(false);

            /// <summary>
            /// Locks the list because delivery and the test's reads may run on different threads.
            /// The event is set after the add, so a waiter sees the message.
            /// </summary>
            protected override void LogCore(NILogMessage message)
            {
                lock (Messages)
                {
                    Messages.Add(message);
                }
                Received.Set();
            }
        }

        [Fact]
        public void ARegisteredLoggerGetsTheMessagesAtOrAboveItsLevelUntilItUnregisters()
        {
            var logger = new RecordingLogger();
            using (ILoggerRegistration registration = NILoggerBase.Register(logger, NILogMessageLevel.Warning))
            {
                Assert.True(registration.IsRegistered);
                // With only a Warning-level logger registered, Info is disabled, so the Info
                // message below is dropped.
                Assert.False(NILog.IsLevelEnabled(NILogMessageLevel.Info));

                NILog.Message(NILogMessageLevel.Info, "Test", "dropped");
                // The format arguments are applied before delivery, so the message text becomes
                // "failed 42".
                NILog.Message(NILogMessageLevel.Error, "Test", "failed {0}", 42);
                Assert.True(logger.Received.WaitOne(5000));
            }

            // Disposing the registration removes the logger, so Error is reported as disabled
            // here.
            Assert.False(NILog.IsLevelEnabled(NILogMessageLevel.Error));
            lock (logger.Messages)
            {
                // Other tests running beside this one log their own categories (e.g. traced exceptions).
                NILogMessage message = Assert.Single(logger.Messages.Where(m => m.Category == "Test"));
                Assert.Equal(NILogMessageLevel.Error, message.Level);
                Assert.Equal("failed 42", message.Message);
            }
        }
    }
}
