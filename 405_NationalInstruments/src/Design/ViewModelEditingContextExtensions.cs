using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the editing context of a view model, by which part 318's panel edit control
    // chooses how the command content of a selection is merged.

    /// <summary>Helpers of the editing context of a view model.</summary>
    public static class ViewModelEditingContextExtensions
    {
        /// <summary>Gets the editing context of a view model: the definition that holds its model element (elements of
        /// one definition are edited together); null for a view model of no element.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The definition, or null.</returns>
        public static object GetEditingContext(this IViewModel viewModel)
        {
            return (viewModel?.Model as Element)?.Definition;
        }
    }
}
