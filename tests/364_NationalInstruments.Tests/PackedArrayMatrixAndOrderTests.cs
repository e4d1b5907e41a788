/*
 * Round trips of a list of arrays and a 2-D string array through packed shared memory, composition
 * and inversion of WPF matrices through MatrixHelpers, NaturalSort with leading zeros, and a lap
 * timer that records no laps. Each test is independent, and only PackAndUnpack is shared.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core.Logging;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// A packed list of arrays and a packed string array of rank two read back, matrices compose and
    /// invert, natural order goes past padded numbers, and a lap timer with no laps closes.
    /// </summary>
    public class PackedArrayMatrixAndOrderTests
    {
        /// <summary>
        /// The value is taken as object, so the requested type T can differ from the packed one: a
        /// List&lt;int[]&gt; is read back as int[][].
        /// </summary>
        private static T PackAndUnpack<T>(object value)
        {
            var allocator = new SharedMemoryAllocator();
            int position = NIPackedDataAdaptor.PackDataIntoSharedMemory(allocator, value);
            return NIPackedDataAdaptor.UnpackValue<T>(new Span<byte>(allocator.Buffer, position, allocator.Buffer.Length - position));
        }

        [Fact]
        public void AListOfArraysAndATwoDimensionalStringArrayAreReadBack()
        {
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3 } }, PackAndUnpack<int[][]>(new List<int[]> { new[] { 1, 2 }, new[] { 3 } }));
            Assert.Equal(new[,] { { "a", "b" }, { "c", "d" }, { "e", "f" } }, PackAndUnpack<string[,]>(new[,] { { "a", "b" }, { "c", "d" }, { "e", "f" } }));
        }

        [Fact]
        public void AComposedMatrixAppliesLeftThenRightAndItsInverseMapsPointsBack()
        {
            // In WPF order (M11, M12, M21, M22, OffsetX, OffsetY), this matrix turns (x, y) into
            // (-y, x).
            var rotate = new Matrix(0, 1, -1, 0, 0, 0);
            var translate = new Matrix(1, 0, 0, 1, 10, 20);
            // (1, 0) turns to (0, 1), then moves to (10, 21).
            Assert.Equal(new Point(10, 21), MatrixHelpers.Multiply(rotate, translate).Transform(new Point(1, 0)));
            // Translating first gives (11, 20), and the turn then gives (-20, 11).
            Assert.Equal(new Point(-20, 11), MatrixHelpers.Multiply(translate, rotate).Transform(new Point(1, 0)));

            var both = new Matrix(0, 1, -1, 0, 10, 20);
            // Inverting the combined matrix must take the transformed point back to (3, 4).
            Assert.Equal(new Point(3, 4), MatrixHelpers.Invert(both).Transform(both.Transform(new Point(3, 4))));
        }

        [Fact]
        public void LeadingZerosDecideTheNaturalOrderOnlyWhenTheRestIsEqual()
        {
            // 005 and 5 are equal as numbers, so the letters decide, and b comes after a.
            Assert.True(NaturalSort.Compare("file005b", "file5a", StringComparison.InvariantCulture) > 0);
            // When everything else is equal, the form with leading zeros sorts first.
            Assert.True(NaturalSort.Compare("file005a", "file5a", StringComparison.InvariantCulture) < 0);
        }

        [Fact]
        public void ALapTimerWithNoLapsClosesWithoutWriting()
        {
            // The handler counts every line appended to this log; the empty using block opens and
            // closes a lap timer with no laps.
            var log = new Logging.Log(Logging.Log.Global, "LapTimer");
            int lines = 0;
            log.LineAppended += (sender, e) => lines++;
            using (log.MeasureLapTimes("Loop"))
            {
            }
            Assert.Equal(0, lines);
        }
    }
}
