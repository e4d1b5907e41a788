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
    }
}
