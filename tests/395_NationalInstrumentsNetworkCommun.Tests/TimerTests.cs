/*
 * Tests library timers, whose callbacks receive the timer and the user data. A timer scheduled
 * with a 0.05 s period, false then true, ticks once with its data and does not tick again. It then
 * reports Running false and throws ObjectDisposedException once disposed. A timer scheduled with
 * true then false is created stopped. Start(0.03) sets its period and starts it, and it keeps
 * ticking though each callback throws, until Stop.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    [Collection("LogosXT")]
    public class TimerTests : IDisposable
    {
        private readonly ILogosXT _lib = Factory.LibraryInterfaceInstance;
        private readonly BlockingCollection<object> _ticks = new BlockingCollection<object>();

        public void Dispose()
        {
            _lib.Dispose();
        }

        [Fact]
        public void AOneShotTimerTicksOnceAndARepeatingOneUntilStopped()
        {
            ITimer oneShot = null;
            // The callback sends "other source" instead of its data if the timer it receives is
            // not the same object as oneShot.
            using (oneShot = _lib.ScheduleTimer(0.05, false, true, "once", (source, data) => _ticks.Add(source == oneShot ? data : "other source")))
            {
                Assert.Equal("once", Net.Take(_ticks));
                object extra;
                // No second tick may come within 300 ms after the first.
                Assert.False(_ticks.TryTake(out extra, 300));
                Assert.False(oneShot.Running);
            }
            Assert.Throws<ObjectDisposedException>(() => oneShot.Running);

            int calls = 0;
            using (ITimer repeating = _lib.ScheduleTimer(10, true, false, null, (source, data) =>
            {
                _ticks.Add(++calls);
                // A callback that throws does not stop the timer.
                throw new InvalidOperationException("tick");
            }))
            {
                Assert.False(repeating.Running);
                repeating.Start(0.03);
                // The period passed to Start replaces the 10 s given when the timer was scheduled,
                // compared to 6 decimal places.
                Assert.Equal(0.03, repeating.PeriodInSeconds, 6);
                Assert.Equal(1, Net.Take(_ticks));
                Assert.Equal(2, Net.Take(_ticks));
                Assert.Equal(3, Net.Take(_ticks));
                repeating.Stop();
                // A tick may still be running when Stop returns, so the test waits 100 ms and
                // empties the queue before the final check.
                Thread.Sleep(100);
                while (_ticks.TryTake(out _)) { }
                object late;
                Assert.False(_ticks.TryTake(out late, 200));
            }
        }
    }
}
