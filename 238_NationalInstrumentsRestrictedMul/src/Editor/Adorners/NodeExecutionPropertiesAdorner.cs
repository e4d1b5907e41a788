using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// An adorner that displays execution properties below a node.
    /// </summary>
    public class NodeExecutionPropertiesAdorner : ZoomableAdorner
    {
        /// <summary>
        /// Extra vertical distance supplied by the caller. It is added below the bottom of the
        /// node.
        /// </summary>
        private readonly int _yOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeExecutionPropertiesAdorner"/> class.
        /// </summary>
        /// <param name="visual">The visual which the adorner is adorning.</param>
        /// <param name="viewModel">The ViewModel providing information to the adorner.</param>
        /// <param name="initialZoomLevel">The initial zoom level.</param>
        /// <param name="yOffset">An additional vertical offset for the adorner.</param>
        public NodeExecutionPropertiesAdorner(FrameworkElement visual, InformationAdornerViewModel viewModel, double initialZoomLevel, int yOffset)
            : base(visual, new InformationAdornerView(), viewModel, initialZoomLevel)
        {
            _yOffset = yOffset;
        }

        /// <summary>
        /// Calculates the offset at which the adorner should be placed.
        /// </summary>
        /// <param name="adornedVisualBounds">The bounds of the adorned visual.</param>
        /// <param name="adornerWidth">The width of the adorner.</param>
        /// <param name="adornerHeight">The height of the adorner.</param>
        /// <returns>An offset at which to place the adorner.</returns>
        protected override Point CalculateAdornerOriginOffset(Rect adornedVisualBounds, double adornerWidth, double adornerHeight)
        {
            // Places the label 2 units in from the node's left edge and 2 units above its bottom
            // edge plus the extra offset. For example, a height of 40 and a yOffset of 6 give the
            // point (2, 44).
            return new Point(2, adornedVisualBounds.Height + _yOffset - 2);
        }
    }
}
