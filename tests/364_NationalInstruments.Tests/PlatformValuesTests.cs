/*
 * Checks on platform values: containment in a PositionRange that spans several lines,
 * PlatformBrush.ParseColor, a PlatformPerformanceCounter with no system counter behind it, and how
 * PrioritizedReaderWriterLock grants upgradeable locks. The lock test coordinates three threads
 * with events and a short sleep, so the order of its steps matters.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// Text ranges spanning lines, color strings, counters without a system counter behind them, and
    /// the exclusive upgradeable lock.
    /// </summary>
    public class PlatformValuesTests
    {
        [Fact]
        public void AMultiLineRangeHoldsEveryColumnOfItsMiddleLines()
        {
            var range = new PositionRange(new TextPosition(1, 5), new TextPosition(3, 2));

            Assert.True(range.Contains(new TextPosition(2, 0)));
            Assert.True(range.Contains(new TextPosition(2, 8)));
            Assert.True(range.Contains(new PositionRange(new TextPosition(2, 1), new TextPosition(2, 8))));
            Assert.False(range.Contains(new TextPosition(1, 4)));
            Assert.False(range.Contains(new TextPosition(3, 3)));
        }

        [Fact]
        public void ASixDigitColorIsOpaqueAndANameIsNotReadAsHex()
        {
            // Six hex digits give an opaque color with alpha 255, and eight digits put alpha
            // first.
            var opaque = PlatformBrush.ParseColor("#102030");
            Assert.Equal(new byte[] { 255, 0x10, 0x20, 0x30 }, new[] { opaque.Alpha, opaque.Red, opaque.Green, opaque.Blue });
            Assert.Equal((byte)0x80, PlatformBrush.ParseColor("#80102030").Alpha);
            // A color name is not parsed as hex and gives the default SMColor.
            Assert.Equal(default(SMColor), PlatformBrush.ParseColor("Red"));
        }

        [Fact]
        public void ASetCounterValueIsKeptWithoutASystemCounter()
        {
            var counters = new PlatformPerformanceCounter("UnbackedCounters");
            int index = counters.AddCounter("items", "items held");
            counters.Register();

            // The value set through the index from AddCounter is kept and appears in AllCounters
            // for this owner.
            counters.SetCounterValue(index, 42);

            Assert.Equal(42, PlatformPerformanceCounter.AllCounters.Single(entry => entry.Owner == counters).Value);
        }

        [Fact]
        public void AReaderLeavingDoesNotGrantASecondUpgradeableLock()
        {
            var rwLock = new PrioritizedReaderWriterLock();
            using (var readerEntered = new ManualResetEventSlim())
            using (var readerMayLeave = new ManualResetEventSlim())
            using (var holderMayLeave = new ManualResetEventSlim())
            {
                var holder = Task.Factory.StartNew(() =>
                {
                    // The holder takes the upgradeable lock first; the reader then enters
                    // alongside it and signals readerEntered.
                    rwLock.EnterUpgradeableReadLock();
                    var reader = Task.Factory.StartNew(() =>
                    {
                        rwLock.EnterReadLock();
                        readerEntered.Set();
                        readerMayLeave.Wait();
                        rwLock.ExitReadLock();
                    }, TaskCreationOptions.LongRunning);
                    holderMayLeave.Wait();
                    rwLock.ExitUpgradeableReadLock();
                    return reader;
                }, TaskCreationOptions.LongRunning);
                readerEntered.Wait();

                // The second thread asks for the upgradeable lock with a 1000 ms limit. The 200 ms
                // sleep gives it time to start waiting before the reader leaves.
                var second = Task.Factory.StartNew(() => rwLock.TryEnterUpgradeableReadLock(1000), TaskCreationOptions.LongRunning);
                Thread.Sleep(200);
                readerMayLeave.Set();

                // The holder still has the upgradeable lock, so the reader leaving must not let
                // the second thread in, and the attempt times out.
                Assert.False(second.Result);
                holderMayLeave.Set();
                // holder.Result is the reader's task; waiting on it ensures the reader has left
                // before the events are disposed.
                holder.Result.Wait();
            }
        }
    }
}
