using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An element that shows the visuals added to it, one over another (a printed page's drawing put on a fixed page).
    /// </summary>
    public class DrawingContainerControl : FrameworkElement
    {
        private readonly System.Windows.Media.VisualCollection _visuals;

        /// <summary>
        /// Creates an empty container.
        /// </summary>
        public DrawingContainerControl()
        {
            _visuals = new System.Windows.Media.VisualCollection(this);
        }

        /// <summary>
        /// Adds a visual to show.
        /// </summary>
        public void AddVisual(Visual visual)
        {
            _visuals.Add(visual);
        }

        /// <inheritdoc/>
        protected override int VisualChildrenCount => _visuals.Count;

        /// <inheritdoc/>
        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }
    }
}
