using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    // Written new: the shared value of a set of models that 362's graph commands show in their parameters (the stroke
    // width and value of range limits, the line thickness of plots).

    /// <summary>
    /// Helpers of a command's selected models.
    /// </summary>
    public static class ModelSelectionExtensions
    {
        /// <summary>
        /// Gets the value the models (those <paramref name="filter"/> keeps) share, or null when they differ or there is
        /// none (a mixed selection shows no value).
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="models">The models.</param>
        /// <param name="filter">Keeps the models that count, or null for all.</param>
        /// <param name="valueSelector">Reads the value of a model.</param>
        /// <returns>The shared value, or null.</returns>
        public static TValue? GetSelectedValue<TModel, TValue>(this IEnumerable<TModel> models, Func<TModel, bool> filter, Func<TModel, TValue> valueSelector)
            where TValue : struct
        {
            var values = (models ?? Enumerable.Empty<TModel>())
                .Where(model => model != null && (filter == null || filter(model)))
                .Select(valueSelector)
                .Distinct()
                .Take(2)
                .ToList();
            return values.Count == 1 ? values[0] : (TValue?)null;
        }
    }
}
