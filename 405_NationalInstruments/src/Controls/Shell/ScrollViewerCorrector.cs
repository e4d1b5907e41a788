using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Provides an attached property for <see cref="ScrollViewer"/> mouse wheel behavior.
    /// When it is set and the vertical scroll bar of the <c>ScrollViewer</c> is not visible
    /// or not enabled, mouse wheel input is passed on to the parent element.
    /// </summary>
    public static class ScrollViewerCorrector
    {
        /// <summary>
        /// Identifies the FixScrolling attached property.
        /// </summary>
        public static readonly DependencyProperty FixScrollingProperty =
            DependencyProperty.RegisterAttached(
                "FixScrolling",
                typeof(bool),
                typeof(ScrollViewerCorrector),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets a value indicating whether a <see cref="ScrollViewer"/> passes mouse wheel input on to its parent.
        /// </summary>
        /// <param name="scrollViewer">The scroll viewer to query.</param>
        /// <returns>Bool value indicating whether this <see cref="ScrollViewer"/> passes mouse wheel input on or not.</returns>
        public static bool GetFixScrolling(ScrollViewer scrollViewer)
        {
            return (bool)scrollViewer.GetValue(FixScrollingProperty);
        }

        /// <summary>
        /// Sets whether a <see cref="ScrollViewer"/> passes mouse wheel input on to its parent.
        /// </summary>
        /// <param name="scrollViewer">The ScrollViewer to set.</param>
        /// <param name="value">True to pass mouse wheel input on to the parent.</param>
        public static void SetFixScrolling(ScrollViewer scrollViewer, bool value)
        {
            scrollViewer.SetValue(FixScrollingProperty, value);
        }

        /// <summary>
        /// A class handler sees MouseWheel on every ScrollViewer in the application, so the
        /// attached property is checked per instance in the handler.
        /// </summary>
        static ScrollViewerCorrector()
        {
            // Register a class handler for the MouseWheel event.
            EventManager.RegisterClassHandler(typeof(ScrollViewer),
                UIElement.MouseWheelEvent, new RoutedEventHandler(OnMouseWheel));
        }

        private static void OnMouseWheel(object sender, RoutedEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            var evt = e as MouseWheelEventArgs;
            if (scrollViewer != null && 
                GetFixScrolling(scrollViewer) &&
                evt != null &&
                !evt.Handled)
            {
                // The template part lookup assumes the ScrollViewer template has been applied. A
                // template with no PART_VerticalScrollBar is treated like a hidden bar.
                ScrollBar scrollBar = scrollViewer.Template.FindName("PART_VerticalScrollBar", scrollViewer) as ScrollBar;
                if(scrollBar == null || scrollBar.Visibility != Visibility.Visible || !scrollBar.IsEnabled)
                {
                    // The original event is marked handled so this viewer does not consume it, and
                    // a fresh copy is raised on the parent instead.
                    e.Handled = true;

                    // bubble this up for the parent scroller to handle scrolling
                    var newEvent = new MouseWheelEventArgs(evt.MouseDevice, evt.Timestamp, evt.Delta);
                    // A new event is raised because a routed event args instance that has already
                    // been routed cannot simply be re-raised with a different source.
                    newEvent.RoutedEvent = UIElement.MouseWheelEvent;
                    newEvent.Source = sender;

                    (((FrameworkElement)sender).Parent as UIElement)?.RaiseEvent(newEvent);
                }
            }
        }
    }
}
