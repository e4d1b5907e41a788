using System.Windows.Input;
using System.Windows;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Helper methods for platform points, rectangles and elements
	/// </summary>
    public static class UIElementHelpers
    {
        /// <summary>
        /// Create a new offseted SMPoint instance, leave the current instance untouched
        /// SMPoint Equivalance of Point.Offseted
        /// </summary>
        public static SMPoint Offseted(this Point point, double deltaX, double deltaY)
        {
            // The result is an SMPoint, not a Point; callers wanting a Point need to convert it
            // back.
            return ((SMPoint)point).Offseted(deltaX, deltaY);
        }

        /// <summary>
        /// Helper function for offsetting a rectangle of SMRect type
        /// </summary>
        /// <param name="rect">The input SMRect</param>
        /// <param name="delta">The delta in X and Y direction to move</param>
        /// <returns>The new rectangle offsetted from the input one with the delta</returns>
        public static SMRect Offseted(this Rect rect, SMPoint delta)
        {
            // Converts to SMRect first, so the returned rectangle carries SMRect precision rather
            // than the original double values.
            return ((SMRect)rect).Offseted(delta);
        }

        /// <summary>
        /// Helper function for offsetting a rectangle of SMRect type
        /// </summary>
        /// <param name="rect">The input SMRect</param>
        /// <param name="deltaX">The delta in X direction</param>
        /// <param name="deltaY">The delta in Y direction</param>
        /// <returns>The new rectangle offsetted from the input one with the delta</returns>
        public static SMRect Offseted(this Rect rect, double deltaX, double deltaY)
        {
            return ((SMRect)rect).Offseted(deltaX, deltaY);
        }

        /// <summary>
        /// Inflate 2 dimensions of the rectangle, returning a new Rect and leaving the input untouched
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <param name="inflateX">The amount in X direction to inflate</param>
        /// <param name="inflateY">The amount in Y direction to inflate</param>
        /// <returns>The inflated Rect</returns>
        public static Rect Inflated(this Rect rect, double inflateX, double inflateY)
        {
            // The result goes through SMRect and back to Rect, so any range or rounding rules of
            // SMRect apply to the returned value.
            return (Rect)ModelGeometryHelpers.Inflated((SMRect)rect, inflateX, inflateY);
        }

        /// <summary>
        /// The top left corner of the Rect
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <returns>The top left corner of the Rect</returns>
        public static Point TopLeft(this Rect rect)
        {
            return new Point(rect.X, rect.Y);
        }

        /// <summary>
        /// The bottom left corner of the Rect
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <returns>The bottom left corner of the Rect</returns>
        public static Point BottomLeft(this Rect rect)
        {
            // Assumes Y grows downward as in WPF layout; for Rect.Empty the infinite width and
            // height give a meaningless corner.
            return new Point(rect.X, rect.Y + rect.Height);
        }

        /// <summary>
        /// The top right corner of the Rect
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <returns>The top right corner of the Rect</returns>
        public static Point TopRight(this Rect rect)
        {
            return new Point(rect.X + rect.Width, rect.Y);
        }

        /// <summary>
        /// The bottom right corner of the Rect
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <returns>The bottom right corner of the Rect</returns>
        public static Point BottomRight(this Rect rect)
        {
            // Adds Width and Height to X and Y; a rectangle at (10, 20) sized 30 by 40 gives (40,
            // 60).
            return new Point(rect.X + rect.Width, rect.Y + rect.Height);
        }

        /// <summary>
        /// Negates X and Y individually
        /// </summary>
        /// <param name="point">The input point</param>
        /// <returns>An instance of standard Point where X and Y are negated individually</returns>
        public static Point Negated(this Point point)
        {
            return new Point(-point.X, -point.Y);
        }

        /// <summary>
        /// Size of the Rect
        /// </summary>
        /// <param name="rect">The input Rect</param>
        /// <returns>The size of the Rect in standard Size format</returns>
        public static Size Size(this Rect rect)
        {
             return new Size(rect.Width, rect.Height);
        }

        /// <summary>
        /// Determines whether the points are the same within the given delta.
        /// </summary>
        /// <param name="point">The first point</param>
        /// <param name="other">The second point</param>
        /// <param name="delta">The delta between the 2 points</param>
        /// <returns>Whether the points are same </returns>
        public static bool IsSameWithinDelta(this Point point, Point other, double delta)
        {
            // The delta is narrowed to float before comparison, so very small or very large deltas
            // lose precision; a delta of 1e-10 is not kept exactly.
            return ((SMPoint)point).IsSameWithinDelta((SMPoint)other, (float)delta);
        }

        /// <summary>
        /// Gets the element(UIElement/ContentElement) which has captured the mouse.
        /// </summary>
        /// <returns>Platform visual which has captured the mouse or null</returns>
        public static PlatformVisual GetInputCaptured()
        {
            // The as-cast yields null when nothing holds capture or the captured object is not a
            // DependencyObject; the explicit conversion then has to cope with that null.
            return (PlatformVisual)(Mouse.Captured as DependencyObject);
        }

        /// <summary>
        /// Gets the value of a property that is not registered to inherit as if it were: the value set on the
        /// element or, when it has none, on its nearest visual (else logical) ancestor that has one; null when
        /// none has.
        /// </summary>
        public static object GetPseudoInheritedValue(this DependencyObject element, DependencyProperty property)
        {
            for (var current = element; current != null;
                 current = (current is System.Windows.Media.Visual || current is System.Windows.Media.Media3D.Visual3D)
                     ? System.Windows.Media.VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current)
                     : LogicalTreeHelper.GetParent(current))
            {
                if (current.ReadLocalValue(property) != DependencyProperty.UnsetValue)
                {
                    return current.GetValue(property);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the inherited property value by looking up the logical tree.  The value
        /// will be coerced using any CoerceValueCallback from this element or from
        /// any ancestor whose property value was explicitly set.
        /// </summary>
        /// <param name="element">
        /// The DependencyObject instance on which the value should be looked up.
        /// </param>
        ///  <param name="property">
        /// The DependencyProperty identifier of the queried property.
        /// </param>
        public static object GetInheritedValue(
            this DependencyObject element,
            DependencyProperty property)
        {
            // Walks up the logical tree to the first element whose value does not come from the
            // property default, then coerces that value with this element's callback.
            object value = element.GetValue(property);
            DependencyObject current = element;
            while (current != null)
            {
                if (DependencyPropertyHelper.GetValueSource(current, property).BaseValueSource != BaseValueSource.Default)
                {
                    value = current.GetValue(property);
                    if (current != element)
                    {
                        CoerceValueCallback coerce = property.GetMetadata(element).CoerceValueCallback;
                        if (coerce != null)
                        {
                            value = coerce(element, value);
                        }
                    }
                    break;
                }
                current = LogicalTreeHelper.GetParent(current);
            }
            return value;
        }
    }
}
