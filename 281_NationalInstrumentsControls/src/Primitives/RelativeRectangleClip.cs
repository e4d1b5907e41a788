using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Clip an element to a rectangle, relative to the element's size.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "There are no public constructors.")]
    public class RelativeRectangleClip
    {
        /// <summary>
        /// Identifies the ToRect dependency property.
        /// </summary>
        public static readonly DependencyProperty ToRectProperty =
            DependencyProperty.RegisterAttached(
                "ToRect",
                typeof(Rect),
                typeof(RelativeRectangleClip),
                new PropertyMetadata(OnToRectPropertyChanged));

        /// <summary>
        /// Gets the <see cref="ToRectProperty"/> value of the specified object.
        /// </summary>
        /// <param name="dependencyObject">The object from which to retrieve the property value.</param>
        /// <returns>The <see cref="ToRectProperty"/> value of the specified object.</returns>
        public static Rect GetToRect(DependencyObject dependencyObject)
        {
            return (Rect)dependencyObject.GetValue(ToRectProperty);
        }

        /// <summary>
        /// Sets the <see cref="ToRectProperty"/> value to the specified object.
        /// </summary>
        /// <param name="dependencyObject">The object to which to set the property value.</param>
        /// <param name="clipToRect">The value to which to set the property value.</param>
        public static void SetToRect(DependencyObject dependencyObject, Rect clipToRect)
        {
            dependencyObject.SetValue(ToRectProperty, clipToRect);
        }

        /// <summary>
        /// Any non-FrameworkElement target stores the value but never gets clipped.
        /// </summary>
        private static void OnToRectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var fe = d as FrameworkElement;
            if (fe != null)
            {
                // The clip is applied at once. The handlers below recompute it whenever the actual
                // size changes.
                ClipToRect(fe);
                // Remove in case we were already subscribed.
                fe.Loaded -= ElementLoaded;
                // Unsubscribing first means repeated ToRect changes leave exactly one handler per
                // event, not one for each change.
                fe.SizeChanged -= ElementSizeChanged;
                // Subscribe to events that can change the size.
                fe.Loaded += ElementLoaded;
                fe.SizeChanged += ElementSizeChanged;
            }
        }

        private static void ClipToRect(FrameworkElement fe)
        {
            var clipToRect = GetToRect(fe);
            // A rect with both width and height zero, such as the default Rect, means no clip. It
            // clears any clip set earlier.
            if (clipToRect.Height != 0 || clipToRect.Width != 0)
            {
                // ToRect is taken as fractions of the actual size. For example, (0.5, 0, 0.5, 1)
                // on a 200x100 element clips to (100, 0, 100, 100).
                fe.Clip = new RectangleGeometry
                {
                    Rect = new Rect(
                        fe.ActualWidth * clipToRect.Left,
                        fe.ActualHeight * clipToRect.Top,
                        fe.ActualWidth * clipToRect.Width,
                        fe.ActualHeight * clipToRect.Height)
                };
            }
            else
            {
                fe.Clip = null;
            }
        }

        private static void ElementSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ClipToRect(sender as FrameworkElement);
        }

        private static void ElementLoaded(object sender, RoutedEventArgs e)
        {
            ClipToRect(sender as FrameworkElement);
        }
    }
}
