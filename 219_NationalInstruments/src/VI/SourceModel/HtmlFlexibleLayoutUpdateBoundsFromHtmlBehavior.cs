using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Bounds update behavior for Html versions of flexible layout controls.
    /// These versions of the controls do not implement <see cref="IResizableUIModel"/>.
    /// </summary>
    public class HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior : IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>
        /// Lazy creates one shared instance the first time Instance is read. By default, concurrent
        /// first reads still get the same object.
        /// </summary>
        private static readonly Lazy<HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior> _boundsUpdateBehavior =
            new Lazy<HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior>(() => new HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior());

        /// <summary>
        /// Gets an instance of the HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior Instance
        {
            get { return _boundsUpdateBehavior.Value; }
        }

        /// <inheritdoc/>
        public bool ShouldApplySizeUpdatesToModel(IViewElement viewElement)
        {
            // Always apply size updates since HTML resizable Flexible Layout controls contain tip strips as siblings (not children).
            // They are siblings because HTML flexbox requires that flex containers have children of the same class.
            return true;
        }

        /// <inheritdoc/>
        public bool ShouldApplyPositionUpdatesToModel(IViewElement viewElement)
        {
            // Position updates are always applied, as are size updates, whatever the view element.
            return true;
        }
    }
}
