using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Attached behaviors only available at run time.
    /// </summary>    
    public static class RuntimeAttachedBehaviors
    {
        #region Scrollable Behavior

        /// <summary>
        /// Whether to attach the custom scroll behavior.
        /// </summary>
        public static readonly DependencyProperty AttachScrollBehaviorProperty = DependencyProperty.RegisterAttached(
            "AttachScrollBehavior",
            typeof(bool),
            typeof(RuntimeAttachedBehaviors),
            new PropertyMetadata(
                BooleanBoxes.False,
                AttachScrollBehaviorChanged));

        /// <summary>
        /// The vertical offset of the scroll element.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollOffsetProperty = DependencyProperty.RegisterAttached(
            "VerticalScrollOffset",
            typeof(double),
            typeof(RuntimeAttachedBehaviors),
            new UIPropertyMetadata(
                0.0,
                VerticalScrollOffsetChanged,
                VerticalScrollOffsetCoerce));
        
        /// <summary>
        /// The horizontal offset of the scroll element.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollOffsetProperty = DependencyProperty.RegisterAttached(
            "HorizontalScrollOffset",
            typeof(double),
            typeof(RuntimeAttachedBehaviors),
            new UIPropertyMetadata(
                0.0,
                HorizontalScrollOffsetChanged,
                HorizontalScrollOffsetCoerce));

        /// <summary>
        /// Private flag that is true only while VerticalScrollOffsetChanged is scrolling the
        /// viewer, so HandleScrollChanged can tell that scroll apart from a user scroll.
        /// </summary>
        private static readonly DependencyProperty IsVerticalScrollOffsetProgrammaticChangedProperty = DependencyProperty.RegisterAttached(
            "IsVerticalScrollOffsetProgrammaticChanged",
            typeof(bool),
            typeof(RuntimeAttachedBehaviors),
            new PropertyMetadata(BooleanBoxes.False));

        /// <summary>
        /// Horizontal counterpart of the vertical flag, set only around the programmatic horizontal
        /// scroll.
        /// </summary>
        private static readonly DependencyProperty IsHorizontalOffsetProgrammaticChangedProperty = DependencyProperty.RegisterAttached(
            "IsHorizontalOffsetProgrammaticChanged",
            typeof(bool),
            typeof(RuntimeAttachedBehaviors),
            new PropertyMetadata(BooleanBoxes.False));

        /// <summary>
        /// Sets the AttachScrollBehavior attached property.
        /// </summary>
        /// <param name="d">The DependencyObject.</param>
        /// <param name="e">The PropertyChanged event arguments.</param>
        private static void AttachScrollBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The ScrollViewer must already be in the visual tree; if the template has not been
            // applied yet, nothing is hooked.
            var scrollViewer = FindScrollViewer(d as Control);            
            if (scrollViewer != null)
            {
                // Removes any earlier handler first, then subscribes only when the property is true,
                // so toggling never adds duplicate handlers.
                scrollViewer.ScrollChanged -= HandleScrollChanged;
                if ((bool)e.NewValue)
                {
                    scrollViewer.ScrollChanged += HandleScrollChanged;
                }
            }
        }

        private static ScrollViewer FindScrollViewer(Control control)
        {
            return control?.FindVisualChild<ScrollViewer>();
        }

        /// <summary>
        /// Handles when the VerticalOffset or HorizontalOffset changes on a ScrollViewer.
        /// </summary>
        /// <param name="sender">The element that had it's attached value changed.</param>
        /// <param name="e">The event arguments.</param>
        private static void HandleScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            // The offsets are stored on the nearest Control ancestor of the viewer, assumed to be
            // the control the behavior was attached to.
            var currentControl = scrollViewer?.FindAncestorOfType<Control>();
            if (scrollViewer == null || currentControl == null)
            {
                return;
            }
            
            // Each axis is handled only when it actually moved, so a vertical scroll never
            // rewrites the horizontal offset.
            if (Math.Abs(e.VerticalChange) > 0)
            {
                if (GetIsVerticalScrollOffsetProgrammaticChanged(currentControl))
                {
                    // We reset the scroll to what the user set it to programmatically.
                    // We do this because we ignore layout cycles affecting the vertical scroll.
                    var desired = GetVerticalScrollOffset(currentControl);
                    // Skipping an equal offset prevents ScrollToVerticalOffset from raising
                    // another ScrollChanged and looping.
                    if (!MathUtility.IsExactly(desired, e.VerticalOffset))
                    {
                        scrollViewer.ScrollToVerticalOffset(desired);
                    }
                }
                else
                {
                    // A user scroll is copied back into the attached property, keeping bindings on
                    // VerticalScrollOffset in sync.
                    SetVerticalScrollOffset(currentControl, e.VerticalOffset);
                }
            }

            if (Math.Abs(e.HorizontalChange) > 0)
            {
                if (GetIsHorizontalOffsetProgrammaticChanged(currentControl))
                {
                    // We reset the scroll to what the user set it to programmatically.
                    // We do this because we ignore layout cycles affecting the horizontal scroll.
                    var desired = GetHorizontalScrollOffset(currentControl);
                    // Skipping an equal offset prevents ScrollToHorizontalOffset from raising
                    // another ScrollChanged and looping.
                    if (!MathUtility.IsExactly(desired, e.HorizontalOffset))
                    {
                        scrollViewer.ScrollToHorizontalOffset(desired);
                    }
                }
                else
                {
                    // A user scroll is copied back into the attached property, keeping bindings on
                    // HorizontalScrollOffset in sync.
                    SetHorizontalScrollOffset(currentControl, e.HorizontalOffset);
                }
            }
        }

        /// <summary>
        /// Handles programmatic changing of the 'VerticalScrollOffset' property.
        /// </summary>
        /// <param name="d">The element that had it's attached value changed.</param>
        /// <param name="e">The event arguments.</param>
        private static void VerticalScrollOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            var scrollViewer = FindScrollViewer(control);
            if (scrollViewer == null)
            {
                return;
            }

            // The flag is raised before scrolling so any ScrollChanged raised meanwhile is not
            // copied back as a user scroll.
            SetIsVerticalScrollOffsetProgrammaticChanged(control, true);
            scrollViewer.ScrollToVerticalOffset((double)e.NewValue);
            // Cleared right after the call; ScrollChanged usually arrives later, after layout, and
            // is then handled as a user scroll.
            SetIsVerticalScrollOffsetProgrammaticChanged(control, false);
        }

        /// <summary>
        /// Handles programmatic changing of the 'HorizontalScrollOffset' property.
        /// </summary>
        /// <param name="d">The element that had it's attached value changed.</param>
        /// <param name="e">The event arguments.</param>
        private static void HorizontalScrollOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            var scrollViewer = FindScrollViewer(control);
            if (scrollViewer == null)
            {
                return;
            }

            // The flag is raised before scrolling so any ScrollChanged raised meanwhile is not
            // copied back as a user scroll.
            SetIsHorizontalOffsetProgrammaticChanged(control, true);
            scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
            // Cleared right after the call; ScrollChanged usually arrives later, after layout, and
            // is then handled as a user scroll.
            SetIsHorizontalOffsetProgrammaticChanged(control, false);
        }

        #region Scroll Offset Coercion

        private static object VerticalScrollOffsetCoerce(DependencyObject d, object basevalue)
        {
            return CoercedScrollOffset(d, basevalue, true);
        }

        private static object HorizontalScrollOffsetCoerce(DependencyObject d, object basevalue)
        {
            return CoercedScrollOffset(d, basevalue, false);
        }

        /// <summary>
        /// Clamps an offset to 0..(extent - viewport); without a ScrollViewer the value passes
        /// through unclamped.
        /// </summary>
        private static object CoercedScrollOffset(DependencyObject d, object basevalue, bool isVertical)
        {
            var scrollViewer = FindScrollViewer(d as Control);
            var value = (double)basevalue;

            if (scrollViewer != null)
            {
                // Largest offset that still fills the viewport; for extent 500 and viewport 200 it
                // is 300.
                var max = isVertical ? scrollViewer.ExtentHeight - scrollViewer.ViewportHeight : scrollViewer.ExtentWidth - scrollViewer.ViewportWidth;
                // When content is smaller than the viewport the difference is negative; it is
                // floored at 0 so the range never inverts.
                var extent = Math.Max(0, max);
                // For a max of 300, 450 becomes 300 and -20 becomes 0.
                value = MathUtility.ClampOrNaN(value, 0.0, extent);
                if (PlatformSupport.IsNaN(value))
                {
                    // If the ScrollViewer.Extent is NaN (not loaded within a ScrollViewer), we should represent it as 0, since the offset is moot.
                    value = 0;
                }
            }            

            return value;
        }
        #endregion
        #endregion

        #region IgnoreBringIntoView

        /// <summary>
        /// Whether to attach the 'IgnoreBringIntoView' behavior.
        /// </summary>
        public static readonly DependencyProperty IgnoreBringIntoViewProperty = DependencyProperty.RegisterAttached(
            "IgnoreBringIntoView",
            typeof(bool),
            typeof(RuntimeAttachedBehaviors),
            new PropertyMetadata(
                BooleanBoxes.False,
                IgnoreBringIntoViewChanged));

        private static void IgnoreBringIntoViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            if (control == null)
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                // Marking the request handled stops ancestor scroll viewers from scrolling this
                // control into view.
                control.RequestBringIntoView += HandleRequestBringIntoView;
            }
            else
            {
                // Setting false removes the handler, so the behavior can be switched off again;
                // setting true twice adds it twice.
                control.RequestBringIntoView -= HandleRequestBringIntoView;
            }
        }

        private static void HandleRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Helper for getting AttachScrollBehavior from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> AttachScrollBehavior property value. </returns>
        public static bool GetAttachScrollBehavior(UIElement element)
        {
            // Rejects a null element before reading the property.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(AttachScrollBehaviorProperty);
        }

        /// <summary>
        /// Helper for setting AttachScrollBehavior on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> AttachScrollBehavior property value. </param>
        public static void SetAttachScrollBehavior(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(AttachScrollBehaviorProperty, value);
        }

        /// <summary>
        /// Helper for getting VerticalScrollOffset from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> VerticalScrollOffset property value. </returns>
        public static double GetVerticalScrollOffset(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (double)element.GetValue(VerticalScrollOffsetProperty);
        }

        /// <summary>
        /// Helper for setting VerticalScrollOffset on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> VerticalScrollOffset property value. </param>
        public static void SetVerticalScrollOffset(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(VerticalScrollOffsetProperty, value);
        }

        /// <summary>
        /// Helper for getting HorizontalScrollOffset from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> HorizontalScrollOffset property value. </returns>
        public static double GetHorizontalScrollOffset(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (double)element.GetValue(HorizontalScrollOffsetProperty);
        }
        
        /// <summary>
        /// Helper for setting HorizontalScrollOffset on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> HorizontalScrollOffset property value. </param>
        public static void SetHorizontalScrollOffset(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(HorizontalScrollOffsetProperty, value);
        }

        /// <summary>
        /// Helper for getting IsVerticalScrollOffsetProgrammaticChanged from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> IsVerticalScrollOffsetProgrammaticChanged property value. </returns>
        private static bool GetIsVerticalScrollOffsetProgrammaticChanged(UIElement element)
        {
            // These flags are private, so only this class can mark a scroll as programmatic.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(IsVerticalScrollOffsetProgrammaticChangedProperty);
        }

        /// <summary>
        /// Helper for setting IsVerticalScrollOffsetProgrammaticChanged on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> IsVerticalScrollOffsetProgrammaticChanged property value. </param>
        private static void SetIsVerticalScrollOffsetProgrammaticChanged(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(IsVerticalScrollOffsetProgrammaticChangedProperty, value);
        }

        /// <summary>
        /// Helper for getting IsHorizontalOffsetProgrammaticChanged from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> IsHorizontalOffsetProgrammaticChanged property value. </returns>
        private static bool GetIsHorizontalOffsetProgrammaticChanged(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(IsHorizontalOffsetProgrammaticChangedProperty);
        }

        /// <summary>
        /// Helper for setting IsHorizontalOffsetProgrammaticChanged on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> IsHorizontalOffsetProgrammaticChanged property value. </param>
        private static void SetIsHorizontalOffsetProgrammaticChanged(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(IsHorizontalOffsetProgrammaticChangedProperty, value);
        }

        /// <summary>
        /// Helper for getting 'IgnoreBringIntoView' from target object.
        /// </summary>
        /// <param name="element"> The element from which to read the property. </param>
        /// <returns> 'IgnoreBringIntoView' property value. </returns>
        public static bool GetIgnoreBringIntoView(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(IgnoreBringIntoViewProperty);
        }

        /// <summary>
        /// Helper for setting 'IgnoreBringIntoView' on a target object.
        /// </summary>
        /// <param name="element"> The element on which to set the property. </param>
        /// <param name="value"> 'IgnoreBringIntoView' property value. </param>
        public static void SetIgnoreBringIntoView(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(IgnoreBringIntoViewProperty, value);
        }
        #endregion
    }
}
