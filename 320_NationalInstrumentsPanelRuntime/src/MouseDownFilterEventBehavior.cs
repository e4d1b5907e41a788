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
    /// You may also change the event's meaning or discard the event.
    /// </summary>
    public class MouseDownFilterEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// The dependency property that represents the attachable behavior.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(MouseDownFilterEventBehavior),
                typeof(MouseDownFilterEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Sets the attached behavior property.
        /// </summary>
        /// <param name="visual">The dependency object.</param>
        /// <param name="behavior">The behavior</param>
        public static void SetBehavior(DependencyObject visual, MouseDownFilterEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the attached event behavior.
        /// </summary>
        /// <returns>The mouse event behavior.</returns>
        /// <param name="visual">The visual to retrieve from.</param>
        public static MouseDownFilterEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseDownFilterEventBehavior;
        }

        /// <summary>
        /// Hooks the WPF event and binds it to the RTE event.
        /// </summary>
        /// <param name="target">The target to bind the behavior to.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            if (IsBoundToWpf)
            {
                ((FrameworkElement)target).PreviewMouseDown += HandleMouseDown;
            }
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var nativeData = new MouseDownFilterEventNativeData
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
                Button = MouseEventBehaviorHelpers.GetMouseButton(e),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers(),
                Discard = false,
            };

            // This waits for the engine's reply, because the result decides whether the click goes
            // ahead.
            var returnValues = SendFilterEvent((ushort)CommonEventIndex.MouseDownFilter, nativeData);

            // Slot 5 of the reply is read as the Discard flag. Marking the event handled
            // suppresses the click, and no reply lets it through.
            e.Handled = returnValues != null && ((bool)returnValues[5]);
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
            var nativeData = new MouseDownFilterEventNativeData
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(htmlEventData),
                Button = MouseEventBehaviorHelpers.GetMouseButton(htmlEventData),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(htmlEventData),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers(),
                Discard = false,
            };

            // The web path sends a plain, non-blocking MouseDown message, so a web client's click
            // cannot be discarded by the filter.
            OccurEventAsync((ushort)CommonEventIndex.MouseDown, nativeData).IgnoreAwait();
        }
    }
}
