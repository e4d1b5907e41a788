using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): a parent view model that gives the views of its children
    // their data context (309's array constant, whose element template sets it; 341's cards ask for it when their view is
    // bound).

    /// <summary>
    /// A view model that attaches the data context of its children's views.
    /// </summary>
    public interface IProvideChildDataContext
    {
        /// <summary>
        /// Attaches the data context of a child's view.
        /// </summary>
        /// <param name="view">The child's view.</param>
        void AttachDataContextToView(PlatformVisual view);
    }

    /// <summary>
    /// Finds the view model that attaches the data context of a view model's view.
    /// </summary>
    public static class ChildDataContextExtensions
    {
        /// <summary>
        /// Gets the parent view model that attaches the data context of the view model's view, or null when its parent
        /// doesn't (the view model is then its view's data context).
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The parent that provides the data context, or null.</returns>
        public static IProvideChildDataContext GetDataContextProvider(this IViewModel viewModel)
        {
            return viewModel?.ParentViewModel as IProvideChildDataContext;
        }
    }
}
