using NationalInstruments.Controls;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// This will provide right fixed panel behavior for the parent container.
    /// </summary>
    public static class RightFixedBehavior
    {
        /// <summary>
        /// Identifies the EnableRightFixedBehavior dependency property.
        /// </summary>
        public static readonly DependencyProperty EnableRightFixedBehaviorProperty;

        static RightFixedBehavior()
        {
            // The change callback adds or removes the size handler, so the behavior works only
            // when set on a FrameworkElement.
            EnableRightFixedBehaviorProperty = DependencyProperty.RegisterAttached(
                "EnableRightFixedBehavior",
                typeof(bool),
                typeof(RightFixedBehavior),
                new PropertyMetadata(BooleanBoxes.False, EnableRightFixedBehaviorChanged));
        }

        /// <summary>
        /// Identifies the if the specified element is provide right fixed behavior for its child.
        /// </summary>
        /// <param name="element">The object to get the value from.</param>
        /// <returns>
        /// Whether <paramref name="element"/> provide right fixed behavior for its child.
        /// </returns>
        public static bool GetEnableRightFixedBehavior(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (bool)numericElement.GetValue(EnableRightFixedBehaviorProperty);
        }

        /// <summary>
        /// Sets the value indicating if the specified element is provide right fixed behavior for its child.
        /// </summary>
        /// <param name="element">The object to set the value on.</param>
        /// <param name="value">If true, the <paramref name="element"/> provide right fixed behavior for its child.</param>
        public static void SetEnableRightFixedBehavior(UIElement element, bool value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(EnableRightFixedBehaviorProperty, value);
        }

        private static void EnableRightFixedBehaviorChanged(DependencyObject d,
                                                            DependencyPropertyChangedEventArgs e)
        {
            var fe = d as FrameworkElement;
            if (fe != null)
            {
                if ((bool)e.NewValue)
                {
                    fe.SizeChanged += ControlOnSizeChanged;
                }
                else
                {
                    fe.SizeChanged -= ControlOnSizeChanged;
                }
            }
        }

        private static void ControlOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            var element = (FrameworkElement)sender;
            // Moving an element before it is loaded would shift its first layout away from the
            // position it was given.
            if (sizeChangedEventArgs.WidthChanged && element.IsLoaded)
            {
                // A previous width of zero means the first measure, and moving then would shift
                // the element by its whole width.
                if (sizeChangedEventArgs.PreviousSize.Width > 0)
                {
                    // Example: growing from 100 to 130 moves Left from 50 to 20, so the right edge
                    // stays at 150.
                    var extra = sizeChangedEventArgs.NewSize.Width - sizeChangedEventArgs.PreviousSize.Width;
                    // Other parents are left alone; the Left property of Canvas or GuidelinePanel
                    // must be set, since subtracting from an unset NaN value stays NaN.
                    if (element.Parent is Canvas)
                    {
                        var left = Canvas.GetLeft(element);
                        Canvas.SetLeft(element, left - extra);
                    }
                    else if (element.Parent is GuidelinePanel)
                    {
                        var left = GuidelinePanel.GetLeft(element);
                        GuidelinePanel.SetLeft(element, left - extra);
                    }
                }
            }
        }
    }
}
