using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Notifies of operator's mouse down action for the specified control.
    /// </summary>
    public class MouseDownEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// The dependency property that represents the attachable behavior.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(MouseDownEventBehavior),
                typeof(MouseDownEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Sets the attached behavior property.
        /// </summary>
        /// <param name="visual">The dependency object.</param>
        /// <param name="behavior">The behavior</param>
        public static void SetBehavior(DependencyObject visual, MouseDownEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the attached mouse event behavior.
        /// </summary>
        /// <returns>The mouse event behavior.</returns>
        /// <param name="visual">The visual to retrieve from.</param>
        public static MouseDownEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseDownEventBehavior;
        }

        /// <summary>
        /// Binds the behavior to the target element.
        /// </summary>
        /// <param name="target">The target to bind the behavior to.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            if (IsBoundToWpf)
            {
                ((UIElement)target).AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
            }
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to RootPanel, so all controls report coordinates in
            // panel space.
            var nativeData = new MouseDownEventNativeData
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
                Button = MouseEventBehaviorHelpers.GetMouseButton(e),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers(),
            };

            // The send is fire-and-forget, so the UI thread never waits on the engine.
            OccurEventAsync((ushort)CommonEventIndex.MouseDown, nativeData).IgnoreAwait();
        }

        /// <summary>
        /// Gets the name mouse down event name used when binding to the DOM.  The values should be in lower case.
        /// </summary>
        protected override string HtmlEventName
        {
            get { return "mousedown"; }
        }

        /// <summary>
        /// Handles an html event that was received form the web client.
        /// </summary>
        /// <param name="htmlEventData">The html event data.</param>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Name needs to match the OPC server type")]
        public override void ControlEventOccurred(JsonObject htmlEventData)
        {
            // Web clients supply the position, button and modifiers in the JSON. Platform
            // modifiers always come from the local keyboard state.
            var nativeData = new MouseDownEventNativeData
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(htmlEventData),
                Button = MouseEventBehaviorHelpers.GetMouseButton(htmlEventData),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(htmlEventData),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers(),
            };

            OccurEventAsync((ushort)CommonEventIndex.MouseDown, nativeData).IgnoreAwait();
        }
    }
}
