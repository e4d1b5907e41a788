/*
 * Answers smallest and largest value queries over an inclusive index range of an IntStream. The
 * constructor hands an AssociativeAggregator a template whose Aggregate scans one span of the
 * stream directly and whose Compose merges two results. GetMinMax passes the range to the
 * aggregator, which builds the answer from those two operations.
 */
using System;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public class RangeFinder
    {
        private AssociativeAggregator<MinMax> _aggregator;
        private IntStream _stream;

        public RangeFinder(IntStream backing)
        {
            _stream = backing;
            // The template holds the same stream object, so its seeks move the position that this
            // class's stream reports.
            _aggregator = new AssociativeAggregator<MinMax>(new MinMaxAggregationTemplate(backing));
        }

        public MinMax GetMinMax(int start, int end)
        {
            // End is inclusive, so it must be below Length; start is passed on unchecked.
            if (end >= _stream.Length)
            {
                throw new ArgumentException("Stream is not long enough.");
            }
            MinMax result = _aggregator.ComputeAggregation(start, end);
            return result;
        }

        private class MinMaxAggregationTemplate : AggregationTemplate<MinMax>
        {
            private IntStream stream;

            public MinMaxAggregationTemplate(IntStream source) { stream = source; }

            public MinMax Compose(MinMax agg1, MinMax agg2) { return agg1.Compose(agg2); }

            public MinMax Aggregate(int startIndex, int endIndex)
            {
                // Moves the shared stream position, so each Aggregate call reads from startIndex
                // regardless of earlier reads.
                stream.seekTo(startIndex);
                // Seeds the result with the first sample, so a span always covers at least one
                // value and needs startIndex <= endIndex; for 3..5 it reads three values.
                MinMax result = new MinMax(stream.ReadNext().Value);
                for (int i = startIndex + 1; i <= endIndex; i++)
                {
                    result = result.Compose(stream.ReadNext().Value);
                }
                return result;
            }
        }
    }
}
