/*
 * Provides the base class for operations on series data, plus static helpers that work on a
 * RelativeDataCollection of double buffers. Reduce merges two operations through their
 * ReduceOperation overrides. GetCoordinateData picks out horizontal and vertical buffers by index.
 * GetRemoveRanges scans values from an IValueTester and returns ascending, inclusive runs of
 * invalid values; RemoveBufferRanges takes those runs and builds shorter copies of every buffer
 * without them. It can also tag the positions where kept pieces meet with a "Remove Locations"
 * trait, and GetWritableBuffer carries earlier such tags forward, shifted to their new indices.
 */
#define CODE_ANALYSIS
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Provides a base class to operate on the data of a <see cref="DataSeries"/>.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class DataOperationObject : EnumObject
    {
        #region Static

        /// <summary>
        /// Gets the maximum relative range.
        /// </summary>
        public static readonly Range<double> VisibleRange = MathUtility.VisibleRelativeRange;

        /// <summary>
        /// Reduces two operation objects that are compatible by merging them
        /// into one object that can be reused without causing the two initial, compatible
        /// operations to execute.
        /// </summary>
        /// <param name="left">An operation that can be reduced with another.</param>
        /// <param name="right">An operation that can be reduced with another.</param>
        /// <returns>A new operation that can be computed and reused for both
        /// <paramref name="left"/> and <paramref name="right"/></returns>
        public static DataOperationObject Reduce(
            DataOperationObject left, DataOperationObject right)
        {
            // Same reference, including both null, returns that reference with no further work.
            if (ReferenceEquals(left, right))
            {
                return left;
            }
            // Only one side is null here, and no reduction is possible with a missing operation.
            if (left == null || right == null)
            {
                return null;
            }
            // The underlying types are compared by reference, so the two operations must report
            // the exact same Type object.
            DalneLix.GuardCondition(ReferenceEquals(left.UnderlyingType, right.UnderlyingType),
                "Cannot reduce objects with different underlying types.");
            // The left operation's logic is tried first, then the right's, so only one side needs
            // to know how to merge the pair; null means neither side could reduce.
            return left.ReduceOperation(right)
                ?? right.ReduceOperation(left);
        }
        #endregion

        /// <summary>
        /// When implemented in a derived classes, reduces an operation by another operation.
        /// </summary>
        /// <param name="other">An operation that may must reduce this instance.</param>
        /// <returns>A new operation, or null if no reduction logic exists.</returns>
        protected abstract DataOperationObject ReduceOperation(DataOperationObject other);

        /// <summary>
        /// DataOperationObjects should not be used as dictionary keys. The lifetime of an
        /// object is much shorter than the dictionary itself.
        /// </summary>
        public override int GetHashCode()
        {
            // Every instance returns the same hash, so hashed collections still work but put all
            // of these objects in one bucket.
            Log.Warning("DataOperationObject",
               "Data operation objects are not intended for use as dictionary keys.");
            return 0;
        }

        /// <summary>
        /// Checks indices before they are used to pick buffers from a collection of dataCount
        /// buffers.
        /// </summary>
        internal static void GuardIndices(IList<int> indices,
            string paramName, int dataCount,
            IList<int> otherIndices)
        {
            // Indices must be non-null and non-empty, none may be dataCount or above, and none may
            // also appear in otherIndices. Negative values are not checked here.
            DalneLix.ElementSatisfies(DalneLix.ElementSatisfies(DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(indices, paramName))),
                indices.IndexOf(i => i >= dataCount),
                "Collection cannot contain index values outside of the data collection."),
                indices.IndexOf(otherIndices.Contains),
                "Collection cannot contain same index values as other collection.");
        }

        internal static bool ValidateCoordinateData(RelativeDataCollection data,
            IList<int> horizontalIndices, IList<int> verticalIndices)
        {
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(data, "data")));
            // Horizontal indices are checked against an empty list, so only their range is tested
            // here.
            GuardIndices(horizontalIndices, "horizontalIndices", data.Count, Default<int>.EmptyArray);
            // Vertical indices are checked against the horizontal ones, so the two sets cannot
            // share a buffer.
            GuardIndices(verticalIndices, "verticalIndices", data.Count, horizontalIndices);
            // The result is true only when each buffer holds at least two points.
            return data.Size > 1;
        }

        internal static bool GetCoordinateData(RelativeDataCollection data,
            IList<int> horizontalIndices,
            IList<int> verticalIndices,
            out RelativeDataCollection horizontalData,
            out RelativeDataCollection verticalData)
        {
            // The bool from validation is discarded. Only the zero-size check below makes this
            // method return false, so a size of 1 still returns true.
            ValidateCoordinateData(data, horizontalIndices, verticalIndices);
            if (data.Size == 0)
            {
                horizontalData = null;
                verticalData = null;
                return false;
            }
            // Each output collection holds the source buffers chosen by index, in the order the
            // index lists give.
            horizontalData = new RelativeDataCollection(
                horizontalIndices.Select(i => data[i]));
            verticalData = new RelativeDataCollection(
                verticalIndices.Select(i => data[i]));
            return true;
        }

        internal static RelativeDataCollection RemoveBufferRanges(
            RelativeDataCollection data, IList<Range<int>> removeRanges, bool markRemoveLocations)
        {
            // With nothing to remove, the same collection instance is returned, not a copy.
            if (removeRanges.Count == 0)
            {
                return data;
            }
            var dataSize = data.Size;
            var copyLength = 0;
            // Each location is a position in the output where a removed gap joined two kept
            // pieces.
            var removeLocations = new List<int>(removeRanges.Count);
            // Each pair holds a start index in the source and a length to copy; a final piece may
            // follow the last remove range.
            var copyRanges = new List<Pair<int, int>>(removeRanges.Count + 1);
            // The loop runs once more than the number of ranges. The extra pass uses a sentinel
            // range at dataSize so the tail after the last removed run is also copied.
            for (int rangeIndex = 0, removeAdvance = 0;
                rangeIndex <= removeRanges.Count;
                rangeIndex++)
            {
                Range<int> removeRange;
                if (rangeIndex == removeRanges.Count)
                {
                    removeRange = new Range<int>(dataSize, dataSize);
                }
                else
                {
                    removeRange = removeRanges[rangeIndex];
                    // Ranges are inclusive and must be ascending and non-overlapping: each Minimum
                    // must be at least the previous Maximum plus one, and no Maximum may exceed
                    // dataSize.
                    var isRemoveRangeOutOfOrder =
                        removeRange.Minimum < removeAdvance ||
                        removeRange.Maximum > dataSize;
                    DalneLix.GuardValue(removeRange, "GetRemoveRanges")
                        .Satisfies(!isRemoveRangeOutOfOrder,
                            "Remove ranges contained out of order range '{0}'.", removeRange);
                }
                // For example, with dataSize 10 and ranges (2,3) and (7,7), the copies are (0,2),
                // (4,3) and (8,2). The output has 7 points, and the remove locations are 2 and 5.
                var nextCopyLength = removeRange.Minimum - removeAdvance;
                if (nextCopyLength > 0)
                {
                    // A gap at the very start is not recorded as a location, because no kept piece
                    // comes before it.
                    if (copyLength > 0)
                    {
                        removeLocations.Add(copyLength);
                    }
                    copyLength += nextCopyLength;
                    copyRanges.Add(Create.Pair(removeAdvance, nextCopyLength));
                }
                removeAdvance = removeRange.Maximum + 1;
            }
            var bufferCount = data.Count;
            var buffers = new Buffer<double>[bufferCount];
            // The trait is created only when marking is requested and there is at least one seam
            // between kept pieces. Its scope covers the whole output of copyLength points.
            var removeLocationsTrait = markRemoveLocations && removeLocations.Count > 0
                ? new NamedIndicesTrait(new TraitScope(0, copyLength),
                    "Remove Locations", removeLocations)
                : null;
            for (var bufferIndex = 0; bufferIndex < bufferCount; bufferIndex++)
            {
                var initialBuffer = data[bufferIndex];
                var writableBuffer = GetWritableBuffer(initialBuffer,
                    copyLength,
                    removeLocationsTrait,
                    copyRanges);
                var writeAdvance = 0;
                // The copy ranges are written back to back, so writeAdvance always ends equal to
                // copyLength.
                foreach (var copyRange in copyRanges)
                {
                    var spliceStart = copyRange.Item1;
                    var spliceSize = copyRange.Item2;
                    initialBuffer.CopyTo(spliceStart, writableBuffer, writeAdvance, spliceSize);
                    writeAdvance += spliceSize;
                }
                buffers[bufferIndex] = writableBuffer.MakeReadable();
            }
            return new RelativeDataCollection(buffers);
        }

        private static WritableBuffer<double> GetWritableBuffer(Buffer<double> buffer,
            int size, NamedIndicesTrait removeLocations, List<Pair<int, int>> copyRanges)
        {
            // The new buffer comes from the shared pool, with the requested size and the source
            // buffer's unit.
            var dataBuffer = BufferPool.Default.GetWritableBuffer<double>(size, buffer.Unit);
            List<int> localRemoveLocations = null;
            var queryOptions = new TraitQueryOptions
            {
                Scope = TraitScope.BufferScope,
                ScopeComparison = ScopeComparison.ContainedBy
            };
            // Traits other than NamedIndicesTrait are added to the new buffer as they are.
            // Named-index traits with any other name are not carried over.
            foreach (var trait in buffer.Traits.GetTraits(queryOptions))
            {
                var namedIndices = trait as NamedIndicesTrait;
                if (namedIndices == null)
                {
                    dataBuffer.Traits.Add(trait);
                }
                else if (namedIndices.Name.OrdinalEqual("Remove Locations"))
                {
                    if (localRemoveLocations == null)
                    {
                        localRemoveLocations = new List<int>();
                    }
                    localRemoveLocations.AddRange(namedIndices.IndexSet.Values);
                }
            }
            // Old remove locations are source indices, so they are remapped to output indices
            // here.
            if (localRemoveLocations != null && localRemoveLocations.Count > 0)
            {
                localRemoveLocations.Sort();
                var currentCopyRange = 0;
                var cumulativeRemoveLocation = 0;
                var lastOriginalIndex = 0;
                foreach (var copyRange in copyRanges)
                {
                    var copyStartIndex = copyRange.Item1;
                    var copySize = copyRange.Item2;
                    var copyEndIndex = copyStartIndex + copySize;

                    // cumulativeRemoveLocation is the running count of source points removed
                    // before this copy range starts.
                    cumulativeRemoveLocation += (copyStartIndex - lastOriginalIndex);
                    lastOriginalIndex = copyEndIndex;
                    
                    // For example, with copies (0,2), (4,3) and (8,2) and old locations 3, 5 and
                    // 9: location 3 lies in a removed gap and is dropped, 5 becomes 3, and 9
                    // becomes 6.
                    while (currentCopyRange < localRemoveLocations.Count &&
                        localRemoveLocations[currentCopyRange] < copyEndIndex)
                    {
                        var originalRemoveLocation = localRemoveLocations[currentCopyRange];
                        // A location at exactly copyStartIndex is kept and shifted. Only locations
                        // inside a removed gap are dropped.
                        if (originalRemoveLocation < copyStartIndex)
                        {
                            // Drop because it is not aligned with a culling.
                            localRemoveLocations.RemoveAt(currentCopyRange);
                        }
                        else
                        {
                            localRemoveLocations[currentCopyRange] = originalRemoveLocation - cumulativeRemoveLocation;
                            // The index moves on only when an entry is kept, because RemoveAt
                            // shifts the next entry into the current slot.
                            currentCopyRange++;
                        }
                    }
                    if (currentCopyRange >= localRemoveLocations.Count)
                    {
                        break;
                    }
                }
                // Drop the rest
                localRemoveLocations.RemoveRange(currentCopyRange,
                    localRemoveLocations.Count - currentCopyRange);
                if (removeLocations != null)
                {
                    // The new seams from the current removal are added after the remapped old
                    // ones, without sorting the combined list again.
                    localRemoveLocations.AddRange(removeLocations.IndexSet.Values);
                }
                removeLocations = new NamedIndicesTrait(new TraitScope(0, size), "Remove Locations", localRemoveLocations);   
            }
            if (removeLocations != null)
            {
                dataBuffer.Traits.Add(removeLocations);
            }
            return dataBuffer;
        }

        /// <summary>
        /// Lets GetRemoveRanges test values by index without knowing how the data is stored.
        /// </summary>
        internal interface IValueTester
        {
            int Size { get; }
            bool IsInvalidValue(int valueIndex);
        }
        /// <summary>
        /// Returns inclusive ranges in ascending order, which is the form RemoveBufferRanges
        /// requires.
        /// </summary>
        internal static IList<Range<int>> GetRemoveRanges(IValueTester valueTester)
        {
            var removeRanges = new List<Range<int>>();
            var removeRangeMax = -1;
            // The scan runs backward and goes one step past zero. At index -1 the value counts as
            // valid, so an invalid run that reaches index 0 still gets closed.
            for (var index = valueTester.Size - 1; index >= -1; index--)
            {
                var isValueInvalid = index >= 0 && valueTester.IsInvalidValue(index);
                var processingRemoveRange = removeRangeMax >= 0;
                // Work happens only at a change between valid and invalid values. An invalid value
                // opens a run at its top index, and the next valid value closes the run just above
                // itself.
                if (isValueInvalid != processingRemoveRange)
                {
                    if (isValueInvalid)
                    {
                        removeRangeMax = index;
                        continue;
                    }
                    // For example, with Size 6 and invalid values at 1, 2 and 5, the backward scan
                    // emits (5,5) and then (1,2).
                    var removeRange = new Range<int>(index + 1, removeRangeMax);
                    removeRanges.Add(removeRange);
                    removeRangeMax = -1;
                }
            }
            // The backward scan produces descending ranges, so the list is reversed into ascending
            // order.
            removeRanges.Reverse();
            return removeRanges;
        }
   }
}
