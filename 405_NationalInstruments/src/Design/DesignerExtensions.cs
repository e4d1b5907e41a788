using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers of the visuals of an editor.
    /// </summary>
    public static partial class DesignerExtensions
    {
        /// <summary>
        /// Gets the composition host of the editor a visual stands in: the host of the edit site that its tree inherits
        /// (<see cref="DocumentEditSite.EditSiteProperty"/>); null for a visual outside an editor.
        /// </summary>
        /// <param name="obj">The visual.</param>
        /// <returns>The host, or null.</returns>
        public static ICompositionHost GetHost(this DependencyObject obj)
        {
            return DocumentEditSite.GetEditSite(obj)?.Host;
        }

        /// <summary>
        /// Gets the view of a view model as a framework element (351's control class commands ask it the host of the
        /// selection); null when it has no view.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The view, or null.</returns>
        public static FrameworkElement FindView(this IViewModel viewModel)
        {
            return viewModel?.View.AsFrameworkElement;
        }
    }
}
