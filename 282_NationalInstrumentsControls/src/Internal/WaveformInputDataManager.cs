/*
 * Keeps a list of data values that the user edits by clicking or dragging along one axis of a
 * writable graph. AddData maps a relative mouse position to a data value through the axis's data
 * mapper, snapping it to the axis's DataInterval on horizontal axes. It then finds the slot
 * through a caller-supplied index or a binary search, and inserts or replaces the value there.
 * During a drag it also refills the values between the previous and the new index along a straight
 * line. _insertionIndex carries the last index from one call to the next so a drag can tell how
 * far it moved, and GetData hands the list out as a pooled buffer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class WaveformInputDataManager<TData, TOffset, TOperations> : IInputData
        where TOperations : struct, IOpComparison<TOffset>, IOpComparison<TData>, IOpNumeric<TData>, IOpAddition<TData, TOffset>, IOpSubtraction<TData, TOffset>, IOpDivision<TData, TOffset>, IOpScalarMultiplication<TOffset>
    {
        /// <summary>
        /// A single operations struct serves each closed generic type; every arithmetic and
        /// comparison on TData and TOffset goes through it.
        /// </summary>
        private static readonly TOperations _ops = Activator.CreateInstance<TOperations>();

        private readonly IWritableGraph _parent;
        private readonly IScale _axis;
        private readonly List<TData> _data = new List<TData>();

        /// <summary>
        /// Read once in the constructor and again on every AddData, so later changes to the axis's
        /// DataInterval take effect.
        /// </summary>
        private TOffset _interval;
        /// <summary>
        /// Raw index from the last AddData; it may be a negative BinarySearch complement.
        /// </summary>
        private int _insertionIndex;

        public WaveformInputDataManager(IWritableGraph parent, IScale axis)
        {
            _parent = parent;
            _axis = axis;
            _interval = GetInterval<TOffset>(_axis);
        }

        public IBuffer GetData()
        {
            return BufferPool.Default.GetBuffer<TData>(_data, Unit.None);
        }

        public int AddData(double relativeValue, PlotAreaMouseAction mouseAction, int? insertionIndex, ref IList<int> removedIndices)
        {
            var axisOrientation = _parent.GetOrientation(_axis);
            _interval = GetInterval<TOffset>(_axis);

            if (removedIndices?.Count > 0)
            {
                // A non-empty list removes removedIndices.Count items starting at its first entry.
                _data.RemoveRange(removedIndices[0], removedIndices.Count);
            }

            // Snapping to the interval applies only when the axis is horizontal.
            var value = GetValueOnInterval(_axis, relativeValue, axisOrientation == System.Windows.Controls.Orientation.Horizontal);
            // Clamped to the last element; with an empty list this is -1.
            var oldInsertionIndex = Math.Min(_insertionIndex, _data.Count - 1);
            // List.BinarySearch returns the complement of the next larger item's index when the
            // value is absent. Example: in [0, 2, 4], the value 3 gives ~2, which is -3.
            _insertionIndex = insertionIndex ?? _data.BinarySearch(value);

            var newInsertionIndex = Math.Min(_insertionIndex, _data.Count - 1);
            var needsInsertion = false;

            // check not found result
            if (_insertionIndex < 0)
            {
                // insert on the left of _insertionIndex item's
                newInsertionIndex = Math.Min(~_insertionIndex, _data.Count);
                needsInsertion = true;
            }

            // we need to limit this because mouse click without drag changes insertionIndex to less than 0
            if (oldInsertionIndex < 0)
            {
                // The complement recovers the slot the earlier search pointed at, still clamped to
                // the last element.
                oldInsertionIndex = Math.Min(~oldInsertionIndex, _data.Count - 1);
            }

            if (_data.Count == 0)
            {
                // The first value is simply added, whatever the mouse action.
                _data.Add(value);
            }
            else if (mouseAction == PlotAreaMouseAction.Click)
            {
                if (needsInsertion)
                {
                    _data.Insert(newInsertionIndex, value);
                }
                else
                {
                    _data[newInsertionIndex] = value;
                }
            }
            else
            {
                if (needsInsertion)
                {
                    _data.Insert(newInsertionIndex, value);
                    if (newInsertionIndex < oldInsertionIndex)
                    {
                        // The insert shifted the item at the old index one place to the right, so
                        // the old index follows it.
                        oldInsertionIndex++;
                    }
                }
                else
                {
                    _data[newInsertionIndex] = value;
                }

                if (Math.Abs(newInsertionIndex - oldInsertionIndex) > 1)
                {
                    // Example: old index 2 holding 0 and new index 6 holding 8 leave a gap wider
                    // than one, so indices 3, 4 and 5 become 2, 4 and 6.
                    CoerceIntermediateValues(Math.Min(oldInsertionIndex, newInsertionIndex), Math.Max(oldInsertionIndex, newInsertionIndex), ref removedIndices);
                }
            }

            // Returns the raw value, so a value placed by the binary search comes back negative,
            // as a complement.
            return _insertionIndex;
        }

        private TData GetValueOnInterval(IScale scale, double relative, bool useInterval)
        {
            // If the inverse map fails, value stays at its default and no snapping is done.
            if (scale.GetDataMapper(_parent).AssertType<IDataMapper<TData>>().TryInverseMap(relative, out TData value) && useInterval)
            {
                var remainder = _ops.Remainder(value, _interval);
                if (_ops.IsDefined(remainder))
                {
                    value = _ops.Subtract(value, remainder);
                }
            }

            return value;
        }

        private void CoerceIntermediateValues(int lowIndex, int highIndex, ref IList<int> removedIndices)
        {
            var range = _ops.Difference(_data[highIndex], _data[lowIndex]);
            // The step is the value change per index. Example: a range of 8 over 4 index steps
            // gives 2.
            var step = _ops.Multiply(range, 1.0 / (highIndex - lowIndex));

            // Off-interval points are pruned only when the caller passed no list and the interval
            // is non-zero; Add(Zero, _interval) turns the offset into a TData for the comparison.
            var removeOffInterval = removedIndices == null && _ops.Compare(_ops.Add(_ops.Zero, _interval), _ops.Zero) != 0;
            if (removeOffInterval)
            {
                removedIndices = new List<int>();
            }

            var removedCount = 0;
            for (var i = lowIndex + 1; i < highIndex; i++)
            {
                // Adding removedCount keeps each point at its original distance along the line
                // after earlier points were removed, because later items shift left.
                _data[i] = _ops.Add(_data[lowIndex], _ops.Multiply(step, i - lowIndex + removedCount));

                if (removeOffInterval)
                {
                    var mod = _ops.Add(_ops.Zero, _ops.Remainder(_data[i], _interval));
                    if (_ops.Compare(mod, _ops.Zero) != 0)
                    {
                        _data.RemoveAt(i);
                        removedIndices.Add(i);
                        removedCount++;
                        // Stepping i and highIndex back keeps the loop on the item that shifted
                        // into position i and on the moved high point.
                        i--;
                        highIndex--;
                    }
                }
            }
        }

        private static T GetInterval<T>(IScale axis)
        {
            // ReadLocalValue sees only a value set directly on the axis, not one from a style or
            // inheritance. When none is set, the default for T is returned, and for numeric types
            // that zero turns off pruning.
            var value = axis.UnwrapTo<DependencyObject>().ReadLocalValue(InputData.DataIntervalProperty);
            if (value == DependencyProperty.UnsetValue)
            {
                return default(T);
            }

            return value.GetValueOrDefault(ConversionUtility.ConvertToType<T>);
        }
    }
}
