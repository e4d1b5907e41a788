/*
 * Tests for a fixed-capacity history buffer and its row-based 2D form. They check how appends
 * wrap, how indexing counts from the oldest held value, that the list interface refuses writes,
 * and how construction from data treats a given total count. They also check how UpdateFrom copies
 * only new values while a Verifier marks one unbroken cycle of following a source, what
 * DataChanged reports, and what the descriptors return as defaults. Each test builds its own
 * buffers, so no state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using Xunit;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Tests
{
    public class HistoryBufferTests
    {
        /// <summary>
        /// Appends all values in one call, so TotalCount equals values.Length and only the last
        /// capacity values stay held; Filled(3, 1, 2, 3, 4) holds 2, 3, 4 with TotalCount 4.
        /// </summary>
        private static HistoryBuffer<int> Filled(int capacity, params int[] values)
        {
            var buffer = new HistoryBuffer<int>(capacity);
            buffer.Append(values);
            return buffer;
        }

        [Fact]
        public void Append_PastCapacity_WrapsAndKeepsNewestOldestFirst()
        {
            // Capacity 3 after 1 to 4 holds 2, 3, 4; appending 5 drops 2, leaving 3, 4, 5, with
            // Count held at capacity while TotalCount counts all five values ever appended.
            var buffer = Filled(3, 1, 2, 3, 4);
            buffer.Append(5);

            Assert.Equal(new[] { 3, 4, 5 }, buffer.ToArray());
            Assert.Equal(3, buffer.Count);
            Assert.Equal(5, buffer.TotalCount);
            // The indexer and IndexOf count from the oldest held value, not from the first value
            // ever appended, so index 0 is 3 and value 4 is found at 1; dropped values such as 1
            // and 2 are no longer found.
            Assert.Equal(3, buffer[0]);
            Assert.Equal(5, buffer[2]);
            Assert.Equal(1, buffer.IndexOf(4));
            Assert.Equal(-1, buffer.IndexOf(1));
            bool holdsDroppedValue = buffer.Contains(2);
            Assert.False(holdsDroppedValue);
            var copy = new int[4];
            // CopyTo writes the held values oldest first from the given array index, so copy[0]
            // keeps its default 0.
            buffer.CopyTo(copy, 1);
            Assert.Equal(new[] { 0, 3, 4, 5 }, copy);
        }

        [Fact]
        public void Indexer_OutsideHeldValues_Throws()
        {
            // Capacity 5 with two values: the indexer checks against Count (2), not Capacity, so
            // index 2 throws just as -1 does.
            var buffer = Filled(5, 1, 2);

            Assert.Equal(2, buffer[1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => buffer[2]);
            Assert.Throws<ArgumentOutOfRangeException>(() => buffer[-1]);
        }

        [Fact]
        public void ListMutators_AreRefused()
        {
            // Seen as IList<int> the buffer is read-only; every mutator throws
            // InvalidOperationException, leaving Append and UpdateFrom as the only ways to change
            // it.
            IList<int> buffer = Filled(3, 1);

            Assert.True(buffer.IsReadOnly);
            Assert.Throws<InvalidOperationException>(() => buffer.Add(2));
            Assert.Throws<InvalidOperationException>(() => buffer.Insert(0, 2));
            Assert.Throws<InvalidOperationException>(() => buffer.RemoveAt(0));
            Assert.Throws<InvalidOperationException>(() => buffer.Remove(1));
            Assert.Throws<InvalidOperationException>(() => buffer.Clear());
            Assert.Throws<InvalidOperationException>(() => buffer[0] = 2);
        }

        [Fact]
        public void Constructor_KeepsNewestData_AndChecksTotalCountAgainstData()
        {
            // Capacity 3, total count 5, data 1 to 5: only the newest three, 3, 4, 5, are kept.
            var buffer = new HistoryBuffer<int>(3, 5, new[] { 1, 2, 3, 4, 5 });
            Assert.Equal(new[] { 3, 4, 5 }, buffer.ToArray());

            // More counted than supplied is accepted once the data fills the capacity.
            var counted = new HistoryBuffer<int>(3, 100, new[] { 7, 8, 9 });
            // TotalCount is taken as given (100) though only three values came, because they fill
            // capacity 3.
            Assert.Equal(100, counted.TotalCount);
            Assert.Equal(new[] { 7, 8, 9 }, counted.ToArray());

            // Both are refused: three values under capacity 5 cannot account for a total of 100,
            // and a total of 1 is below the two values supplied.
            Assert.Throws<ArgumentException>(() => new HistoryBuffer<int>(5, 100, new[] { 1, 2, 3 }));
            Assert.Throws<ArgumentException>(() => new HistoryBuffer<int>(5, 1, new[] { 1, 2 }));
        }

        [Fact]
        public void UpdateFrom_SameSourceCycle_CopiesOnlyNewValues()
        {
            // Source holds 1, 2, 3 in capacity 10; the copy's capacity is only 4.
            var source = Filled(10, 1, 2, 3);
            var copy = new HistoryBuffer<int>(4);

            copy.UpdateFrom(source);
            // Verifier is kept to show later whether the second UpdateFrom continued this cycle or
            // started a new one.
            int verifier = copy.Verifier;
            Assert.Equal(new[] { 1, 2, 3 }, copy.ToArray());

            source.Append(new[] { 4, 5 });
            // Appending broke nothing on the copy's side: it still follows the source's cycle.
            copy.UpdateFrom(source);

            // Same Verifier: only 4 and 5 were new, TotalCount follows the source's 5, and
            // capacity 4 keeps 2, 3, 4, 5.
            Assert.Equal(verifier, copy.Verifier);
            Assert.Equal(5, copy.TotalCount);
            Assert.Equal(new[] { 2, 3, 4, 5 }, copy.ToArray());
        }

        [Fact]
        public void UpdateFrom_AfterLocalAppendOrNewSource_StartsANewCycle()
        {
            var source = Filled(10, 1, 2, 3);
            var copy = new HistoryBuffer<int>(10);
            copy.UpdateFrom(source);
            int verifier = copy.Verifier;

            // A local Append breaks the link, so the next UpdateFrom starts a new cycle and
            // rebuilds from the source: 99 is gone and TotalCount falls back to the source's 3.
            copy.Append(99);
            copy.UpdateFrom(source);

            Assert.NotEqual(verifier, copy.Verifier);
            Assert.Equal(3, copy.TotalCount);
            Assert.Equal(new[] { 1, 2, 3 }, copy.ToArray());

            // Updating from null empties the copy and resets TotalCount to 0.
            copy.UpdateFrom(null);
            Assert.Equal(0, copy.TotalCount);
            Assert.Empty(copy);
        }

        [Fact]
        public void UpdateFrom_SmallerSourceThatWrapped_TakesOnlyWhatTheSourceHolds()
        {
            // Source capacity 2 after 1 to 5 holds 4, 5 with TotalCount 5.
            var source = Filled(2, 1, 2, 3, 4, 5);
            var copy = new HistoryBuffer<int>(10);

            copy.UpdateFrom(source);

            Assert.Equal(new[] { 4, 5 }, copy.ToArray());
            // TotalCount is 2, not the source's 5: the copy counts only the values it could
            // actually take.
            Assert.Equal(2, copy.TotalCount);
        }

        [Fact]
        public void UpdateFrom_SmallerSourceThatWrapped_NextCopyTakesOnlyTheNewValue()
        {
            var source = Filled(2, 1, 2, 3, 4, 5);
            var copy = new HistoryBuffer<int>(10);
            copy.UpdateFrom(source);

            source.Append(6);
            // Source now holds 5, 6 with TotalCount 6; one value is new, so only 6 is appended to
            // the copy's 4, 5 and its TotalCount goes from 2 to 3.
            copy.UpdateFrom(source);

            Assert.Equal(new[] { 4, 5, 6 }, copy.ToArray());
            Assert.Equal(3, copy.TotalCount);
        }

        [Fact]
        public void DataChanged_ReportsAppendedCount_NotUpdateFrom()
        {
            var buffer = new HistoryBuffer<int>(3);
            var counts = new List<int>();
            // Records NumberOfNewPoints each time DataChanged is raised.
            buffer.DataChanged += (s, e) => counts.Add(e.NumberOfNewPoints);

            buffer.Append(1);
            buffer.Append(new[] { 2, 3, 4, 5 });
            buffer.Append(new int[0]);
            buffer.UpdateFrom(Filled(3, 7));

            // Single Append reports 1; the four-value array reports 4 though capacity 3 keeps
            // three; the empty array still raises with 0; UpdateFrom raises nothing.
            Assert.Equal(new[] { 1, 4, 0 }, counts);
        }

        [Fact]
        public void Descriptors_DefaultValueIsAnEmptyBuffer()
        {
            // Default is a capacity-0 buffer; the dimension types list double first, then int for
            // the 1D buffer and HistoryBuffer<int> for the 2D one, with null passed as the second
            // argument.
            var empty = new HistoryBuffer1DDescriptor<HistoryBuffer<int>, int>().GetDefaultValue();
            Assert.Equal(0, empty.Capacity);
            Assert.Equal(new[] { typeof(double), typeof(int) },
                new HistoryBuffer1DDescriptor<HistoryBuffer<int>, int>().GetDimensionDataTypes(empty, null));

            var empty2D = new HistoryBuffer2DDescriptor<HistoryBuffer2D<int>, int>().GetDefaultValue();
            Assert.Equal(0, empty2D.Capacity);
            Assert.Equal(new[] { typeof(double), typeof(HistoryBuffer<int>) },
                new HistoryBuffer2DDescriptor<HistoryBuffer2D<int>, int>().GetDimensionDataTypes(empty2D, null));
        }
    }

    public class HistoryBuffer2DTests
    {
        /// <summary>
        /// Enumerates the 2D buffer through IEnumerable&lt;int[]&gt;, one array per row, oldest
        /// first.
        /// </summary>
        private static int[][] Rows(I2DHistoryBuffer<int> buffer)
        {
            return ((IEnumerable<int[]>)buffer).ToArray();
        }

        [Fact]
        public void Append_PastCapacity_WrapsRowsOldestFirst()
        {
            // Two blocks of two rows into capacity 3: four rows appended, so the oldest row {1,
            // 10} is dropped.
            var buffer = new HistoryBuffer2D<int>(3);
            buffer.Append(new[,] { { 1, 10 }, { 2, 20 } });
            buffer.Append(new[,] { { 3, 30 }, { 4, 40 } });

            Assert.Equal(new[] { new[] { 2, 20 }, new[] { 3, 30 }, new[] { 4, 40 } }, Rows(buffer));
            Assert.Equal(4, buffer.TotalCount);
            Assert.Equal(3, buffer.Count);
            Assert.Equal(2, buffer.Width);
            // Both buffer[row, column] and GetValue count rows from the oldest held one, so row 1
            // is {3, 30}; row 3 is past Count 3 and throws.
            Assert.Equal(30, buffer[1, 1]);
            Assert.Equal(40, buffer.GetValue(2, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => buffer[3, 0]);
        }

        [Fact]
        public void Append_BlockLargerThanCapacity_KeepsLastRowsAndCountsAll()
        {
            var buffer = new HistoryBuffer2D<int>(2);
            buffer.Append(new[,] { { 1 } });
            // A four-row block into capacity 2 keeps only its last two rows, 4 and 5; TotalCount
            // counts all five rows, including ones never held.
            buffer.Append(new[,] { { 2 }, { 3 }, { 4 }, { 5 } });

            Assert.Equal(new[] { new[] { 4 }, new[] { 5 } }, Rows(buffer));
            Assert.Equal(5, buffer.TotalCount);
        }

        [Fact]
        public void WidthChange_DropsHistoryAndStartsNewCycle()
        {
            var buffer = new HistoryBuffer2D<int>(3);
            buffer.Append(new[,] { { 1, 2 }, { 3, 4 } });
            int verifier = buffer.Verifier;

            // Three values against a held width of 2: both old rows are dropped, a new Verifier is
            // taken, TotalCount restarts at 1 and Width becomes 3.
            buffer.Append1D(new[] { 5, 6, 7 });

            Assert.NotEqual(verifier, buffer.Verifier);
            Assert.Equal(1, buffer.TotalCount);
            Assert.Equal(3, buffer.Width);
            Assert.Equal(new[] { new[] { 5, 6, 7 } }, Rows(buffer));
        }

        [Fact]
        public void UpdateFrom_SameSourceCopiesNewRows_LocalAppendRestarts()
        {
            var source = new HistoryBuffer2D<int>(10);
            source.Append(new[,] { { 1 }, { 2 } });
            // Constructing from a source copies its rows 1 and 2 and opens the copy's cycle, which
            // verifier captures.
            var copy = new HistoryBuffer2D<int>(3, source);
            int verifier = copy.Verifier;

            source.Append(new[,] { { 3 }, { 4 } });
            // Same cycle: only rows 3 and 4 are copied, capacity 3 keeps 2, 3, 4, and TotalCount
            // follows the source's 4.
            copy.UpdateFrom(source);

            Assert.Equal(verifier, copy.Verifier);
            Assert.Equal(4, copy.TotalCount);
            Assert.Equal(new[] { new[] { 2 }, new[] { 3 }, new[] { 4 } }, Rows(copy));

            // The local row 9 breaks the cycle; the next UpdateFrom takes a new Verifier and
            // rebuilds from the source's newest three rows, dropping 9.
            copy.Append1D(new[] { 9 });
            copy.UpdateFrom(source);
            Assert.NotEqual(verifier, copy.Verifier);
            Assert.Equal(4, copy.TotalCount);
            Assert.Equal(new[] { new[] { 2 }, new[] { 3 }, new[] { 4 } }, Rows(copy));

            copy.UpdateFrom(null);
            Assert.Equal(0, copy.Count);
        }

        [Fact]
        public void Constructor_FromWrappedSourceSmallerThanCapacity_Throws()
        {
            var source = new HistoryBuffer2D<int>(2);
            // Capacity 2 after three rows holds 2 and 3. A new buffer of capacity 5 is refused
            // from this wrapped source, while capacity 2 copies both rows.
            source.Append(new[,] { { 1 }, { 2 }, { 3 } });

            Assert.Throws<ArgumentException>(() => new HistoryBuffer2D<int>(5, source));
            Assert.Equal(new[] { new[] { 2 }, new[] { 3 } }, Rows(new HistoryBuffer2D<int>(2, source)));
        }

        [Fact]
        public void DataChanged_AppendReportsRowCount()
        {
            var buffer = new HistoryBuffer2D<int>(4);
            var counts = new List<int>();
            buffer.DataChanged += (s, e) => counts.Add(e.NumberOfNewPoints);

            // One block of three rows raises DataChanged once and reports rows (3), not the six
            // values.
            buffer.Append(new[,] { { 1, 1 }, { 2, 2 }, { 3, 3 } });

            Assert.Equal(new[] { 3 }, counts);
        }
    }
}
