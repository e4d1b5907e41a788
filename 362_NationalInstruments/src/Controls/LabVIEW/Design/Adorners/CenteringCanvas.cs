using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Canvas that can center its children instead of anchoring them to the leftTop corner
    /// </summary>
    public class CenteringCanvas : Panel
    {
        /// <summary>
        /// Get the Horizontal center location.
        /// </summary>
        /// <param name="obj">The element to obtain location from.</param>
        /// <returns>The horizontal location.</returns>
        public static double GetHorizontal(DependencyObject obj)
        {
            return (double)(obj).GetValue(HorizontalProperty);
        }

        /// <summary>
        /// Set the Horizontal center location.
        /// </summary>
        /// <param name="obj">The element to set location.</param>
        /// <param name="value">The value to set.</param>
        public static void SetHorizontal(DependencyObject obj, double value)
        {
            (obj).SetValue(HorizontalProperty, value);
        }

        /// <summary>
        /// Get the Vertical center location.
        /// </summary>
        /// <param name="obj">The element to obtain location from</param>
        /// <returns>The vertical location.</returns>
        public static double GetVertical(DependencyObject obj)
        {
            return (double)(obj).GetValue(VerticalProperty);
        }

        /// <summary>
        /// Set the Vertical center location.
        /// </summary>
        /// <param name="obj">The element to set location.</param>
        /// <param name="value">The value to set.</param>
        public static void SetVertical(DependencyObject obj, double value)
        {
            (obj).SetValue(VerticalProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="HorizontalProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalProperty =
            DependencyProperty.RegisterAttached(
                "Horizontal", typeof(double), typeof(CenteringCanvas),
                new PropertyMetadata(double.NaN, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                                                     {
                                                         // When a child's centre coordinate changes, its
                                                         // parent canvas has to arrange again, because
                                                         // nothing else in the layout system would notice the
                                                         // change.
                                                         UIElement element = sender as UIElement;
                                                         if (element != null)
                                                         {
                                                             CenteringCanvas panel = VisualTreeWalker.GetParent(element) as CenteringCanvas;
                                                             if (panel != null)
                                                                 panel.InvalidateArrange();
                                                         }
                                                     }));

        /// <summary>
        /// Identifies the <see cref="VerticalProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalProperty =
            DependencyProperty.RegisterAttached(
                "Vertical", typeof(double), typeof(CenteringCanvas),
                new PropertyMetadata(double.NaN, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                                                     {
                                                         UIElement element = sender as UIElement;
                                                         if (element != null)
                                                         {
                                                             CenteringCanvas panel = VisualTreeHelper.GetParent(element) as CenteringCanvas;
                                                             if (panel != null)
                                                                 panel.InvalidateArrange();
                                                         }
                                                     }));

        /// <summary>
        /// Measures the size
        /// </summary>
        /// <param name="constraint">Max size this can be</param>
        /// <returns>The size that this will be</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Children are measured with unlimited space so that DesiredSize is their natural
            // size, which ArrangeOverride uses to centre them.
            Size childConstraint = new Size(double.PositiveInfinity, double.PositiveInfinity);
            foreach (UIElement element in Children)
            {
                if (element != null)
                    element.Measure(childConstraint);
            }
            // The canvas reports zero desired size, so children placed around a point never make
            // the canvas, or its parent, grow.
            return new Size();
        }

        /// <summary>
        /// Arrange the children
        /// </summary>
        /// <param name="finalSize">Final size to test</param>
        /// <returns>The size that this will be</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement element in Children)
            {
                double dy = GetVertical(element);
                double dx = GetHorizontal(element);
                double top = 0;
                // A NaN coordinate (the default) means the position is not set on that axis. The
                // child is then anchored at 0 instead of being centred. Example: Horizontal 50
                // with width 20 gives left 40.
                if (!double.IsNaN(dy))
                    top = dy - element.DesiredSize.Height / 2;
                double left = 0;
                if (!double.IsNaN(dx))
                    left = dx - element.DesiredSize.Width / 2;
                element.Arrange(new Rect(new Point(left, top), element.DesiredSize));
            }
            return finalSize;
        }
    }
}
