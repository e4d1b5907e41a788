/*
 * Hosts a given search pane as the only visual child of an adorner over a framework element, so
 * the pane is drawn in the adorner layer rather than inside that element. Measure passes the whole
 * constraint to the pane and reports its desired size. Arrange then places the pane directly below
 * the adorned element.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Adorner deals with the searchPane.
    /// </summary>
    public class LauncherSearchPaneAdorner : Adorner
    {
        private readonly VisualCollection _visuals;
        private readonly UIElement _searchPane;

        /// <summary>
        /// Constructor of LauncherSearchPaneAdorner
        /// </summary>
        public LauncherSearchPaneAdorner(FrameworkElement adornedElement, UIElement searchPane)
            : base(adornedElement)
        {
            _searchPane = searchPane;
            // Adding the pane to a VisualCollection owned by this adorner makes it a visual child.
            // VisualChildrenCount and GetVisualChild read this one-item collection.
            _visuals = new VisualCollection(this) { _searchPane };
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount
        {
            get { return _visuals.Count; }
        }

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            _searchPane.Measure(constraint);
            return _searchPane.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The top edge is the adorned element's ActualHeight. For example, with an element 30
            // high and a finalSize of 200x400, the pane gets the rectangle at (0,30) sized
            // 200x400.
            var rect = new Rect(0, ((FrameworkElement)AdornedElement).ActualHeight, finalSize.Width, finalSize.Height);
            _searchPane.Arrange(rect);
            return _searchPane.RenderSize;
        }
    }
}
