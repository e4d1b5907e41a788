/*
 * These tests feed a ChartDataStore values one at a time or in batches and read it back through
 * Contents. They check that once the store is full the oldest values drop out, and that
 * AppendCount keeps counting every value ever added. They also check that changing the capacity
 * keeps the newest values and that Clear empties the history.
 */
using System.Linq;
using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// Graph data buffers: the chart data store, the ring buffer behind a chart's history, which keeps the newest values
    /// in order once more values arrive than it holds, and keeps them when its capacity changes.
    /// </summary>
    public class ChartDataTests
    {
        /// <summary>
        /// The indices run from 0 to Size − 1, from oldest to newest.
        /// </summary>
        private static int[] Contents(ChartDataStore<int> store) => Enumerable.Range(0, store.Size).Select(i => store[i]).ToArray();

        [Fact]
        public void AChartKeepsTheNewestValuesInOrderOnceItsHistoryIsFull()
        {
            var store = new ChartDataStore<int>(4);
            for (var value = 1; value <= 6; value++)
            {
                store.Add(value);
            }

            // Of six values only the last four fit, yet AppendCount still counts all six.
            Assert.Equal(new[] { 3, 4, 5, 6 }, Contents(store));
            Assert.Equal(6UL, store.AppendCount);
        }

        [Fact]
        public void AppendingMoreValuesThanTheHistoryHoldsKeepsTheLastOfThem()
        {
            var store = new ChartDataStore<int>(4);
            store.Add(1);
            store.AddValues(new[] { 2, 3, 4, 5, 6, 7 });

            // The batch overflows the capacity of 4, so only its last four values remain, and the
            // count is 1 + 6 = 7.
            Assert.Equal(new[] { 4, 5, 6, 7 }, Contents(store));
            Assert.Equal(7UL, store.AppendCount);
        }

        [Fact]
        public void ChangingTheHistoryLengthKeepsTheNewestValues()
        {
            var store = new ChartDataStore<int>(5);
            for (var value = 1; value <= 7; value++)
            {
                store.Add(value);
            }

            // Shrinking the capacity from 5 to 3 keeps the newest three values.
            store.UpdateCapacity(3);
            Assert.Equal(new[] { 5, 6, 7 }, Contents(store));

            store.UpdateCapacity(6);
            store.Add(8);
            // Growing the capacity to 6 keeps the three held values and leaves room for 8.
            Assert.Equal(new[] { 5, 6, 7, 8 }, Contents(store));
        }

        [Fact]
        public void ClearingAChartEmptiesItsHistory()
        {
            var store = new ChartDataStore<int>(3);
            store.AddValues(new[] { 1, 2, 3, 4 });
            store.Clear();
            store.Add(9);

            // After Clear, only the value added afterwards is held.
            Assert.Equal(new[] { 9 }, Contents(store));
        }
    }
}
