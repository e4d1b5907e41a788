using System.Linq;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Container Wrapper extension methods for measurement.
    /// </summary>
    public static class HtmlFlexibleLayoutWrapperModelMeasurementExtensions
    {
        /// <summary>
        /// Calculate a dynamic container's minimum width based on its container and how the container's children is currently configured.
        /// </summary>
        /// <param name="wrapper">The container wrapper to ask for a minimum width.</param>
        /// <returns>The minimum width needed for this container wrapper.</returns>
        public static float CalculateMinWidthForWrapper(this HtmlFlexibleLayoutWrapperModel wrapper)
        {
            // Precondition: the wrapper has at least one child, and the first child is a
            // HtmlFlexibleLayoutContainerModel. Otherwise First or the cast throws.
            var container = (HtmlFlexibleLayoutContainerModel)wrapper.Children.First();
            // The grandchildren of the container. The query is deferred and is evaluated again by
            // each use below.
            var cellAndChildren = container.Children.SelectMany(x => x.GetChildren());
            float containerTotalMargin = container.GetHorizontalMargin()
                + container.GetHorizontalBorderThickness()
                + container.GetHorizontalPadding();
            // With nothing inside, the minimum is only the container's own margin, border and
            // padding.
            if (cellAndChildren.IsEmpty())
            {
                return containerTotalMargin;
            }

            var maxControlWidth = cellAndChildren.Max(x => x.Bounds.Width);
            // If several controls share the largest width, the first one found supplies the owner
            // margin.
            var maxControl = (HtmlFlexibleLayoutComponentModel)((VisualModel)cellAndChildren.FirstOrDefault(x => x.Bounds.Width == maxControlWidth)).Owner;
            // Example: margin, border and padding of 10, a widest control of 100, and an owner
            // margin of 8 give 118.
            return containerTotalMargin + maxControlWidth + maxControl.GetHorizontalMargin();
        }
    }
}
