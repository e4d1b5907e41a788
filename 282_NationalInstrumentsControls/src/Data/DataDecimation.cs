using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Converters;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Factory for decimation plug-ins.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<DataDecimation>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class DataDecimation : DataOperationObject
    {        
        /// <summary>
        /// Returns a no decimation operation.
        /// </summary>
        public static DataDecimation None => NoneImpl.Instance;

        /// <summary>
        /// Returns a decimation plugin that can decimate waveforms.
        /// </summary>
        public static DataDecimation Linear => LinearImpl.Instance;

        /// <summary>
        /// Returns a decimation plugin that can decimate coordinates if they are co-located.
        /// </summary>
        public static DataDecimation CoLocated => CoLocatedImpl.Global;
	
		/// <summary>
		/// Returns a decimation plugin that can decimate coordinates if they are co-located and contiguous (i.e. they are on the same piece).
		/// </summary>
		public static DataDecimation CoLocatedContiguous => CoLocatedImpl.Contiguous;


        /// <summary>
        /// The underlying type of a decimation operation. This is <see cref="DataDecimation"/>.
        /// </summary>
        public sealed override Type UnderlyingType => typeof(DataDecimation);

        /// <summary>
        /// Applies decimation.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="horizontalIndices">Indices for the pieces to be considered horizontal data.</param>
        /// <param name="verticalIndices">Indices for the pieces to be considered vertical data.</param>
        /// <param name="screenSize">The device-independent screen size to decimate for.</param>
        /// <returns>The decimated data.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        public RelativeDataCollection Decimate(RelativeDataCollection data, IList<int> horizontalIndices, IList<int> verticalIndices, Size screenSize)
        {
            var screenSizeIsValid = screenSize.Width >= 1.0 && screenSize.Height >= 1.0 && screenSize.Width * screenSize.Height <= int.MaxValue;
            DalneLix.GuardParam(screenSize, "screenSize").Satisfies(
                screenSizeIsValid, "Size must be at least one and have an area no more than the maximum value of Int32.");

            if (!ValidateCoordinateData(data, horizontalIndices, verticalIndices))
            {
                return data;
            }

            var screenWidthInPixels = (int)Math.Ceiling(screenSize.Width);
            var screenHeightInPixels = (int)Math.Ceiling(screenSize.Height);
            var decimated = DecimateCore(data, horizontalIndices, verticalIndices, screenWidthInPixels, screenHeightInPixels);
            DalneLix.NotNull(
                DalneLix.GuardValue(decimated, Name + ".DecimateCore")).Satisfies(
                decimated.Count == data.Count, "DecimateCore changed data count from {0} to {1}.", data.Count, decimated.Count);

            return decimated;
        }

        /// <summary>
        /// Applies decimation and may return a new instance containing the decimated data.
        /// </summary>
        /// <remarks>When creating new instances, care should be taken to only return something if the output
        /// data will be smaller than the input data.</remarks>
        /// <param name="data">The data.</param>
        /// <param name="horizontalIndices">Indices for the pieces to be considered horizontal data.</param>
        /// <param name="verticalIndices">Indices for the pieces to be considered vertical data.</param>
        /// <param name="screenWidth">The device-independent screen width to decimate for.</param>
        /// <param name="screenHeight">The device-independent screen height to decimate for.</param>
        /// <returns>
        /// Decimated data if proper, otherwise, the input data.
        /// </returns>
        protected virtual RelativeDataCollection DecimateCore(RelativeDataCollection data, IList<int> horizontalIndices, IList<int> verticalIndices, int screenWidth, int screenHeight)
        {
            return data;
        }

        /// <summary>
        /// Applies decimation.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="horizontalIndices">Indices for the pieces to be considered horizontal data.</param>
        /// <param name="verticalIndices">Indices for the pieces to be considered vertical data.</param>
        /// <param name="horizontalMapper">Mapper for huge data, required.</param>
        /// <param name="screenSize">The device-independent screen size to decimate for.</param>
        /// <returns>The decimated data.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        public BufferCollection Decimate(
            BufferCollection data, 
            IList<int> horizontalIndices, 
            IList<int> verticalIndices, 
            IRangeDataMapper horizontalMapper, 
            Size screenSize)
        {
            return Decimate(data, horizontalIndices, verticalIndices, horizontalMapper, null, screenSize);
        }

        /// <summary>
        /// Applies decimation.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="horizontalIndices">Indices for the pieces to be considered horizontal data.</param>
        /// <param name="verticalIndices">Indices for the pieces to be considered vertical data.</param>
        /// <param name="horizontalMapper">Mapper for huge data, required.</param>
        /// <param name="verticalMapper">Mapper for huge data, optional, required for multi-dimensional decimation.</param>
        /// <param name="screenSize">The device-independent screen size to decimate for.</param>
        /// <returns>The decimated data.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        public BufferCollection Decimate(
            BufferCollection data,
            IList<int> horizontalIndices,
            IList<int> verticalIndices,
            IRangeDataMapper horizontalMapper,
            IRangeDataMapper verticalMapper,
            Size screenSize)
        {
            var screenSizeIsValid = screenSize.Width >= 1.0 && screenSize.Height >= 1.0 && screenSize.Width * screenSize.Height <= int.MaxValue;
            DalneLix.GuardParam(screenSize, "screenSize").Satisfies(
                screenSizeIsValid, "Size must be at least one and have an area no more than the maximum value of Int32.");

            DalneLix.NotEmpty(
                DalneLix.NotNull(DalneLix.GuardParam(data, "data"))).Satisfies(
                data.All(buffer => buffer.Size == data[0].Size), "All buffers must have the same size.");
            GuardIndices(horizontalIndices, "horizontalIndices", data.Count, Default<int>.EmptyArray);
            GuardIndices(verticalIndices, "verticalIndices", data.Count, horizontalIndices);
            DalneLix.NotNull(DalneLix.GuardParam(horizontalMapper, "horizontalMapper"));

            if (data[0].Size == 0)
            {
                return data;
            }

            var screenWidthInPixels = (int)Math.Ceiling(screenSize.Width);
            var screenHeightInPixels = (int)Math.Ceiling(screenSize.Height);
            var decimated = DecimateCore(data, horizontalIndices, verticalIndices, horizontalMapper, verticalMapper, screenWidthInPixels, screenHeightInPixels);
            DalneLix.NotNull(
                DalneLix.GuardValue(decimated, Name + ".DecimateCore")).Satisfies(
                decimated.Count == data.Count, "DecimateCore changed data count from {0} to {1}.", data.Count, decimated.Count);

            return decimated;
        }

        /// <summary>
        /// Applies decimation and may return a new instance containing the decimated data.
        /// </summary>
        /// <remarks>When creating new instances, care should be taken to only return something if the output
        /// data will be smaller than the input data.</remarks>
        /// <param name="data">The data.</param>
        /// <param name="horizontalIndices">Indices for the pieces to be considered horizontal data.</param>
        /// <param name="verticalIndices">Indices for the pieces to be considered vertical data.</param>
        /// <param name="horizontalMapper">Mapper for huge data, required.</param>
        /// <param name="verticalMapper">Mapper for huge data, optional, required for multi-dimensional decimation.</param>
        /// <param name="screenWidth">The device-independent screen width to decimate for.</param>
        /// <param name="screenHeight">The device-independent screen height to decimate for.</param>
        /// <returns>
        /// Decimated data if proper, otherwise, the input data.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        protected virtual BufferCollection DecimateCore(
            BufferCollection data,
            IList<int> horizontalIndices,
            IList<int> verticalIndices,
            IRangeDataMapper horizontalMapper,
            IRangeDataMapper verticalMapper,
            int screenWidth,
            int screenHeight)
        {
            return data;
        }

        internal readonly ScopedFlag DisableMinimumDecimationDensity = new ScopedFlag("Disable Minimum Decimation Density");

        protected DataDecimation()
        {
        }

        /// <summary>
        /// Based on testing, the value below shows up as the minimum valuesPerPixel such that there are no discernible
        /// difference in the resulting display for a linear waveform. Or in other words if we aggregate less than this
        /// value there is a discernible different in the display. We err on the side of quality at the expense of 
        /// performance.
        /// </summary>
        public static readonly double MinimumLinearValuesPerPixel = 5;

        /// <summary>
        /// How much data should be decimated up front before we attempt to balance out the decimation
        /// using more threads when possible; this number was selected based on performance experiments;
        /// if we get more evidence we can increase the number.
        /// </summary>
        public static int MinimumLinearDataParallelization { get; set; } = 100000;

        private sealed class NoneImpl : DataDecimation
        {
            public static readonly NoneImpl Instance = new NoneImpl();

            private NoneImpl()
            {
                // Prevent users from instantiating this type directly.
            }

            public override string Name => "None";

            protected override DataOperationObject ReduceOperation(DataOperationObject other)
            {
                return other.GetType().DeclaringType != typeof(DataDecimation) ? null : this;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
        internal sealed class LinearImpl : DataDecimation
        {
            private const int DecimatedValuesPerPixel = 4;
            public static readonly LinearImpl Instance = new LinearImpl();

            public override string Name => "Linear";

            [SuppressMessage("Microsoft.Design", "CA1812:DataDecimation.LinearImpl.IntervalBufferDecimator<TX, TXOffset, TXOperations, TY, TYOperations> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
            private sealed class IntervalBufferDecimator<TX, TXOffset, TXOperations, TY, TYOperations>
                where TXOperations : struct, IOpComparison<TX>, IOpNumeric<TX>, IOpRatio<TXOffset>, IOpScalarMultiplication<TX>, IOpAddition<TX, TXOffset>, IOpSubtraction<TX, TXOffset>
                where TYOperations : struct, IOpComparison<TY>, IOpNumeric<TY>, IOpBounded<TY>
            {
                private static readonly IOpConversion<TXOffset, double> _converter = DataTypeDescriptors.GetConverter<TXOffset, double>();

                private readonly Buffer<TX> _xData;
                private readonly Buffer<TY> _yData;
                private readonly int _pixelCount;
                private readonly double _indicesPerPixel;
                private readonly SequenceInfo _intervalInfo;
                private readonly double _indexAtPixelZeroStart;
                private readonly bool _findExtremesAcrossAllValues;
                private readonly Buffer<TY>.ArrayDataStoreIndexer? _yDataIndexer;

                [ThreadStatic]
                private static List<PixelRangeInfo> _pixelRangeInfos;
                [ThreadStatic]
                private static List<TX> _xDecimatedList;
                [ThreadStatic]
                private static List<TY> _yDecimatedList;
                [ThreadStatic]
                private static ResizableArray<Pair<List<TX>, List<TY>>> _aggregateDataThreadLocal;

                private struct PixelRangeInfo
                {
                    public int Start { get; }
                    public int NextStart { get; }
                    public bool FindExtremes { get; }
                    public ResizableArray<Pair<List<TX>, List<TY>>> AggregateData { get; }
                    public PixelRangeInfo(int start, int nextStart, bool findExtremes, ResizableArray<Pair<List<TX>, List<TY>>> aggregateDataThreadLocal)
                    {
                        Start = start;
                        NextStart = nextStart;
                        FindExtremes = findExtremes;
                        AggregateData = aggregateDataThreadLocal;
                    }
                }

                public IntervalBufferDecimator(BufferCollection data, Range<TX> xRange, int pixelCount, double indicesPerPixel, SequenceInfo intervalInfo)
                {
                    _xData = (Buffer<TX>)data[0];
                    _yData = (Buffer<TY>)data[1];
                    _pixelCount = pixelCount;
                    _indicesPerPixel = indicesPerPixel;
                    _intervalInfo = intervalInfo;

                    _indexAtPixelZeroStart = GetIndexAtPixelZeroStart<TX, TXOffset, TXOperations>(xRange, _xData[0], (TXOffset)intervalInfo.Interval);
                    _findExtremesAcrossAllValues = MathUtility.HasBooleanTrait(_yData.Traits, BufferExtensions.FindExtremesAcrossAllValues);
                    _yDataIndexer = _yData.TryGetArrayIndexer();
                }

                public BufferCollection Decimate()
                {
                    InitializePerThreadFields();

                    DecimatePixelRanges();

                    UpdateDecimatedLists();

                    return GetDecimatedBuffers();
                }

                private void DecimatePixelRanges()
                {
                    CalculatePixelRanges();
                    _aggregateDataThreadLocal.Count = _pixelRangeInfos.Count;

                    var parallelizationMinimum = 1 + (int)_indicesPerPixel;
                    MathUtility.UseIfLarger(MinimumLinearDataParallelization, ref parallelizationMinimum);

                    if (_xData.Size < parallelizationMinimum || _pixelRangeInfos.Count < 2)
                    {
                        for (var i = 0; i < _pixelRangeInfos.Count; i++)
                        {
                            var rangeInfo = _pixelRangeInfos[i];
                            DecimatePixelRange(rangeInfo, i);
                        }
                    }
                    else
                    {
                        Parallel.ForEach(_pixelRangeInfos, (rangeInfo, state, index) =>
                        {
                            DecimatePixelRange(rangeInfo, (int)index);
                        });
                    }
                }

                private void UpdateDecimatedLists()
                {
                    InitializeDecimatedLists();

                    var decimatedPixelRangeCount = _aggregateDataThreadLocal.Count;
                    for (var pixelRangeIndex = 0; pixelRangeIndex < decimatedPixelRangeCount; pixelRangeIndex++)
                    {
                        var rangeInfo = (_aggregateDataThreadLocal.Array)[pixelRangeIndex];
                        _xDecimatedList.AddRange(rangeInfo.Item1);
                        _yDecimatedList.AddRange(rangeInfo.Item2);
                    }
                    Array.Clear(_aggregateDataThreadLocal.Array, 0, decimatedPixelRangeCount);
                }

                private BufferCollection GetDecimatedBuffers()
                {
                    var xBuffer = BufferPool.Default.GetBuffer(_xDecimatedList, _xData.Unit);
                    var yBuffer = BufferPool.Default.GetBuffer(_yDecimatedList, _yData.Unit);

                    xBuffer.Traits.UnionWith(_xData.Traits.RemoveSequenceTraits(false, true));
                    xBuffer.Traits.Add(MonotonicityTrait.GetTrait(TraitScope.StreamScope, _intervalInfo.Monotonicity, false));

                    yBuffer.Traits.UnionWith(_yData.Traits.RemoveSequenceTraits(false, true));

                    return new BufferCollection(xBuffer, yBuffer);
                }

                private void DecimatePixelRange(PixelRangeInfo rangeInfo, int index)
                {
                    var xDecimated = new List<TX>(DecimatedValuesPerPixel);
                    var yDecimated = new List<TY>(DecimatedValuesPerPixel);
                    ComputeEnterExtremesExit(rangeInfo, xDecimated, yDecimated);
                    rangeInfo.AggregateData.Array[index] = Create.Pair(xDecimated, yDecimated);
                }

                private int GetDecimatedPowerOfTwoValueCount()
                {
                    return MathUtility.NextHighestPowerOfTwo((_pixelCount + 2) * DecimatedValuesPerPixel);
                }

                private void CalculatePixelRanges()
                {
                    _pixelRangeInfos.Clear();

                    var first = 0;
                    var bufferStart = 0;
                    var joinSearchIndex = -1;
                    var joinIndices = _intervalInfo.JoinIndices.ToList();
                    var intervalStart = joinIndices.GetNextIndexValue(ref joinSearchIndex, 1);
                    var pieceIntervalInPixels = double.NaN;
                    var indexAdjustment = 0.0;
                    var ops = default(TXOperations);
                    for (var pixel = 0; pixel <= _pixelCount; pixel++)
                    {
                        var next = GetNextStart(indexAdjustment, pixel, bufferStart);
                        while (intervalStart != -1 && intervalStart <= next)
                        {
                            if (double.IsNaN(pieceIntervalInPixels))
                            {
                                pieceIntervalInPixels = Convert((TXOffset)_intervalInfo.Interval);
                            }
                            var intervalInPixels = Convert(ops.Difference(_xData[intervalStart], _xData[intervalStart - 1]));
                            indexAdjustment += (pieceIntervalInPixels - intervalInPixels) / pieceIntervalInPixels;
                            next = GetNextStart(indexAdjustment, pixel, intervalStart);
                            bufferStart = intervalStart;
                            intervalStart = joinIndices.GetNextIndexValue(ref joinSearchIndex, -1);
                        }

                        var findExtremes = true;
                        if (!_findExtremesAcrossAllValues && (pixel == 0 && next > 0))
                        {
                            first = next - 1;
                            findExtremes = false;
                        }
                        if (next <= first)
                        {
                            continue;
                        }
                        _pixelRangeInfos.Add(new PixelRangeInfo(first, next, findExtremes, _aggregateDataThreadLocal));
                        first = next;
                    }
                    if (first >= _yData.Size)
                    {
                        return;
                    }
                    var findExtremesLast = _findExtremesAcrossAllValues ? _yData.Size : first + 1;
                    _pixelRangeInfos.Add(new PixelRangeInfo(first, findExtremesLast, true, _aggregateDataThreadLocal));
                }

                private int GetNextStart(double indexAdjustment, int pixel, int lastJoinIndex)
                {
                    return (int)Math.Ceiling(_indexAtPixelZeroStart + indexAdjustment + _indicesPerPixel * pixel).Clamp((double)lastJoinIndex, (double)_yData.Size);
                }

                private static double GetIndexAtPixelZeroStart<TData, TOffset, TOperations>(Range<TData> axisRange, TData start, TOffset interval)
                    where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>, IOpSubtraction<TData, TOffset>, IOpRatio<TOffset>, IOpScalarMultiplication<TData>, IOpAddition<TData, TOffset>
                {
                    var ops = default(TOperations);
                    double safeAdjustment;
                    var safeRangeSpan = GetSafeRangeSpan<TData, TOffset, TOperations>(axisRange.Minimum, start, out safeAdjustment);
                    return -1.0 * ops.Ratio(safeRangeSpan, interval) * safeAdjustment;
                }

                private static double Convert(TXOffset value)
                {
                    double result;
                    _converter.TryConvert(value, out result);
                    return result;
                }

                private void InitializeDecimatedLists()
                {
                    _xDecimatedList.Clear();
                    _yDecimatedList.Clear();

                    var poweredOfTwoValueCount = GetDecimatedPowerOfTwoValueCount();
                    if(_xDecimatedList.Capacity < poweredOfTwoValueCount || _xDecimatedList.Capacity >= poweredOfTwoValueCount * 16)
                    {
                        _xDecimatedList.Capacity = poweredOfTwoValueCount;
                        _yDecimatedList.Capacity = poweredOfTwoValueCount;
                    }
                }

                private void InitializePerThreadFields()
                {
                    if (_pixelRangeInfos == null)
                    {
                        _pixelRangeInfos = new List<PixelRangeInfo>();
                        _aggregateDataThreadLocal = new ResizableArray<Pair<List<TX>, List<TY>>>(0);
                        _xDecimatedList = new List<TX>();
                        _yDecimatedList = new List<TY>();
                    }
                }

                private void ComputeEnterExtremesExit(PixelRangeInfo rangeInfo, List<TX> xDecimated, List<TY> yDecimated)
                {
                    if(typeof(TY) == typeof(double) && typeof(TX) == typeof(double))
                    {
                        var xList = (List<double>)(object)xDecimated;
                        var yList = (List<double>)(object)yDecimated;
                        var xBuffer = (Buffer<double>)(object)_xData;
                        if(_yDataIndexer != null)
                        {
                            var yIndexer = (Buffer<double>.ArrayDataStoreIndexer)(object)_yDataIndexer.GetValueOrDefault();
                            ComputeEnterExtremesExitCore(yIndexer, xBuffer, rangeInfo, xList, yList);
                        }
                        else
                        {
                            ComputeEnterExtremesExitCore((Buffer<double>)(object)_yData, xBuffer, rangeInfo, xList, yList);
                        }
                    }
                    else
                    {
                        var xList = (List<TX>)(object)xDecimated;
                        var yList = (List<TY>)(object)yDecimated;
                        var xBuffer = (Buffer<TX>)(object)_xData;
                        if(_yDataIndexer != null)
                        {
                            var yIndexer = _yDataIndexer.GetValueOrDefault();
                            ComputeEnterExtremesExitCore(yIndexer, xBuffer, rangeInfo, xList, yList);
                        }
                        else
                        {
                            ComputeEnterExtremesExitCore((Buffer<TY>)(object)_yData, xBuffer, rangeInfo, xList, yList);
                        }
                    }
                }

                #region Raw

                private static bool IsSpecialValue(double y)
                {
                    return double.IsInfinity(y) || double.IsNaN(y);
                }

                private static bool IsSpecialValue(TY y)
                {
                    var ops = default(TYOperations);
                    return ops.IsInfinite(y) || !ops.IsDefined(y);
                }

                private static void ComputeEnterExtremesExitCore(Buffer<double>.ArrayDataStoreIndexer yData, Buffer<double> xData, PixelRangeInfo rangeInfo, List<double> xDecimated, List<double> yDecimated)
                {
                    var first = rangeInfo.Start;
                    while (first < rangeInfo.NextStart)
                    {
                        var firstValue = new IndexValue<double>(first, yData[first]);

                        Append(firstValue, IndexValue<double>.Invalid, xData, xDecimated, yDecimated);

                        if (!rangeInfo.FindExtremes || IsSpecialValue(firstValue.YValue))
                        {
                            first = firstValue.Index + 1;
                            continue;
                        }

                        IndexValue<double> min, max, last;
                        if (!TryGetFastMinAndMaxAndLast(firstValue, rangeInfo.NextStart, yData, out min, out max, out last))
                        {
                            GetMinAndMaxAndLastWithSpecialValues(firstValue, rangeInfo.NextStart, yData, out min, out max, out last);
                        }

                        if (max.Index < min.Index)
                        {
                            Pair.Swap(ref max, ref min);
                        }
                        Append(min, firstValue, xData, xDecimated, yDecimated);
                        Append(max, min, xData, xDecimated, yDecimated);
                        Append(last, max, xData, xDecimated, yDecimated);
                        first = last.Index + 1;
                    }
                }

                private static bool TryGetFastMinAndMaxAndLast(IndexValue<double> first, int nextStart, Buffer<double>.ArrayDataStoreIndexer yData, out IndexValue<double> extreme1, out IndexValue<double> extreme2, out IndexValue<double> last)
                {
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (yValue > extreme1.YValue)
                        {
                            extreme1 = new IndexValue<double>(i, yValue);
                        }
                        else if (!(yValue >= extreme2.YValue))
                        {
                            extreme2 = new IndexValue<double>(i, yValue);
                            if (double.IsNaN(yValue))
                            {
                                // For the sake of fast float decimation, tolerate NaN, but stop looking for the rest of the extremes
                                break;
                            }
                        }
                    }
                    last = new IndexValue<double>(lastI, yData[lastI]);
                    return !IsSpecialValue(extreme1.YValue) && !IsSpecialValue(extreme2.YValue);
                }

                private static void GetMinAndMaxAndLastWithSpecialValues(IndexValue<double> first, int nextStart, Buffer<double>.ArrayDataStoreIndexer yData, out IndexValue<double> extreme1, out IndexValue<double> extreme2, out IndexValue<double> last)
                {
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (IsSpecialValue(yValue))
                        {
                            lastI = i - 1;
                            break;
                        }
                        if (yValue > extreme1.YValue)
                        {
                            extreme1 = new IndexValue<double>(i, yValue);
                        }
                        else if (yValue < extreme2.YValue)
                        {
                            extreme2 = new IndexValue<double>(i, yValue);
                        }
                    }
                    last = new IndexValue<double>(lastI, yData[lastI]);
                }

                private static void ComputeEnterExtremesExitCore(Buffer<double> yData, Buffer<double> xData, PixelRangeInfo rangeInfo, List<double> xDecimated, List<double> yDecimated)
                {
                    var first = rangeInfo.Start;
                    while (first < rangeInfo.NextStart)
                    {
                        var firstValue = new IndexValue<double>(first, yData[first]);

                        Append(firstValue, IndexValue<double>.Invalid, xData, xDecimated, yDecimated);

                        if (!rangeInfo.FindExtremes || IsSpecialValue(firstValue.YValue))
                        {
                            first = firstValue.Index + 1;
                            continue;
                        }

                        IndexValue<double> min, max, last;
                        if (!TryGetFastMinAndMaxAndLast(firstValue, rangeInfo.NextStart, yData, out min, out max, out last))
                        {
                            GetMinAndMaxAndLastWithSpecialValues(firstValue, rangeInfo.NextStart, yData, out min, out max, out last);
                        }

                        if (max.Index < min.Index)
                        {
                            Pair.Swap(ref max, ref min);
                        }
                        Append(min, firstValue, xData, xDecimated, yDecimated);
                        Append(max, min, xData, xDecimated, yDecimated);
                        Append(last, max, xData, xDecimated, yDecimated);
                        first = last.Index + 1;
                    }
                }

                private static bool TryGetFastMinAndMaxAndLast(IndexValue<double> first, int nextStart, Buffer<double> yData, out IndexValue<double> extreme1, out IndexValue<double> extreme2, out IndexValue<double> last)
                {
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (yValue > extreme1.YValue)
                        {
                            extreme1 = new IndexValue<double>(i, yValue);
                        }
                        else if (!(yValue >= extreme2.YValue))
                        {
                            extreme2 = new IndexValue<double>(i, yValue);
                            if (double.IsNaN(yValue))
                            {
                                // For the sake of fast float decimation, tolerate NaN, but stop looking for the rest of the extremes
                                break;
                            }
                        }
                    }
                    last = new IndexValue<double>(lastI, yData[lastI]);
                    return !IsSpecialValue(extreme1.YValue) && !IsSpecialValue(extreme2.YValue);
                }

                private static void GetMinAndMaxAndLastWithSpecialValues(IndexValue<double> first, int nextStart, Buffer<double> yData, out IndexValue<double> extreme1, out IndexValue<double> extreme2, out IndexValue<double> last)
                {
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (IsSpecialValue(yValue))
                        {
                            lastI = i - 1;
                            break;
                        }
                        if (yValue > extreme1.YValue)
                        {
                            extreme1 = new IndexValue<double>(i, yValue);
                        }
                        else if (yValue < extreme2.YValue)
                        {
                            extreme2 = new IndexValue<double>(i, yValue);
                        }
                    }
                    last = new IndexValue<double>(lastI, yData[lastI]);
                }

                private static void Append(IndexValue<double> pixelDatum, IndexValue<double> previous, Buffer<double> xData, List<double> xDecimated, List<double> yDecimated)
                {
                    if (pixelDatum.Index == previous.Index)
                    {
                        return;
                    }
                    xDecimated.Add(xData[pixelDatum.Index]);
                    yDecimated.Add(pixelDatum.YValue);
                }
                #endregion

                #region Generic

                private static void ComputeEnterExtremesExitCore(Buffer<TY>.ArrayDataStoreIndexer yData, Buffer<TX> xData, PixelRangeInfo rangeInfo, List<TX> xDecimated, List<TY> yDecimated)
                {
                    var first = rangeInfo.Start;
                    while (first < rangeInfo.NextStart)
                    {
                        var firstValue = new IndexValue<TY>(first, yData[first]);

                        Append(firstValue, IndexValue<TY>.Invalid, xData, xDecimated, yDecimated);

                        if (!rangeInfo.FindExtremes || IsSpecialValue(firstValue.YValue))
                        {
                            first = firstValue.Index + 1;
                            continue;
                        }

                        IndexValue<TY> min, max, last;
                        if (!TryGetFastMinAndMaxAndLast(firstValue, rangeInfo.NextStart, yData, out min, out max, out last))
                        {
                            GetMinAndMaxAndLastWithSpecialValues(firstValue, rangeInfo.NextStart, yData, out min, out max, out last);
                        }

                        if (max.Index < min.Index)
                        {
                            Pair.Swap(ref max, ref min);
                        }
                        Append(min, firstValue, xData, xDecimated, yDecimated);
                        Append(max, min, xData, xDecimated, yDecimated);
                        Append(last, max, xData, xDecimated, yDecimated);
                        first = last.Index + 1;
                    }
                }

                private static bool TryGetFastMinAndMaxAndLast(IndexValue<TY> first, int nextStart, Buffer<TY>.ArrayDataStoreIndexer yData, out IndexValue<TY> extreme1, out IndexValue<TY> extreme2, out IndexValue<TY> last)
                {
                    var ops = default(TYOperations);
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (ops.Compare(yValue, extreme1.YValue) > 0)
                        {
                            extreme1 = new IndexValue<TY>(i, yValue);
                        }
                        else if (ops.Compare(yValue, extreme2.YValue) < 0)
                        {
                            extreme2 = new IndexValue<TY>(i, yValue);
                            if (!ops.IsDefined(yValue))
                            {
                                // For the sake of fast float decimation, tolerate NaN, but stop looking for the rest of the extremes
                                break;
                            }
                        }
                    }
                    last = new IndexValue<TY>(lastI, yData[lastI]);
                    return !IsSpecialValue(extreme1.YValue) && !IsSpecialValue(extreme2.YValue);
                }

                private static void GetMinAndMaxAndLastWithSpecialValues(IndexValue<TY> first, int nextStart, Buffer<TY>.ArrayDataStoreIndexer yData, out IndexValue<TY> extreme1, out IndexValue<TY> extreme2, out IndexValue<TY> last)
                {
                    var ops = default(TYOperations);
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (IsSpecialValue(yValue))
                        {
                            lastI = i - 1;
                            break;
                        }
                        if (ops.Compare(yValue, extreme1.YValue) > 0)
                        {
                            extreme1 = new IndexValue<TY>(i, yValue);
                        }
                        else if (ops.Compare(yValue, extreme2.YValue) < 0)
                        {
                            extreme2 = new IndexValue<TY>(i, yValue);
                        }
                    }
                    last = new IndexValue<TY>(lastI, yData[lastI]);
                }

                private static void ComputeEnterExtremesExitCore(Buffer<TY> yData, Buffer<TX> xData, PixelRangeInfo rangeInfo, List<TX> xDecimated, List<TY> yDecimated)
                {
                    var first = rangeInfo.Start;
                    while (first < rangeInfo.NextStart)
                    {
                        var firstValue = new IndexValue<TY>(first, yData[first]);

                        Append(firstValue, IndexValue<TY>.Invalid, xData, xDecimated, yDecimated);

                        if (!rangeInfo.FindExtremes || IsSpecialValue(firstValue.YValue))
                        {
                            first = firstValue.Index + 1;
                            continue;
                        }

                        IndexValue<TY> min, max, last;
                        if (!TryGetFastMinAndMaxAndLast(firstValue, rangeInfo.NextStart, yData, out min, out max, out last))
                        {
                            GetMinAndMaxAndLastWithSpecialValues(firstValue, rangeInfo.NextStart, yData, out min, out max, out last);
                        }

                        if (max.Index < min.Index)
                        {
                            Pair.Swap(ref max, ref min);
                        }
                        Append(min, firstValue, xData, xDecimated, yDecimated);
                        Append(max, min, xData, xDecimated, yDecimated);
                        Append(last, max, xData, xDecimated, yDecimated);
                        first = last.Index + 1;
                    }
                }

                private static bool TryGetFastMinAndMaxAndLast(IndexValue<TY> first, int nextStart, Buffer<TY> yData, out IndexValue<TY> extreme1, out IndexValue<TY> extreme2, out IndexValue<TY> last)
                {
                    var ops = default(TYOperations);
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (ops.Compare(yValue, extreme1.YValue) > 0)
                        {
                            extreme1 = new IndexValue<TY>(i, yValue);
                        }
                        else if (ops.Compare(yValue, extreme2.YValue) < 0)
                        {
                            extreme2 = new IndexValue<TY>(i, yValue);
                            if (!ops.IsDefined(yValue))
                            {
                                // For the sake of fast float decimation, tolerate NaN, but stop looking for the rest of the extremes
                                break;
                            }
                        }
                    }
                    last = new IndexValue<TY>(lastI, yData[lastI]);
                    return !IsSpecialValue(extreme1.YValue) && !IsSpecialValue(extreme2.YValue);
                }

                private static void GetMinAndMaxAndLastWithSpecialValues(IndexValue<TY> first, int nextStart, Buffer<TY> yData, out IndexValue<TY> extreme1, out IndexValue<TY> extreme2, out IndexValue<TY> last)
                {
                    var ops = default(TYOperations);
                    extreme1 = first;
                    extreme2 = first;
                    var lastI = nextStart - 1;
                    for (var i = first.Index + 1; i < nextStart; i++)
                    {
                        var yValue = yData[i];
                        if (IsSpecialValue(yValue))
                        {
                            lastI = i - 1;
                            break;
                        }
                        if (ops.Compare(yValue, extreme1.YValue) > 0)
                        {
                            extreme1 = new IndexValue<TY>(i, yValue);
                        }
                        else if (ops.Compare(yValue, extreme2.YValue) < 0)
                        {
                            extreme2 = new IndexValue<TY>(i, yValue);
                        }
                    }
                    last = new IndexValue<TY>(lastI, yData[lastI]);
                }

                private static void Append(IndexValue<TY> pixelDatum, IndexValue<TY> previous, Buffer<TX> xData, List<TX> xDecimated, List<TY> yDecimated)
                {
                    if (pixelDatum.Index == previous.Index)
                    {
                        return;
                    }
                    xDecimated.Add(xData[pixelDatum.Index]);
                    yDecimated.Add(pixelDatum.YValue);
                }
                #endregion
            }

            private readonly struct IndexValue<TY>
            {
                private const int InvalidIndex = -1;

                public IndexValue(int index, TY yValue)
                {
                    Index = index;
                    YValue = yValue;
                }

                public int Index { get; }
                public TY YValue { get; }

                [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
                public static IndexValue<TY> Invalid => new IndexValue<TY>(InvalidIndex, default(TY));

                public override string ToString()
                {
                    return "Index={0}, YValue={1}".FormatWithCurrentCulture(Index, YValue);
                }
            }

            protected override DataOperationObject ReduceOperation(DataOperationObject other)
            {
                return other.GetType().DeclaringType != typeof(DataDecimation) ? null : 
                       other is CoLocatedImpl ? CoLocatedContiguous : other;
            }

            protected override RelativeDataCollection DecimateCore(
                RelativeDataCollection data,
                IList<int> horizontalIndices,
                IList<int> verticalIndices,
                int screenWidth,
                int screenHeight)
            {
                if (horizontalIndices.Count == 1 && verticalIndices.Count == 1)
                {
                    var xData = data[horizontalIndices[0]];
                    var yData = data[verticalIndices[0]];
                    var monotonicity = MonotonicityTrait.GetMonotonicity(xData.Traits);
                    if (monotonicity != Monotonicity.NonMonotonic)
                    {
                        return DecimateWaveform(data, xData, yData, screenWidth);
                    }
                }

                return data;
            }

            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's complicated.")]
            private RelativeDataCollection DecimateWaveform(RelativeDataCollection data, Buffer<double> xData, Buffer<double> yData, int screenWidth)
            {
                // Compute "enter, extremes, exit" of each piece.
#if DEBUG
                DebugValidatePostMappingDecimationAllowed(data, xData);
#endif
                var dataSize = xData.Size;
                var xIntervalForWholeBuffer = Math.Abs(xData[dataSize - 1] - xData[0]);
                if ((!DisableMinimumDecimationDensity.Value && 
                    (dataSize / MinimumLinearValuesPerPixel) < (screenWidth * xIntervalForWholeBuffer + 3)) ||
                    false.Equals(NamedValueTrait.GetNamedValue(xData.Traits, TraitScope.BufferScope, BufferExtensions.EnablePostMappingDecimation)))
                {
                    return data;
                }

                var estimatedDecimatedBufferSize = GetEstimatedDecimatedBufferSize(screenWidth);
                var decimatedData = new WritableBuffer<double>[data.Count];
                var decimatedIndexers = new WritableBuffer<double>.ArrayDataStoreIndexer[data.Count];
                for (var i = 0; i < decimatedData.Length; i++)
                {
                    var buffer = data[i];
                    var decimated = BufferPool.Default.GetWritableBuffer<double>(estimatedDecimatedBufferSize, buffer.Unit);
                    decimated.Traits.AddRange(buffer.Traits.RemoveSequenceTraits(false, true));
                    decimatedData[i] = decimated;
                    decimatedIndexers[i] = decimated.TryGetArrayIndexer().AssertValue();
                }
                var inverted = xData[0] > xData[xData.Size - 1];

                int first;
                double min, max, firstX;
                if (!inverted)
                {
                    first = 0;
                    min = yData[0];
                    max = min;
                    firstX = xData[0];
                }
                else
                {
                    first = dataSize - 1;
                    min = yData[dataSize - 1];
                    max = min;
                    firstX = xData[dataSize - 1];
                }
                var count = 0;
                var previous = first;
                var minI = first;
                var maxI = first;
                var firstPixelValue = GetWaveformPixelValue(firstX * screenWidth);
                var more = firstPixelValue <= screenWidth;

                var removeLocationsIndexer = GetRemoveLocations(data, inverted);
                var removeLocationIndex = removeLocationsIndexer.SafeCurrent;

                var removeLocations = new List<int>();
                for (var xIndex = 1; xIndex <= dataSize && more; xIndex++)
                {
                    var x = !inverted ? xIndex : dataSize - xIndex - 1;
                    firstX = xIndex < dataSize ? xData[x] : firstX;
                    var firstPixelValueNext = xIndex < dataSize ? GetWaveformPixelValue(firstX * screenWidth) : firstPixelValue - 1;
                    if (firstPixelValueNext == firstPixelValue && removeLocationIndex != x)
                    {
                        var yValue = yData[x];
                        if (yValue < min)
                        {
                            min = yValue;
                            minI = x;
                        }
                        else if (yValue > max)
                        {
                            max = yValue;
                            maxI = x;
                        }
                    }
                    else
                    {
                        var newMinI = minI;
                        var newMaxI = maxI;
                        if (inverted ? newMinI < newMaxI : newMinI > newMaxI)
                        {
                            Pair.Swap(ref newMinI, ref newMaxI);
                        }

                        if (inverted ? first > newMinI : first < newMinI)
                        {
                            UpdateDecimatedData(decimatedIndexers, data, first, ref count);
                        }

                        UpdateDecimatedData(decimatedIndexers, data, newMinI, ref count);
                        if (newMinI != newMaxI)
                        {
                            UpdateDecimatedData(decimatedIndexers, data, newMaxI, ref count);
                        }

                        if (inverted ? previous < newMaxI : previous > newMaxI)
                        {
                            UpdateDecimatedData(decimatedIndexers, data, previous, ref count);
                        }
                        if (removeLocationIndex == x)
                        {
                            removeLocations.Add(count);
                            removeLocationIndex = removeLocationsIndexer.Next();
                        }

                        more = firstPixelValue <= screenWidth;
                        firstPixelValue = firstPixelValueNext;
                        
                        maxI = minI = first = x;
                        if (xIndex < dataSize)
                        {
                            min = max = yData[x];
                        }

                    }
                    previous = x;
                }
                if (removeLocations.Count > 0)
                {
                    decimatedData[0].Traits.Add(new NamedIndicesTrait(new TraitScope(0, count), "Remove Locations", removeLocations));
                }
                return new RelativeDataCollection(decimatedData.Select(decimated =>
                {
                    using (var readableBuffer = decimated.MakeReadable())
                    {
                        return readableBuffer.Slice(0, count);
                    }
                }));
            }

            [Conditional("DEBUG")]
            private static void DebugValidatePostMappingDecimationAllowed(RelativeDataCollection data, Buffer<double> xData)
            {
                var allowPostMappingDecimation = 
                    data.Count > 2 || 
                    MathUtility.HasBooleanTrait(xData.Traits, BufferExtensions.EnablePostMappingDecimation);

                if (!allowPostMappingDecimation && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            private static ListIndexer<int> GetRemoveLocations(RelativeDataCollection data, bool inverted)
            {
                ListIndexer<int> removeLocationsIndexer;
                if (!inverted)
                {
                    removeLocationsIndexer = new ListIndexer<int>(data.GetCullLocations(), int.MaxValue);
                    if (removeLocationsIndexer.Next() == 0)
                    {
                        removeLocationsIndexer.Next();
                    }
                }
                else
                {
                    removeLocationsIndexer =
                        new ListIndexer<int>(data.GetCullLocations().Reverse().ToList<int>(), int.MinValue);
                    if (removeLocationsIndexer.Next() == data.Size)
                    {
                        removeLocationsIndexer.Next();
                    }
                }

                return removeLocationsIndexer;
            }

            private static int GetEstimatedDecimatedBufferSize(int screenWidth)
            {
                return MathUtility.NextHighestPowerOfTwo((screenWidth + 2) * DecimatedValuesPerPixel);
            }

            private static void UpdateDecimatedData(
                WritableBuffer<double>.ArrayDataStoreIndexer[] decimatedData, RelativeDataCollection data, int index, ref int count)
            {
                for (var bufferIndex = 0; bufferIndex < decimatedData.Length; bufferIndex++)
                {
                    var buffer = data[bufferIndex];
                    var decimated = decimatedData[bufferIndex];
                    decimated[count] = buffer[index];
                }
                count++;
            }

            private static int GetWaveformPixelValue(double xPixel)
            {
                return (int)xPixel.Clamp(-1.0, int.MaxValue);
            }

            protected override BufferCollection DecimateCore(
                BufferCollection data,
                IList<int> horizontalIndices,
                IList<int> verticalIndices,
                IRangeDataMapper horizontalMapper,
                IRangeDataMapper verticalMapper,
                int screenWidth,
                int screenHeight)
            {
                BufferCollection result;
                if (IsLinearData(data, horizontalIndices, verticalIndices) && horizontalMapper is ILinearDataMapper)
                {
                    var xData = data[0];
                    var yData = data[1];
                    var xRange = horizontalMapper.GetRange();
                    result = _decimateIntervalBufferMaker.Make(xData.DataType, yData.DataType).Invoke(xData, yData, xRange, screenWidth, DisableMinimumDecimationDensity.Value);
                    if (result != null && result.Count < data.Count)
                    {
                        result = DecimateConstantBuffers(data, verticalIndices, result);
                    }
                }
                else
                {
                    result = null;
                }

                return result ?? base.DecimateCore(data, horizontalIndices, verticalIndices, horizontalMapper, verticalMapper, screenWidth, screenHeight);
            }

            private static readonly IGenericMaker<Func<IBuffer, bool>> _isConstantBufferMaker = GenericMemberUtility.CreateMethodMaker<IBuffer, bool>(
                () => IsConstantBufferCore<double, DoubleDescriptor>(null));

            private static bool IsLinearData(BufferCollection data, IList<int> horizontalIndices, IList<int> verticalIndices)
            {
                if (data.Count != horizontalIndices.Count + verticalIndices.Count)
                {
                    return false;
                }
                if (horizontalIndices.Count != 1 || horizontalIndices[0] != 0)
                {
                    return false;
                }

                var i = 1;
                while (i > 0 && i < verticalIndices.Count)
                {
                    var verticalIndex = verticalIndices[i];
                    var vertical = data[verticalIndex];

                    i = _isConstantBufferMaker.Make(vertical.DataType).Invoke(vertical) ? i + 1 : -1;
                }
                return verticalIndices.Count == i;
            }

            private static BufferCollection DecimateConstantBuffers(BufferCollection data, IList<int> verticalIndices, BufferCollection results)
            {
                var size = results[0].Size;
                var buffers = new IBuffer[data.Count];
                results.CopyTo(buffers, 0);

                for (var i = 1; i < verticalIndices.Count; ++i)
                {
                    var verticalIndex = verticalIndices[i];
                    var resultsIndex = results.Count + i - 1;

                    var vertical = data[verticalIndex];
                    buffers[resultsIndex] = vertical.Slice(0, size);
                }

                return new BufferCollection(buffers);
            }

            private static bool IsConstantBufferCore<T, TOperations>(IBuffer buffer)
                where TOperations : struct, IOpComparison<T>
            {
                var buf = (Buffer<T>)buffer;
                var values = buf.ToArray();
                var ops = default(TOperations);

                if (values.Length == 0)
                {
                    return true;
                }
                if (values.Length == 1)
                {
                    return true;
                }

                var comparand = values[0];
                return Array.TrueForAll(values, value => ops.Compare(comparand, value) == 0);
            }

            private static readonly IGenericMaker<Func<IBuffer, IBuffer, IRange, int, bool, BufferCollection>> _decimateIntervalBufferMaker =
                GenericMemberUtility.CreateMethodMaker<IBuffer, IBuffer, IRange, int, bool, BufferCollection>(
                    () => DecimateIntervalBuffer<double, double, double, DoubleDescriptor, DoubleDescriptor>(null, null, default(Range<double>), 0, false));

            private static Trait RemoveGlobalNonIntervalTraits(Trait trait)
            {
                var namedValueTrait = trait as NamedValueTrait;
                if (namedValueTrait != null &&
                    namedValueTrait.Scope.IsGlobalScope() &&
                    // Always put stride back.
                    namedValueTrait.Name != "Interval" &&
                    namedValueTrait.Name != "Stride" &&
                    namedValueTrait.Name != "New Samples Count" &&
                    namedValueTrait.Name != BufferExtensions.Verifier &&
					namedValueTrait.Name != BufferExtensions.FindExtremesAcrossAllValues)
                {
                    return null;
                }
                return trait;
            }

            private static bool IncludeGlobalNonIntervalTraits(Trait trait)
            {
                if (!trait.Scope.IsGlobalScope())
                {
                    return false;
                }

                var namedValueTrait = trait as NamedValueTrait;
                if (namedValueTrait == null)
                {
                    return true;
                }

                return namedValueTrait.Name != "Interval" && namedValueTrait.Name != "Stride";
            }

            [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
            internal static BufferCollection DecimateIntervalBuffer<TX, TY, TXOffset, TXOperations, TYOperations>(
                Buffer<TX> xData, Buffer<TY> yData, Range<TX> xRange, int pixelCount, bool disableMinimumDecimationDensity)
                where TXOperations : struct, IOpComparison<TX>, IOpNumeric<TX>, IOpScalarMultiplication<TX>, IOpAddition<TX, TXOffset>, IOpSubtraction<TX, TXOffset>, IOpRatio<TXOffset>
                where TYOperations : struct, IOpComparison<TY>, IOpNumeric<TY>, IOpBounded<TY>
            {
                var sequenceInfos = xData.GetSequenceInfos(false);
                if (sequenceInfos.IsEmpty() || sequenceInfos[0].Stride != 1) return null;

                var hasDecimatedBuffer = false;
                var decimatedXPieces = new List<Buffer<TX>>();
                var decimatedYPieces = new List<Buffer<TY>>();
                var removesLocations = new List<int>();
                var index = 0;
                var cullLocationsEnumerator = new ListIndexer<int>(
                    BufferExtensions.GetCullLocations(new IBuffer[] { xData, yData }), xData.Size);
                foreach (var pieceInfo in sequenceInfos)
                {
                    var start = pieceInfo.Scope.StartIndex.AssertValue();
                    if (start > 0 && start == cullLocationsEnumerator.SafeCurrent)
                    {
                        removesLocations.Add(index);
                    }
                    var splits = pieceInfo.Split(cullLocationsEnumerator);
                    for (var splitIndex = 0; splitIndex < splits.Count; splitIndex++)
                    {
                        var split = splits[splitIndex];
                        Buffer<TX> xDecimatedBuffer;
                        Buffer<TY> yDecimatedBuffer;
                        hasDecimatedBuffer |= DecimateIntervalBufferSlice<TX, TY, TXOffset, TXOperations, TYOperations>(
                            xData, yData, xRange, pixelCount, disableMinimumDecimationDensity, split, out xDecimatedBuffer, out yDecimatedBuffer);
                        decimatedXPieces.Add(xDecimatedBuffer);
                        decimatedYPieces.Add(yDecimatedBuffer);

                        index += xDecimatedBuffer.Size;
                        if (splitIndex < splits.Count - 1)
                        {
                            removesLocations.Add(index);
                        }
                    }
                }
                using (var xDecimatedPieces = new BufferCollection<TX>(decimatedXPieces))
                using (var yDecimatedPieces = new BufferCollection<TY>(decimatedYPieces))
                {
                    if (hasDecimatedBuffer)
                    {
                        var decimatedXBuffer = BufferPool.Join(xDecimatedPieces, Unit.None);
                        decimatedXBuffer.Traits.UnionWith(xData.Traits.Where(IncludeGlobalNonIntervalTraits));
                        decimatedXBuffer.Traits.Add(BufferExtensions.DecimatedLinearDataTrait);
                        if (removesLocations.Count > 0)
                        {
                            decimatedXBuffer.Traits.Add(new NamedIndicesTrait(new TraitScope(0, decimatedXBuffer.Size), "Remove Locations", removesLocations));
                        }
                        var decimatedYBuffer = BufferPool.Join(yDecimatedPieces, Unit.None);
                        decimatedYBuffer.Traits.UnionWith(yData.Traits.Where(IncludeGlobalNonIntervalTraits));
                        return new BufferCollection(decimatedXBuffer, decimatedYBuffer);
                    }

                    return null;
                }
            }

            private static bool DecimateIntervalBufferSlice<TX, TY, TXOffset, TXOperations, TYOperations>(
                Buffer<TX> xData, Buffer<TY> yData, Range<TX> xRange, int pixelCount, bool disableMinimumDecimationDensity, 
                SequenceInfo intervalInfo, out Buffer<TX> xDecimatedBuffer, out Buffer<TY> yDecimatedBuffer)
                where TXOperations : struct, IOpComparison<TX>, IOpNumeric<TX>, IOpScalarMultiplication<TX>, IOpAddition<TX, TXOffset>, IOpSubtraction<TX, TXOffset>, IOpRatio<TXOffset>
                where TYOperations : struct, IOpComparison<TY>, IOpNumeric<TY>, IOpBounded<TY>
            {
                var start = intervalInfo.Scope.StartIndex.AssertValue();
                var length = intervalInfo.Scope.Length.AssertValue();
                var xSlice = xData.Slice(start, length, RemoveGlobalNonIntervalTraits);
                var ySlice = yData.Slice(start, length, RemoveGlobalNonIntervalTraits);
                var shiftedInfo = intervalInfo.ShiftToSlice(xSlice);

                var interval = (TXOffset)intervalInfo.Interval;
                var indicesPerPixel = GetIndicesPerPixel<TX, TXOffset, TXOperations>(xRange, interval, pixelCount);
                var decimatedBuffer = indicesPerPixel < MinimumLinearValuesPerPixel && !disableMinimumDecimationDensity || indicesPerPixel.IsSpecialValue() || indicesPerPixel <= 0;
                if (decimatedBuffer)
                {
                    xDecimatedBuffer = xSlice;
                    yDecimatedBuffer = ySlice;
                }
                else
                {
                    using (var bufferPair = new BufferCollection(xSlice, ySlice))
                    {
                        var decimator = new IntervalBufferDecimator<TX, TXOffset, TXOperations, TY, TYOperations>(bufferPair, xRange, pixelCount, indicesPerPixel, shiftedInfo);
                        var decimated = decimator.Decimate();
                        xDecimatedBuffer = (Buffer<TX>)decimated[0];
                        yDecimatedBuffer = (Buffer<TY>)decimated[1];
                    }
                }
                return !decimatedBuffer;
            }

            internal static double GetIndicesPerPixel<TData, TOffset, TOperations>(Range<TData> axisRange, TOffset interval, int pixelCount)
                where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>, IOpSubtraction<TData, TOffset>, IOpRatio<TOffset>, IOpScalarMultiplication<TData>, IOpAddition<TData, TOffset>
            {
                var ops = default(TOperations);
                double safeAdjustment;
                var safeRangeSpan = GetSafeRangeSpan<TData, TOffset, TOperations>(axisRange.Minimum, axisRange.Maximum, out safeAdjustment);
                return ops.Ratio(safeRangeSpan, interval) / pixelCount * safeAdjustment;
            }

            private static TOffset GetSafeRangeSpan<TData, TOffset, TOperations>(TData minimum, TData maximum, out double overflowFactor)
                where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>, IOpSubtraction<TData, TOffset>, IOpRatio<TOffset>, IOpScalarMultiplication<TData>, IOpAddition<TData, TOffset>
            {
                var ops = default(TOperations);
                var minMaxPairFlipped = ops.Compare(maximum, minimum) < 0;
                var minMaxPair = minMaxPairFlipped ? Range.Create<TData>(maximum, minimum) : Range.Create(minimum, maximum);
                Range<TData> halfMinMaxPair;
                if (MathUtility.HalveRangeForOverflow<TData, TOffset, TOperations>(ops, minMaxPair, out halfMinMaxPair))
                {
                    overflowFactor = 2;
                }
                else
                {
                    overflowFactor = 1;
                }
                if (minMaxPairFlipped)
                {
                    overflowFactor *= -1;
                }
                return ops.Difference(halfMinMaxPair.Maximum, halfMinMaxPair.Minimum);
            }
        }

        private sealed class CoLocatedImpl : DataDecimation
        {
            public static readonly CoLocatedImpl Global = new CoLocatedImpl(false);
            public static readonly CoLocatedImpl Contiguous = new CoLocatedImpl(true);

            private const double MinimumDataDensity = 0.1;
            private const int MinimumDataAmount = 1000;

            private readonly bool _contiguous;

            private CoLocatedImpl(bool contiguous)
            {
                // Prevent users from instantiating this type directly.
                _contiguous = contiguous;
            }

            public override string Name
            {
                get
                {
                    if(_contiguous)
                    {
                        return "CoLocatedContiguous";
                    }

                    return "CoLocated";
                }
            }

            protected override DataOperationObject ReduceOperation(DataOperationObject other)
            {
                if (other.GetType().DeclaringType != typeof(DataDecimation))
                {
                    return null;
                }

                if (other == Contiguous || other is LinearImpl)
                {
                    return Contiguous;
                }
                else if (other is CoLocatedImpl)
                {
                    return this;
                }
                return other;
            }

            protected override RelativeDataCollection DecimateCore(RelativeDataCollection data, IList<int> horizontalIndices, IList<int> verticalIndices, int screenWidth, int screenHeight)
            {
                if (horizontalIndices.Count != 1 || verticalIndices.Count != 1)
                {
                    return data;
                }

                var mapper = RelativeDataMapper.Instance;
                var rawDataResult = TryDecimateCoreCommon(data, horizontalIndices[0], verticalIndices[0], mapper, mapper, screenWidth,
                    screenHeight);
                if (rawDataResult == null)
                {
                    return data;
                }

                return new RelativeDataCollection(rawDataResult);
            }

            protected override BufferCollection DecimateCore(
                BufferCollection data,
                IList<int> horizontalIndices,
                IList<int> verticalIndices,
                IRangeDataMapper horizontalMapper,
                IRangeDataMapper verticalMapper,
                int screenWidth,
                int screenHeight)
            {
                DalneLix.NotNull(
                    DalneLix.GuardParam(verticalMapper, "verticalMapper"));

                Buffer<double>[] rawData;
                var horizontalHugeDataMapper = horizontalMapper as IRangeDataMapper<double>;
                var verticalHugeDataMapper = verticalMapper as IRangeDataMapper<double>;
                if (horizontalMapper == null || 
                    verticalMapper == null || 
                    horizontalIndices.Count != 1 || 
                    verticalIndices.Count != 1 || 
                    data[0].Size != data[1].Size ||
                    !TryGetRawData(data, out rawData))
                {
                    return data;
                }

                var rawDataResult = TryDecimateCoreCommon(rawData, horizontalIndices[0], verticalIndices[0], horizontalHugeDataMapper, verticalHugeDataMapper,
                    screenWidth, screenHeight);
                if (rawDataResult == null)
                {
                    return data;
                }

                return new BufferCollection(rawDataResult);
            }

            private static bool TryGetRawData(BufferCollection allData, out Buffer<double>[] rawData)
            {
                rawData = new Buffer<double>[allData.Count];
                bool success = true;
                for (int i = 0; success && i < rawData.Length; success = rawData[i] != null, i++)
                {
                    rawData[i] = allData[i] as Buffer<double>;
                }
                return success;
            }

            /// <summary>
            /// Based on user research we're aware that the user never views and thus isn't interested in
            /// decimating data that (a) isn't substantial or (b) is far larger than the screen pixels (considering that there are tools to help users drill-in on parts of the data).
            /// This assumes that the data is ordered a certain way (by X in the forward direction in this case); this concept will need to be
            /// revisited when we tackle inverted waveforms/XY plots or something that does not follow that pattern.
            /// </summary>
            private Buffer<double>[] TryDecimateCoreCommon(IList<Buffer<double>> data, int horizontalIndex, int verticalIndex, IRangeDataMapper<double> horizontalMapper,
                IRangeDataMapper<double> verticalMapper, int screenWidthInitial, int screenHeightInitial)
            {
                if (
                    (data[0].Size < MinimumDataAmount ||
                     data[0].Size < (screenWidthInitial * screenHeightInitial * MinimumDataDensity)) && !DisableMinimumDecimationDensity.Value)
                {
                    return null;
                }
                var screenWidth = screenWidthInitial * 2;
                var screenHeight = screenHeightInitial * 2;
                var horizontalScreenData = new ScreenData(horizontalIndex, screenWidth, horizontalMapper);
                var verticalScreenData = new ScreenData(verticalIndex, screenHeight, verticalMapper);
                List<double>[] decimatedData;
                if (_contiguous)
                {
                    var sentinelPoint = new Point(int.MinValue, int.MinValue);
                    decimatedData = DecimateContiguous(data, horizontalScreenData, verticalScreenData, sentinelPoint);
                }
                else
                {
                    var bitVectorSize = screenWidth * screenHeight;
                    var alreadyHit = new BitVector(MathUtility.NextHighestPowerOfTwo(bitVectorSize));
                    decimatedData = DecimateGlobal(data, horizontalScreenData, verticalScreenData, alreadyHit, screenWidth);
                }
                var decimated = new Buffer<double>[decimatedData.Length];
                for (var i = 0; i < decimated.Length; i++)
                {
                    var decimatedList = decimatedData[i];
                    var initialBuffer = data[i];
                    decimatedList.Reverse();
                    decimated[i] = decimatedList.ToBuffer(initialBuffer.Traits, initialBuffer.Unit);
                }

                return decimated;
            }

            private static int[] GetAdditionalIndices(int indexCount, params int[] existingIndices)
            {
                if (indexCount - existingIndices.Length <= 0)
                {
                    return Default<int>.EmptyArray;
                }
                return (from index in Enumerable.Range(0, indexCount)
                        where !existingIndices.Contains(index)
                        select index).ToArray();
            }

            private struct ScreenData
            {
                public int Index { get; }
                public double Minimum { get; }
                public double ScreenWidthOrHeight { get; }
                public double Multiplier { get; }

                public ScreenData(int index, int screenWidthOrHeight, IRangeDataMapper<double> mapper)
                {
                    Index = index;
                    double minimum, maximum;
                    mapper.GetExtremes(out minimum, out maximum);
                    Minimum = minimum;
                    var scale = 1.0 / (maximum - minimum);
                    ScreenWidthOrHeight = screenWidthOrHeight;
                    Multiplier = scale * screenWidthOrHeight;
                }
            }

            private static bool KeepContiguousValue(ScreenValue xValue, ScreenValue yValue, ref Point current)
            {
                var previous = current;
                current = new Point(xValue.PixelDouble, yValue.PixelDouble);
                return previous != current;
            }

            private static bool KeepGlobalValue(ScreenValue xValue, ScreenValue yValue, BitVector alreadyHit, int screenWidth)
            {
                if (!xValue.IsVisible || !yValue.IsVisible)
                {
                    return false;
                }

                var key = xValue.PixelInt32 + yValue.PixelInt32 * screenWidth;
                var precedingValueAtLocation = alreadyHit.Set(key);
                return precedingValueAtLocation;
            }

            private struct ScreenValue
            {
                private readonly double _screenValue;
                private readonly double _screenMaximum;

                public ScreenValue(double rawValue, double scaleMinimum, double screenMaximum, double multiplier)
                {
                    _screenValue = (rawValue - scaleMinimum) * multiplier;
                    _screenMaximum = screenMaximum;
                }

                public bool IsVisible => _screenValue >= 0 && _screenValue < _screenMaximum;
                public int PixelInt32 { get { return (int)_screenValue; } }
                public double PixelDouble { get { return Math.Floor(_screenValue); } }

                public override string ToString()
                {
                    return String.Format(CultureInfo.CurrentCulture, "Pixel={0}/{1}", PixelDouble, _screenMaximum);                    
                }
            }

            private static List<double>[] DecimateContiguous(
                IList<Buffer<double>> data,
                ScreenData horizontalScreenData,
                ScreenData verticalScreenData,
                Point current)
            {
                var horizontalBuffer = data[horizontalScreenData.Index];
                var verticalBuffer = data[verticalScreenData.Index];
                var horizontalIndexer = horizontalBuffer.TryGetArrayIndexer();
                var verticalIndexer = verticalBuffer.TryGetArrayIndexer();
                var additionalIndices = GetAdditionalIndices(data.Count, horizontalScreenData.Index, verticalScreenData.Index);

                var ret = new List<double>[data.Count];
                for (var i = 0; i < ret.Length; i++)
                {
                    ret[i] = new List<double>();
                }

                if (horizontalIndexer.HasValue && verticalIndexer.HasValue)
                {
                    var xValues = horizontalIndexer.Value;
                    var yValues = verticalIndexer.Value;
                    for (var index = xValues.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = xValues[index];
                        var yRawValue = yValues[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepContiguousValue(xValue, yValue, ref current))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                else if (verticalIndexer.HasValue)
                {
                    var yValues = verticalIndexer.Value;
                    for (var index = horizontalBuffer.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = horizontalBuffer[index];
                        var yRawValue = yValues[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepContiguousValue(xValue, yValue, ref current))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                else
                {
                    for (var index = horizontalBuffer.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = horizontalBuffer[index];
                        var yRawValue = verticalBuffer[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepContiguousValue(xValue, yValue, ref current))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                return ret;
            }

            private static List<double>[] DecimateGlobal(
                IList<Buffer<double>> data,
                ScreenData horizontalScreenData,
                ScreenData verticalScreenData,
                BitVector alreadyHit,
                int screenWidth)
            {
                var horizontalBuffer = data[horizontalScreenData.Index];
                var verticalBuffer = data[verticalScreenData.Index];
                var horizontalIndexer = horizontalBuffer.TryGetArrayIndexer();
                var verticalIndexer = verticalBuffer.TryGetArrayIndexer();
                var additionalIndices = GetAdditionalIndices(data.Count, horizontalScreenData.Index, verticalScreenData.Index);

                var ret = new List<double>[data.Count];
                for (var i = 0; i < ret.Length; i++)
                {
                    ret[i] = new List<double>();
                }

                if (horizontalIndexer.HasValue && verticalIndexer.HasValue)
                {
                    var xValues = horizontalIndexer.Value;
                    var yValues = verticalIndexer.Value;
                    for (var index = xValues.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = xValues[index];
                        var yRawValue = yValues[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepGlobalValue(xValue, yValue, alreadyHit, screenWidth))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                else if (verticalIndexer.HasValue)
                {
                    var yValues = verticalIndexer.Value;
                    for (var index = horizontalBuffer.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = horizontalBuffer[index];
                        var yRawValue = yValues[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepGlobalValue(xValue, yValue, alreadyHit, screenWidth))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                else
                {
                    for (var index = horizontalBuffer.Size - 1; index >= 0; index--)
                    {
                        var xRawValue = horizontalBuffer[index];
                        var yRawValue = verticalBuffer[index];
                        var xValue = new ScreenValue(xRawValue, horizontalScreenData.Minimum, horizontalScreenData.ScreenWidthOrHeight, horizontalScreenData.Multiplier);
                        var yValue = new ScreenValue(yRawValue, verticalScreenData.Minimum, verticalScreenData.ScreenWidthOrHeight, verticalScreenData.Multiplier);
                        if (KeepGlobalValue(xValue, yValue, alreadyHit, screenWidth))
                        {
                            ret[horizontalScreenData.Index].Add(xRawValue);
                            ret[verticalScreenData.Index].Add(yRawValue);

                            foreach (var set in additionalIndices)
                            {
                                var raw = data[set][index];
                                ret[set].Add(raw);
                            }
                        }
                    }
                }
                return ret;
            }
        }

    }
}
