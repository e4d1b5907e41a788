/*
 * Checks the 1D array rotations against a reference rotation. There is a primitive-type rotate
 * into a separate destination, a generic rotate that also accepts the source as its destination,
 * and an in-place rotate of a region inside a larger array. Positive amounts move elements toward
 * higher indexes and negative amounts toward lower ones, and whole turns drop out.
 */
using System;
using System.Linq;
using NationalInstruments.LabVIEW.ArrayUtilities;
using Xunit;

namespace NationalInstruments.LabVIEW.ArrayUtilities.Tests
{
    public class Rotate1DArrayTests
    {
        /// <summary>
        /// Element i of the result is the source element amount places before it, wrapping around.
        /// The second modulo keeps the index non-negative for negative amounts. Example: n = 5,
        /// amount = -2, i = 0 gives ((2 % 5) + 5) % 5 = 2, the element 3.
        /// </summary>
        private static int[] Rotated(int[] source, int amount)
        {
            int n = source.Length;
            return Enumerable.Range(0, n).Select(i => source[(((i - amount) % n) + n) % n]).ToArray();
        }

        [Fact]
        public void PrimitiveRotateGoesRightForPositiveLeftForNegativeAndDropsFullTurns()
        {
            int[] source = { 1, 2, 3, 4, 5 };
            int[] dest = new int[6];
            // 7 on 5 elements is 2 to the right. The destination's sixth element is left at 0.
            Rotate1DArray.RotateArrayPrimitiveTypes(source, dest, 7);
            Assert.Equal(new[] { 4, 5, 1, 2, 3, 0 }, dest);
            // -2 moves every element two places left.
            Rotate1DArray.RotateArrayPrimitiveTypes(source, dest, -2);
            Assert.Equal(new[] { 3, 4, 5, 1, 2, 0 }, dest);
        }

        [Fact]
        public void PrimitiveRotateRefusesTheSameArrayAndAShortDestination()
        {
            int[] source = { 1, 2, 3 };
            // The primitive rotate refuses the same array as source and destination. Both rotates
            // refuse a destination shorter than the source.
            Assert.Throws<ArgumentException>(() => Rotate1DArray.RotateArrayPrimitiveTypes(source, source, 1));
            Assert.Throws<ArgumentException>(() => Rotate1DArray.RotateArrayPrimitiveTypes(source, new int[2], 1));
            Assert.Throws<ArgumentException>(() => Rotate1DArray.RotateArray(source, new int[2], 1));
        }

        [Fact]
        public void GenericRotateMatchesARotationBothWays()
        {
            double[] source = { 1, 2, 3, 4, 5 };
            double[] dest = new double[5];
            // -6 is one full turn plus one place to the left.
            Rotate1DArray.RotateArray(source, dest, -6);
            Assert.Equal(new double[] { 2, 3, 4, 5, 1 }, dest);
            Rotate1DArray.RotateArray(source, dest, 0);
            Assert.Equal(source, dest);
            // The same array as source and destination is rotated, not overwritten.
            Rotate1DArray.RotateArray(source, source, 2);
            Assert.Equal(new double[] { 4, 5, 1, 2, 3 }, source);
        }

        /// <summary>
        /// The cases cover both directions, short and long regions, and a region that does not
        /// start at index 0.
        /// </summary>
        [Theory]
        [InlineData(10, 3, 0)]
        [InlineData(10, -3, 0)]
        [InlineData(3000, 1100, 0)]
        [InlineData(3000, -1100, 0)]
        [InlineData(2500, 1250, 7)]
        public void InplaceRotateOfARegionMatchesARotationAndLeavesTheRestAlone(int length, int amount, int start)
        {
            // Each element's value is its index. The region is framed by start elements before it
            // and two after it, so the test can check that only the region changes.
            int[] array = Enumerable.Range(0, length + start + 2).ToArray();
            int[] region = array.Skip(start).Take(length).ToArray();
            Rotate1DArray.RotateArrayInplace(amount, length, array, start);
            Assert.Equal(Rotated(region, amount), array.Skip(start).Take(length).ToArray());
            Assert.Equal(Enumerable.Range(0, start), array.Take(start));
            Assert.Equal(new[] { length + start, length + start + 1 }, array.Skip(start + length));
        }
    }
}
