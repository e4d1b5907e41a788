using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class providing an attached property to turn on scroll viewer corrections for issues not fixed in the .net
    /// framework at the time of this writing.  Eliminates the need to subclass to get these features.
    /// </summary>
    public static class ScrollViewerCorrector
    {
        /// <summary>
        /// The attached property.  When set to true on a <see cref="ScrollViewer"/>, our corrections will be enabled.
        /// </summary>
        public static readonly DependencyProperty FixScrollingProperty =
            DependencyProperty.RegisterAttached(
                "FixScrolling", typeof(bool), typeof(ScrollViewerCorrector),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets the value of the attached property.
        /// </summary>
        /// <param name="scrollViewer">The <c>ScrollViewer</c> instance to get the attached property for.</param>
        /// <returns>Gets the value of the attached property.</returns>
        public static bool GetFixScrolling(ScrollViewer scrollViewer)
        {
            return (bool) scrollViewer.GetValue(FixScrollingProperty);
        }

        /// <summary>
        /// Sets the value of the attached property.
        /// </summary>
        /// <param name="scrollViewer">The <c>ScrollViewer</c> instance to set the attached property for.</param>
        /// <param name="value">Value for the attached property.</param>
        public static void SetFixScrolling(ScrollViewer scrollViewer, bool value)
        {
            scrollViewer.SetValue(FixScrollingProperty, value);
        }

        static ScrollViewerCorrector()
        {
            // Registering the class handler in the static constructor affects every ScrollViewer
            // once this type is initialised. Only viewers whose FixScrolling is true are changed.
            EventManager.RegisterClassHandler(
                typeof(ScrollViewer),
                UIElement.MouseWheelEvent,
                new RoutedEventHandler(OnMouseWheel));
        }

        /// <summary>
        /// Handles mouse wheel scrolling being matched to the mouse wheel for horizontal scroll instead of vertical
        /// scroll on windows vista / windows 7.
        /// </summary>
        /// <param name="sender">Sender of the event, always a <c>ScrollViewer</c>.</param>
        /// <param name="e">Event arguments.</param>
		private static void OnMouseWheel( object sender, RoutedEventArgs e )
        {
            ScrollViewer scrollViewer    = sender as ScrollViewer;
            MouseWheelEventArgs wheelArg = e as MouseWheelEventArgs;
            if (scrollViewer != null &&
                GetFixScrolling(scrollViewer) &&
                wheelArg != null &&
                (!wheelArg.Handled))
            {
                // Check to see if the scroll bar is visible
                ScrollBar verticalBar = scrollViewer.Template.FindName(
                    "PART_VerticalScrollBar",
                    scrollViewer) as ScrollBar;
                // The wheel event is forwarded only when the vertical bar is missing, hidden or
                // disabled, meaning this viewer cannot scroll vertically.
                if (!(verticalBar != null &&
                      verticalBar.Visibility == Visibility.Visible &&
                      verticalBar.IsEnabled))
                {
                    // Runtime bug that is hard to fix - not having content is one and only one reason to forward grid
                    // event (e.g. the scroll bar is visible and has content but is set to disabled (IsEnabled=false),
                    // normally when all content fits inside the control
                    e.Handled  = true;
                    // A fresh event copies the device, timestamp and delta, so the parent scrolls
                    // by the same amount.
                    var args =
                        new MouseWheelEventArgs(wheelArg.MouseDevice, wheelArg.Timestamp, wheelArg.Delta);
                    args.RoutedEvent = UIElement.MouseWheelEvent;
                    args.Source = sender;

                    // Parent is the logical parent. For a viewer inside a template it can be null,
                    // and then the event is swallowed with nothing raised.
                    var eventParent =  ((FrameworkElement)sender).Parent as UIElement;
                    eventParent?.RaiseEvent(args);
                }
            }
        }
    }
}
