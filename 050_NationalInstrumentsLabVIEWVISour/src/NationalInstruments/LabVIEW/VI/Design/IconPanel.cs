using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Arranges its child elements at the panel origin using the panel's desired size,
    /// giving children that stretch the panel's full arranged size.
    /// </summary>
    public class IconPanel : Panel
    {
        /// <summary>
        /// Instantiates an IconPanel.
        /// </summary>
        public IconPanel()
        {
            // Measure and arrange are repeated once the panel is loaded, because layout before
            // loading can see a DesiredSize that is not yet settled.
            Loaded += HandleLoaded;

            // Element positions move freely, snapping only to a 0.1 grid, so icon elements can be
            // placed in fractional steps.
            DesignerSurfaceProperties.SetRoundDuringMovement(this, false);
            DesignerSurfaceProperties.SetSnapToGridSize(this, new Size(.1, .1));
            DesignerSurfaceProperties.SetMinElementSize(this, 0.1);
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// See <see cref="System.Windows.Controls.Panel"/>.
        /// </summary>
        /// <param name="availableSize">See <see cref="System.Windows.Controls.Panel"/>.</param>
        /// <returns>See <see cref="System.Windows.Controls.Panel"/>.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (var child in Children.OfType<FrameworkElement>())
            {
                // Children are measured against the full available size; this panel has no size
                // rule of its own for them.
                child.Measure(availableSize);
            }

            // If we're given infinity, return some fixed desired size.
            return double.IsInfinity(availableSize.Width) ||
                double.IsInfinity(availableSize.Height) ? DesiredSize : availableSize;
        }

        /// <summary>
        /// See <see cref="System.Windows.Controls.Panel"/>.
        /// </summary>
        /// <param name="finalSize">See <see cref="System.Windows.Controls.Panel"/>.</param>
        /// <returns>See <see cref="System.Windows.Controls.Panel"/>.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var child in Children.OfType<FrameworkElement>())
            {
                double xOffset = 0;
                double yOffset = 0;
                // Every child is arranged at the origin in a box sized from the panel's own
                // DesiredSize, not from the child's desired size.
                double width = DesiredSize.Width;
                double height = DesiredSize.Height;

                if (child.HorizontalAlignment == HorizontalAlignment.Stretch)
                {
                    // A stretching child gets the full arranged size of the panel. The child
                    // is not clipped to the panel.
                    width = finalSize.Width;
                }
                if (child.VerticalAlignment == VerticalAlignment.Stretch)
                {
                    height = finalSize.Height;
                }

                child.Arrange(new Rect(xOffset, yOffset, width, height));
            }

            // The size handed in is returned unchanged, whatever the children were given.
            return finalSize;
        }
    }
}
