/*
 * Four separate checks on data values: how Number orders NaN and signed zeros, cloning a
 * ClusterFieldCollection that holds no clusters, cloning HistoryBuffer and HistoryBuffer2D to a
 * new capacity, and hashing NIVariant instances whose attribute has a null value.
 */
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.DataValues.Tests
{
    /// <summary>
    /// Ordering numbers, cloning empty cluster collections and resized history buffers, and
    /// hashing variants that hold an attribute without a value.
    /// </summary>
    public class DataValueOrderAndCloneTests
    {
        [Fact]
        public void NaNSortsFirstAndSignedZerosCompareEqualInBothDirections()
        {
            var one = (Number)1;
            Assert.Equal(-1, Number.NaN.CompareTo(one));
            Assert.Equal(1, one.CompareTo(Number.NaN));
            Assert.Equal(0, ((Number)0).CompareTo(Number.NegativeZero));
            Assert.Equal(0, Number.NegativeZero.CompareTo((Number)0));

            // List.Sort relies on CompareTo, so NaN, which compares below 1, comes first: {1, NaN,
            // -2} sorts to {NaN, -2, 1}.
            var numbers = new List<Number> { one, Number.NaN, (Number)(-2) };
            numbers.Sort();
            Assert.Equal(new[] { Number.NaN, (Number)(-2), one }, numbers);
        }

        [Fact]
        public void AClusterCollectionWithNoClustersWrittenClonesToAnEmptyOne()
        {
            // No cluster was ever written, so the clone reports a ClusterCount of 0.
            var clone = (ClusterFieldCollection)new ClusterFieldCollection(3).Clone();
            Assert.Equal(0, clone.ClusterCount);
        }

        [Fact]
        public void AHistoryBufferClonedToAnotherCapacityKeepsItsMostRecentData()
        {
            var buffer = new HistoryBuffer<double>(4, 3, new[] { 1.0, 2.0, 3.0 });
            // With capacity 2, the clone keeps the two most recent values and drops 1.0; with
            // capacity 8, all three values stay in order.
            Assert.Equal(new[] { 2.0, 3.0 }, (HistoryBuffer<double>)buffer.CloneWithNewCapacity(2));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, (HistoryBuffer<double>)buffer.CloneWithNewCapacity(8));

            var rows = new HistoryBuffer2D<double>(4, 2, new[,] { { 1.0, 2.0 }, { 3.0, 4.0 } });
            var rowsClone = (HistoryBuffer2D<double>)rows.CloneWithNewCapacity(8);
            Assert.Equal(2, rowsClone.Count);
            // Index [1, 0] is the first element of the second row, which was 3.0 in the source.
            Assert.Equal(3.0, rowsClone[1, 0]);
        }

        [Fact]
        public void AVariantWithAnAttributeWithoutValueHashesLikeAnEqualVariant()
        {
            var variant = new NIVariant();
            // The attribute is added with a null value, and hashing must still give equal codes
            // for two equal variants.
            variant.AddAttribute("a", null);
            var same = new NIVariant();
            same.AddAttribute("a", null);
            Assert.Equal(variant.GetHashCode(), same.GetHashCode());
        }
    }
}
