/*
 * A layout panel that places each child at a fraction of the panel's own size, read from the
 * child's attached XPercent and YPercent values. Changing either value on a child makes the parent
 * panel lay out again. Children are measured with unlimited space and placed at their desired
 * size. GetXPercentFromPoint and GetYPercentFromPoint turn a point back into those fractions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ShellControls
{
    public class PercentCanvas : Panel
    {
        /// <summary>
        /// The value is a fraction of the panel size, not a 0–100 percent. It is not clamped, so
        /// 1.0 puts the child's top-left corner on the far edge and larger values put it outside
        /// the panel.
        /// </summary>
        public static readonly DependencyProperty XPercentProperty = DependencyProperty.RegisterAttached("XPercent", typeof(double), typeof(PercentCanvas), new PropertyMetadata(0.0d, OnPercentChanged));
        public static readonly DependencyProperty YPercentProperty = DependencyProperty.RegisterAttached("YPercent", typeof(double), typeof(PercentCanvas), new PropertyMetadata(0.0d, OnPercentChanged));

        public static double GetXPercent(DependencyObject obj)
        {
            return (double)obj.GetValue(XPercentProperty);
        }

        public static void SetXPercent(DependencyObject obj, double value)
        {
            obj.SetValue(XPercentProperty, value);
        }

        public static double GetYPercent(DependencyObject obj)
        {
            return (double)obj.GetValue(YPercentProperty);
        }

        public static void SetYPercent(DependencyObject obj, double value)
        {
            obj.SetValue(YPercentProperty, value);
        }

        private static void OnPercentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the direct visual parent is checked. If the child is not yet in the tree, or
            // its parent is another panel, nothing is invalidated; the next arrange reads the new
            // value anyway.
            var canvas = System.Windows.Media.VisualTreeHelper.GetParent(sender) as PercentCanvas;
            if (canvas != null)
            {
                canvas.InvalidateArrange();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration"
            , MessageId = "0#", Justification = "TODO")]
        protected override Size MeasureOverride(Size finalSize)
        {
            Size available = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
            foreach (UIElement child in Children)
            {
                if (child != null)
                {
                    child.Measure(available);
                }
            }
            // The panel asks for no space of its own. Its size comes entirely from the slot its
            // parent gives it.
            return new Size();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration"
            , MessageId = "0#", Justification = "TODO")]
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement child in Children)
            {
                if (child != null)
                {
                    // Example: XPercent 0.25 in a panel 400 wide gives an offset of 100. Children
                    // are not clipped or stretched to fit.
                    double xOffest = GetXPercent(child) * arrangeSize.Width;
                    double yOffset = GetYPercent(child) * arrangeSize.Height;
                    child.Arrange(new Rect(new Point(xOffest, yOffset), child.DesiredSize));
                }
            }
            // The panel takes the whole size it was offered.
            return arrangeSize;
        }

        /// <summary>
        /// Calculates the XPercent relative to the size of the Panel.
        /// </summary>
        public double GetXPercentFromPoint(Point pt)
        {
            // RenderSize is the size from the last layout pass. The point must be in this panel's
            // coordinates.
            Size size = this.RenderSize;
            // Check to see if the width is 0, as we would divide by zero.
            if (size.Width == 0.0)
            {
                return 0.0;
            }

            // Example: X 100 in a panel 400 wide gives 0.25, the inverse of the offset in
            // ArrangeOverride.
            return pt.X / this.RenderSize.Width;
        }

        /// <summary>
        /// Calculates the YPercent relative to the size of the Panel.
        /// </summary>
        public double GetYPercentFromPoint(Point pt)
        {
            Size size = this.RenderSize;
            // Check to see if the height is 0, as we would divide by zero.
            if (size.Height == 0.0)
            {
                // Before the first layout the height is 0, so 0.0 is returned for any point.
                return 0.0;
            }

            return pt.Y / this.RenderSize.Height;
        }

    }
}
