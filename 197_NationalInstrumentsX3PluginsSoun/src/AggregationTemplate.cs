using System;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// This structure impleenements a basic mechanism for performing
    /// aggregation operations on a fixed length list containing
    /// fixed width arrays.  This implementation utilize's a pattern similar
    /// to the Composition(stack) Scanning(iterator) technique to compute the
    /// value of aggregations over successive ranges of the list.
    /// </summary>
    /// <typeparam name="AggregateType">Type representant of the aggregation state</typeparam>
    public interface AggregationTemplate<AggregateType>
    {
        /// <summary>
        /// Takes the result of two aggregate operations and computes
        /// the aggregation on the union of the underlying sets
        /// </summary>
        /// <param name="agg1">Results of previous aggregation</param>
        /// <param name="agg2">Results of later aggregation</param>
        /// <returns>Result of aggregating both inputs</returns>
        AggregateType Compose(AggregateType agg1, AggregateType agg2);

        /// <summary>
        /// Compute the aggregation on the range in the interval [start, end) and return it.
        /// </summary>
        AggregateType Aggregate(int startIndex, int endIndex);
    }
}
