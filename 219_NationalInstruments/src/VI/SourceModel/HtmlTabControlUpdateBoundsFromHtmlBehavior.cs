using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Controls how updates to bounds received from the web client get persisted in the .vi
    /// </summary>
    public class HtmlTabControlUpdateBoundsFromHtmlBehavior : IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>
        /// Shared instance of the behavior
        /// </summary>
        public static HtmlTabControlUpdateBoundsFromHtmlBehavior Instance => _boundsUpdateBehavior.Value;

        /// <summary>
        /// Lazy builds the single shared instance on first access of Instance, and its creation is
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<HtmlTabControlUpdateBoundsFromHtmlBehavior> _boundsUpdateBehavior =
            new Lazy<HtmlTabControlUpdateBoundsFromHtmlBehavior>(
                () => new HtmlTabControlUpdateBoundsFromHtmlBehavior());

        /// <summary>
        /// Gets whether html element size should apply to the viewmodel
        /// </summary>
        /// <param name="viewElement">The view element to get whether bounds update should be applied to</param>
        /// <returns>Whether the html element bound sizes should apply to the viewmodel</returns>
        public bool ShouldApplySizeUpdatesToModel(IViewElement viewElement)
        {
            // Size from the web client is kept only under flexible layout. The cast throws if
            // viewElement is not an Element.
            return ((Element)viewElement).IsUsingFlexibleLayoutBehavior();
        }

        /// <summary>
        /// Gets whether html element bounds should apply to the viewmodel
        /// </summary>
        /// <param name="viewElement">The viewelement to get whether bounds update should be applied to</param>
        /// <returns>Whether the html element bounds should apply to the viewmodel</returns>
        public bool ShouldApplyPositionUpdatesToModel(IViewElement viewElement)
        {
            // Position follows the same rule as size, so the two are always applied together or
            // not at all.
            return ((Element)viewElement).IsUsingFlexibleLayoutBehavior();
        }
    }
}
