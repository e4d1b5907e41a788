using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the value the selected models of a command share, for the command's visual to
    // show (the selection helpers of ViewModelSelectionExtensions give the models and the shared value).

    /// <summary>
    /// Helpers of the shell's commands.
    /// </summary>
    public static class ShellCommandHelpers
    {
        /// <summary>
        /// Gets the models of the selected view models that are of type <typeparamref name="T"/>, in selection order.
        /// </summary>
        /// <typeparam name="T">The type of model wanted.</typeparam>
        /// <param name="selection">The selected view models.</param>
        /// <returns>The selected models of that type.</returns>
        public static IEnumerable<T> GetSelectedModels<T>(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<T>();
        }

        /// <summary>
        /// Gets the value of a value type the selected models of a type share, or null when they differ or none is selected.
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="selection">The selected view models.</param>
        /// <param name="getValue">Reads the value of a model.</param>
        /// <returns>The shared value, or null.</returns>
        public static TValue? GetSelectedValue<TModel, TValue>(IEnumerable<IViewModel> selection, Func<TModel, TValue> getValue)
            where TValue : struct
        {
            return selection.GetSelectedValue<TModel, TValue?>(model => getValue(model));
        }

        /// <summary>
        /// Gets the value of a value type that the selected models of a type (the models of selected view models, or the
        /// models given) kept by <paramref name="filter"/> share, or null when they differ or there is none.
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="selection">The selected view models, or models.</param>
        /// <param name="filter">Keeps the models that count, or null for all.</param>
        /// <param name="getValue">Reads the value of a model.</param>
        /// <returns>The shared value, or null.</returns>
        public static TValue? GetSelectedValue<TModel, TValue>(IEnumerable<object> selection, Func<TModel, bool> filter, Func<TModel, TValue> getValue)
            where TValue : struct
        {
            var models = System.Linq.Enumerable.OfType<TModel>(System.Linq.Enumerable.Select(
                selection ?? System.Linq.Enumerable.Empty<object>(),
                item => item is IViewModel viewModel ? viewModel.Model : item));
            return models.GetSelectedValue(filter, getValue);
        }

        /// <summary>
        /// Gets the value of a reference type the selected models of a type share, or null when they differ or none is
        /// selected.
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="selection">The selected view models.</param>
        /// <param name="getValue">Reads the value of a model.</param>
        /// <returns>The shared value, or null.</returns>
        public static TValue GetSelectedValueClass<TModel, TValue>(this IEnumerable<IViewModel> selection, Func<TModel, TValue> getValue)
            where TValue : class
        {
            return selection.GetSelectedValue(getValue);
        }

        /// <summary>
        /// Gets the value of a reference type that models share, or null when they differ or there are none (the models
        /// themselves, not the view models of a selection: 362's range limits, graph scales and the like).
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="models">The models.</param>
        /// <param name="getValue">Reads the value of a model.</param>
        /// <returns>The shared value, or null.</returns>
        public static TValue GetSelectedValueClass<TModel, TValue>(this IEnumerable<TModel> models, Func<TModel, TValue> getValue)
            where TValue : class
        {
            var values = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Take(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(models, getValue)), 2));
            return values.Count == 1 ? values[0] : null;
        }
    }
}
