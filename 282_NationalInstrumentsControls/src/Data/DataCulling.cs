/*
 * Removes plot data that lies outside the visible range, using singleton strategies nested in an
 * abstract base. Cull splits the data into horizontal and vertical coordinate collections with
 * GetCoordinateData, asks the strategy's GetCullRanges for the index ranges to drop, and passes
 * them to RemoveBufferRanges. PreservePoints and PreserveLines each build an IValueTester that
 * GetRemoveRanges queries per index. PreservePoints flags any index whose horizontal or vertical
 * values are all off-range. PreserveLines keeps off-range points whose segment to a neighbour can
 * still be seen. None reports no ranges, and both area strategies reuse it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Describes an object that culls data based on values.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    [TypeConverter(typeof(EnumObjectConverter<DataCulling>))]
    public abstract class DataCulling : DataOperationObject
    {
        /// <summary>
        /// Category passed to Log.Info by LogCulledPlot.
        /// </summary>
        private const string LogCategory = "Data Culling";

        /// <summary>
        /// Returns the index ranges to remove, worked out from the horizontal and vertical
        /// coordinate collections that Cull extracts; Cull hands the result straight to
        /// RemoveBufferRanges.
        /// </summary>
        protected abstract IList<Range<int>> GetCullRanges(
            RelativeDataCollection horizontalData,
            RelativeDataCollection verticalData);

        #region Static properties

        #region None

        /// <summary>
        /// Strategy that reports nothing to remove; its single instance is reached through None and
        /// is also returned by PreserveAreas and PreserveJointedAreas.
        /// </summary>
        private sealed class NoneImpl : DataCulling
        {
            private NoneImpl()
            {
            }

            public override string Name
            {
                get { return "None"; }
            }

            protected override DataOperationObject ReduceOperation(
                DataOperationObject other)
            {
                // Any other strategy nested in DataCulling reduces to None, so combining None with
                // PreservePoints or PreserveLines yields None; an operation of any other type
                // gives null.
                return other.GetType().DeclaringType == typeof(DataCulling) ? this : null;
            }

            protected override IList<Range<int>> GetCullRanges(
                RelativeDataCollection horizontalData,
                RelativeDataCollection verticalData)
            {
                // No ranges are reported, so no index is marked for removal.
                return Default<Range<int>>.EmptyArray;
            }

            /// <summary>
            /// Single shared instance; the private constructor keeps it the only one, and the same
            /// pattern is used by each strategy.
            /// </summary>
            public static readonly NoneImpl Instance = new NoneImpl();
        }

        /// <summary>
        /// Gets an instance of the None culling strategy.
        /// </summary>
        public static DataCulling None
        {
            get { return NoneImpl.Instance; }
        }
        #endregion

        #region PreservePoints

        /// <summary>
        /// Strategy that keeps a point only when it has an in-range value on both axes.
        /// </summary>
        private sealed class PreservePointsImpl : DataCulling
        {
            private PreservePointsImpl()
            {
            }

            public override string Name
            {
                get { return "PreservePoints"; }
            }

            protected override DataOperationObject ReduceOperation(DataOperationObject other)
            {
                // Defers to the other nested strategy, so with None the result is None and with
                // PreserveLines it is PreserveLines; operations not nested in DataCulling give
                // null.
                return other.GetType().DeclaringType == typeof(DataCulling) ? other : null;
            }

            protected override IList<Range<int>> GetCullRanges(
                RelativeDataCollection horizontalData,
                RelativeDataCollection verticalData)
            {
                return GetRemoveRanges(new ValueTester(horizontalData, verticalData));
            }

            /// <summary>
            /// Reports an index as invalid when all horizontal series, or all vertical series, at
            /// that index lie outside VisibleRange.
            /// </summary>
            private sealed class ValueTester : IValueTester
            {
                private readonly RelativeDataCollection _horizontalData;
                private readonly RelativeDataCollection _verticalData;

                public ValueTester(
                    RelativeDataCollection horizontalData,
                    RelativeDataCollection verticalData)
                {
                    _horizontalData = horizontalData;
                    _verticalData = verticalData;
                }

                public int Size
                {
                    // Vertical series are read at the same indices, so they are expected to hold
                    // at least this many values.
                    get { return _horizontalData.Size; }
                }

                public bool IsInvalidValue(int valueIndex)
                {
                    return IsOutOfRange(_horizontalData, valueIndex)
                        || IsOutOfRange(_verticalData, valueIndex);
                }

                private static bool IsOutOfRange(
                    RelativeDataCollection data,
                    int valueIndex)
                {
                    // Starts as true, and the loop stops at the first series whose value is in
                    // VisibleRange; with no series at all the index counts as out of range. For
                    // example, values 3 and 0.4 with 3 outside and 0.4 inside give false.
                    var outside = true;
                    for (var i = 0;
                        outside && i < data.Count;
                        i++)
                    {
                        var value = data[i][valueIndex];
                        outside = !VisibleRange.Contains(value);
                    }

                    return outside;
                }
            }

            public static readonly PreservePointsImpl Instance = new PreservePointsImpl();
        }

        /// <summary>
        /// Gets an instance of the PreservePoints culling strategy.
        /// </summary>
        public static DataCulling PreservePoints
        {
            get { return PreservePointsImpl.Instance; }
        }
        #endregion

        #region PreserveLines

        /// <summary>
        /// Strategy that removes out-of-range points except those needed to draw a segment that
        /// crosses the visible area.
        /// </summary>
        private sealed class PreserveLinesImpl : DataCulling
        {
            private PreserveLinesImpl()
            {
            }

            public override string Name
            {
                get { return "PreserveLines"; }
            }

            public override RelativeDataCollection Cull(
                RelativeDataCollection data,
                IList<int> horizontalIndices,
                IList<int> verticalIndices)
            {
                RelativeDataCollection horizontalData;
                RelativeDataCollection verticalData;
                if (!GetCoordinateData(data, horizontalIndices, verticalIndices, out horizontalData, out verticalData))
                {
                    return data;
                }

                // Only the first horizontal series' traits are checked; any monotonicity other
                // than NonMonotonic returns the data without culling, so only non-monotonic
                // horizontal data reaches the base Cull.
                var traits = horizontalData[0].Traits;
                var monotonicity = MonotonicityTrait.GetMonotonicity(traits);
                if (monotonicity != NationalInstruments.DataInfrastructure.Monotonicity.NonMonotonic)
                {
                    return data;
                }

                return base.Cull(data, horizontalIndices, verticalIndices);
            }

            protected override DataOperationObject ReduceOperation(DataOperationObject other)
            {
                // Returns null for operations not nested in DataCulling and wins over
                // PreservePoints; otherwise it yields the other strategy, so with None the result
                // is None and with itself it is itself.
                return other.GetType().DeclaringType != typeof(DataCulling) ? null :
                       other is PreservePointsImpl ? this :
                       other;
            }

            protected override IList<Range<int>> GetCullRanges(
                RelativeDataCollection horizontalData,
                RelativeDataCollection verticalData)
            {
                return GetRemoveRanges(new ValueTester(horizontalData, verticalData));
            }

            /// <summary>
            /// Stateful tester that keeps the status of the index being tested and of the index
            /// after it, so its results are only right when IsInvalidValue is called once per index
            /// from Size - 1 down to 0.
            /// </summary>
            private sealed class ValueTester : IValueTester
            {
                /// <summary>
                /// Declaration order matters because statuses are compared with &lt;, &lt;= and
                /// &gt;: Invalid and OutOfRange are the removable states, and Connected and InRange
                /// are the kept ones. Invalid means all values are NaN, and Connected marks an
                /// out-of-range point kept for a visible segment.
                /// </summary>
                [SuppressMessage("Microsoft.Design", "CA1717:Only FlagsAttribute enums should have plural names", Justification = "'Status' is not plural.")]
                private enum CullStatus : byte
                {
                    Invalid,
                    OutOfRange,
                    Connected,
                    InRange
                }

                private readonly RelativeDataCollection _horizontalData;
                private readonly RelativeDataCollection _verticalData;

                /// <summary>
                /// Status of the index passed to the next IsInvalidValue call; the previous call
                /// may already have raised it to Connected.
                /// </summary>
                private CullStatus _currentStatus;
                /// <summary>
                /// Final status of the index after the current one; it starts as Invalid because
                /// the last index has no successor.
                /// </summary>
                private CullStatus _nextStatus;

                public ValueTester(
                    RelativeDataCollection horizontalData,
                    RelativeDataCollection verticalData)
                {
                    _horizontalData = horizontalData;
                    _verticalData = verticalData;
                    // Seeds the state with the last index, which is the first one tested.
                    _currentStatus = GetPointCullStatus(horizontalData, verticalData, horizontalData.Size - 1);
                    _nextStatus = CullStatus.Invalid;
                }

                public int Size
                {
                    get { return _horizontalData.Size; }
                }

                public bool IsInvalidValue(int valueIndex)
                {
                    // Status of the neighbour at valueIndex - 1. Index 0 has none and uses
                    // Invalid, which also blocks the segment test towards it.
                    var previousStatus = valueIndex == 0 ? CullStatus.Invalid :
                                         GetPointCullStatus(_horizontalData, _verticalData, valueIndex - 1);
                    // Only plain out-of-range points are checked for connections; InRange and
                    // Connected points are kept, and all-NaN points are dropped.
                    if (_currentStatus == CullStatus.OutOfRange)
                    {
                        GetConnectedStatus(_horizontalData, _verticalData, valueIndex, ref previousStatus, ref _currentStatus, _nextStatus);
                    }

                    // Only drop values that are completely out of range.
                    var isInvalid = _currentStatus <= CullStatus.OutOfRange;

                    // Moves the window back one index: the current status becomes the successor's,
                    // and the previous one, possibly raised to Connected, becomes the next current
                    // status.
                    _nextStatus = _currentStatus;
                    _currentStatus = previousStatus;
                    return isInvalid;
                }

                /// <summary>
                /// Classifies one axis at an index over all its series, stopping at the first value
                /// inside VisibleRange. [NaN, NaN] gives Invalid, [NaN, 2] with 2 outside gives
                /// OutOfRange, and [NaN, 2, 0.5] with 0.5 inside gives InRange. No series at all
                /// gives Invalid.
                /// </summary>
                private static CullStatus GetValueCullStatus(RelativeDataCollection data, int index)
                {
                    var allOutOfRange = true;
                    var allNaNs = true;

                    for (var i = 0;
                        i < data.Count &&
                        allOutOfRange;
                        i++)
                    {
                        var value = data[i][index];
                        allNaNs &= double.IsNaN(value);
                        allOutOfRange = allNaNs || !VisibleRange.Contains(value);
                    }

                    return allNaNs ? CullStatus.Invalid :
                           allOutOfRange ? CullStatus.OutOfRange :
                           CullStatus.InRange;
                }

                private static CullStatus GetPointCullStatus(
                    RelativeDataCollection horizontalData,
                    RelativeDataCollection verticalData,
                    int index)
                {
                    // A point is InRange only when both axes are; otherwise the horizontal status
                    // is used, so all-NaN horizontal values make the point Invalid whatever its
                    // vertical values are.
                    var status = GetValueCullStatus(horizontalData, index);
                    return status > CullStatus.OutOfRange ?
                           GetValueCullStatus(verticalData, index) :
                           status;
                }

                /// <summary>
                /// Raises an out-of-range point to Connected, trying three cases in order. First,
                /// either neighbour is in range. Second, the segment from index - 1 is visible,
                /// which also raises the previous point. Third, the segment to index + 1 is
                /// visible; this is needed when the next point was raised by the first case, which
                /// returns before testing the segment back to this point.
                /// </summary>
                private static void GetConnectedStatus(
                    RelativeDataCollection horizontalData,
                    RelativeDataCollection verticalData,
                    int index,
                    ref CullStatus previousStatus,
                    ref CullStatus currentStatus,
                    CullStatus nextStatus)
                {
                    if (previousStatus == CullStatus.InRange || nextStatus == CullStatus.InRange)
                    {
                        // Line is connected to point that is in range.
                        currentStatus = CullStatus.Connected;
                        return;
                    }

                    if (previousStatus > CullStatus.Invalid &&
                        FormsVisibleLine(horizontalData, verticalData, index - 1))
                    {
                        currentStatus = CullStatus.Connected;
                        if (previousStatus < CullStatus.Connected)
                        {
                            // If the previous point also has that same visible line
                            // (the current point now becomes known by the next iteration)
                            // then the previous point should be preserved.
                            previousStatus = CullStatus.Connected;
                        }
                    }
                    else if (nextStatus == CullStatus.Connected &&
                        FormsVisibleLine(horizontalData, verticalData, index))
                    {
                        currentStatus = CullStatus.Connected;
                    }
                }

                /// <summary>
                /// Tests whether the segment from index to index + 1 crosses the visible area, for
                /// each pairing of a horizontal series with a vertical series, and stops at the
                /// first visible pairing.
                /// </summary>
                private static bool FormsVisibleLine(
                    RelativeDataCollection horizontalData,
                    RelativeDataCollection verticalData,
                    int index)
                {
                    var isVisible = false;
                    var nextIndex = index + 1;
                    for (var xSeries = 0; !isVisible && xSeries < horizontalData.Count; xSeries++)
                    {
                        var x0 = horizontalData[xSeries][index];
                        var x1 = horizontalData[xSeries][nextIndex];
                        for (var ySeries = 0; !isVisible && ySeries < verticalData.Count; ySeries++)
                        {
                            var y0 = verticalData[ySeries][index];
                            var y1 = verticalData[ySeries][nextIndex];

                            // A vertical segment, or one with an infinite y, is tested as a span
                            // across zero at position x0. A horizontal segment, or one with an
                            // infinite x, is tested the same way with the axes swapped.
                            if (MathUtility.AreClose(x0, x1) || double.IsInfinity(y0) || double.IsInfinity(y1))
                            {
                                isVisible = IsStraightLineVisible(x0, y0, y1);
                            }
                            else if (MathUtility.AreClose(y0, y1) || double.IsInfinity(x0) || double.IsInfinity(x1))
                            {
                                isVisible = IsStraightLineVisible(y0, x0, x1);
                            }
                            else
                            {
                                OrderAndCap(x0, x1, out var minimumX, out var maximumX);
                                OrderAndCap(y0, y1, out var minimumY, out var maximumY);

                                // Calculate the line coefficients.
                                var deltaYdx = (y1 - y0) / (x1 - x0);
                                // m is the y intercept of y = deltaYdx * x + m. For example, (x0,
                                // y0) = (-1, 0.5) and (x1, y1) = (0.5, 2) give deltaYdx = 1.5 /
                                // 1.5 = 1 and m = 0.5 + 1 = 1.5.
                                var m = y0 - deltaYdx * x0;

                                // Find x values for transitions to range boundaries.
                                var yXMinimum = m;
                                // The boundary lines x = 0, x = 1, y = 0 and y = 1 are hard-coded.
                                // These four values are y at x = 0 and x = 1 and x at y = 0 and y
                                // = 1, which for the example above are 1.5, 2.5, -1.5 and -0.5.
                                var yXMaximum = deltaYdx + m;
                                var xYMinimum = (0.0 - m) / deltaYdx;
                                var xYMaximum = (1.0 - m) / deltaYdx;

                                // Check all values for it being within the current line portion.
                                isVisible = yXMinimum >= minimumY && yXMinimum <= maximumY
                                    || yXMaximum >= minimumY && yXMaximum <= maximumY
                                    || xYMinimum >= minimumX && xYMinimum <= maximumX
                                    || xYMaximum >= minimumX && xYMaximum <= maximumX;
                            }
                        }
                    }

                    return isVisible;
                }

                private static bool IsStraightLineVisible(
                    double reference,
                    double v0,
                    double v1)
                {
                    // True only when v0 and v1 lie on opposite sides of zero and reference is
                    // inside VisibleRange. For example, v0 = -2 and v1 = 3 give true, v0 = 2 and
                    // v1 = 3 give false, and v0 = 0 gives true only for a negative v1.
                    return v0 < 0.0
                        ? v1 > 0.0 && VisibleRange.Contains(reference)
                        : v1 < 0.0 && VisibleRange.Contains(reference);
                }

                /// <summary>
                /// Sorts the two values into minimum and maximum, then adjusts them against
                /// VisibleRange.Minimum and VisibleRange.Maximum before FormsVisibleLine compares
                /// the boundary crossings with them.
                /// </summary>
                private static void OrderAndCap(
                    double left,
                    double right,
                    out double minimum,
                    out double maximum)
                {
                    if (left <= right)
                    {
                        minimum = left;
                        maximum = right;
                    }
                    else
                    {
                        minimum = right;
                        maximum = left;
                    }

                    MathUtility.UseIfLarger(VisibleRange.Minimum, ref minimum);
                    MathUtility.UseIfSmaller(VisibleRange.Maximum, ref maximum);
                }
            }

            public static readonly PreserveLinesImpl Instance = new PreserveLinesImpl();
        }

        /// <summary>
        /// Gets an instance of the PreserveLines culling strategy.
        /// </summary>
        public static DataCulling PreserveLines
        {
            get { return PreserveLinesImpl.Instance; }
        }
        #endregion

        #region PreserveAreas

        /// <summary>
        /// Returns the None strategy, so no data is removed for areas.
        /// </summary>
        internal static DataCulling PreserveAreas
        {
            get { return NoneImpl.Instance; }
        }

        #endregion

        #region PreserveJoinedAreass

        /// <summary>
        /// Also backed by the None strategy.
        /// </summary>
        internal static DataCulling PreserveJointedAreas
        {
            get { return NoneImpl.Instance; }
        }

        #endregion
        #endregion

        #region DataCulling Members

        /// <inheritdoc/>
        public sealed override Type UnderlyingType
        {
            // Sealed here, so every nested strategy reports DataCulling as its type.
            get { return typeof(DataCulling); }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        public virtual RelativeDataCollection Cull(
            RelativeDataCollection data,
            IList<int> horizontalIndices,
            IList<int> verticalIndices)
        {
            RelativeDataCollection horizontalData;
            RelativeDataCollection verticalData;
            // When GetCoordinateData cannot provide horizontal and vertical collections, the data
            // is returned as is.
            if (!GetCoordinateData(data, horizontalIndices, verticalIndices, out horizontalData, out verticalData))
            {
                return data;
            }

            var cullRanges = GetCullRanges(horizontalData, verticalData);

            return RemoveBufferRanges(data, cullRanges, true);
        }

        #endregion

        /// <summary>
        /// Writes an info message for a plot whose data is all out of range; it does nothing for an
        /// empty buffer or when info logging is off.
        /// </summary>
        internal static void LogCulledPlot(IBuffer referenceBuffer)
        {
            if (referenceBuffer.Size == 0 || !Log.IsInfoEnabled)
            {
                return;
            }

            // The plot number comes from the buffer's "Index" trait, and -1 is logged when that
            // trait is absent.
            var plotIndex = MathUtility.GetIntegerTrait(referenceBuffer.Traits, "Index") ?? -1;
            Log.Info(LogCategory, "All data for plot {0} is out of range.", plotIndex);
        }
    }
}
