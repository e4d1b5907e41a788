/*
 * Turns each aggregate type into two strings, a display label and the lowercase name written into
 * generated HTML, and picks a type for a newly added aggregate.
 * InitializeToFirstUnusedAggregateType reads the types already present in the column's aggregate
 * collection and takes the first type from AllAggregateTypes that is not yet used. It then gets
 * the label from GetDefaultLabel, so the type and its label always match. The two mappings treat
 * unhandled values differently: the label falls back to an empty string, while the HTML name
 * throws.
 */
using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extensions of the <see cref="HtmlDataGridColumnAggregateType"/> enum.
    /// </summary>
    public static class HtmlDataGridColumnAggregateExtensions
    {
        /// <summary>
        /// Gets the default label for a <see cref="HtmlDataGridColumnAggregateType"/> enum.
        /// </summary>
        /// <param name="type"><see cref="HtmlDataGridColumnAggregateType"/> enum value.</param>
        /// <returns>Default label for the provided enum <paramref name="type"/>.</returns>
        public static string GetDefaultLabel(this HtmlDataGridColumnAggregateType type)
        {
            // Starts empty, so None or any value without a case below gives an empty label instead
            // of an exception.
            var defaultLabel = string.Empty;
            switch (type)
            {
                case HtmlDataGridColumnAggregateType.Average:
                    // Labels are short display abbreviations. For example, SampleStandardDeviation
                    // shows as "StDev", and the population form adds a trailing "P".
                    defaultLabel = LocalizationHelpers.NotLocalized("Avg");
                    break;
                case HtmlDataGridColumnAggregateType.Count:
                    defaultLabel = LocalizationHelpers.NotLocalized("Count");
                    break;
                case HtmlDataGridColumnAggregateType.Minimum:
                    defaultLabel = LocalizationHelpers.NotLocalized("Min");
                    break;
                case HtmlDataGridColumnAggregateType.Maximum:
                    defaultLabel = LocalizationHelpers.NotLocalized("Max");
                    break;
                case HtmlDataGridColumnAggregateType.Sum:
                    defaultLabel = LocalizationHelpers.NotLocalized("Sum");
                    break;
                case HtmlDataGridColumnAggregateType.Product:
                    defaultLabel = LocalizationHelpers.NotLocalized("Product");
                    break;
                case HtmlDataGridColumnAggregateType.SampleStandardDeviation:
                    defaultLabel = LocalizationHelpers.NotLocalized("StDev");
                    break;
                case HtmlDataGridColumnAggregateType.PopulationStandardDeviation:
                    defaultLabel = LocalizationHelpers.NotLocalized("StDevP");
                    break;
                case HtmlDataGridColumnAggregateType.SampleVariance:
                    defaultLabel = LocalizationHelpers.NotLocalized("Var");
                    break;
                case HtmlDataGridColumnAggregateType.PopulationVariance:
                    defaultLabel = LocalizationHelpers.NotLocalized("VarP");
                    break;
            }

            return defaultLabel;
        }

        /// <summary>
        /// Gets the name string to be used when generating HTML.
        /// </summary>
        /// <param name="type"><see cref="HtmlDataGridColumnAggregateType"/> enum value.</param>
        /// <returns>Name string to be used when generating HTML.</returns>
        public static string GetHtmlName(this HtmlDataGridColumnAggregateType type)
        {
            // Each case returns the lowercase form used in generated HTML. Unlike GetDefaultLabel,
            // this switch has no fallback value.
            switch (type)
            {
                case HtmlDataGridColumnAggregateType.Average:
                    return LocalizationHelpers.NotLocalized("avg");
                case HtmlDataGridColumnAggregateType.Count:
                    return LocalizationHelpers.NotLocalized("count");
                case HtmlDataGridColumnAggregateType.Minimum:
                    return LocalizationHelpers.NotLocalized("min");
                case HtmlDataGridColumnAggregateType.Maximum:
                    return LocalizationHelpers.NotLocalized("max");
                case HtmlDataGridColumnAggregateType.Sum:
                    return LocalizationHelpers.NotLocalized("sum");
                case HtmlDataGridColumnAggregateType.Product:
                    return LocalizationHelpers.NotLocalized("product");
                case HtmlDataGridColumnAggregateType.SampleStandardDeviation:
                    return LocalizationHelpers.NotLocalized("stdev");
                case HtmlDataGridColumnAggregateType.PopulationStandardDeviation:
                    return LocalizationHelpers.NotLocalized("stdevp");
                case HtmlDataGridColumnAggregateType.SampleVariance:
                    return LocalizationHelpers.NotLocalized("var");
                case HtmlDataGridColumnAggregateType.PopulationVariance:
                    return LocalizationHelpers.NotLocalized("varp");
                default:
                    // None, and any value not listed above, has no HTML name, so callers may only
                    // ask for types that map to one.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Initializes the aggregate to be the first unused aggregate type.
        /// </summary>
        /// <param name="aggregate">The aggregate this is executed on.</param>
        /// <param name="aggregates">The <see cref="HtmlDataGridColumnAggregatesModel"/> to set.</param>
        public static void InitializeToFirstUnusedAggregateType(this HtmlDataGridColumnAggregateModel aggregate,
            HtmlDataGridColumnAggregatesModel aggregates)
        {
            // Stays None when every type is already taken, and GetDefaultLabel then gives an empty
            // label below.
            var nextUnusedAggregateType = HtmlDataGridColumnAggregateType.None;
            // A set makes each lookup in the loop cheap, and duplicate types in the collection
            // collapse into one entry. The aggregates argument must not be null, or reading its
            // Aggregates throws.
            var usedAggregateTypeSet =
                aggregates.Aggregates.Select(a => a.AggregateType).ToHashSet();
            // The search follows AllAggregateTypes, which lists values in Enum.GetValues order
            // (sorted by underlying value) with None left out, so the lowest unused value wins.
            // For example, if only the first type is used, the second is chosen.
            foreach (var aggregateType in HtmlDataGridColumnAggregateTypes.AllAggregateTypes)
            {
                if (!usedAggregateTypeSet.Contains(aggregateType))
                {
                    nextUnusedAggregateType = aggregateType;
                    break;
                }
            }

            // The type is assigned first because the label on the next line is derived from it.
            aggregate.AggregateType = nextUnusedAggregateType;
            aggregate.Label = nextUnusedAggregateType.GetDefaultLabel();
        }
    }
}
