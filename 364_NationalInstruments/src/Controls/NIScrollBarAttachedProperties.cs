using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Attached properties for the scrollbar.
    /// </summary>
    public static class NIScrollBarAttachedProperties
    {

        /// <summary> This flag will make it such that the left and right - or up and down buttons 
        /// for the given scrollbar will fire even when the content is smaller than the viewport.</summary>
        public static readonly DependencyProperty ScrollBarButtonsFireEvenWhenExtentsSmallProperty = DependencyProperty.RegisterAttached("ScrollBarButtonsFireEvenWhenExtentsSmall", typeof(bool), typeof(NIScrollBarAttachedProperties), new UIPropertyMetadata(false, OnScrollBarButtonsFireEvenWhenExtentsSmallChanged));
        
        /// <summary>
        /// Gets whether IsLinkedScrollButtonBehaviorEnabled is set to true on this object.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>True if the object is set to true, false if not.</returns>
        public static bool GetIsLinkedScrollButtonBehaviorEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLinkedScrollButtonBehaviorEnabledProperty);
        }

        /// <summary>
        /// Sets whether IsLinkedScrollButtonBehaviorEnabled is set to true on this object.
        /// </summary>
        /// <param name="obj">The object to set it on</param>
        /// <param name="value">The new value</param>
        public static void SetIsLinkedScrollButtonBehaviorEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLinkedScrollButtonBehaviorEnabledProperty, value);
        }

        /// <summary>
        /// Identifies the IsLinkedScrollButtonBehaviorEnabled attached dependency property.
        /// </summary>
        public static readonly DependencyProperty IsLinkedScrollButtonBehaviorEnabledProperty = DependencyProperty.RegisterAttached("IsLinkedScrollButtonBehaviorEnabled", typeof(bool), typeof(NIScrollBarAttachedProperties), new UIPropertyMetadata(false, OnEnabled));

        /// <summary>
        /// Gets the highlight color on this object.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>The value of HighlightColor.</returns>
        public static Brush GetHighlightColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(HighlightColorProperty);
        }

        /// <summary>
        /// Sets the HighlightColor on this object.
        /// </summary>
        /// <param name="obj">The object to set it on</param>
        /// <param name="value">The new value</param>
        public static void SetHighlightColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(HighlightColorProperty, value);
        }

        /// <summary>
        /// Identifies the HighlightColor attached dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightColorProperty =
            DependencyProperty.RegisterAttached("HighlightColor", typeof(Brush), typeof(NIScrollBarAttachedProperties), new UIPropertyMetadata(Brushes.Black));

        /// <summary>
        /// The handler is attached to the nearest ScrollViewer ancestor, not to the scroll bar, so
        /// clicks on disabled buttons can be caught in the preview phase. The ancestor must already
        /// exist when the value changes, which means the property has to be set after the scroll
        /// bar is in the visual tree.
        /// </summary>
        private static void OnScrollBarButtonsFireEvenWhenExtentsSmallChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as ScrollBar;

            if (target != null)
            {
                // find the topmost scrollviewer container
                var parentScrollViewer =
                    VisualTreeWalker.FindAncestorOfType<ScrollViewer>(d);

                if (parentScrollViewer == null)
                {
                    return;
                }

                if ((bool)e.NewValue)
                {
                    parentScrollViewer.PreviewMouseDown += ScrollbarPreviewMouseDown;
                }
                else
                {
                    parentScrollViewer.PreviewMouseDown -= ScrollbarPreviewMouseDown;
                }
            }
        }

        /// <summary>
        /// Only disabled buttons are handled here. Enabled buttons are left to their own
        /// RepeatButton behavior, so a click never scrolls twice.
        /// </summary>
        private static void ScrollbarPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;

            if (scrollViewer != null)
            {
                // Both bars are found through the standard template part names. A template that
                // renames them leaves the buttons unmatched.
                var horizontalBar =
                    scrollViewer.Template.FindName("PART_HorizontalScrollBar", scrollViewer) as
                        ScrollBar;
                var verticalBar = scrollViewer.Template.FindName("PART_VerticalScrollBar", scrollViewer) as
                        ScrollBar;

                // The click point is taken relative to the ScrollViewer, so that it can be
                // compared with the button bounds built by UIRectangle.
                UIPosition clickPoint = new UIPosition(PlatformVisual.CastToVisual(sender), e);

                var horizontalLineButtons = VisualTreeWalker.FindVisualChildren<RepeatButton>(horizontalBar).ToArray();
                var verticalLineButtons = VisualTreeWalker.FindVisualChildren<RepeatButton>(verticalBar).ToArray();

                RepeatButton hIncreaseButton = null, 
                    hDecreaseButton = null,
                    vIncreaseButton = null,
                    vDecreaseButton = null;

                // Only repeat buttons whose names match the two part names are used. Any other
                // RepeatButton in the bar, such as the track's page buttons, is ignored.
                foreach (var v in horizontalLineButtons)
                {
                    if (v.Name.Equals("PART_IncreaseRepeatButton"))
                    {
                        hIncreaseButton = v;
                    }
                    else if (v.Name.Equals("PART_DecreaseRepeatButton"))
                    {
                        hDecreaseButton = v;
                    }
                }

                foreach (var v in verticalLineButtons)
                {
                    if (v.Name.Equals("PART_IncreaseRepeatButton"))
                    {
                        vIncreaseButton = v;
                    }
                    else if (v.Name.Equals("PART_DecreaseRepeatButton"))
                    {
                        vDecreaseButton = v;
                    }
                }

                //The press happened in the increase button, but the button is disabled.
                if (hIncreaseButton != null
                    && DidHitButton(clickPoint, hIncreaseButton)
                    && !hIncreaseButton.IsEnabled)
                {
                    // A disabled increase button scrolls right and a disabled decrease button
                    // left, the same way as their enabled behavior.
                    scrollViewer.LineRight();
                    e.Handled = true;
                }

                //The press happened in the decrease button, but the button is disabled.
                if (hDecreaseButton != null
                    && DidHitButton(clickPoint, hDecreaseButton)
                    && !hDecreaseButton.IsEnabled)
                {
                    scrollViewer.LineLeft();
                    e.Handled = true;
                }

                //The press happened in the increase button, but the button is disabled.
                if (vIncreaseButton != null
                    && DidHitButton(clickPoint, vIncreaseButton)
                    && !vIncreaseButton.IsEnabled)
                {
                    // In the same way, the vertical increase button scrolls down and the
                    // decrease button up.
                    scrollViewer.LineDown();
                    e.Handled = true;
                }

                //The press happened in the decrease button, but the button is disabled.
                if (vDecreaseButton != null
                    && DidHitButton(clickPoint, vDecreaseButton)
                    && !vDecreaseButton.IsEnabled)
                {
                    scrollViewer.LineUp();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This is a hit test against the button's bounds, because a disabled button does not raise
        /// its own click.
        /// </summary>
        private static bool DidHitButton(UIPosition clickPoint, RepeatButton button)
        {
            UIRectangle buttonBounds = new UIRectangle(button);
            return buttonBounds.Contains(clickPoint);
        }

        /// <summary>
        /// Identifies the ScrollBarMouseWheelScrollsHorizontal attached dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollBarMouseWheelScrollsHorizontalProperty = DependencyProperty.RegisterAttached("ScrollBarMouseWheelScrollsHorizontal", typeof(bool), typeof(NIScrollBarAttachedProperties), new UIPropertyMetadata(false, OnScrollBarMouseWheelScrollsHorizontalChanged));

        private static void OnScrollBarMouseWheelScrollsHorizontalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as ScrollBar;

            if (target != null)
            {
                var parentScrollViewer =
                    VisualTreeWalker.FindAncestorOfType<ScrollViewer>(d);

                if (parentScrollViewer == null)
                {
                    return;
                }

                if ((bool)e.NewValue)
                {
                    parentScrollViewer.PreviewMouseWheel += ScrollbarPreviewMouseWheel;
                }
                else
                {
                    parentScrollViewer.PreviewMouseWheel -= ScrollbarPreviewMouseWheel;
                }
            }
        }

        /// <summary>
        /// The wheel is redirected only while the pointer is over the horizontal bar. Elsewhere the
        /// event passes on unhandled and scrolls vertically as usual.
        /// </summary>
        private static void ScrollbarPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;

            if (scrollViewer != null)
            {
                var scrollBar = scrollViewer.Template.FindName("PART_HorizontalScrollBar", scrollViewer) as ScrollBar;
                UIPosition position = new UIPosition(PlatformVisual.CastToVisual(sender), e);
                UIRectangle bounds = new UIRectangle(scrollBar);

                if (bounds.Contains(position))
                {
                    // The ScrollContentPresenter is skipped so that the inner scrolling panel
                    // receives the wheel. FirstOrDefault() returns null when no other IScrollInfo
                    // child exists.
                    var scrollInfo =
                        VisualTreeWalker.FindVisualChildren<IScrollInfo>(scrollViewer).FirstOrDefault(x => !(x is ScrollContentPresenter));
                    if (scrollInfo != null)
                    {
                        // A positive delta (wheel away from the user) scrolls left, and zero or
                        // negative scrolls right.
                        if (e.Delta > 0)
                        {
                            scrollInfo.MouseWheelLeft();
                        }
                        else
                        {
                            scrollInfo.MouseWheelRight();
                        }

                        // Marking the event handled stops the ScrollViewer from also scrolling
                        // vertically.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ScrollBarSize on this object. This affects the size of ScrollBars
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>The value of ScrollBarSize.</returns>
        public static NIScrollBarSize GetScrollBarSize(DependencyObject obj)
        {
            return (NIScrollBarSize)obj.GetValue(ScrollBarSizeProperty);
        }

        /// <summary>
        /// Sets the ScrollBarSize on this object. This affects the size of ScrollBars.
        /// </summary>
        /// <param name="obj">The object to set it on</param>
        /// <param name="value">The new value</param>
        public static void SetScrollBarSize(DependencyObject obj, NIScrollBarSize value)
        {
            obj.SetValue(ScrollBarSizeProperty, value);
        }

        /// <summary>
        /// A new behavior is attached each time the value becomes true. Setting it to false
        /// detaches nothing.
        /// </summary>
        private static void OnEnabled(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool isAttached = (bool)e.NewValue;
            if (d == null)
            {
                return;
            }

            if (isAttached)
            {
                // Attach the necessary behaviors
                var behavior = new LinkedScrollButtonBehavior();
                behavior.Attach(d);
            }
        }

        /// <summary>
        /// The LineUpCommand is always enabled, regardless of whether the scrollviewer can scroll any further up.
        /// </summary>
        public static readonly ICommand LineUpCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.LineUpCommand);

        /// <summary>
        /// The LineDownCommand is always enabled, regardless of whether the scrollviewer can scroll any further down.
        /// </summary>
        public static readonly ICommand LineDownCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.LineDownCommand);

        /// <summary>
        /// The LineLeftCommand is always enabled, regardless of whether the scrollviewer can scroll any further to the left.
        /// </summary>
        public static readonly ICommand LineLeftCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.LineLeftCommand);

        /// <summary>
        /// The LineRightCommand is always enabled, regardless of whether the scrollviewer can scroll any further to the right.
        /// </summary>
        public static readonly ICommand LineRightCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.LineRightCommand);

        /// <summary>
        /// The PageUpCommand is always enabled, regardless of whether the scrollviewer can scroll any further up.
        /// </summary>
        public static readonly ICommand PageUpCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.PageUpCommand);

        /// <summary>
        /// The PageDownCommand is always enabled, regardless of whether the scrollviewer can scroll any further down.
        /// </summary>
        public static readonly ICommand PageDownCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.PageDownCommand);

        /// <summary>
        /// The PageLeftCommand is always enabled, regardless of whether the scrollviewer can scroll any further to the left.
        /// </summary>
        public static readonly ICommand PageLeftCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.PageLeftCommand);

        /// <summary>
        /// The PageRightCommand is always enabled, regardless of whether the scrollviewer can scroll any further to the right.
        /// </summary>
        public static readonly ICommand PageRightCommand = new AlwaysEnabledRoutedCommandWrapper(ScrollBar.PageRightCommand);

        /// <summary>
        /// Identifies the ScrollBarSize attached dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollBarSizeProperty = DependencyProperty.RegisterAttached("ScrollBarSize", typeof(NIScrollBarSize), typeof(NIScrollBarAttachedProperties), new FrameworkPropertyMetadata(NIScrollBarSize.Large, FrameworkPropertyMetadataOptions.Inherits));
    }
}
