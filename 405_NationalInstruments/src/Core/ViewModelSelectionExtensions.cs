using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers of a command's selection (the selected view models).
    /// </summary>
    public static class ViewModelSelectionExtensions
    {
        /// <summary>
        /// Gets the models of the selected view models that are of type <typeparamref name="T"/>, in selection order.
        /// </summary>
        /// <typeparam name="T">The type of model wanted (an element type or an interface the models implement).</typeparam>
        /// <param name="selection">The selected view models.</param>
        /// <returns>The selected models of that type.</returns>
        public static IEnumerable<T> GetSelectedModels<T>(this IEnumerable<IViewModel> selection)
        {
            return selection == null ? Enumerable.Empty<T>() : selection.Where(viewModel => viewModel != null).Select(viewModel => viewModel.Model).OfType<T>();
        }

        /// <summary>
        /// Gets the value the selected models of type <typeparamref name="TModel"/> share, or the default value when they
        /// differ or none is selected (a mixed selection shows no value).
        /// </summary>
        /// <typeparam name="TModel">The type of model.</typeparam>
        /// <typeparam name="TValue">The type of value.</typeparam>
        /// <param name="selection">The selected view models.</param>
        /// <param name="getValue">Reads the value of a model.</param>
        /// <returns>The shared value, or the default value.</returns>
        public static TValue GetSelectedValue<TModel, TValue>(this IEnumerable<IViewModel> selection, System.Func<TModel, TValue> getValue)
        {
            var values = selection.GetSelectedModels<TModel>().Select(getValue).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : default(TValue);
        }
    }
}
