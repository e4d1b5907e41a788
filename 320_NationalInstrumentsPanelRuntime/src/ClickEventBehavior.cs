using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Link's the native FrontPanelRuntime.ClickEvent with the front panel's click global event.  
    /// This is used to generate native and Silverlight Click events.
    /// </summary>
    public class ClickEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Attached property used by FrontPanelRuntimeBuilder
        /// </summary>
        public static readonly DependencyProperty ClickEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(ClickEventBehavior),
                typeof(ClickEventBehavior),
                new FrameworkPropertyMetadata(null, HandleClickEventBehaviorChanged));

        /// <summary>
        /// Sets the event behavior for a Silverlight control
        /// </summary>
        /// <param name="visual">Silverlight control</param>
        /// <param name="behavior">Event behavior</param>
        public static void SetBehavior(DependencyObject visual, ClickEventBehavior behavior)
        {
            visual.SetValue(ClickEventBehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets a click behavior for a control
        /// </summary>
        public static ClickEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(ClickEventBehaviorProperty) as ClickEventBehavior;
        }

        /// <summary>
        /// Largest distance the mouse may move between button down and up and still count as a click.
        /// </summary>
        private const double ClickDragThreshold = 4;

        /// <summary>
        /// Used to avoid sending Click event when mouse moves away from button.
        /// When panel automatation sends mouse down envents this will always be true.
        /// </summary>
        private bool _gotMouseDown;

        /// <summary>
        /// Used to avoid sending Click event when mouse moves away from button.
        /// When panel automatation sends mouse down envents this will always be true.
        /// </summary>
        private Point _buttonDownPanelPosition;

        /// <summary>
        /// Only a non-null new value binds; clearing the attached property leaves the mouse
        /// handlers attached.
        /// </summary>
        static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject target = sender as DependencyObject;
            ClickEventBehavior behavior = e.NewValue as ClickEventBehavior;
            if (behavior != null)
            {
                behavior.BindToTarget(target);
            }
        }

        /// <inheritdoc />
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);
            // Bind the mouse up event when possible.
            (target as UIElement).MouseLeftButtonDown += HandleMouseLeftButtonDown;
            (target as UIElement).MouseLeftButtonUp += HandleMouseLeftButtonUp;
        }

        /// <summary>
        /// Positions are taken against the root panel so down and up are compared in the same space
        /// the up handler uses.
        /// </summary>
        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _gotMouseDown = true;
            Point position = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
            _buttonDownPanelPosition = position;
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each axis is checked on its own and the test is strictly less than 4. A move of (3,
            // 3) still counts as a click, though it is about 4.24 apart on the diagonal. A move of
            // (4, 0) does not count.
            Point panelRelativePosition = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
            // If we get a subsequent mouse down or up event we don't want to send the click.
            // We need to compare the root panel relative position to clear some automation failures 
            // where we have to set synthetic coordinates on screen for mouse down and mouse up events.
            // Every release clears the flag, also one that fails the drag test, so a second button
            // up with no new button down sends nothing.
            bool gotMouseDown = _gotMouseDown;
            _gotMouseDown = false;
            if (gotMouseDown && Math.Abs(panelRelativePosition.X - _buttonDownPanelPosition.X) < ClickDragThreshold &&
                Math.Abs(panelRelativePosition.Y - _buttonDownPanelPosition.Y) < ClickDragThreshold)
            {
                // The native data carries two positions. XPosition and YPosition are relative to
                // the control itself. The Panel positions are relative to the root panel.
                Point position = e.GetPosition(Target.AsFrameworkElement);
                var nativeData = new ClickEventNativeData { ClickCount = e.ClickCount, XPosition = position.X, YPosition = position.Y, PanelXPosition = panelRelativePosition.X, PanelYPosition = panelRelativePosition.Y };

                // Occur the event in native CPanelApplicationControl
                AsyncHelpers.IgnoreAwait(OccurEventAsync((uint)CommonEventIndex.Click, nativeData));
            }
        }

        /// <summary>
        /// The native side reads these fields, so their order and types must stay in step with it.
        /// </summary>
        struct ClickEventNativeData
        {
            /// <summary>
            /// WPF's click count, for example 2 on the second click of a double click.
            /// </summary>
            public int ClickCount;
            public double XPosition;
            public double YPosition;
            public double PanelXPosition;
            public double PanelYPosition;
        }
    }
}
