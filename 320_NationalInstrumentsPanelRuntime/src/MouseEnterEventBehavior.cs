using System.Runtime.InteropServices;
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
    /// Notifies of operator's mouse in the specified control.
    /// </summary>
    public sealed class MouseEnterEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// The dependency property that represents the attachable behavior.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(MouseEnterEventBehavior),
                typeof(MouseEnterEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Sets the attached behavior property.
        /// </summary>
        /// <param name="visual">The dependency object.</param>
        /// <param name="behavior">The behavior</param>
        public static void SetBehavior(DependencyObject visual, MouseEnterEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the attached mouse event behavior.
        /// </summary>
        /// <returns>The mouse event behavior.</returns>
        /// <param name="visual">The visual to retrieve from.</param>
        public static MouseEnterEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseEnterEventBehavior;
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
                ((UIElement)target).AddHandler(UIElement.MouseEnterEvent, new MouseEventHandler(HandleMouseEnter), true);
            }
        }

        private void HandleMouseEnter(object sender, MouseEventArgs e)
        {
            var nativeData = new MouseEnterEventNativeData
            {
                Control = (uint)ControlReference
            };
            
            OccurEventAsync((ushort)CommonEventIndex.MouseEnter, nativeData).IgnoreAwait();
        }

        /// <summary>
        /// The sequential layout fixes the field order for the native message, which carries only
        /// the control reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MouseEnterEventNativeData
        {
            public uint Control;
        }
    }
}
