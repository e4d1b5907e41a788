/*
 * Generators that collect steps, boxes or point values into fixed arrays of 2500 slots, covering
 * indices -1250 to 1249, then build a BoundedSequence from them on request. The base class records
 * the smallest and largest index seen through IsInRange. StepGenerator and BoxGenerator store
 * changes rather than values, which GetBoundedSequence turns back into values: step jumps become
 * steps, and box start and end marks are summed from left to right.
 */
using System;

namespace NationalInstruments.VI.FloatToFixed
{
    public class BoundedSequenceGenerator
    {
        protected const int Size = 2500;
        protected const int Offset = Size/2;
        protected const int LowerBound = -Offset;

        protected const int UpperBound = Size - Offset;

        protected BoundedSequenceGenerator()
        {
            // MinIndex starts above MaxIndex so that MaxIndex < MinIndex means no index has been
            // recorded yet.
            MinIndex = UpperBound;
            MaxIndex = LowerBound-1;
        }

        protected int MinIndex { get; set; }

        protected int MaxIndex { get; set; }
        public bool IsInRange(int index)
        {
            // Out-of-range indices still widen MinIndex and MaxIndex; only the return value tells
            // the caller to drop the entry.
            MinIndex = index < MinIndex ? index : MinIndex;
            MaxIndex = index > MaxIndex ? index : MaxIndex;
            return index >= LowerBound && index < UpperBound;
        }
        public bool IsInRange(int fromIndex, int toIndex)
        {
            MinIndex = fromIndex < MinIndex ? fromIndex : MinIndex;
            MaxIndex = toIndex > MaxIndex ? toIndex : MaxIndex;
            return fromIndex >= LowerBound && toIndex < UpperBound;
        }
    }

    public class StepGenerator: BoundedSequenceGenerator
    {

        private Int32[] _data;
        private Int32 _lowerValue;

        public StepGenerator()
        {
            _data = new Int32[Size];
            for (int i = 0; i < (Size); i++)
                _data[i] = 0;
            _lowerValue = 0;
        }

        public void AddStep(Int32 lowerValue, Int32 stepIndex, Int32 upperValue)
        {

            // A step outside the range is dropped whole, so neither its lower nor its upper value
            // is counted.
            if (IsInRange(stepIndex))
            {
                _lowerValue += lowerValue;
                // Only the jump is stored at the step, while all lower values share one sum. For
                // example AddStep(1, 10, 3) and AddStep(2, 20, 5) give _lowerValue 3 and jumps of
                // 2 at 10 and 3 at 20, so the built sequence reads 3 below 10, 5 from 10 to 19 and
                // 8 from 20.
                _data[stepIndex + Offset] += upperValue - lowerValue;
            }
        }

        public BoundedSequence<Int32> GetBoundedSequence
        {
            get
            {
                BoundedSequence<Int32> array = new BoundedSequence<Int32>(_lowerValue, _lowerValue);
                for (int i = 0; i < (Size); i++)
                {
                    if (_data[i] != 0)
                    {
                        array.AddStep(0, i - Offset, _data[i]);
                    }
                }
                return array;
            }
        }
    }

    public class BoxGenerator : BoundedSequenceGenerator
    {
        private Int32[] _data;

        public BoxGenerator()
        {
            _data = new Int32[Size];
        }

        public void AddBox(Int32 fromIndex, Int32 toIndex, Int32 value)
        {
            int minIndex = fromIndex < toIndex ? fromIndex : toIndex;
            // The end mark goes one past the box's last index, so a box must end at 1248 at most
            // to be kept. For example AddBox(2, 4, 7) stores +7 at 2 and -7 at 5, and the running
            // sum then gives 7 at indices 2 to 4.
            int maxIndex = (fromIndex < toIndex ? toIndex : fromIndex) + 1;
            if (IsInRange(minIndex, maxIndex))
            {
                _data[minIndex + Offset] += value;
                _data[maxIndex + Offset] -= value;
            }
        }

        public BoundedSequence<Int32> GetBoundedSequence
        {
            get
            {
                BoundedSequence<int> array = new BoundedSequence<Int32>(0, 0);
                if (MaxIndex < MinIndex)
                    return array;
                array.AddIndices(MinIndex, MaxIndex-1);
                int acc = 0;
                // Only nonzero running sums are written, because the range stored by AddIndices
                // already reads zero elsewhere; the loop is clamped to the array bounds.
                for (int i = Math.Max(MinIndex, LowerBound); i < Math.Min(MaxIndex, UpperBound); i++)
                {
                    acc += _data[i + Offset];
                    if (acc != 0)
                    {
                        array[i] = acc;
                    }
                }
                return array;
            }
        }

        public Int32 MinimumIndex
        {
            get
            {
                // With nothing recorded, 0 and -1 describe an empty index range; otherwise
                // MaximumIndex is MaxIndex - 1, the last index inside a box.
                if (MinIndex > MaxIndex)
                    return 0;
                return MinIndex;
            }
        }

        public Int32 MaximumIndex
        {
            get
            {
                if (MinIndex > MaxIndex)
                    return -1;
                return MaxIndex-1;
            }
        }
    }

    public class RoundingErrorGenerator : BoundedSequenceGenerator
    {
        private Double[] _data;
        private Double[] _step;

        public RoundingErrorGenerator()
        {
            _data = new Double[Size];
            _step = new Double[Size];
        }

        public void AddValue(Int32 index, Double value)
        {
            // No range check is made here or in AddStep, so index must lie between -1250 and 1249
            // for the array access to succeed.
            _data[index + Offset] += value;
        }

        public void AddStep(Int32 stepIndex, Double upperValue)
        {
            _step[stepIndex + Offset] += upperValue;
        }

        public BoundedSequence<Double> GetBoundedSequence
        {
            get
            {
                BoundedSequence<double> array = new BoundedSequence<Double>(0.0,0.0);
                for (int i = 0; i < (Size); i++)
                {
                    if (_step[i] != 0.0)
                    {
                        array.AddStep(0.0, i - Offset, _step[i]);
                    }
                }
                for (int i = 0; i < (Size); i++)
                {
                    if (_data[i] != 0.0)
                    {
                        // Point values are added onto the profile built from the steps, growing
                        // the stored range through the indexer where needed, so index i reads the
                        // sum of the steps at or below i plus its own point value.
                        array[i - Offset] += _data[i];
                    }
                }
                return array;
            }
        }

    }
}
