using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the view helpers the menu view models of part 318 call on view models of any kind.
    public static partial class UIViewModelHelpers
    {
        /// <summary>Makes the view of a visual view model once; nothing for another view model.</summary>
        /// <param name="viewModel">The view model.</param>
        public static void EnsureViewCreated(this IViewModel viewModel)
        {
            (viewModel as VisualViewModel)?.EnsureViewCreated();
        }

        /// <summary>Sets the view model of a visual (318's visual definition edit control sets its margin grid's).</summary>
        /// <param name="visual">The visual.</param>
        /// <param name="viewModel">The view model.</param>
        public static void SetViewModel(this System.Windows.DependencyObject visual, IViewModel viewModel)
        {
            ViewModelBase.SetViewModel(visual, viewModel);
        }

        /// <summary>Tells a visual view model that its view was put into its parent's view.</summary>
        /// <param name="viewModel">The view model.</param>
        public static void PostAddedToVisualTree(this IViewElementViewModel viewModel)
        {
            (viewModel as ViewElementViewModel)?.PostAddedToVisualTree();
        }

        /// <summary>Tells a visual view model that its view is about to be taken out of its parent's view.</summary>
        /// <param name="viewModel">The view model.</param>
        public static void PreRemovedFromVisualTree(this IViewElementViewModel viewModel)
        {
            (viewModel as VisualViewModel)?.PreRemovedFromVisualTree();
        }
    }
}
