/*
 * Chooses between comparing elements and comparing aggregates. CompareElements is 0, so it is the
 * default.
 */
namespace NationalInstruments.VI.SourceModel
{
    public enum ComparisonMode
    {
        CompareElements = 0,
        CompareAggregates = 1
    }
}
