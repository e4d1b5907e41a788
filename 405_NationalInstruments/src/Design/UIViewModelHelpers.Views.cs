using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the view helpers the menu view models of part 318 call on view models of any kind.
    public static partial class UIViewModelHelpers
    {
        /// <summary>Makes the view of a visual view model once; nothing for another view model.</summary>
        /// <param name="viewModel">The view model.</param>
        public static void EnsureViewCreated(IViewModel viewModel)
        {
            (viewModel as VisualViewModel)?.EnsureViewCreated();
        }

        /// <summary>Tells a visual view model that its view was put into its parent's view.</summary>
        /// <param name="viewModel">The view model.</param>
        public static void PostAddedToVisualTree(this IViewElementViewModel viewModel)
        {
            (viewModel as VisualViewModel)?.PostAddedToVisualTree();
        }
    }
}
