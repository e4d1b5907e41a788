using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Provides a shared view model for HTML Array Viewers.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class had 27 dependents. Only 25 are allowed.")]
    public static class HtmlArrayViewerViewModelExtensions
    {
        /// <summary>
        /// Determines whether the view model represents an array viewer or contains an array viewer as an ancestor.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns><see langword="True"/> if the view model represents an array viewer or contains an array viewer as an ancestor; otherwise, <see langword="false"/>.</returns>
        public static bool IsOrContainsArrayDescendant(this IElementViewModel viewModel)
        {
            // A model that is not an Element, including null, makes the result false.
            var element = viewModel.Model as Element;
            // The walk starts at the element itself, so an ArrayViewerModel at the root counts as
            // well as any below it.
            return element != null && element.GetSelfAndDescendantsBreadthFirst().OfType<ArrayViewerModel>().Any();
        }
    }
}
