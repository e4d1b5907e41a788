using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Proives the behavior that occurs when value changed.
    /// </summary>
    public class ValueChangedEventBehavior : EventBehaviorManager
    {

        #region Constants

        #pragma warning disable 1591
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(ValueChangedEventBehavior), typeof(ValueChangedEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));
        #pragma warning restore 1591
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the value changed control event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="behavior">The behavior.</param>
        public static void SetBehavior(DependencyObject visual, ValueChangedEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the value changed event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>Returns the behavior.</returns>
        public static ValueChangedEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as ValueChangedEventBehavior;
        }

        /// <summary>
        /// Occurs the value changed event.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns> a task</returns>
        public Task OccurValueChanged(object oldValue, object newValue)
        {
            // The control reference is narrowed to uint to match the native data layout.
            var nativeData = new ValueChangeEventNativeData
            {
                Control = (uint)ControlReference,
                OldValue = oldValue,
                NewValue = newValue
            };
            // The returned task completes when the engine has taken the event; callers may await
            // it to keep ordering.
            return OccurEventAsync((uint)CommonEventIndex.ValueChange, nativeData);
        }
        #endregion

        /// <summary>
        /// Stores the value change event native data. 
        /// </summary>
        private struct ValueChangeEventNativeData
        {
            /// <summary>
            /// Stores the control reference.
            /// </summary>
            public uint Control;

            /// <summary>
            /// Stores the old value.
            /// </summary>
            public object OldValue;

            /// <summary>
            /// Stores the new value.
            /// </summary>
            public object NewValue;
        }
    }
}
