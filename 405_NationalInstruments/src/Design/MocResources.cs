using System.Windows;
using NationalInstruments.Core;

// The resources a model of computation's editor puts in its view's resources (its identifier, which keys the
// palette favorites and context palettes), and their lookup from a view model: written from their users in this
// folder and in 309, as no part held them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The keys of the resources an editor of a model of computation defines.
    /// </summary>
    public static class MocResourceNames
    {
        /// <summary>The key of the identifier (name) of the model of computation.</summary>
        public const string MocIdentifier = "MocIdentifier";
    }

    /// <summary>
    /// Looks resources up from view models.
    /// </summary>
    public static class ViewModelResourceExtensions
    {
        /// <summary>
        /// Finds the resource <paramref name="key"/> from the view of <paramref name="viewModel"/> (its resources and
        /// those of its ancestors and the application); a view model without a view asks its parent.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="key">The resource key.</param>
        /// <returns>The resource, or null where there is none.</returns>
        public static object TryFindResource(this IViewModel viewModel, object key)
        {
            for (var current = viewModel; current != null; current = current.ParentViewModel)
            {
                var element = current.View.Visual as FrameworkElement;
                if (element != null)
                {
                    return element.TryFindResource(key);
                }
            }
            return Application.Current?.TryFindResource(key);
        }
    }
}
