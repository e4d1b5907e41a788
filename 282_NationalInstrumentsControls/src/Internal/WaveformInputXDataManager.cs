/*
 * Keeps the x values of an evenly spaced waveform that is built from pointer actions on a plot.
 * Each added point is mapped from a 0–1 plot position to a data value snapped to the data
 * interval, and the range from start to last value grows to include it. AddData first calls
 * UpdateValueStates to widen or clamp that range and move the previous-value anchor. It then
 * recounts the points, finds where the new value lands and rebuilds the whole interval buffer.
 * GetData and InitializeData space their buffers by the same interval, taken from the plot or else
 * from the axis.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Data;
using NationalInstruments.Restricted;

using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using System.Diagnostics.CodeAnalysis;

#endregion Using directives

namespace NationalInstruments.Controls.Internal
{
    internal sealed class WaveformInputXDataManager<TData, TOffset, TOperations> : IInputData
        where TOperations : struct,
               IOpComparison<TData>,
               IOpComparison<TOffset>,
               IOpConversion<TData, double>,
               IOpConversion<TOffset, double>,
               IOpContinuous<TOffset>,
               IOpNumeric<TData>,
               IOpAddition<TData, TOffset>,
               IOpAddition<TOffset, TOffset>,
               IOpSubtraction<TData, TOffset>,
               IOpDivision<TData, TOffset>,
               IOpMultiplication<TData, TOffset>,
               IOpScalarMultiplication<TOffset>
    {
        /// <summary>
        /// Starts as an empty buffer, so the first AddData sees a size of zero and replaces one
        /// value; after each add it is rebuilt from _startValue, _numVals and the interval.
        /// </summary>
        private Buffer<TData> _currentData = BufferPool.GetEmptyBuffer<TData>();
        private TData _startValue;
        private TData _lastValue;
        /// <summary>
        /// _previousValue holds the value of the last add, or a range edge after a click; AddData
        /// measures the span to replace from it to the new value.
        /// </summary>
        private TData _previousValue;

        /// <summary>
        /// Holds the search position; a negative value is the bitwise complement of the position.
        /// </summary>
        private int _insertionIndex;
        /// <summary>
        /// Point count; zero until the first add, which sets it to 1 because start and last are
        /// then the same value.
        /// </summary>
        private int _numVals;
        private IWritableGraph _parent;
        private IScale _axis;
        private IPlot _plot;
        /// <summary>
        /// Never assigned, so every operation runs on the default value of the struct.
        /// </summary>
        private static TOperations _ops;
        public WaveformInputXDataManager(IWritableGraph parent, IScale axis, IPlot plot)
        {
            _parent = parent;
            _axis = axis;
            _plot = plot;
        }

        /// <summary>
        /// Gets a sequence buffer with a zero offset
        /// </summary>
        /// <returns></returns>
        public IBuffer GetData()
        {
            // With no axis there is no interval to space by. The returned buffer is regenerated
            // from the stored start and count, not taken from _currentData.
            if (_axis == null)
            {
                return BufferPool.GetEmptyBuffer<TData>();
            }
            TOffset spacing = GetInterval<TOffset>(_axis, _plot);

            Buffer<TData> buffer = SequenceBufferPool.CreateIntervalBuffer<TData, TOffset, TOperations>(_numVals, Unit.None, _startValue, spacing, 1);
            return buffer;
        }

        /// <summary>
        /// Add a new value to the waveform
        /// </summary>
        /// <param name="relativeValue">Value to be added, relative to the plot area</param>
        /// <returns>The index of the data inserted and whether data was overwritten.</returns>
        public AddDataInfo? AddData(double relativeValue, PlotAreaMouseAction mouseAction, AddDataInfo? insertionIndex)
        {
            TData value = GetValueOnInterval(_axis, _plot, relativeValue, true);
            IRangeDataMapper<TData> rangeMapper;
            Proxy.TryUnwrapTo(_axis.GetDataMapper(_parent), out rangeMapper);
            // A false result means the pointer lies beyond an edge the range already reaches, so
            // nothing is added.
            if (UpdateValueStates(relativeValue, ref value, mouseAction) == false)
            {
                return null;
            }
            _ops.Compare(_previousValue, value);

            TOffset dataInterval = GetInterval<TOffset>(_axis, _plot);
            int oldNumDataPoints = _currentData.Size;
            double temp;
            // spacing is 1 / interval, so numSpaces is (last − start) / interval; for start 0,
            // last 10 and interval 2 it is 5 and _numVals becomes 6.
            TData spacing = _ops.Add(_ops.Zero, _ops.Difference(_ops.Divide(_ops.One, dataInterval), _ops.Zero));
            TData numSpaces = _ops.Multiply(spacing, _ops.Difference(_lastValue, _startValue));
            _ops.TryConvert(numSpaces, out temp);
            _numVals = (int)(Math.Round(temp)) + 1;

            int numValsToReplace;
            double temp2;
            TData spacing2, range, tempData;
            // The replace span is counted only when there is earlier data and the value moved;
            // previous 2, value 8 and interval 2 give round(3) + 1 = 4 values. Otherwise just one
            // point is replaced.
            if ((_currentData.Size > 0) && (_ops.Compare(value, _previousValue) != 0))
            {
                if (_ops.Compare(value, _previousValue) > 0)
                {
                    range = value;
                    tempData = _previousValue;
                }
                else
                {
                    range = _previousValue;
                    tempData = value;
                }
                spacing2 = _ops.Add(_ops.Zero, _ops.Difference(_ops.Divide(_ops.One, dataInterval), _ops.Zero));
                numSpaces = _ops.Multiply(spacing2, _ops.Difference(range, tempData));
                _ops.TryConvert(numSpaces, out temp2);
                numValsToReplace = (int)(Math.Round(temp2)) + 1;
            }
            else
            {
                numValsToReplace = 1;
            }

            // When the search reports 0, the out position is complemented; the code below treats a
            // negative _insertionIndex as that case.
            int index = _currentData.BinarySearch(value, _ops, out _insertionIndex);
            if (index == 0)
            {
                //not found, check for greater or smaller case
                _insertionIndex = ~_insertionIndex;
            }
            // Non-negative form of the position, used for indexing into _currentData.
            int validInsertionIndex = _insertionIndex < 0 ? ~_insertionIndex : _insertionIndex;
            TOffset halfLogicalWidth;
            // Specifies the direction of data population.
            if (_numVals > 1 && _insertionIndex < 0)
            {
                halfLogicalWidth = _ops.Multiply(GetInterval<TOffset>(_axis, _plot), 0.5);
                if (validInsertionIndex > 0)
                {
                    // With more than one point and a complemented position, the position moves
                    // back one if the value sits less than half an interval above the element
                    // there, that element is more than half an interval above the value, or the
                    // value sits less than half an interval above the last element.
                    if ((validInsertionIndex < _currentData.Size && ((_ops.Compare(_ops.Difference(value, _currentData[validInsertionIndex]), halfLogicalWidth) < 0
                        && _ops.Compare(value, _currentData[validInsertionIndex]) > 0)
                        || (_ops.Compare(_currentData[validInsertionIndex], value) > 0
                        && _ops.Compare(_ops.Difference(_currentData[validInsertionIndex], value), halfLogicalWidth) > 0))) ||
                        (_ops.Compare(_ops.Difference(value, _currentData[_currentData.Size - 1]), halfLogicalWidth) < 0
                        && _ops.Compare(value, _currentData[_currentData.Size - 1]) > 0)
                        )
                    {
                        // Both forms move together: position 3 has complement −4; afterwards the
                        // position is 2 and the complement −3, which is ~2.
                        validInsertionIndex--;
                        _insertionIndex++;
                    }
                }
            }

            // Stays the raw search position, which can be negative, when there is only one point.
            int validEndIndex = _insertionIndex;
            if (_numVals > 1)
            {
                // Moving right, the replaced run ends numValsToReplace − 1 points before the
                // position, clamped at 0; otherwise it ends that many points after it. Position 4
                // with 4 values to replace, moving right, gives an end index of 1.
                if (_ops.Compare(value, _previousValue) > 0)
                {
                    validEndIndex = Math.Max(validInsertionIndex - numValsToReplace + 1, 0);
                }
                else
                {
                    // Add values after validInsertionIndex to make sure we don't move the origin, skip last value since it will be filled in the eror fill
                    validEndIndex = validInsertionIndex + numValsToReplace - 1;
                }
            }

            // The buffer is recreated from the new start and count rather than edited, so every
            // point stays on the interval grid.
            _currentData = SequenceBufferPool.CreateIntervalBuffer<TData, TOffset, TOperations>(_numVals, Unit.None, _startValue, dataInterval, 1);
            // oldNumDataPoints now holds the number of points added: the new size minus the old
            // size.
            oldNumDataPoints = _currentData.Size - oldNumDataPoints;
            // The new value becomes the anchor for the next add's replace span.
            _previousValue = value;
            return new AddDataInfo(validInsertionIndex, validEndIndex, oldNumDataPoints, numValsToReplace);
        }

        /// <summary>
        /// Widens _startValue and _lastValue to include value, moves _previousValue on a click, and
        /// clamps value to an edge when the pointer lies outside the plot. Returns false when the
        /// value lies beyond an edge the range already reaches.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private bool UpdateValueStates(double relativeValue, ref TData value, PlotAreaMouseAction mouseAction)
        {
            IRangeDataMapper<TData> rangeMapper;
            Proxy.TryUnwrapTo(_axis.GetDataMapper(_parent), out rangeMapper);
            double minValue, maxValue;
            // Runs for the first point, or when the value falls below the start or the scale
            // minimum.
            if (_numVals < 1 || _ops.Compare(value, _startValue) < 0 || _ops.Compare(value, rangeMapper.Range.Minimum) < 0)
            {
                if (_numVals > 1)
                {
                    // minValue is the plot position of the visible start, the larger of the start
                    // and the scale minimum.
                    minValue = _ops.Compare(_startValue, rangeMapper.Range.Minimum) > 0 ? rangeMapper.Map(_startValue) : rangeMapper.Map(rangeMapper.Range.Minimum);
                    if (_numVals > 1 && relativeValue < 0.0)
                    {
                        // Left of the plot, value snaps to the left edge if the start is still
                        // inside the plot or the anchor sits above it; if the start is already at
                        // position 0, the add is rejected.
                        if (minValue > 0.0 || (_ops.Compare(_previousValue, _startValue) > 0 && _ops.Compare(_previousValue, rangeMapper.Range.Minimum) > 0))
                        {
                            value = GetValueOnInterval(_axis, _plot, 0.0, true);
                        }
                        else if (minValue == 0.0)
                        {
                            return false;
                        }
                    }
                }

                // On a click the anchor jumps to the visible start, or to the value itself for the
                // first point, so the replace span runs from that edge.
                if (mouseAction == PlotAreaMouseAction.Click)
                {
                    if (_numVals > 0)
                    {
                        if (_ops.Compare(_startValue, rangeMapper.Range.Minimum) < 0)
                        {
                            _previousValue = rangeMapper.Range.Minimum;
                        }
                        else
                        {
                            _previousValue = _startValue;
                        }
                    }
                    else
                    {
                        _previousValue = value;
                    }
                }
                // For the first point both branches run, so start and last both become value.
                _startValue = (_ops.Compare(value, _startValue) < 0) || _numVals < 1 ? value : _startValue;
            }
            // Mirrors the branch above for the upper end, using the scale maximum and plot
            // position 1.
            if (_numVals < 1 || _ops.Compare(value, _lastValue) > 0 || _ops.Compare(value, rangeMapper.Range.Maximum) > 0)
            {
                if (_numVals > 1)
                {
                    maxValue = _ops.Compare(_lastValue, rangeMapper.Range.Maximum) < 0 ? rangeMapper.Map(_lastValue) : rangeMapper.Map(rangeMapper.Range.Maximum);
                    if (_numVals > 1 && relativeValue > 1.0)
                    {
                        if (maxValue < 1.0 || (_ops.Compare(_previousValue, _lastValue) < 0 && _ops.Compare(_previousValue, rangeMapper.Range.Maximum) < 0))
                        {
                            value = GetValueOnInterval(_axis, _plot, 1.0, true);
                        }
                        else if (maxValue == 1.0)
                        {
                            return false;
                        }
                    }
                }
                if (mouseAction == PlotAreaMouseAction.Click)
                {
                    _previousValue = _numVals > 0 ? _lastValue : value;
                }
                _lastValue = (_ops.Compare(value, _lastValue) > 0) || _numVals < 1 ? value : _lastValue;
            }
            // A click strictly inside the range anchors on the clicked value.
            if (_numVals > 1 && _ops.Compare(value, _startValue) > 0 && _ops.Compare(value, _lastValue) < 0
                && mouseAction == PlotAreaMouseAction.Click)
            {
                _previousValue = value;
            }
            return true;
        }

        public void InitializeData(IBuffer data)
        {
            // Only the size and first element of data are used; the rest is regenerated on the
            // interval. data must be a Buffer<TData> with at least one element, since
            // dataBuffer[0] is read.
            Buffer<TData> dataBuffer = data as Buffer<TData>;
            TOffset dataInterval = GetInterval<TOffset>(_axis, _plot);
            _currentData = SequenceBufferPool.CreateIntervalBuffer<TData, TOffset, TOperations>(dataBuffer.Size, Unit.None, dataBuffer[0], dataInterval, 1);
            _startValue =  _currentData[0];
            _lastValue = _currentData[_currentData.Size - 1];
            _numVals = _currentData.Size;
        }

        /// <summary>
        /// Maps a 0–1 plot position back to a data value and, when useInterval is set, rounds it
        /// down to a multiple of the interval. With interval 2, the value 7.3 gives remainder 1.3
        /// and becomes 6.
        /// </summary>
        private TData GetValueOnInterval(IScale scale, IPlot plot, double relative, bool useInterval)
        {
            IDataMapper<TData> dataMapper = scale.GetDataMapper(_parent).AssertType<IDataMapper<TData>>();
            TData value;
            bool valid = dataMapper.TryInverseMap(relative, out value);
            if (valid && useInterval)
            {
                TOffset distance = GetInterval<TOffset>(scale, plot);
                // Convert to interval data point
                TOffset remainder = _ops.Remainder(value, distance);

                // Positions exactly 0 and 1 skip snapping, so the edges keep their exact scale
                // value.
                if (relative == 1.0 || relative == 0.0)
                {
                    return value;
                }
                // An undefined remainder leaves the value as mapped.
                if ((_ops.Compare(remainder, distance) != 0) && _ops.IsDefined(remainder))
                {
                    value = _ops.Subtract(value, remainder);

                }
            }
            // If the inverse map fails, value is returned as the out parameter left it, without
            // snapping.
            return value;
        }

        /// <summary>
        /// A nonzero DataInterval on the plot takes priority; otherwise the axis's locally set
        /// DataIntervalProperty is used, and when that is unset the result is default(T).
        /// ReadLocalValue ignores values that come from styles or inheritance.
        /// </summary>
        private static T GetInterval<T>(IScale axis, IPlot plot)
        {
            T returnValue;
            if (plot != null && plot.DataInterval != 0)
            {
                returnValue = ConversionUtility.ConvertToType<T>(plot.DataInterval);
                return returnValue;
            }

            DependencyObject d = Proxy.UnwrapTo<DependencyObject>(axis);

            object o = d.ReadLocalValue(InputData.DataIntervalProperty);
            if (o == DependencyProperty.UnsetValue)
            {
                return default(T);
            }
            T toReturn = o.GetValueOrDefault(i => ConversionUtility.ConvertToType<T>(i));

            return toReturn;
        }
    }
}
