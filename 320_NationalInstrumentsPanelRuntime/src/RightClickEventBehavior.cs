using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Link's the native FrontPanelRuntime.RightClickEvent with the front panel's right click global event.
    /// This is used to generate native and Silverlight RightClick events.
    /// </summary>
    public class RightClickEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Attached property used by the front panel runtime builder
        /// </summary>
        public static readonly DependencyProperty RightClickEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(RightClickEventBehavior),
                typeof(RightClickEventBehavior),
                new FrameworkPropertyMetadata(null, HandleClickEventBehaviorChanged));

        /// <summary>
        /// Sets the event behavior for a Silverlight control
        /// </summary>
        /// <param name="visual">Silverlight control</param>
        /// <param name="behavior">Event behavior</param>
        public static void SetBehavior(DependencyObject visual, RightClickEventBehavior behavior)
        {
            visual.SetValue(RightClickEventBehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets a right Click behavior for a control
        /// </summary>
        public static RightClickEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(RightClickEventBehaviorProperty) as RightClickEventBehavior;
        }

        /// <summary>
        /// Largest distance the mouse may move between button down and up and still count as a click.
        /// </summary>
        private const double ClickDragThreshold = 4;

        /// <summary>
        /// Used to avoid sending Click event when mouse moves away from button.
        /// When panel automation sends mouse down events this will always be true.
        /// </summary>
        private bool _gotMouseDown;

        /// <summary>
        /// Used to avoid sending Click event when mouse moves away from camera view control.
        /// When panel automation sends mouse down events this will always be true.
        /// </summary>
        private Point _buttonDownPanelPosition;

        /// <summary>
        /// Only a non-null new value binds; clearing the attached property leaves the preview
        /// handlers attached.
        /// </summary>
        static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject target = sender as DependencyObject;
            RightClickEventBehavior behavior = e.NewValue as RightClickEventBehavior;
            if (behavior != null)
            {
                behavior.BindToTarget(target);
            }
        }

        /// <inheritdoc />
        protected override void BindToTarget(DependencyObject target)
        {
            // Preview events tunnel, so this element sees the right button before its descendants
            // do. Marking the preview up as handled also marks the paired bubbling
            // MouseRightButtonUp as handled, because the two share event data.
            base.BindToTarget(target);
            // Bind the mouse up event when possible.
            (target as UIElement).PreviewMouseRightButtonDown += HandleMouseRightButtonDown;
            (target as UIElement).PreviewMouseRightButtonUp += HandleMouseRightButtonUp;
        }

        /// <summary>
        /// Positions are taken against the root panel so down and up are compared in the same space
        /// the up handler uses.
        /// </summary>
        private void HandleMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _gotMouseDown = true;
            Point position = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
            _buttonDownPanelPosition = position;
        }

        private void HandleMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each axis is checked on its own and the test is strictly less than 4. A move of (3,
            // 3) still counts, but (0, 4) does not.
            Point panelRelativePosition = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
            // If we get a subsequent mouse up for the right button event we don't want to send the 
            // RightClick.
            // We need to compare the root panel relative position to clear some automation failures 
            // where we have to set synthetic coordinates on screen for mouse down and mouse up events.
            // Clearing the flag on every release means a second button up with no new button down
            // sends nothing.
            bool gotMouseDown = _gotMouseDown;
            _gotMouseDown = false;
            if (gotMouseDown && Math.Abs(panelRelativePosition.X - _buttonDownPanelPosition.X) < ClickDragThreshold &&
                Math.Abs(panelRelativePosition.Y - _buttonDownPanelPosition.Y) < ClickDragThreshold)
            {
                // Only a real right click is marked handled. A drag-release passes through
                // untouched to other handlers.
                e.Handled = true;
                Point position = e.GetPosition(Target.AsFrameworkElement);
                var nativeData = new ClickEventNativeData { ClickCount = e.ClickCount, XPosition = position.X, YPosition = position.Y, PanelXPosition = panelRelativePosition.X, PanelYPosition = panelRelativePosition.Y};

                // Occur the event in native CPanelApplicationControl
                AsyncHelpers.IgnoreAwait(OccurEventAsync((uint)CommonEventIndex.RightClick, nativeData));
            }
        }

        /// <summary>
        /// The native side reads these fields, so their order and types must stay in step with it.
        /// </summary>
        struct ClickEventNativeData
        {
            public int ClickCount;
            public double XPosition;
            public double YPosition;
            public double PanelXPosition;
            public double PanelYPosition;
        }
    }
}
