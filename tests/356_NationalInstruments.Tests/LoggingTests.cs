using System.Collections.Generic;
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
                Assert.False(NILog.IsLevelEnabled(NILogMessageLevel.Info));

                NILog.Message(NILogMessageLevel.Info, "Test", "dropped");
                NILog.Message(NILogMessageLevel.Error, "Test", "failed {0}", 42);
                Assert.True(logger.Received.WaitOne(5000));
            }

            Assert.False(NILog.IsLevelEnabled(NILogMessageLevel.Error));
            lock (logger.Messages)
            {
                NILogMessage message = Assert.Single(logger.Messages);
                Assert.Equal(NILogMessageLevel.Error, message.Level);
                Assert.Equal("failed 42", message.Message);
            }
        }
    }
}
