/*
 * Extension methods that add a box or a step onto a BoundedSequence by writing through its
 * indexer, which grows the stored range whenever a written index lies outside it. AddBox adds a
 * value over an inclusive index range. Each AddStep overload adds lowerValue below stepIndex and
 * upperValue from stepIndex up, covering both the stored values and the LowerEnd and UpperEnd
 * values that stand for every index outside them.
 */
using System;

namespace NationalInstruments.VI.FloatToFixed
{
    public static class BoundedSequenceExtensions
    {
        /// <summary>
        /// Adds a box between fromIndex and toIndex, inclusive, with the given value.
        /// </summary>
        public static void AddBox(this BoundedSequence<Int32> boundedSequence, Int32 fromIndex, Int32 toIndex, Int32 value)
        {
            // The bounds are ordered first, and AddIndices stores the whole range before the loop,
            // so each += below reads a stored value rather than an end value.
            var requiredMinIndex = fromIndex < toIndex ? fromIndex : toIndex;
            var requiredMaxIndex = fromIndex < toIndex ? toIndex : fromIndex;
            boundedSequence.AddIndices(requiredMinIndex, requiredMaxIndex);
            for (var index = requiredMinIndex; index <= requiredMaxIndex; index++)
                boundedSequence[index] += value;
        }

        public static void AddStep(this BoundedSequence<Int32> boundedSequence, int lowerValue, int stepIndex, int upperValue)
        {
            // A constant sequence has no stored values, so moving its lowest index to stepIndex
            // makes every index below read LowerEnd and every index from it read UpperEnd; the end
            // updates at the bottom then complete the step.
            if (boundedSequence.IsConstant)
            {
                boundedSequence.LowermostIndex = stepIndex;
            }
            else
            {
                var minIndex = boundedSequence.LowermostIndex;
                var maxIndex = boundedSequence.UppermostIndex;

                // A step below the stored range grows it down to stepIndex through the indexer,
                // padding with LowerEnd; a step more than one past the top grows it up to
                // stepIndex - 1, padding with UpperEnd. For example, stored [5] at index 3 with
                // both ends 0 and AddStep(1, 5, 2) gives 6 at 3, 1 at 4, LowerEnd 1 and UpperEnd
                // 2.
                if (stepIndex < minIndex)
                {
                    for (var index = stepIndex; index <= maxIndex; index++)
                        boundedSequence[index] += upperValue;
                }
                else if (stepIndex-1 > boundedSequence.UppermostIndex)
                {
                    for (var index = stepIndex-1; index >= minIndex; index--)
                        boundedSequence[index] += lowerValue;
                }
                else
                {
                    for (var index = minIndex; index <= stepIndex - 1; index++)
                        boundedSequence[index] += lowerValue;
                    for (var index = stepIndex; index <= maxIndex; index++)
                        boundedSequence[index] += upperValue;
                }
            }
            boundedSequence.LowerEnd += lowerValue;
            boundedSequence.UpperEnd += upperValue;
        }

        /// <summary>
        /// Same step logic as the Int32 overload, applied to Double values.
        /// </summary>
        public static void AddStep(this BoundedSequence<Double> boundedSequence, double lowerValue, int stepIndex, double upperValue)
        {
            if (boundedSequence.IsConstant)
            {
                boundedSequence.LowermostIndex = stepIndex;
            }
            else
            {
                var minIndex = boundedSequence.LowermostIndex;
                var maxIndex = boundedSequence.UppermostIndex;

                if (stepIndex < minIndex)
                {
                    for (var index = stepIndex; index <= maxIndex; index++)
                        boundedSequence[index] += upperValue;
                }
                else if (stepIndex - 1 > boundedSequence.UppermostIndex)
                {
                    for (var index = stepIndex - 1; index >= minIndex; index--)
                        boundedSequence[index] += lowerValue;
                }
                else
                {
                    for (var index = minIndex; index <= stepIndex - 1; index++)
                        boundedSequence[index] += lowerValue;
                    for (var index = stepIndex; index <= maxIndex; index++)
                        boundedSequence[index] += upperValue;
                }
            }
            boundedSequence.LowerEnd += lowerValue;
            boundedSequence.UpperEnd += upperValue;
        }
    }
}
